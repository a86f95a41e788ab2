using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using AutoMapper;
using PBR.Integrations.BaseLinker.Enties;
using SelroTro.MotoDB;
using SelroTro.MotoDB.Cls;
using SelroTro.Ogolne.PurchaseProductOnline;
using SelroTro.ProfiBiznesWS;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Utilities;
using StandInServers;
using Xunit;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    /// <summary>The host's web-service logger: keeps each entry.</summary>
    public class LoggerTestowy : IWebServiceLogger
    {
        /// <summary>
        /// Each logger call appends one pipe-joined entry; tests look for entries such as
        /// "odpowiedz|2" or check that no "blad|PurchaseproductOnline" entry exists.
        /// </summary>
        public List<string> Wpisy { get; } = new List<string>();
        public void ZapiszWLoguBlad(string nazwa, string opis, Exception wyjatek) => Wpisy.Add($"blad|{nazwa}|{opis}|{wyjatek?.Message}");
        public void ZapiszPytanieWsLog(List<CLZamowienie> listaZam, int kontrId, string metoda, string uwagi, string guid, string zrodlo, string userHost) => Wpisy.Add($"pytanie|{kontrId}|{listaZam.Count}");
        public void ZapiszOdpowiedzWsLog(List<CLZamowienie> listaZam) => Wpisy.Add($"odpowiedz|{listaZam.Count}");
        public void ZapiszPytOdpWsLog(List<string> pytanie, List<string> odpowiedz, int kontrId, string metoda, string uwagi, string guid) => Wpisy.Add($"pytodp|{kontrId}|{metoda}");
    }

    /// <summary>Online purchase orders across branches, over the database stand-in and the supplier's web-service stand-in.</summary>
    [Collection("Serwery")]
    public class ZamowieniaFiliiTesty
    {
        /// <summary>
        /// xUnit builds a new test-class instance for every test, so each test gets its own logger
        /// entries and its own GUID.
        /// </summary>
        private readonly LoggerTestowy _logger = new LoggerTestowy();
        private readonly string _guid = Guid.NewGuid().ToString();

        public ZamowieniaFiliiTesty()
        {
            Dane.Wczytaj();
            Baza.Wczytaj(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MotoDB.json"));
        }

        /// <summary>
        /// The contractor number is derived from the branch code by swapping F for M, so "F700"
        /// becomes "M700". The trailing 5 appears as login_id in the purchase-order rows.
        /// </summary>
        private List<string> Zamow(string fiks, OutsideOrderData ood = null, params string[] linie) =>
            new PurchaseProductOnlineFacade().PurchaseproductOnline(Mapper.Instance, _logger, fiks, fiks.Replace('F', 'M'),
                linie.Concat(new[] { "GUID|" + _guid }).ToList(), "127.0.0.1", ood ?? new OutsideOrderData(), 5);

        /// <summary>
        /// Decimals are formatted with "0.##" in the invariant culture, so 43.20 reads "43.2" and
        /// 4.00 reads "4". Other values go through Convert.ToString.
        /// </summary>
        private static string[] Wiersze(string tabela, params string[] kolumny) =>
            Baza.Tabela(tabela).Rows.Cast<DataRow>().Select(w => string.Join(" ", kolumny.Select(k =>
                w[k] is decimal d ? d.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(w[k], System.Globalization.CultureInfo.InvariantCulture)))).ToArray();

        /// <summary>A line the branch holds is booked from its stock; the lines it lacks go the no-stock way, on their own, to the supplier.</summary>
        [Fact]
        public void PurchaseproductOnline_StanZOddzialuBrakOdDostawcy()
        {
            // FO100200 is held at the branch, while KL500600 and FP300400 are lacked. In the first
            // reply line, 0|3 means nothing went the no-stock way and 3 was booked from stock.
            // FP300400 shows the reverse, 4|0.
            var wynik = Zamow("F700", null, "FO100200|3|T", "KL500600|2|T", "FP300400|4|T");

            // The KL500600 reply carries zero quantities and KL500601 in its last field. Its
            // purchase position below is article 1003 with quantity 0 at 143.99.
            Assert.Equal(new[] { "FO100200|32.50|29.25|0|3|23.00|", "KL500600|159.99|143.99|0|0|23.00|KL500601", "FP300400|48.00|43.20|4|0|23.00|" }, wynik);
            Assert.Equal(new[] { "KL500600 2", "FP300400 4" }, PozycjeUDostawcy());
            Assert.Equal(new[] { "700 1001 3 R", "700 1002 4 O" }, Wiersze("rezerwacja", "kontr_id", "art_id", "ilosc", "rodzaj"));
            Assert.Equal($"1 5 {_guid} 1 1 700 Warsztat Kowalski", Wiersze("zamowienie_zakupu", "kontr_id_dostawcy", "login_id", "guid", "status", "filia_id", "kontr_id_klienta", "uwagi").Single());
            Assert.Equal(new[] { "1003 0 143.99", "1002 4 43.2" }, Wiersze("pozycja_zamowienia_zakupu", "art_id", "ilosc", "cena"));
            // Position 2, FP300400 with 4 units, is answered as 3 from one warehouse plus 1 from
            // the other.
            Assert.Equal(new[] { "2 3 Centrala", "2 1 Magazyn dodatkowy" }, Wiersze("szczegoly_odpowiedzi", "poz_id", "ilosc", "magazyn"));
            // Warehouse 11 starts with 5 units of article 1001, as later tests show. Reserving 3
            // leaves 2.
            Assert.Equal(2m, Baza.Stan(11, 1001));
            Assert.Equal(0m, Dane.Artykul("FP300400").Stan);
            Assert.Contains("odpowiedz|2", _logger.Wpisy);
        }

        [Fact]
        public void PurchaseproductOnlineWithComments_UwagiIOdbiorOsobistyWRezerwacjach()
        {
            // Both the comments text and the personal-pickup flag are expected on every
            // reservation row, including the no-stock one.
            var wynik = new PurchaseProductOnlineFacade().PurchaseproductOnlineWithComments(Mapper.Instance, _logger, "F700", "M700", 5,
                new List<string> { "FO100200|1|T", "FP300400|2|T", "GUID|" + _guid }, "127.0.0.1", "Pilne, do 12:00", true, new OutsideOrderData());

            Assert.Equal(new[] { "FO100200|32.50|29.25|0|1|23.00|", "FP300400|48.00|43.20|2|0|23.00|" }, wynik);
            Assert.Equal(new[] { "1001 1 R Pilne, do 12:00 True", "1002 2 O Pilne, do 12:00 True" }, Wiersze("rezerwacja", "art_id", "ilosc", "rodzaj", "uwagi", "odbior_osobisty"));
            Assert.Equal("1002 2", Wiersze("pozycja_zamowienia_zakupu", "art_id", "ilosc").Last());
            Assert.DoesNotContain(_logger.Wpisy, w => w.StartsWith("blad|PurchaseproductOnline"));
        }

        [Fact]
        public void Zamowienie_NieznanyLubNieaktywnyKlient()
        {
            var wynik = Zamow("F703", null, "FO100200|1|T");

            // An unknown or inactive client gets a single error line and nothing is reserved.
            Assert.Equal("Błąd autoryzacji użytkownika. Fiks: F703 Nr kontrahenta: M703", wynik.Single());
            Assert.Empty(Wiersze("rezerwacja", "poz_id"));
        }

        /// <summary>A second line of the same article with no quantity adds nothing to the first.</summary>
        [Fact]
        public void Zamowienie_DrugaLiniaArtykuluBezIlosci()
        {
            // The zero-quantity second line changes nothing: stock goes from 5 to 3, the same as
            // for the first line alone.
            var wynik = Zamow("F700", null, "FO100200|2|T", "FO100200|0|T");

            Assert.Equal("FO100200|32.50|29.25|0|2|23.00|", wynik[0]);
            Assert.Equal(3m, Baza.Stan(11, 1001));
        }

        [Fact]
        public void Zamowienie_BlokadaDajeTylkoStanyICeny()
        {
            // Branch F702 gets one "Z|" line carrying the stock (5) and prices, with no
            // reservation and stock left at 5.
            var wynik = Zamow("F702", null, "FO100200|2|T");

            Assert.Equal("Z|FO100200|5|32.50|32.50|23.00|", wynik.Single());
            Assert.Empty(Wiersze("rezerwacja", "poz_id"));
            Assert.Equal(5m, Baza.Stan(11, 1001));
        }

        [Fact]
        public void Zamowienie_FiliaNadrzednaPokrywaBrak()
        {
            // Branch F701 covers 1 unit from its own warehouse 21 (WZ). The parent side reserves 2
            // from warehouse 11 under contractor 900, which is then booked as O, and no purchase
            // order is made.
            var wynik = Zamow("F701", null, "FO100200|3|T");

            Assert.Equal("FO100200|32.50|32.50|2|1|23.00|", wynik.Single());
            Assert.Equal(new[] { "701 21 1 WZ", "900 11 2 R", "701 21 2 O" }, Wiersze("rezerwacja", "kontr_id", "mag_id", "ilosc", "rodzaj"));
            Assert.Empty(Wiersze("zamowienie_zakupu", "zam_id"));
        }

        /// <summary>
        /// This change lasts only for the current test, because the constructor reloads the data.
        /// </summary>
        private static void ZamawianieOnlineAutomatyczne() =>
            Baza.Wiersz("ustawienia", u => u["nazwa"].ToString() == "zamawianie_online_automatyczne")["wartosc"] = "T";

        [Fact]
        public void Zamowienie_DostawcyOnlineWgPriorytetuPrzyAutomatycznymZamawianiu()
        {
            ZamawianieOnlineAutomatyczne();

            var wynik = Zamow("F700", null, "FP300400|4|T");

            Assert.Equal("FP300400|48.00|43.20|4|0|23.00|", wynik.Single());
            Assert.Equal(new[] { "51 5 700", "50 5 700" }, Wiersze("zamowienie_zakupu", "kontr_id_dostawcy", "login_id", "kontr_id_klienta"));
            Assert.Equal(new[] { "1 4 2 28", "2 4 2 29.5" }, Wiersze("pozycja_zamowienia_zakupu", "zam_id", "ilosc", "ilosc_potwierdzona", "cena"));
            Assert.Equal("700 1002 4 O", Wiersze("rezerwacja", "kontr_id", "art_id", "ilosc", "rodzaj").Single());
            Assert.Empty(Dane.Zamowienia);
        }

        private static string[] PozycjeUDostawcy() =>
            Dane.Zamowienia.SelectMany(z => z.Pozycje).Select(p => $"{p.Artykul.NrMotonet} {p.Ilosc}").ToArray();

        /// <summary>At a branch with a GP supplier too, both the held and the lacked lines reach the central supplier.</summary>
        [Fact]
        public void Zamowienie_BaseLinkerBezRezerwacjiCalyBrakDoDostawcy()
        {
            // With the BaseLinker flag set, both lines go to supplier 1 as two purchase orders. No
            // reservation is made and stock stays at 5.
            var wynik = Zamow("F700", new OutsideOrderData { CzyBaselinker = true, FiliaId = 1, KontrId = 700 }, "FO100200|2|T", "KL500600|1|T");

            Assert.Equal(new[] { "FO100200 2", "KL500600 1" }, PozycjeUDostawcy());
            Assert.Equal("FO100200|32.50|29.25|2|0|23.00|", wynik[0]);
            Assert.Equal(new[] { "1 5 700", "1 5 700" }, Wiersze("zamowienie_zakupu", "kontr_id_dostawcy", "login_id", "kontr_id_klienta"));
            Assert.Empty(Wiersze("rezerwacja", "poz_id"));
            Assert.Equal(5m, Baza.Stan(11, 1001));
        }

        /// <summary>A BaseLinker order at a parent branch goes straight to the central supplier even in the ordering hours.</summary>
        [Fact]
        public void Zamowienie_BaseLinkerWFiliiNadrzednejZawszePozaGodzinami()
        {
            // The window from an hour ago to an hour ahead covers now for both kinds of day, yet
            // the order is still expected at the supplier.
            Godziny(1, new[] { "StartWeek", "EndWeek", "StartWeekEnd", "EndWeekEnd" }, -60, 60);
            ZamawianieOnlineAutomatyczne();

            Zamow("F700", new OutsideOrderData { CzyBaselinker = true, CzyFiliaJestNadrzedna = true, FiliaId = 1, KontrId = 700 }, "FO100200|1|T");

            Assert.Equal("FO100200 1", PozycjeUDostawcy().Single());
        }

        /// <summary>
        /// Adding a full day of ticks before the modulo keeps negative offsets in range. At 00:30,
        /// -60 gives 23:30 rather than a negative time.
        /// </summary>
        private static string Czas(int minuty) =>
            TimeSpan.FromTicks((DateTime.Now.TimeOfDay.Ticks + TimeSpan.FromMinutes(minuty).Ticks + TimeSpan.TicksPerDay) % TimeSpan.TicksPerDay).ToString(@"hh\:mm");

        /// <summary>Today's kind of day (weekday or weekend) gets these hours, the other kind the window reversed.</summary>
        private static void Godziny(int filia, string[] nazwy, int od, int @do)
        {
            var godziny = Baza.Tabela("godziny_zamowien");
            foreach (var wiersz in godziny.Rows.Cast<DataRow>().Where(g => (int)g["filia_id"] == filia).ToList())
                godziny.Rows.Remove(wiersz);
            // On a weekday with od=-60 and do=60, the week keys get now-1h to now+1h and the
            // weekend keys get the reversed window, now+1h to now-1h.
            var czasy = Weekend ? new[] { @do, od, od, @do } : new[] { od, @do, @do, od };
            for (int i = 0; i < 4; i++)
                godziny.Rows.Add(filia, nazwy[i], Czas(czasy[i]));
            // Switches the branch to hour-based ordering so the rows above are used.
            Baza.Wiersz("filia", f => (int)f["filia_id"] == filia)["zamawianie_godzinowe"] = "T";
        }

        private static readonly bool Weekend = DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday;

        /// <summary>In hours the parent branch covers the shortage; outside them it goes straight to the supplier.</summary>
        [Theory]
        [InlineData(-60, 60, true)]
        [InlineData(60, 120, false)]
        [InlineData(-60, -120, true)]
        [InlineData(60, -60, false)]
        [InlineData(30, 30, false)]
        public void ZamowienieZeStanu_GodzinyZamawiania(int od, int @do, bool wGodzinach)
        {
            // The cases expect a start after the end to wrap past midnight, so -60 to -120 still
            // covers now. Equal start and end (30, 30) counts as out of hours.
            Godziny(2, new[] { "StartWeek", "EndWeek", "StartWeekEnd", "EndWeekEnd" }, od, @do);

            var wynik = Zamow("F701", null, "FO100200|3|T");

            Assert.Equal("FO100200|32.50|32.50|2|1|23.00|", wynik.Single());
            // In hours the parent's reservation under contractor 900 appears. Out of hours one
            // purchase order is written instead.
            Assert.Equal(wGodzinach, Wiersze("rezerwacja", "kontr_id").Contains("900"));
            Assert.Equal(wGodzinach ? 0 : 1, Wiersze("zamowienie_zakupu", "zam_id").Length);
        }

        private static PurchaseProductOnlineCommandExtension Polecenie(params string[] linie)
        {
            var lista = linie.Concat(new[] { "GUID|g" }).ToList();
            // Uses the fixed GUID "g" for both the appended line and the last argument.
            return new PurchaseProductOnlineCommandExtension("F700", "M700", lista, false, "PH", "", false, "127.0.0.1", CollectionModification.SetReqOrder(lista), "g");
        }

        /// <summary>In its hours a line the branch lacks goes the usual way, here to the online suppliers; outside them straight to the central supplier.</summary>
        [Theory]
        [InlineData(-60, 60, true)]
        [InlineData(60, 120, false)]
        [InlineData(-60, -120, true)]
        [InlineData(60, -60, false)]
        public void ZamowienieBezStanu_GodzinyZamawiania(int od, int @do, bool wGodzinach)
        {
            // Branch 1 is read with these key names, unlike the week/weekend keys used for branch
            // 2.
            Godziny(1, new[] { "Start", "Stop", "Saturday", "SaturdayEnd" }, od, @do);
            ZamawianieOnlineAutomatyczne();

            Zamow("F700", null, "FP300400|3|T");

            Assert.Equal(wGodzinach ? new string[0] : new[] { "FP300400 3" }, PozycjeUDostawcy());
        }

        [Fact]
        public void PodzialIlosci_MiedzyOknamiIScalenieWynikow()
        {
            var ppo = Polecenie("FO100200|5|T", "FP300400|1|T");

            // The quantity map is keyed by the original line. Granting 3 of 5 keeps "FO100200|3|T"
            // and leaves the other 2 as a mixed stock-lack position.
            var pierwsza = CollectionModification.AdjustArticleListBasedOnQty(ppo, new Dictionary<string, decimal> { ["FO100200|5|T"] = 3 });
            Assert.Equal(new[] { "FO100200|3|T" }, pierwsza.ListaNrMotonetIlosc);
            Assert.Equal("FO100200|2|T", pierwsza.MixedStockLackPositions.Single().OrderLine);

            // On the same command, the second call is expected to yield the remaining 2 units of
            // FO100200 plus the FP300400 line, at original indexes 0 and 1.
            var druga = CollectionModification.AdjustArticleListBasedOnQty(ppo, new Dictionary<string, decimal> { ["FO100200|9|T"] = 9, ["FP300400|1|T"] = 1 });
            Assert.Equal(new[] { "FO100200|2|T", "FP300400|1|T" }, druga.ListaNrMotonetIlosc);
            Assert.Equal(new[] { 0, 1 }, druga.ProcessedPositionsWithIndex.Select(p => p.Item1));

            // Lines sharing a leading index are merged and the index is dropped. The two index-0
            // lines, 0|3 and 2|0, sum to 2|3.
            var scalone = CollectionModification.FixResultPosition(new List<string>
            {
                "0|FO100200|32.50|29.25|0|3|23.00|", "1|FP300400|48.00|43.20|1|0|23.00|", "0|FO100200|32.50|29.25|2|0|23.00|"
            }, 2);
            Assert.Equal(new[] { "FO100200|32.50|29.25|2|3|23.00|", "FP300400|48.00|43.20|1|0|23.00|" }, scalone);
            // A "Z|" line is expected back unchanged.
            Assert.Equal("Z|FO100200|5", CollectionModification.FixResultPosition(new List<string> { "Z|FO100200|5" }, 1).Single());
        }
    }
}
