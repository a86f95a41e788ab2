/*
 * Exercises the supplier document classes and the price-list class against the ASMX services in
 * Serwery. Coverage includes supplier invoices with their positions and receipt confirmation,
 * consignment documents and invoicing, and price-list uploads. Several constructors are given a
 * dead address first and the working one second, which also exercises the fallback. Dane is
 * reloaded before each test because confirmations and invoicing change server state.
 */
using System;
using System.Linq;
using StandInServers;
using Xunit;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    /// <summary>Supplier invoices, consignment documents and price-list uploads over the ASMX stand-ins.</summary>
    [Collection("Serwery")]
    public class DokumentyMPTesty
    {
        public DokumentyMPTesty()
        {
            Dane.Wczytaj();
        }

        [Fact]
        public void FakturyDostawcy_ListaZKsefPozycjeIPotwierdzenie()
        {
            // The first address never answers, so every call here has to reach the service through
            // the second one.
            var faktury = new CLDostawcaFakturaMP(Serwery.AdresNieczynny, Serwery.AdresWS, "F100", "M100", "1111");

            var dokumenty = faktury.ZwrocNiepobraneDokumenty().Dokumenty;
            Assert.Equal(new[] { "FV/101/2026", "FV/102/2026" }, dokumenty.Select(d => d.Numer));
            var pierwsza = dokumenty[0];
            Assert.Equal((9001, "5250001111-20261201-AB12CD-01", 241.00m, "T", "N"), (pierwsza.DokumentID, pierwsza.NumerKsef, pierwsza.WartoscNetto, pierwsza.MPP, pierwsza.StatusPobrania));
            // Only the date part is compared, so a time of day in the due date does not matter.
            Assert.Equal(new DateTime(2026, 12, 15), pierwsza.TerminPlatnosci.Date);

            var pozycja = Assert.Single(faktury.ZwrocPozycjeDokumentu(9001).Pozycje);
            Assert.Equal(("FO", "100200", 24.10m, 10m, "P", 0, "77"), (pozycja.Prefiks, pozycja.Indeks, pozycja.Cena, pozycja.Ilosc, pozycja.OznaczenieVat, pozycja.RegId, pozycja.SPozzrId));
            var zwolniona = Assert.Single(faktury.ZwrocPozycjeDokumentu(9002).Pozycje);
            // This position, unlike the first, has a non-zero RegId and an empty SPozzrId.
            Assert.Equal(("Z", 7, ""), (zwolniona.OznaczenieVat, zwolniona.RegId, zwolniona.SPozzrId));

            // Supplier invoices are confirmed by number, after which only the other invoice is
            // still listed.
            faktury.PotwierdzenieOdbioruDokumentu("FV/101/2026");
            Assert.Equal("FV/102/2026", Assert.Single(faktury.ZwrocNiepobraneDokumenty().Dokumenty).Numer);
        }

        [Fact]
        public void FakturyDostawcy_ZlyPinToOdmowa()
        {
            var faktury = new CLDostawcaFakturaMP(Serwery.AdresWS, "", "F100", "M100", "0000");

            // A wrong PIN returns Autoryzacja false rather than throwing.
            Assert.False(faktury.ZwrocNiepobraneDokumenty().Autoryzacja);
            Assert.False(faktury.ZwrocPozycjeDokumentu(9001).Autoryzacja);
        }

        [Fact]
        public void Komis_WzDoSkanowaniaPozycjeIPotwierdzenie()
        {
            var komis = new CLDostawcaKomisMP(Serwery.AdresWS, "", "F100", "M100", "1111");

            var wz = Assert.Single(komis.ZwrocNiepobraneDokumenty().Dokumenty);
            Assert.Equal(("WZK/1/2026", 7001, 145.60m), (wz.Numer, wz.DokumentID, wz.WartoscNetto));
            var pozycja = Assert.Single(komis.ZwrocPozycjeDokumentu(7001).Pozycje);
            Assert.Equal(("FP", "300400", 4m, "P", 23m), (pozycja.Prefiks, pozycja.Indeks, pozycja.Ilosc, pozycja.OznaczenieVat, pozycja.ProcentVat));

            // Consignment documents are confirmed by their DokumentID given as a string, not by
            // number.
            komis.PotwierdzenieOdbioruDokumentu("7001");
            Assert.Empty(komis.ZwrocNiepobraneDokumenty().Dokumenty);
            Assert.False(new CLDostawcaKomisMP(Serwery.AdresWS, "", "F100", "M100", "0000").ZwrocNiepobraneDokumenty().Autoryzacja);
        }

        [Fact]
        public void Komis_FakturowanieSprzedazyKomisowej()
        {
            var komis = new CLDostawcaKomisMP(Serwery.AdresWS, "", "F100", "M100", "1111");
            Assert.Equal("KSEF-FK-1", Assert.Single(komis.OdczytajFakturyKomisoweNiepobrane().Dokumenty).NumerKsef);

            // One line of prefix+index, a bar and a quantity, for which the call returns 1.
            // Invoicing then reports the new number through its out parameter.
            Assert.Equal(1, komis.ZafakturujSprzedazKomis(new[] { "FO100200|2" }, true));
            Assert.True(komis.WykonajFakturowanie(out var numer));

            // The expected number is built from DateTime.Today, since the number carries the
            // current year.
            Assert.Equal($"FK/2/{DateTime.Today.Year}", numer);
            Assert.Single(komis.OdczytajFakturyKomisoweNiepobrane().Dokumenty, d => d.Numer == numer);
        }

        [Fact]
        public void Komis_FakturowanieBezAutoryzacjiToBlad()
        {
            var komis = new CLDostawcaKomisMP(Serwery.AdresWS, "", "F100", "M100", "0000");

            Assert.False(komis.WykonajFakturowanie(out var numer));
            // Without authorization, invoicing returns false and sets the out number to "BLAD".
            Assert.Equal("BLAD", numer);
        }

        [Fact]
        public void Cennik_PaczkaIWalutaZSerwisuDrugimAdresem()
        {
            var cennik = new CLAktualizacjaCennikOferta();

            // Two semicolon-separated lines with the header "indeks;cena" are uploaded through the
            // second address, and both the result and the added count are 2.
            Assert.Equal(2, cennik.AktualizujCennikPaczki(Serwery.AdresNieczynny, Serwery.AdresWS, "M200", "F200", new[] { "FO100200;24.10", "FP300400;36.40" }, true, 0, "indeks;cena", out var dodano));
            Assert.Equal(2, dodano);
            cennik.OdczytajLogwaluta(Serwery.AdresNieczynny, Serwery.AdresWS, "M200", "F200", true, out var waluta);
            Assert.Equal(2, waluta);
        }

        [Fact]
        public void Cennik_ObaAdresyNiedostepneToBladPolaczenia()
        {
            var cennik = new CLAktualizacjaCennikOferta();
            var nieczynny = Serwery.AdresNieczynny;
            const string komunikat = "Nie można się połączyć z WS dostawcy";

            // When neither address answers, all three price-list calls throw a plain Exception
            // with the same message.
            Assert.Equal(komunikat, Assert.Throws<Exception>(() => cennik.AktualizujCennikPaczki(nieczynny, nieczynny, "M200", "F200", new[] { "x" }, true, 0, "", out _)).Message);
            Assert.Equal(komunikat, Assert.Throws<Exception>(() => cennik.OdczytajLogwaluta(nieczynny, nieczynny, "M200", "F200", true, out _)).Message);
            Assert.Equal(komunikat, Assert.Throws<Exception>(() => cennik.ZapiszLog(nieczynny, nieczynny, "M200", "F200", true)).Message);
        }
    }
}
