// Stand-in for the PB supplier's WCF service ProfiKlient.svc, over the same data as the ASMX
// stand-in: stock, orders kept by guid and confirmed, invoices and article data.
using System.Linq;
using System.ServiceModel;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;

namespace StandInServers
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class ProfiKlientSerwis : IProfiKlient
    {
        public string Test(string _tekst) => _tekst;

        private static StanCenaZamowienieOdpowiedz Odmowa() =>
            new StanCenaZamowienieOdpowiedz { Autoryzacja = false, Blad = "", Blokada = "", ListaStanCenaZam = new StanCenaZamowienie[0] };

        /// <summary>The extra-warehouse stock only for a contractor with the extra warehouse, as the ASMX stand-in.</summary>
        private static StanCenaZamowienie Pozycja(Kontrahent k, Artykul a, decimal zamowiona = 0, decimal zamowionaMP = 0)
        {
            var zastepnik = a?.Zastepnik == null ? null : Dane.Artykul(a.Zastepnik);
            return new StanCenaZamowienie
            {
                NrMotonet = a?.NrMotonet ?? "",
                Stan = a?.Stan ?? 0,
                StanDodatkowy = k.MagazynDodatkowy ? a?.StanDodatkowy ?? 0 : 0,
                CenaDetaliczna = a?.CenaDetaliczna ?? 0,
                CenaKontrahent = a?.CenaKontrahenta ?? 0,
                StawkaVat = a?.StawkaVat ?? 0,
                IloscZamowiona = zamowiona,
                IloscZamowionaMP = zamowionaMP,
                IloscSprzedazna = a?.Stan ?? 0,
                NrMotonetZast = zastepnik?.NrMotonet ?? "",
                PrefiksZast = zastepnik?.Prefiks ?? "",
                IndeksZast = zastepnik?.Indeks ?? "",
                NazwaZast = zastepnik?.Nazwa ?? ""
            };
        }

        private static StanCenaZamowienieOdpowiedz Odpowiedz(Kontrahent k, StanCenaZamowienie[] pozycje) =>
            new StanCenaZamowienieOdpowiedz { Autoryzacja = true, Blad = "", Blokada = k.Blokada, ListaStanCenaZam = pozycje };

        public StanCenaZamowienieOdpowiedz ZwrocStanCenyPB(string fiks, string nr_kontrahenta_motonet, string[] lista_nr_motonet)
        {
            var k = Dane.Kontrahent(fiks, nr_kontrahenta_motonet);
            return k == null ? Odmowa() : Odpowiedz(k, WSMotoKlientSerwis.Linie(lista_nr_motonet).Select(l => Pozycja(k, Dane.Artykul(l[0]))).ToArray());
        }

        /// <summary>A blocked contractor gets stock lines only; otherwise the order takes stock.</summary>
        public StanCenaZamowienieOdpowiedz ZamowTowaryPB(string fiks, string nr_kontrahenta_motonet, string[] lista_nr_motonet)
        {
            var k = Dane.Kontrahent(fiks, nr_kontrahenta_motonet);
            if (k == null || k.Blokada != "")
                return k == null ? Odmowa() : ZwrocStanCenyPB(fiks, nr_kontrahenta_motonet, lista_nr_motonet);
            var zamowienie = WSMotoKlientSerwis.Zamow(k, lista_nr_motonet);
            return Odpowiedz(k, zamowienie.Pozycje.Select(p => Pozycja(k, p.Artykul, p.ZCentrali, p.ZDodatkowego)).ToArray());
        }

        public StanCenaZamowienieOdpowiedz PotwierdzZamowieniePB(string fiks, string motonet, string guid)
        {
            var k = Dane.Kontrahent(fiks, motonet);
            if (k == null)
                return Odmowa();
            var zamowienie = WSMotoKlientSerwis.Zamowienie(k, guid);
            if (zamowienie == null)
                return new StanCenaZamowienieOdpowiedz { Autoryzacja = true, Blad = "Brak zamówienia " + guid, Blokada = "", ListaStanCenaZam = new StanCenaZamowienie[0] };
            zamowienie.Potwierdzone = true;
            return Odpowiedz(k, zamowienie.Pozycje.Select(p => Pozycja(k, p.Artykul, p.ZCentrali, p.ZDodatkowego)).ToArray());
        }

        public NiepobraneFakturyOdpowiedz ZwrocNiepobraneFakturyPB(string fiks, string motonet, string pin)
        {
            var k = Dane.Kontrahent(fiks, motonet, pin);
            return new NiepobraneFakturyOdpowiedz
            {
                Autoryzacja = k != null,
                Blad = "",
                Dokumenty = Dane.Faktury.Where(f => k != null && f.KontrId == k.KontrId && !f.Pobrany).Select(f => new NiepobranaFaktura
                {
                    DokumentID = f.Id, Numer = f.Numer, NumerKsef = f.NumerKsef, WartoscNetto = f.Netto, MPP = f.Mpp, StatusPobrania = "N",
                    DataWystawienia = f.DataWystawienia, TerminPlatnosci = f.TerminPlatnosci
                }).ToArray()
            };
        }

        public PozycjeFakturyOdpowiedz ZwrocPozycjeFakturyPB(string fiks, string motonet, string pin, int dokument_id)
        {
            var k = Dane.Kontrahent(fiks, motonet, pin);
            var faktura = Dane.Faktury.FirstOrDefault(f => k != null && f.KontrId == k.KontrId && f.Id == dokument_id);
            return new PozycjeFakturyOdpowiedz
            {
                Autoryzacja = k != null,
                Blad = k != null && faktura == null ? "Brak dokumentu " + dokument_id : "",
                Pozycje = faktura?.Pozycje.Select(p => new PozycjaFaktury
                {
                    PozId = p.PozId, Prefiks = p.Prefiks, Indeks = p.Indeks, Nazwa = p.Nazwa, Cena = p.Cena, Ilosc = p.Ilosc, ProcentVat = p.ProcentVat,
                    OznaczenieVat = p.Oznaczenie.ToLower().Contains("z") ? "Z" : "P", RegId = p.RegId, SPozzrId = p.SpozzrId ?? ""
                }).ToArray()
            };
        }

        public void PotwierdzenieOdbioruFakturyPB(string fiks, string motonet, string pin, string numer)
        {
            var k = Dane.Kontrahent(fiks, motonet, pin);
            Dane.Faktury.Where(f => k != null && f.KontrId == k.KontrId && f.Numer == numer).ToList().ForEach(f => f.Pobrany = true);
        }

        public ArtykulDane ZwrocDaneArtykuluPB(string fiks, string motonet, string pin, string numerMotonet)
        {
            if (Dane.Kontrahent(fiks, motonet, pin) == null)
                return new ArtykulDane { Autoryzacja = false, Blad = "" };
            var a = Dane.Artykul(numerMotonet);
            if (a == null)
                return new ArtykulDane { Autoryzacja = true, Blad = "", BrakArtykulu = true };
            return new ArtykulDane
            {
                Autoryzacja = true, Blad = "", Prefiks = a.Prefiks, Indeks = a.Indeks, Nazwa = a.Nazwa, CenaDetaliczna = a.CenaDetaliczna,
                NumerOryginalu = a.NumerOryginalu, NumerDostawcy = a.NumerDostawcy, NumerJednostkiMiaryMP = a.NumerJednostkiMiary,
                NumerStawkiVatMP = a.NumerStawkiVat, ArtId = a.ArtId, RegeneracjaId = a.RegId, Rodzaj = a.Rodzaj
            };
        }
    }
}
