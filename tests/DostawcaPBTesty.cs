using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Text;
using SelroTro.Ogolne;
using StandInServers;
using Xunit;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    /// <summary>The WCF jobs: the PB supplier, document images and invoice PDFs, against their stand-ins.</summary>
    [Collection("Serwery")]
    public class DostawcaPBTesty
    {
        public DostawcaPBTesty()
        {
            Dane.Wczytaj();
        }

        private static CLDostZamStanCenaPB Dostawca(string fiks = "F100", string motonet = "M100") =>
            new CLDostZamStanCenaPB(Serwery.AdresNieczynny, Serwery.AdresWS, fiks, motonet, "1111");

        [Fact]
        public void DostawcaPB_ZwrocStanCeny()
        {
            var stan = Dostawca().ZwrocStanCeny(new[] { "KL500600" });

            Assert.True(stan.Autoryzacja);
            // By the time the call returns, a global certificate callback must be set, or this
            // line throws. It must still reject a chain error rather than accept every
            // certificate.
            Assert.False(ServicePointManager.ServerCertificateValidationCallback(null, null, null, SslPolicyErrors.RemoteCertificateChainErrors));
            var klocki = Assert.Single(stan.ListaStanCenaZam);
            // The requested number comes back as one entry with a substitute: zero stock, the
            // customer price, and the replacement's number and name.
            Assert.Equal((0m, 121.50m, "KL500601", "Klocki hamulcowe zamiennik"), (klocki.Stan, klocki.CenaKontrahent, klocki.NrMotonetZast, klocki.NazwaZast));
        }

        [Fact]
        public void DostawcaPB_ZamowTowary()
        {
            // Items are passed as "number|quantity" strings. A "GUID|..." entry carries the same
            // key that is passed as the first argument.
            var zamowienie = Dostawca().ZamowTowary("g1", new[] { "FO100200|14", "GUID|g1" }, "", out var szczegoly);

            var pozycja = Assert.Single(zamowienie.ListaStanCenaZam);
            // The 14 requested is split into 12 ordered and 2 in the MP quantity (12 + 2 = 14),
            // with nothing sellable.
            Assert.Equal((12m, 2m, 0m), (pozycja.IloscZamowiona, pozycja.IloscZamowionaMP, pozycja.IloscSprzedazna));
            Assert.Null(szczegoly);
        }

        [Fact]
        public void DostawcaPB_PotwierdzZamowienie()
        {
            // Confirmation looks the order up by the key used when placing it, so the order has to
            // be placed first.
            Dostawca().ZamowTowary("g1", new[] { "FO100200|14", "GUID|g1" }, "", out _);

            var potwierdzenie = Dostawca().PotwierdzZamowienie("g1");

            Assert.Equal(12m, Assert.Single(potwierdzenie.ListaStanCenaZam).IloscZamowiona);
            Assert.True(Dane.Zamowienia.Single().Potwierdzone);
        }

        [Fact]
        public void DostawcaPB_OdmowaBlokadaIBrakZamowienia()
        {
            // An unknown supplier and customer pair gives Autoryzacja false for both the price
            // lookup and ordering, with no exception.
            Assert.False(Dostawca("F999", "M999").ZwrocStanCeny(new[] { "FO100200" }).Autoryzacja);
            Assert.False(Dostawca("F999", "M999").ZamowTowary("g", new[] { "FO100200|1" }, "", out _).Autoryzacja);

            // This pair is blocked. The reply carries block code D, orders a quantity of zero and
            // stores no order.
            var blokada = Dostawca("F400", "M400").ZamowTowary("g", new[] { "FO100200|1", "GUID|g" }, "", out _);
            Assert.Equal("D", blokada.Blokada);
            Assert.Equal(0m, blokada.ListaStanCenaZam[0].IloscZamowiona);
            Assert.Empty(Dane.Zamowienia);
            Assert.Equal("Brak zamówienia g2", Dostawca().PotwierdzZamowienie("g2").Blad);
        }

        [Fact]
        public void DostawcaPB_SerwerNieOdpowiada()
        {
            // With both addresses unreachable, every call returns the same "server not responding"
            // text in Blad instead of throwing. The same holds for the invoice client.
            var dostawca = new CLDostZamStanCenaPB(Serwery.AdresNieczynny, Serwery.AdresNieczynny, "F100", "M100", "1111");

            Assert.Equal("Serwer nie odpowiada.", dostawca.ZwrocStanCeny(new[] { "FO100200" }).Blad);
            Assert.Equal("Serwer nie odpowiada.", dostawca.ZamowTowary("g", new[] { "FO100200|1" }, "", out _).Blad);
            Assert.Equal("Serwer nie odpowiada.", dostawca.PotwierdzZamowienie("g").Blad);
            Assert.Equal("Serwer nie odpowiada.", new CLDostawcaFakturaPB(Serwery.AdresNieczynny, "", "F100", "M100", "1111").ZwrocNiepobraneDokumenty().Blad);
        }

        private static CLDostawcaFakturaPB Faktury() => new CLDostawcaFakturaPB(Serwery.AdresNieczynny, Serwery.AdresWS, "F100", "M100", "1111");

        [Fact]
        public void FakturyPB_ZwrocNiepobraneDokumenty()
        {
            var dokumenty = Faktury().ZwrocNiepobraneDokumenty().Dokumenty;

            // Only documents whose receipt has not been confirmed are listed, in this order.
            Assert.Equal(new[] { "FV/101/2026", "FV/102/2026" }, dokumenty.Select(d => d.Numer));
            Assert.Equal(("5250001111-20261201-AB12CD-01", 241.00m, 9001), (dokumenty[0].NumerKsef, dokumenty[0].WartoscNetto, dokumenty[0].DokumentID));
        }

        [Fact]
        public void FakturyPB_ZwrocPozycjeDokumentu()
        {
            var pozycja = Assert.Single(Faktury().ZwrocPozycjeDokumentu(9002).Pozycje);

            Assert.Equal(("KL", "Z", 7, 2m), (pozycja.Prefiks, pozycja.OznaczenieVat, pozycja.RegId, pozycja.Ilosc));
        }

        [Fact]
        public void FakturyPB_PotwierdzenieOdbioruDokumentu()
        {
            // Confirming receipt of one document removes it from the next list of documents not
            // yet downloaded.
            Faktury().PotwierdzenieOdbioruDokumentu("FV/102/2026");

            Assert.Equal("FV/101/2026", Assert.Single(Faktury().ZwrocNiepobraneDokumenty().Dokumenty).Numer);
        }

        [Fact]
        public void FakturyPB_ZwrocDaneArtykulu()
        {
            var artykul = Faktury().ZwrocDaneArtykulu("FO100200");

            Assert.Equal(("FO", "Filtr oleju", 32.50m, 1001, false), (artykul.Prefiks, artykul.Nazwa, artykul.CenaDetaliczna, artykul.ArtId, artykul.BrakArtykulu));
        }

        [Fact]
        public void FakturyPB_BrakDokumentuBrakArtykuluIZlyPin()
        {
            Assert.Equal("Brak dokumentu 1", Faktury().ZwrocPozycjeDokumentu(1).Blad);
            // An unknown article sets BrakArtykulu instead of failing.
            Assert.True(Faktury().ZwrocDaneArtykulu("XX1").BrakArtykulu);
            // A wrong PIN is reported through Autoryzacja being false.
            Assert.False(new CLDostawcaPB(Serwery.AdresWS, "", "F100", "M100", "0000").ZwrocDaneArtykulu("FO100200").Autoryzacja);
        }

        [Fact]
        public void PokazObrazDokumentu_ZapisujePlikPodNazwaZSerwisu()
        {
            CLOgolne.AdresUslugiDokumentySvc = Serwery.AdresDokumentySvc;
            // One second is subtracted so that the file written by the call passes the write-time
            // filter even with coarse file timestamps.
            var przed = DateTime.Now.AddSeconds(-1);

            var wynik = new CLDokumentySvc().PokazObrazDokumentu("FV/101/2026");

            // The desktop viewer cannot start under Mono; everything before it has run.
            Assert.NotEqual(ProfiResource.ObrazDokumentuBlad, wynik);
            // The file name is the document number with slashes turned into underscores. It is
            // searched for under the temp folder at any depth, and the write-time filter picks the
            // file from this run over older copies.
            var plik = Directory.GetFiles(Path.GetTempPath(), "FV_101_2026.pdf", SearchOption.AllDirectories)
                                .Single(p => File.GetLastWriteTime(p) >= przed);
            Assert.Equal("%PDF-1.4 Faktura FV/101/2026 netto 241.00", File.ReadAllText(plik));
        }

        [Fact]
        public void PokazObrazDokumentu_BledyLogowaniaIDokumentuDajaKomunikat()
        {
            CLOgolne.AdresUslugiDokumentySvc = Serwery.AdresDokumentySvc;

            // An unknown document and a failed login both return the same ObrazDokumentuBlad text.
            Assert.Equal(ProfiResource.ObrazDokumentuBlad, new CLDokumentySvc().PokazObrazDokumentu("FV/999/2026"));
            // Clearing the users makes the service's login fail. The constructor's reload restores
            // them for later tests.
            Dane.Uzytkownicy.Clear();
            Assert.Equal(ProfiResource.ObrazDokumentuBlad, new CLDokumentySvc().PokazObrazDokumentu("FV/101/2026"));
        }

        [Fact]
        public void ZwrocObrazFa_PdfZSerweraWydruku()
        {
            CLOgolne.AdresSwPdf = Serwery.AdresPobierzPdf;
            Assert.Equal("%PDF-1.4 WZ komisowa WZK/1/2026", Encoding.UTF8.GetString(ClSerwerWydruku.ZwrocObrazFa(7001, "WZ")));
            // A kind other than WZ gives null for the same id.
            Assert.Null(ClSerwerWydruku.ZwrocObrazFa(7001, "FV"));

            // With no print-server address, ZwrocPolaczenie returns null and the PDF lookup
            // returns null instead of throwing.
            CLOgolne.AdresSwPdf = "";
            Assert.Null(ClSerwerWydruku.ZwrocPolaczenie());
            Assert.Null(ClSerwerWydruku.ZwrocObrazFa(7001, "WZ"));
        }
    }
}
