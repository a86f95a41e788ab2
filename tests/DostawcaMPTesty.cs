/*
 * Exercises the stock, price and order calls of CLDostZamStanCenaMP and the address logic of
 * CLDostawcaMP against the WSMotoKlient service in Serwery. Dostawca builds a client whose first
 * address never answers, so every call also goes through the fallback. Its default codes are
 * authorized, F999/M999 is refused and F300/M300 is blocked. Orders change server stock and the
 * order list, so Dane is reloaded before each test.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using StandInServers;
using Xunit;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    /// <summary>The supplier classes over WSMotoKlient.asmx, against its stand-in; the first address never answers.</summary>
    [Collection("Serwery")]
    public class DostawcaMPTesty
    {
        public DostawcaMPTesty()
        {
            Dane.Wczytaj();
        }

        /// <summary>
        /// Tests override the codes or the PIN to reach refusal and blocking.
        /// </summary>
        private static CLDostZamStanCenaMP Dostawca(string fiks = "F100", string motonet = "M100", string pin = "1111") =>
            new CLDostZamStanCenaMP(Serwery.AdresNieczynny, Serwery.AdresWS, fiks, motonet, pin);

        [Fact]
        public void ZwrocStanCeny_StanyCenyIZastepnik()
        {
            var odp = Dostawca().ZwrocStanCeny(new[] { "FO100200", "KL500600" });

            Assert.True(odp.Autoryzacja);
            Assert.Equal("", odp.Blokada);
            var filtr = odp.ListaStanCenaZam[0];
            // Stock, extra stock, retail price, client price and VAT rate, in that order.
            Assert.Equal(new[] { 12m, 5m, 32.50m, 24.10m, 23m }, new[] { filtr.Stan, filtr.StanDodatkowy, filtr.CenaDetaliczna, filtr.CenaKontrahent, filtr.StawkaVat });
            Assert.Equal("", filtr.NrMotonetZast);
            var klocki = odp.ListaStanCenaZam[1];
            // An item with a replacement has the replacement split into prefix and index. An item
            // without one leaves NrMotonetZast empty.
            Assert.Equal(new[] { "KL500601", "KL", "500601", "Klocki hamulcowe zamiennik" }, new[] { klocki.NrMotonetZast, klocki.PrefiksZast, klocki.IndeksZast, klocki.NazwaZast });
        }

        [Fact]
        public void ZwrocStanCenyOld_BezStanuDodatkowego()
        {
            var odp = Dostawca().ZwrocStanCenyOld(new[] { "FO100200" });

            Assert.Equal(12m, odp.ListaStanCenaZam[0].Stan);
            // The old call returns no extra stock, so StanDodatkowy stays 0.
            Assert.Equal(0m, odp.ListaStanCenaZam[0].StanDodatkowy);
            Assert.False(Dostawca("F999", "M999").ZwrocStanCenyOld(new[] { "FO100200" }).Autoryzacja);
        }

        [Fact]
        public void ZwrocStanCeny_ZnacznikBlokadyPomijanyWLiniach()
        {
            var odp = Dostawca("F300", "M300").ZwrocStanCeny(new[] { "FO100200" });

            // A blocked client still gets stock and VAT per line, and the block mark appears only
            // in Blokada.
            Assert.Equal("Z", odp.Blokada);
            Assert.Equal(12m, odp.ListaStanCenaZam[0].Stan);
            Assert.Equal(23m, odp.ListaStanCenaZam[0].StawkaVat);
        }

        [Fact]
        public void ZwrocStanCeny_OdmowaAutoryzacjiBezPozycji()
        {
            var odp = Dostawca("F999", "M999").ZwrocStanCeny(new[] { "FO100200" });

            Assert.False(odp.Autoryzacja);
            // A refusal returns an empty list, not null.
            Assert.Empty(odp.ListaStanCenaZam);
        }

        [Fact]
        public void ZwrocStanCeny_PustaOdpowiedzDajePustaListe()
        {
            var odp = Dostawca().ZwrocStanCeny(new string[0]);

            Assert.True(odp.Autoryzacja);
            Assert.Empty(odp.ListaStanCenaZam);
        }

        [Fact]
        public void ZwrocStanCeny_BezSerwisuBladPolaczenia()
        {
            var dostawca = new CLDostZamStanCenaMP(Serwery.AdresNieczynny, Serwery.AdresNieczynny, "F100", "M100", "1111");

            // With both addresses dead, the call throws a plain Exception carrying the connection
            // message.
            Assert.Equal("Błąd połaczenia z serwerem", Assert.Throws<Exception>(() => dostawca.ZwrocStanCeny(new[] { "FO100200" })).Message);
        }

        [Fact]
        public void ZamowTowary_UkladMpISzczegolyPoGuid()
        {
            var guid = Guid.NewGuid().ToString();

            // Order lines are "prefix+index|quantity". The GUID is sent as an extra line
            // "GUID|value", and the order details are fetched back by it into szczegoly.
            var odp = Dostawca().ZamowTowary(guid, new[] { "FO100200|15", "KL500600|1", "GUID|" + guid }, "", out var szczegoly);

            Assert.True(odp.Autoryzacja);
            Assert.Equal("", odp.Blad);
            Assert.Equal(15m, odp.ListaStanCenaZam[0].IloscZamowiona);
            Assert.Equal(0m, odp.ListaStanCenaZam[0].IloscSprzedazna);
            Assert.Equal(24.10m, odp.ListaStanCenaZam[0].CenaKontrahent);
            // The second item is answered with quantity 0 and its replacement number.
            Assert.Equal(0m, odp.ListaStanCenaZam[1].IloscZamowiona);
            Assert.Equal("KL500601", odp.ListaStanCenaZam[1].NrMotonetZast);

            Assert.Equal(guid, szczegoly.Guid);
            var artykul = Assert.Single(szczegoly.listaArtykulow, a => a.PrefiksIndeks == "FO100200");
            Assert.Equal(15, artykul.Ilosc);
            Assert.True(artykul.StatusArtykulu.CzyAktywny && artykul.StatusArtykulu.CzyIstnieje);
            Assert.Equal(new[] { "Centrala 12 True", "Magazyn dodatkowy 3 False" },
                artykul.Dostepnosc.Select(d => $"{d.MagazynZrodlowyNazwa} {d.Ilosc} {d.Centrala}"));

            // The order took the stock of 12, so a later stock query reports 0.
            Assert.Equal(0m, Dostawca().ZwrocStanCeny(new[] { "FO100200" }).ListaStanCenaZam[0].Stan);
        }

        [Fact]
        public void ZamowTowaryGP_UkladZIlosciaMP()
        {
            var odp = Dostawca().ZamowTowaryGP(new[] { "FP300400|5" }, "");

            var pozycja = Assert.Single(odp.ListaStanCenaZam);
            // The requested 5 is split into 3 ordered and 2 ordered MP, and this call stores no
            // order.
            Assert.Equal(new[] { 48.00m, 36.40m, 3m, 2m, 0m }, new[] { pozycja.CenaDetaliczna, pozycja.CenaKontrahent, pozycja.IloscZamowiona, pozycja.IloscZamowionaMP, pozycja.IloscSprzedazna });
            Assert.Empty(Dane.Zamowienia);
        }

        [Fact]
        public void ZamowTowary_OdmowaIBlokada()
        {
            var odmowa = Dostawca("F999", "M999").ZamowTowary("g1", new[] { "FO100200|1", "GUID|g1" }, "", out _);
            Assert.False(odmowa.Autoryzacja);
            Assert.Empty(odmowa.ListaStanCenaZam);

            var blokada = Dostawca("F300", "M300").ZamowTowary("g2", new[] { "FO100200|1", "GUID|g2" }, "", out var szczegoly);
            Assert.Equal("Z", blokada.Blokada);
            Assert.Equal(12m, blokada.ListaStanCenaZam[0].Stan);
            Assert.Equal(0m, blokada.ListaStanCenaZam[0].IloscZamowiona);
            // A blocked client orders nothing, and no details exist for its GUID, so Guid stays
            // null.
            Assert.Null(szczegoly.Guid);
        }

        [Fact]
        public void PotwierdzZamowienie_PozycjeZamowieniaPoGuid()
        {
            var dostawca = Dostawca();
            dostawca.ZamowTowary("g3", new[] { "FP300400|2", "GUID|g3" }, "", out _);

            // Confirmation finds the order by the GUID sent with ZamowTowary and marks it
            // confirmed on the server.
            var odp = dostawca.PotwierdzZamowienie("g3");

            Assert.Equal(2m, Assert.Single(odp.ListaStanCenaZam).IloscZamowiona);
            Assert.True(Dane.Zamowienia.Single().Potwierdzone);
            Assert.Empty(dostawca.PotwierdzZamowienie("nieznany").ListaStanCenaZam);
            Assert.False(Dostawca("F999", "M999").PotwierdzZamowienie("g3").Autoryzacja);
            // With no reachable address, the failure is reported in Blad instead of thrown, unlike
            // ZwrocStanCeny.
            Assert.NotEqual("", new CLDostZamStanCenaMP(Serwery.AdresNieczynny, Serwery.AdresNieczynny, "F100", "M100", "1111").PotwierdzZamowienie("g3").Blad);
        }

        [Fact]
        public void ZwrocSzczegolyZamowienia_NieznanyGuidDajePustaOdpowiedz()
        {
            var odp = Dostawca().ZwrocSzczegolyZamowienia("F100", "M100", "nieznany");

            Assert.Null(odp.Guid);
            // The article list is empty but not null.
            Assert.Empty(odp.listaArtykulow);
        }

        [Fact]
        public void ZwrocAktywnyAdresWS_DrugiAdresGdyPierwszyNieOdpowiada()
        {
            Assert.Equal(Serwery.AdresWS, Dostawca().ZwrocAktywnyAdresWS());
            // The process-wide certificate callback in place rejects a certificate chain error.
            Assert.False(ServicePointManager.ServerCertificateValidationCallback(null, null, null, SslPolicyErrors.RemoteCertificateChainErrors));

            var bezSerwisu = new CLDostawcaMP(Serwery.AdresNieczynny, Serwery.AdresNieczynny, "F100", "M100", "1111");
            Assert.False(bezSerwisu.IsServiceActive());
            // With no working address, the active address is an empty string.
            Assert.Equal("", bezSerwisu.ZwrocAktywnyAdresWS());
        }

        [Fact]
        public void ZwrocInformacjieOKontrahencieObj_ZnanyINieznany()
        {
            var kontrahent = Dostawca().ZwrocInformacjieOKontrahencieObj();
            Assert.Equal((501, "T", true), (kontrahent.KontrId, kontrahent.TowarMp, kontrahent.MagazynDodatkowy));

            var nieznany = Dostawca("F999", "M999").ZwrocInformacjieOKontrahencieObj();
            // An unknown client keeps the defaults: id -1, "N" and false.
            Assert.Equal((-1, "N", false), (nieznany.KontrId, nieznany.TowarMp, nieznany.MagazynDodatkowy));
        }

        [Fact]
        public void CzyKlientMaDodatkoweStany_ZInformacjiOKontrahencie()
        {
            Assert.True(Dostawca().CzyKlientMaDodatkoweStany("F100", "M100"));
            Assert.False(Dostawca().CzyKlientMaDodatkoweStany("F200", "M200"));
        }

        [Fact]
        public void ZwrocStany_StanyWszystkichArtykulowPoPinie()
        {
            // Each dump line is prefix+index, stock and extra stock separated by bars, with two
            // decimals. A wrong PIN gives null.
            Assert.Contains("FO100200|12.00|5.00", Dostawca().ZwrocStany());
            Assert.Null(Dostawca(pin: "0000").ZwrocStany());
        }

        [Fact]
        public void ZwrocDaneArtykulu_ZnanyNieznanyIOdmowa()
        {
            var artykul = Dostawca().ZwrocDaneArtykulu("KL500601");
            Assert.Equal(("KL", "500601", "Klocki hamulcowe zamiennik", 149.99m, "GDB1550", "0986495"),
                (artykul.Prefiks, artykul.Indeks, artykul.Nazwa, artykul.CenaDetaliczna, artykul.NumerOryginalu, artykul.NumerDostawcy));
            Assert.Equal((2, 1, 1004, 7, "R"), (artykul.NumerJednostkiMiaryMP, artykul.NumerStawkiVatMP, artykul.ArtId, artykul.RegeneracjaId, artykul.Rodzaj));

            // An unknown article sets BrakArtykulu, and a refused client gets Autoryzacja false.
            Assert.True(Dostawca().ZwrocDaneArtykulu("XX000000").BrakArtykulu);
            Assert.False(Dostawca("F999", "M999").ZwrocDaneArtykulu("KL500601").Autoryzacja);
        }
    }
}
