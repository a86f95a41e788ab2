// Stand-in for SelroTro.MotoDB, the maker's company-database layer: an in-memory store of
// DataTables loaded from MotoDB.json beside the assembly. Only the members this library calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using SelroTro.MotoDB.Cls;
using SelroTro.Ogolne.Dto.NadrzednoscFilii;
using SelroTro.Ogolne.Dto.Price;

namespace SelroTro.MotoDB
{
    /// <summary>The company database: one DataTable per table of MotoDB.json.</summary>
    public static class Baza
    {
        private static DataSet _dane;

        public static DataTable Tabela(string nazwa)
        {
            lock (typeof(Baza))
            {
                if (_dane == null)
                    Wczytaj(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MotoDB.json"));
                return _dane.Tables[nazwa];
            }
        }

        /// <summary>Loads the tables anew; whole numbers become int columns, as in the database.</summary>
        public static void Wczytaj(string plik)
        {
            var dane = JsonConvert.DeserializeObject<DataSet>(File.ReadAllText(plik));
            foreach (DataTable tabela in dane.Tables)
            {
                foreach (var kolumna in tabela.Columns.Cast<DataColumn>().Where(k => k.DataType == typeof(long)).ToList())
                {
                    var nowa = new DataColumn(kolumna.ColumnName + "_", typeof(int));
                    tabela.Columns.Add(nowa);
                    foreach (DataRow wiersz in tabela.Rows)
                        wiersz[nowa] = wiersz.IsNull(kolumna) ? (object)DBNull.Value : Convert.ToInt32(wiersz[kolumna]);
                    int pozycja = kolumna.Ordinal;
                    tabela.Columns.Remove(kolumna);
                    nowa.ColumnName = nowa.ColumnName.TrimEnd('_');
                    nowa.SetOrdinal(pozycja);
                }
            }
            foreach (var tabela in Zapisywane)
            {
                var nowa = dane.Tables.Add(tabela.Key);
                foreach (var kolumna in tabela.Value)
                    nowa.Columns.Add(kolumna, typeof(object));
            }
            _dane = dane;
        }

        public static DataRow Wiersz(string nazwa, Func<DataRow, bool> warunek)
        {
            return Tabela(nazwa).Rows.Cast<DataRow>().FirstOrDefault(warunek);
        }

        /// <summary>Adds a row under the next id and gives the id.</summary>
        public static int Dodaj(string nazwa, params object[] wartosci)
        {
            var tabela = Tabela(nazwa);
            int id = tabela.Rows.Cast<DataRow>().Select(w => (int)w[0]).DefaultIfEmpty(0).Max() + 1;
            tabela.Rows.Add(new object[] { id }.Concat(wartosci).ToArray());
            return id;
        }

        public static DataRow Artykul(string prefiksIndeks) => Wiersz("artykul", a => a["prefiks_indeks"].ToString() == prefiksIndeks);

        public static string Ustawienie(string nazwa) => Wiersz("ustawienia", u => u["nazwa"].ToString() == nazwa)?["wartosc"].ToString();

        public static decimal Stan(int magId, int artId)
        {
            return Convert.ToDecimal(Wiersz("stan", s => (int)s["mag_id"] == magId && (int)s["art_id"] == artId)?["ilosc"] ?? 0m);
        }

        /// <summary>Takes up to the quantity from the warehouse's stock and gives what it took.</summary>
        public static decimal Pobierz(int magId, int artId, decimal ilosc)
        {
            var stan = Wiersz("stan", s => (int)s["mag_id"] == magId && (int)s["art_id"] == artId);
            var wzieto = Math.Max(0, Math.Min(ilosc, stan == null ? 0 : Convert.ToDecimal(stan["ilosc"])));
            if (wzieto > 0)
                stan["ilosc"] = Convert.ToDecimal(stan["ilosc"]) - wzieto;
            return wzieto;
        }

        public static int Rezerwuj(int kontrId, int artId, int magId, decimal ilosc, string rodzaj, string guid, string uwagi, bool odbiorOsobisty, int loginId, int pozIdWiazanie)
        {
            return Dodaj("rezerwacja", kontrId, artId, magId, ilosc, rodzaj, guid, uwagi, odbiorOsobisty, loginId, pozIdWiazanie);
        }

        /// <summary>Tables the flows write to, made empty at each load: name and columns, the first an id.</summary>
        private static readonly Dictionary<string, string[]> Zapisywane = new Dictionary<string, string[]>
        {
            ["rezerwacja"] = new[] { "poz_id", "kontr_id", "art_id", "mag_id", "ilosc", "rodzaj", "guid", "uwagi", "odbior_osobisty", "login_id", "poz_id_wiazanie" },
            ["zamowienie_zakupu"] = new[] { "zam_id", "kontr_id_dostawcy", "data", "login_id", "guid", "status", "filia_id", "kontr_id_klienta", "uwagi" },
            ["pozycja_zamowienia_zakupu"] = new[] { "id", "zam_id", "art_id", "ilosc", "cena", "status", "ilosc_potwierdzona", "mag_id" },
            ["szczegoly_odpowiedzi"] = new[] { "zam_id", "poz_id", "ilosc", "centrala", "magazyn", "czy_istnieje", "czy_aktywny" },
            ["log_dostawcow_online"] = new[] { "kontr_id", "wiadomosc" }
        };

        public static DataTable Wybierz(string nazwa, Func<DataRow, bool> warunek)
        {
            var tabela = Tabela(nazwa);
            var wynik = tabela.Clone();
            foreach (var wiersz in tabela.Rows.Cast<DataRow>().Where(warunek))
                wynik.ImportRow(wiersz);
            return wynik;
        }
    }

    /// <summary>Writes an error entry to bledy.log beside the assembly.</summary>
    public class SVLog
    {
        public void ZapiszBlad(string nazwa, string opis, Exception wyjatek)
        {
            lock (typeof(SVLog))
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bledy.log"),
                    $"{DateTime.Now:yyyy-MM-dd HH:mm:ss}|{nazwa}|{opis}|{wyjatek?.Message}{Environment.NewLine}");
        }
    }

    public class SVKontrahent
    {
        public DataTable ZaladujKontrahenta(int kontrId)
        {
            return Baza.Wybierz("kontrahent", k => (int)k["kontr_id"] == kontrId);
        }

        public DataTable ZaladujKontrahentaAktywny(string fiks, string motonet)
        {
            return Baza.Wybierz("kontrahent", k => k["fiks"].ToString() == fiks && k["motonet"].ToString() == motonet && k["aktywny"].ToString() == "T");
        }

        /// <summary>The contractor's block letters ("" when none); odblokujCzas tells whether the block is lifted for a time.</summary>
        public string ZwrocBlokadeKontrahentaPH(DataRow kontrahent, out bool odblokujCzas)
        {
            odblokujCzas = kontrahent["odblokuj_czas"].ToString() == "T";
            return kontrahent["blokada"].ToString();
        }
    }

    public class SVUzytkownik
    {
        /// <summary>True when the branch has a parent branch; gives it and the contractor that stands for the branch there.</summary>
        public bool ZwrocKontrIdTechFilii(int filiaId, out int filiaIdNadrzedna, out int kontrIdTechniczny)
        {
            var filia = Baza.Wiersz("filia", f => (int)f["filia_id"] == filiaId);
            filiaIdNadrzedna = filia == null || filia.IsNull("filia_nadrzedna_id") ? 0 : Convert.ToInt32(filia["filia_nadrzedna_id"]);
            kontrIdTechniczny = filiaIdNadrzedna == 0 ? 0 : Convert.ToInt32(filia["kontr_id_techniczny"]);
            return filiaIdNadrzedna != 0;
        }
    }

    public class SVSprzedaz
    {
        /// <summary>
        /// Books each line from the stock of the branch's main warehouse for the customer and leaves
        /// the shortage in IloscDoZamowieniaMP. True when anything is left to order onward.
        /// </summary>
        public bool ZlozZamowieniePH(List<CLZamowienie> listaZam, DataRow kontrahent, bool odblokujCzas, string ip, string guid, string uwagi,
            bool odbiorOsobisty, int loginId, List<CLZamowienie> listaDoRezerwacji, bool wystawWz, List<ArticlePrice> cennik = null)
        {
            new SVCeny().PrzeliczCenyDlaKlienta(listaZam, kontrahent, false, cennik);
            int magId = new SVMagazyn().ZwrocGlownyMagazynFilii((int)kontrahent["filia_id"]);
            foreach (var zam in listaDoRezerwacji)
            {
                var artykul = Baza.Artykul(zam.NrMotonet);
                zam.IloscZarezerwowana = artykul == null ? 0 : Baza.Pobierz(magId, (int)artykul["art_id"], zam.IloscZamawiana);
                zam.IloscDoZamowieniaMP = zam.IloscZamawiana - zam.IloscZarezerwowana;
                if (zam.IloscZarezerwowana > 0)
                    zam.PozId = Baza.Rezerwuj((int)kontrahent["kontr_id"], (int)artykul["art_id"], magId, zam.IloscZarezerwowana, wystawWz ? "WZ" : "R", guid, uwagi, odbiorOsobisty, loginId, 0);
            }
            return listaZam.Any(z => z.IloscDoZamowieniaMP > 0);
        }

        /// <summary>
        /// Books the shortage from the parent branch's stock for the branch's technical contractor;
        /// what it covers is to be pending for the customer. True when anything is still missing.
        /// </summary>
        public bool ZlozZamowieniePHFiliaNadrzedna(List<CLZamowienie> listaZam, DataRow kontrahentTechniczny, bool odblokujCzas, string ip, string guid,
            string uwagi, bool odbiorOsobisty, int loginId, int filiaIdNadrzedna, int filiaId)
        {
            int magId = new SVMagazyn().ZwrocGlownyMagazynFilii(filiaIdNadrzedna);
            foreach (var zam in listaZam.Where(z => z.IloscDoZamowieniaMP > 0))
            {
                var artykul = Baza.Artykul(zam.NrMotonet);
                var ilosc = artykul == null ? 0 : Baza.Pobierz(magId, (int)artykul["art_id"], zam.IloscDoZamowieniaMP);
                if (ilosc == 0)
                    continue;
                Baza.Rezerwuj((int)kontrahentTechniczny["kontr_id"], (int)artykul["art_id"], magId, ilosc, "R", guid, uwagi, odbiorOsobisty, loginId, 0);
                zam.IloscZFiliiNadrzednej += ilosc;
                zam.IloscDoZamowieniaMP -= ilosc;
                zam.IloscOczekujacychDoZalozenia += ilosc;
            }
            return listaZam.Any(z => z.IloscDoZamowieniaMP > 0);
        }

        /// <summary>Books the pending quantities of the lines for the contractor, tied to PozIdWiazanieOczek; PozId becomes the new booking.</summary>
        public void ZalozRezerwacjeOczekujace(List<CLZamowienie> listaZam, DataRow kontrahent, bool odblokujCzas, string uwagi, bool odbiorOsobisty, int loginId)
        {
            int magId = new SVMagazyn().ZwrocGlownyMagazynFilii((int)kontrahent["filia_id"]);
            foreach (var zam in listaZam.Where(z => z.IloscOczekujacychDoZalozenia > 0))
            {
                var artykul = Baza.Artykul(zam.NrMotonet);
                zam.PozId = Baza.Rezerwuj((int)kontrahent["kontr_id"], artykul == null ? 0 : (int)artykul["art_id"], magId, zam.IloscOczekujacychDoZalozenia, "O", null, uwagi, odbiorOsobisty, loginId, zam.PozIdWiazanieOczek);
                zam.IloscOczekujacychDoZalozenia = 0;
            }
        }
    }

    public class SVCeny
    {
        /// <summary>
        /// Retail price and VAT from the article; the customer's price from the price list when it
        /// names the article, else the retail price less the contractor's discount.
        /// </summary>
        public void PrzeliczCenyDlaKlienta(List<CLZamowienie> listaZam, DataRow kontrahent, bool bezRezerwacji, List<ArticlePrice> cennik)
        {
            foreach (var zam in listaZam)
            {
                var artykul = Baza.Artykul(zam.NrMotonet);
                if (artykul == null)
                    continue;
                zam.CenaDetaliczna = Convert.ToDecimal(artykul["cena_detaliczna"]);
                zam.StawkaVat = Convert.ToDecimal(artykul["stawka_vat"]);
                var cena = cennik?.FirstOrDefault(c => c.PrefixIndex == zam.NrMotonet);
                zam.CenaKontrPLN = cena?.Price ?? Math.Round(zam.CenaDetaliczna * (100 - Convert.ToDecimal(kontrahent["rabat"])) / 100, 2);
            }
        }

        public decimal ZwrocCeneSredniaArt(int artId, int magId)
        {
            return Convert.ToDecimal(Baza.Wiersz("artykul", a => (int)a["art_id"] == artId)?["cena_zakupu"] ?? 0m);
        }
    }

    public class SVZamowienie
    {
        public int ZapiszZamowienia(int kontrIdDostawcy, DateTime data, int loginId, string guid, int status, int filiaId, bool zamkniete, int kontrIdKlienta, out string komunikatBledu)
        {
            komunikatBledu = "";
            return Baza.Dodaj("zamowienie_zakupu", kontrIdDostawcy, data, loginId, guid, status, filiaId, kontrIdKlienta, "");
        }

        public void ZapiszUwagiZamowienia(int zamId, string uwagi)
        {
            Baza.Wiersz("zamowienie_zakupu", z => (int)z["zam_id"] == zamId)["uwagi"] = uwagi;
        }

        public void AktualizujStatusZamowienia(int zamId, int status, DateTime data)
        {
            var zamowienie = Baza.Wiersz("zamowienie_zakupu", z => (int)z["zam_id"] == zamId);
            zamowienie["status"] = status;
            zamowienie["data"] = data;
        }

        public void ZapiszPozycjeZamowienia(int artId, int jmId, int zamId, decimal ilosc, decimal cena, int waluta, string rodzaj, int rabat, string uwagi, int regId)
        {
            Baza.Dodaj("pozycja_zamowienia_zakupu", zamId, artId, ilosc, cena, (int)CLPozycjaZamowienia.STATUS.Niezrealizowana, 0m, 0);
        }

        public DataTable ZwrocPozycjeZamowienia(int zamId)
        {
            return Baza.Wybierz("pozycja_zamowienia_zakupu", p => (int)p["zam_id"] == zamId);
        }

        public void EdytujZamowionePozycje(int pozId, int artId, int magId, int zamId, decimal cena, decimal iloscPotwierdzona, decimal iloscZamowiona, int rabat, int regId, string uwagi)
        {
            var pozycja = Baza.Wiersz("pozycja_zamowienia_zakupu", p => (int)p["id"] == pozId);
            pozycja["cena"] = cena;
            pozycja["ilosc_potwierdzona"] = iloscPotwierdzona;
            pozycja["ilosc"] = iloscZamowiona;
            pozycja["mag_id"] = magId;
        }

        public void AktualizujStatusPozycji(int pozId, int artId, int magId, int status)
        {
            Baza.Wiersz("pozycja_zamowienia_zakupu", p => (int)p["id"] == pozId)["status"] = status;
        }

        public DataTable ZwrocDostawceMPFGlowneNumery(int filiaId) => Dostawca(filiaId, "MPF");

        public DataTable ZwrocDostawceGP(int filiaId) => Dostawca(filiaId, "GP");

        private static DataTable Dostawca(int filiaId, string rodzaj)
        {
            return Baza.Wybierz("dostawca", d => (int)d["filia_id"] == filiaId && d["rodzaj"].ToString() == rodzaj);
        }

        public void ZapiszSzczegolyOdpowiedziPozycji(List<Dtos.ZamowienieSzczegolyOdpowiedziDto> szczegoly)
        {
            foreach (var s in szczegoly)
                Baza.Tabela("szczegoly_odpowiedzi").Rows.Add(s.ZamId, s.PozycjaId, s.Ilosc, s.Centrala, s.MagazynZrodlowyNazwa, s.CzyIstnieje, s.CzyAktywny);
        }
    }

    public class SVMagazyn
    {
        public int ZwrocGlownyMagazynFilii(int filiaId)
        {
            return (int)Baza.Wiersz("filia", f => (int)f["filia_id"] == filiaId)["mag_id"];
        }
    }

    public class SVArtykul
    {
        /// <summary>The article with this motonet number; an unknown one has Id 0.</summary>
        public Artykul ZwrocArtykulNaPodstawiePrefiksuIndeksu(string prefiksIndeks)
        {
            var artykul = Baza.Artykul(prefiksIndeks);
            return new Artykul { Id = artykul == null ? 0 : (int)artykul["art_id"], PrefiksIndeks = prefiksIndeks };
        }
    }

    public class Artykul
    {
        public int Id { get; set; }
        public string PrefiksIndeks { get; set; }
    }

    public class SVInne
    {
        /// <summary>A position for each article the branch's main warehouse has in stock.</summary>
        public List<ArticleAvailability> GetArticleAvailabilities(List<string> prefixIndex, int branchId)
        {
            var filia = Baza.Wiersz("filia", f => (int)f["filia_id"] == branchId);
            if (filia == null)
                return new List<ArticleAvailability>();
            return prefixIndex.Where(nr => Baza.Artykul(nr) is DataRow a && Baza.Stan((int)filia["mag_id"], (int)a["art_id"]) > 0).Select(nr => new ArticleAvailability
            {
                PrefixIndex = nr,
                BranchId = branchId,
                MainBranchId = GetMainBranchId(branchId)
            }).ToList();
        }

        public int GetBranchByContractor(string fiks, string motonet)
        {
            var kontrahent = Baza.Wiersz("kontrahent", k => k["fiks"].ToString() == fiks && k["motonet"].ToString() == motonet);
            return kontrahent == null ? 0 : (int)kontrahent["filia_id"];
        }

        public int? GetMainBranchId(int branchId)
        {
            var filia = Baza.Wiersz("filia", f => (int)f["filia_id"] == branchId);
            return filia == null || filia.IsNull("filia_nadrzedna_id") ? (int?)null : Convert.ToInt32(filia["filia_nadrzedna_id"]);
        }

        public List<BranchOrderTimes> GetSelectedTimes(int filiaId)
        {
            return Baza.Tabela("godziny_zamowien").Rows.Cast<DataRow>().Where(g => (int)g["filia_id"] == filiaId).Select(g => new BranchOrderTimes
            {
                RestrictionName = (TimeRestrictions)Enum.Parse(typeof(TimeRestrictions), g["ograniczenie"].ToString()),
                Time = TimeSpan.Parse(g["czas"].ToString())
            }).ToList();
        }

        public bool IsHourlyOrderingEnable(int branchId)
        {
            return Baza.Wiersz("filia", f => (int)f["filia_id"] == branchId)?["zamawianie_godzinowe"].ToString() == "T";
        }

        public bool SprawdzDomawianieMPZynQ()
        {
            return Baza.Ustawienie("domawianie_mp_zynq") == "T";
        }
    }

    /// <summary>Fills the lines of a blocked customer with the branch's stock and the customer's prices.</summary>
    public class PrzygotowanieListyStanCen
    {
        public void PrzygotujListeStanCeny(List<CLZamowienie> listaZam, DataRow kontrahent)
        {
            new SVCeny().PrzeliczCenyDlaKlienta(listaZam, kontrahent, false, null);
            int magId = new SVMagazyn().ZwrocGlownyMagazynFilii((int)kontrahent["filia_id"]);
            foreach (var zam in listaZam)
            {
                var artykul = Baza.Artykul(zam.NrMotonet);
                zam.Stan = artykul == null ? 0 : Baza.Stan(magId, (int)artykul["art_id"]);
            }
        }
    }
}

namespace SelroTro.MotoDB.Cls
{
    /// <summary>One order line of a customer's online order.</summary>
    public class CLZamowienie
    {
        public int Lp { get; set; }
        public string WierszPytanie { get; set; }
        private string _nrMotonet;
        /// <summary>Setting it also sets the supplier of the article, when the store knows it.</summary>
        public string NrMotonet { get => _nrMotonet; set { _nrMotonet = value; DostawcaId = Baza.Artykul(value) is DataRow a ? (int)a["dostawca_id"] : 0; } }
        public decimal IloscZamawiana { get; set; }
        public string Blokada { get; set; } = "";
        public string Docelowo { get; set; } = "";
        public int DostawcaId { get; set; }
        public int LoginId { get; set; }
        public decimal IloscDoZamowieniaMP { get; set; }
        public decimal IloscZamowionaMP { get; set; }
        public decimal IloscOczekujacychDoZalozenia { get; set; }
        public string NrMotonetZastepnika { get; set; } = "";
        public string PrefiksZast { get; set; } = "";
        public string IndeksZast { get; set; } = "";
        public string NazwaZast { get; set; } = "";
        public int PozId { get; set; }
        public int PozIdMM { get; set; }
        public int PozIdWiazanieOczek { get; set; }
        public decimal CenaKontrPLN { get; set; }

        public decimal IloscZarezerwowana { get; set; }
        public decimal IloscZFiliiNadrzednej { get; set; }
        public decimal Stan { get; set; }
        public decimal CenaDetaliczna { get; set; }
        public decimal StawkaVat { get; set; }

        private static string Dziesietna(decimal wartosc) => wartosc.ToString("0.00", CultureInfo.InvariantCulture);
        private static string Calkowita(decimal wartosc) => ((int)wartosc).ToString(CultureInfo.InvariantCulture);

        private string Zastepnik => NrMotonetZastepnika == "" ? "" : $"|{NrMotonetZastepnika}|{PrefiksZast}|{IndeksZast}|{NazwaZast}";

        /// <summary>Stock lines of a blocked customer, in the supplier's layout: block|stock|extra stock|retail|customer price|VAT.</summary>
        public static List<string> ZwrocListeStanCenyMP(List<CLZamowienie> lista) =>
            lista.Select(z => $"{z.Blokada}|{Dziesietna(z.Stan)}|{Dziesietna(0)}|{Dziesietna(z.CenaDetaliczna)}|{Dziesietna(z.CenaKontrPLN)}|{Dziesietna(z.StawkaVat)}").ToList();

        /// <summary>block|motonet|stock|retail|customer price|VAT|replacement.</summary>
        public static List<string> ZwrocListeStanCenyPH(List<CLZamowienie> lista) =>
            lista.Select(z => $"{z.Blokada}|{z.NrMotonet}|{Calkowita(z.Stan)}|{Dziesietna(z.CenaDetaliczna)}|{Dziesietna(z.CenaKontrPLN)}|{Dziesietna(z.StawkaVat)}|{z.NrMotonetZastepnika}").ToList();

        /// <summary>The supplier's mp order layout: retail|customer price|VAT|ordered|saleable[|replacement].</summary>
        public static List<string> ZwrocListeZamowienieMP(List<CLZamowienie> lista) =>
            lista.Select(z => $"{Dziesietna(z.CenaDetaliczna)}|{Dziesietna(z.CenaKontrPLN)}|{Dziesietna(z.StawkaVat)}|{Dziesietna(z.IloscZamowionaMP + z.IloscZFiliiNadrzednej + z.IloscZarezerwowana)}|{Dziesietna(z.Stan)}{z.Zastepnik}").ToList();

        /// <summary>
        /// motonet|retail|customer price|quantity from the company (the central supplier and the
        /// parent branch)|quantity from the branch|VAT|replacement motonet.
        /// </summary>
        public static List<string> ZwrocListeZamowieniePH(List<CLZamowienie> lista) =>
            lista.Select(z => $"{z.NrMotonet}|{Dziesietna(z.CenaDetaliczna)}|{Dziesietna(z.CenaKontrPLN)}|{Calkowita(z.IloscZamowionaMP + z.IloscZFiliiNadrzednej)}|{Calkowita(z.IloscZarezerwowana)}|{Dziesietna(z.StawkaVat)}|{z.NrMotonetZastepnika}").ToList();

        /// <summary>As ZwrocListeZamowienieMP, each line behind the request index of its position.</summary>
        public static List<string> ZwrocListeZamowienieMP_decorator(List<CLZamowienie> lista, Ogolne.PurchaseProductOnline.PurchaseProductOnlineCommandExtension ppo) =>
            ZIndeksem(ZwrocListeZamowienieMP(lista), ppo);

        public static List<string> ZwrocListeZamowieniePH_decorator(List<CLZamowienie> lista, Ogolne.PurchaseProductOnline.PurchaseProductOnlineCommandExtension ppo) =>
            ZIndeksem(ZwrocListeZamowieniePH(lista), ppo);

        private static List<string> ZIndeksem(List<string> linie, Ogolne.PurchaseProductOnline.PurchaseProductOnlineCommandExtension ppo) =>
            linie.Select((l, i) => ppo.ProcessedPositionsWithIndex[i].Item1 + "|" + l).ToList();

        /// <summary>The order to the central supplier: "motonet|shortage" for every line, then "GUID|guid".</summary>
        public static List<string> ZwrocListeZapytanieZamowieniePrzekierowanie(List<CLZamowienie> lista, string guid) =>
            lista.Select(z => $"{z.NrMotonet}|{z.IloscDoZamowieniaMP.ToString(CultureInfo.InvariantCulture)}").Concat(new[] { "GUID|" + guid }).ToList();

        public static List<global::OnlineSuppliers.Structures.Dto.OrderItemRequest> ZwrocListeZapytanieZamowieniOnlineSuppliers(List<CLZamowienie> lista, string guid) =>
            lista.Where(z => z.IloscDoZamowieniaMP > 0)
                 .Select(z => new global::OnlineSuppliers.Structures.Dto.OrderItemRequest { MotonetNumber = z.NrMotonet, Quantity = z.IloscDoZamowieniaMP }).ToList();
    }

    /// <summary>A position of a purchase order, read from its row.</summary>
    public class CLPozycjaZamowienia
    {
        public enum STATUS { Niezrealizowana, Zrealizowana }

        public CLPozycjaZamowienia(DataRow wiersz)
        {
            Poz_id = (int)wiersz["id"];
            Status = (STATUS)(int)wiersz["status"];
        }

        public int Poz_id { get; set; }
        public STATUS Status { get; set; }
    }
}

namespace SelroTro.MotoDB.Dtos
{
    public class ZamowienieSzczegolyOdpowiedziDto
    {
        public int ZamId { get; set; }
        public int PozycjaId { get; set; }
        public decimal Ilosc { get; set; }
        public bool Centrala { get; set; }
        public string MagazynZrodlowyNazwa { get; set; }
        public bool CzyIstnieje { get; set; }
        public bool CzyAktywny { get; set; }
    }
}

namespace SelroTro.MotoDB.Connection
{
    public class DbConnectionFactory
    {
    }
}

namespace SelroTro.MotoDB.Settings
{
    public class SettingsRepository
    {
        public SettingsRepository(Connection.DbConnectionFactory fabryka)
        {
        }
    }
}

namespace SelroTro.MotoDB.DeliveryRoutes
{
    public class ContractorDeliveryRoute
    {
        public string Fiks { get; set; }
        public string MotoNet { get; set; }
        public int Dzien { get; set; }
        public string Nazwa { get; set; }
        public string Godzina { get; set; }
    }
}

namespace SelroTro.MotoDB.InboundManagement.Models
{
    public class InboundSupply
    {
        public string DocumentNumber { get; set; }
        public int UserId { get; set; }
        public string NewDocNumber { get; set; }
        public List<DraftItemsToSave> ItemsToSaves { get; set; } = new List<DraftItemsToSave>();

        public class DraftItemsToSave
        {
            public string Prefix { get; set; }
            public string Index { get; set; }
            public double ConfirmedQuantity { get; set; }
            public string Comments { get; set; }
            public DiffAction DiffAction { get; set; }
        }
    }

    public enum DiffAction
    {
        Nie,
        Ignorować,
        NowaPozycjaNaSąsiedniejPółce,
        OK,
        NadwyżkaNaProtokół,
        SzukacDalej
    }
}

namespace SelroTro.MotoDB.OnlineSuppliers
{
    public class SupplierPipelineDbConfigurationRepository : global::OnlineSuppliers.Structures.Interfaces.ISupplierPipelineDbConfiguration
    {
        public List<global::OnlineSuppliers.Structure.Models.SupplierConfiguration> GetSuppliersForOrderPipeline(int branchId)
        {
            return Baza.Tabela("dostawca_online").Rows.Cast<DataRow>().Where(d => (int)d["filia_id"] == branchId)
                       .Select(d => new global::OnlineSuppliers.Structure.Models.SupplierConfiguration { ContractorId = (int)d["kontr_id"], OrderPriority = (int)d["priorytet"] }).ToList();
        }

        /// <summary>"T" when shortages go to the online suppliers instead of the central supplier.</summary>
        public static string GetOnlineSuppliersAutoOrderSettings()
        {
            return Baza.Ustawienie("zamawianie_online_automatyczne") ?? "N";
        }
    }
}

namespace SelroTro.MotoDB.Online
{
    /// <summary>Records what the online suppliers answered.</summary>
    public class SupplierMessageLogger
    {
        public void Zapisz(int kontrahentId, string wiadomosc)
        {
            Baza.Tabela("log_dostawcow_online").Rows.Add(kontrahentId, wiadomosc);
        }
    }
}
