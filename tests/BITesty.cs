/*
 * Tests the daily BI export end to end. Each test seeds a small data set in the database held by
 * BazaBI, then runs either DailyUpdate, a reader from the reader factory or an exporter from the
 * exporter factory. It then reads the JSON bodies the REST server in Serwery received, keyed by
 * request path. The constructor reloads Dane and clears the received bodies because the server
 * keeps them between tests. It also empties and reseeds every table. Sprzedaz and Wz add documents
 * dated relative to the fixed day Dzis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Service;
using StandInServers;
using Xunit;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    /// <summary>The daily BI export: PostgreSQL through the Devart stand-in, posted to the BI stand-in.</summary>
    [Collection("Serwery")]
    public class BITesty : IClassFixture<BazaBI>
    {
        /// <summary>
        /// A fixed "today" is passed to every export, so the day offsets used in Sprzedaz and Wz
        /// give the same ranges on every run.
        /// </summary>
        private static readonly DateTime Dzis = new DateTime(2026, 12, 14);
        private readonly BazaBI _baza;

        public BITesty(BazaBI baza)
        {
            _baza = baza;
            // Tables are emptied with dependent rows first: each position, repayment and
            // receivable table comes before the document or master table whose ids its rows use.
            Dane.Wczytaj();
            Serwery.Rest.Odebrane.Clear();
            foreach (var tabela in new[] { "pozycja_mag", "dokument_mag", "wierzytelnosc_splata", "wierzytelnosc", "pozycja_sp", "dokument_sp", "kontrahent", "uzytkownik", "artykul", "s_filia" })
                _baza.Wykonaj($"DELETE FROM {tabela}");
            // Seeds two branches and one user who supervises both contractors. Contractor 101 has
            // an empty name. Article 2's prefix has no attribute name.
            _baza.Wykonaj("INSERT INTO s_filia VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)", 1, "Centrala Poznań", "T", 2, "Oddział Gniezno", "N");
            _baza.Wykonaj("INSERT INTO uzytkownik VALUES (@p0, @p1, @p2, @p3, @p4)", 10, "jkowal", "h4sl0", "Kowalski Jan", "Handlowiec");
            _baza.Wykonaj("INSERT INTO kontrahent VALUES (@p0, @p1, @p2), (@p3, @p4, @p5)", 100, "Nowak", 10, 101, "", 10);
            _baza.Wykonaj("INSERT INTO artykul VALUES (@p0, @p1, @p2, @p3), (@p4, @p5, @p6, @p7)", 1, "FO", "100200", "Filtr oleju", 2, "XX", "1", "Inny");
        }

        /// <summary>
        /// Adds one sale on branch 2, made of a document, a position and a receivable, all with the
        /// given id. The document has net 100, VAT 23 and the given rate. It is due 14 days after
        /// Dzis and was modified dniTemu days before it. The position has quantity 4, net 100,
        /// gross 123 and cost 70. The receivable has a name only for contractor 100. A null
        /// splacona or kurs is stored as SQL NULL.
        /// </summary>
        private void Sprzedaz(int id, int kontrahent, int dniTemu, string splacona, decimal? kurs, int artykul = 1)
        {
            _baza.Wykonaj("INSERT INTO dokument_sp (doksp_id, kontr_id, filia_id, netto, vat, kurs, termin_platnosci, data_modyfikacji) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                id, kontrahent, 2, 100m, 23m, kurs, Dzis.AddDays(14), Dzis.AddDays(-dniTemu));
            _baza.Wykonaj("INSERT INTO pozycja_sp VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", id, id, artykul, 4m, 100m, 123m, 70m);
            _baza.Wykonaj("INSERT INTO wierzytelnosc VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", id, id, kontrahent == 100 ? "Nowak" : "", "F", "W", splacona);
        }

        /// <summary>
        /// Adds a warehouse document for contractor 100 with one position per quantity. Each
        /// position's id is id*10+quantity, and its values scale with the quantity. For example,
        /// Wz(500, 5, 2, 3) writes positions 5002 and 5003 with net 20 and 30.
        /// </summary>
        private void Wz(int id, int dniTemu, params int[] ilosci)
        {
            _baza.Wykonaj("INSERT INTO dokument_mag VALUES (@p0, @p1, @p2, @p3)", id, 100, "WZ", Dzis.AddDays(-dniTemu));
            foreach (var ilosc in ilosci)
                _baza.Wykonaj("INSERT INTO pozycja_mag VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", id * 10 + ilosc, id, ilosc, 10m * ilosc, 12.3m * ilosc, 6m * ilosc);
        }

        /// <summary>
        /// Joins the named array from every body posted to the path, so batches spread over several
        /// posts count together. A path never posted to gives an empty array.
        /// </summary>
        private static JToken[] Lista(string sciezka, string nazwa) =>
            Serwery.Rest.Odebrane.TryGetValue(sciezka, out var lista) ? lista.SelectMany(o => o[nazwa]).ToArray() : new JToken[0];

        [Fact]
        public void DailyUpdate_WysylaKazdyEksportZZakresu75Dni()
        {
            // The documents 10 and 5 days old fall inside the range, and those 80 and 76 days old
            // do not, so each export below holds exactly one item.
            Sprzedaz(1000, 100, 10, "N", 4.3m);
            Sprzedaz(1001, 100, 80, "N", 4.3m);
            Wz(500, 5, 2, 3);
            Wz(501, 76, 1);

            Assert.True(new BussinessInteligence.Service.BussinessInteligence().DailyUpdate(Dzis));

            var jednostka = Lista("/api/write/insertunits", "Units").Single();
            Assert.Equal("exporter", (string)Serwery.Rest.Odebrane["/api/write/insertunits"][0]["username"]);
            // Article UID is prefix plus index. Company is branch 1's name, while Branch carries
            // the document's filia_id 2 as text.
            Assert.Equal(("FO100200", "Filtry oleju", "Centrala Poznań", "Nowak", "Kowalski Jan", "2"),
                ((string)jednostka["Article"]["UID"], (string)jednostka["Attribute"]["Name"], (string)jednostka["Company"]["Name"], (string)jednostka["Contractor"]["Name"], (string)jednostka["Supervisor"]["Name"], (string)jednostka["Branch"]["Name"]));
            // Margin 30 is net 100 minus cost 70.
            Assert.Equal((100f, 123f, 70f, 30f, 4), ((float)jednostka["CashFlow"]["Net"], (float)jednostka["CashFlow"]["Gross"], (float)jednostka["CashFlow"]["Cost"], (float)jednostka["CashFlow"]["Margin"], (int)jednostka["CashFlow"]["Quantity"]));

            var faktura = Lista("/api/write/insertinvoices", "Invoices").Single();
            // PaymentValue 528.9 is gross 123 (net 100 plus VAT 23) times rate 4.3.
            Assert.Equal((1000, 528.9f, false), ((int)faktura["Id"], (float)faktura["PaymentValue"], (bool)faktura["IsPaid"]));

            var wz = Lista("/api/write/insertwz", "WZs").Single();
            // Quantity 5 and net 50 add the positions of quantities 2 and 3 at 10 per unit.
            Assert.Equal((500, 5, 50f), ((int)wz["Id"], (int)wz["CashFlow"]["Quantity"], (float)wz["CashFlow"]["Net"]));

            var przypisanie = Lista("/api/write/insertsupervisorassignments", "SupervisorAssignments").Single();
            // Both contractors share one supervisor, so a single assignment lists them both, the
            // second with its empty name.
            Assert.Equal(new[] { "Nowak", "" }, przypisanie["Contractors"].Select(k => (string)k["Name"]));
        }

        [Fact]
        public void EksportUzytkownikow_PrzezFabryki()
        {
            new BussinessInteligenceDataParser(new DataExporterFactory(), new DataReaderFactory(), DataExportType.Users).ParseAndExport(Dzis, Dzis);

            var uzytkownik = Lista("/api/write/insertusers", "Users").Single();
            Assert.Equal((10, "jkowal", "h4sl0", "Kowalski Jan", "Handlowiec"),
                ((int)uzytkownik["UserId"], (string)uzytkownik["Login"], (string)uzytkownik["Password"], (string)uzytkownik["FullName"], (string)uzytkownik["Role"]));
        }

        [Fact]
        public void RestClientService_WysylaJednostkiStarszaDroga()
        {
            // This path logs in as a different API user and names the collection "units" in lower
            // case.
            new RestClientService().Execute(new List<object> { new Unit { Id = 7 } });

            Assert.Equal("tester", (string)Serwery.Rest.Odebrane["/api/write/insertunits"].Single()["username"]);
            Assert.Equal(7, (int)Lista("/api/write/insertunits", "units").Single()["Id"]);

            Dane.UzytkownicyApi.Remove("tester");
            // With that API user gone, Execute throws a plain Exception, and Assert.Throws matches
            // that exact type.
            Assert.Throws<Exception>(() => new RestClientService().Execute(new List<object> { new Unit { Id = 8 } }));
        }

        [Fact]
        public void Faktury_BezRodzajuSplatyIKursuZaplaconaBezWartosci()
        {
            // A missing paid flag and a missing rate are read as paid, with payment value 0.
            Sprzedaz(1000, 100, 1, null, null);

            var faktura = (Invoice)new DataReaderFactory().Create(DataExportType.Invoices).GetData(Dzis.AddDays(-2), Dzis).Single();

            Assert.Equal((0f, true, "Nowak"), (faktura.PaymentValue, faktura.IsPaid, faktura.Contractor.Name));
        }

        [Fact]
        public void Jednostki_DomyslneBrakINazwaAtrybutu()
        {
            // Contractor 101 now has no supervisor, so its unit shows "Brak" for attribute,
            // contractor and supervisor and -1 as supervisor id.
            _baza.Wykonaj("UPDATE kontrahent SET nr_obslugi = NULL WHERE kontr_id = @p0", 101);
            Sprzedaz(1000, 101, 1, "N", 1m, artykul: 2);
            Sprzedaz(1001, 100, 1, "N", 1m);

            var jednostki = new DataReaderFactory().Create(DataExportType.Units).GetData(Dzis.AddDays(-2), Dzis).Cast<Unit>().OrderBy(u => u.Id).ToList();

            Assert.Equal(("Brak", "Brak", "Brak", -1), (jednostki[0].Attribute.Name, jednostki[0].Contractor.Name, jednostki[0].Supervisor.Name, jednostki[0].Supervisor.ID));
            Assert.Equal(("Filtry oleju", "Nowak"), (jednostki[1].Attribute.Name, jednostki[1].Contractor.Name));
        }

        [Fact]
        public void Przelozeni_GrupowanieKontrahentowIBrakPrzelozonego()
        {
            _baza.Wykonaj("INSERT INTO uzytkownik VALUES (@p0, @p1, @p2, @p3, @p4)", 11, "anowak", "x", "Nowak Anna", "Kierownik");
            _baza.Wykonaj("INSERT INTO kontrahent VALUES (@p0, @p1, @p2)", 102, "Lis", 11);
            // The same reader is queried twice. The second call rereads the tables and sees the
            // contractor added in between.
            var czytnik = new DataReaderFactory().Create(DataExportType.SupervisorAssignment);

            var przypisania = czytnik.GetData(Dzis, Dzis).Cast<SupervisorAssignment>().OrderBy(p => p.Id).ToList();
            Assert.Equal(new[] { "10 Kowalski Jan: 100 101", "11 Nowak Anna: 102" },
                przypisania.Select(p => $"{p.Id} {p.Supervisor.Name}: {string.Join(" ", p.Contractors.Select(k => k.ID))}"));

            // A contractor whose supervisor column is NULL is grouped under Id -1.
            _baza.Wykonaj("INSERT INTO kontrahent VALUES (@p0, @p1, @p2)", 103, "Bez opiekuna", null);
            Assert.Equal(103, czytnik.GetData(Dzis, Dzis).Cast<SupervisorAssignment>().Single(p => p.Id == -1).Contractors.Single().ID);
        }

        [Fact]
        public void Eksport_PaczkiPo1000IBladWysylki()
        {
            var faktury = Enumerable.Range(1, 1001).Select(i => (object)new Invoice { Id = i }).ToList();
            new DataExporterFactory().Create(DataExportType.Invoices).Send(faktury);
            // 1001 invoices arrive as two posts of 1000 and 1.
            Assert.Equal(new[] { 1000, 1 }, Serwery.Rest.Odebrane["/api/write/insertinvoices"].Select(o => o["Invoices"].Count()));

            Sprzedaz(1000, 100, 1, "N", 1m);
            // An expired token fails one export; the next logs in anew.
            Serwery.Rest.Tokeny.Clear();
            Assert.False(new BussinessInteligence.Service.BussinessInteligence().DailyUpdate(Dzis));
            Assert.True(new BussinessInteligence.Service.BussinessInteligence().DailyUpdate(Dzis));
            Dane.UzytkownicyApi.Remove("exporter");
            // Once the export API user is removed, the login fails and DailyUpdate returns false
            // rather than throwing.
            Assert.False(new BussinessInteligence.Service.BussinessInteligence().DailyUpdate(Dzis));
        }
    }
}
