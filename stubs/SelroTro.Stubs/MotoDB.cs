// Stand-in for SelroTro.MotoDB, the maker's company-database layer: an in-memory store of
// DataTables loaded from MotoDB.json beside the assembly. Only the members this library calls.
using System;
using System.Collections.Generic;
using System.Data;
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
            _dane = dane;
        }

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
        public DataTable ZaladujKontrahenta(int kontrId) { throw new NotImplementedException(); }
        public DataTable ZaladujKontrahentaAktywny(string fiks, string motonet) { throw new NotImplementedException(); }
        public string ZwrocBlokadeKontrahentaPH(DataRow kontrahent, out bool odblokujCzas) { throw new NotImplementedException(); }
    }

    public class SVUzytkownik
    {
        public bool ZwrocKontrIdTechFilii(int filiaId, out int filiaIdNadrzedna, out int kontrIdTechniczny) { throw new NotImplementedException(); }
    }

    public class SVSprzedaz
    {
        public bool ZlozZamowieniePH(List<CLZamowienie> listaZam, DataRow kontrahent, bool odblokujCzas, string ip, string guid, string uwagi,
            bool odbiorOsobisty, int loginId, List<CLZamowienie> listaDoRezerwacji, bool wystawWz, List<ArticlePrice> cennik = null)
        { throw new NotImplementedException(); }

        public bool ZlozZamowieniePHFiliaNadrzedna(List<CLZamowienie> listaZam, DataRow kontrahentTechniczny, bool odblokujCzas, string ip, string guid,
            string uwagi, bool odbiorOsobisty, int loginId, int filiaIdNadrzedna, int filiaId)
        { throw new NotImplementedException(); }

        public void ZalozRezerwacjeOczekujace(List<CLZamowienie> listaZam, DataRow kontrahent, bool odblokujCzas, string uwagi, bool odbiorOsobisty, int loginId)
        { throw new NotImplementedException(); }
    }

    public class SVCeny
    {
        public void PrzeliczCenyDlaKlienta(List<CLZamowienie> listaZam, DataRow kontrahent, bool bezRezerwacji, List<ArticlePrice> cennik) { throw new NotImplementedException(); }
        public decimal ZwrocCeneSredniaArt(int artId, int magId) { throw new NotImplementedException(); }
    }

    public class SVZamowienie
    {
        public int ZapiszZamowienia(int kontrIdDostawcy, DateTime data, int loginId, string guid, int status, int filiaId, bool zamkniete, int kontrIdKlienta, out string komunikatBledu)
        { throw new NotImplementedException(); }
        public void ZapiszUwagiZamowienia(int zamId, string uwagi) { throw new NotImplementedException(); }
        public void AktualizujStatusZamowienia(int zamId, int status, DateTime data) { throw new NotImplementedException(); }
        public void ZapiszPozycjeZamowienia(int artId, int jmId, int zamId, decimal ilosc, decimal cena, int waluta, string rodzaj, int rabat, string uwagi, int regId)
        { throw new NotImplementedException(); }
        public DataTable ZwrocPozycjeZamowienia(int zamId) { throw new NotImplementedException(); }
        public void EdytujZamowionePozycje(int pozId, int artId, int magId, int zamId, decimal cena, decimal iloscPotwierdzona, decimal iloscZamowiona, int rabat, int regId, string uwagi)
        { throw new NotImplementedException(); }
        public void AktualizujStatusPozycji(int pozId, int artId, int magId, int status) { throw new NotImplementedException(); }
        public DataTable ZwrocDostawceMPFGlowneNumery(int filiaId) { throw new NotImplementedException(); }
        public DataTable ZwrocDostawceGP(int filiaId) { throw new NotImplementedException(); }
        public void ZapiszSzczegolyOdpowiedziPozycji(List<Dtos.ZamowienieSzczegolyOdpowiedziDto> szczegoly) { throw new NotImplementedException(); }
    }

    public class SVMagazyn
    {
        public int ZwrocGlownyMagazynFilii(int filiaId) { throw new NotImplementedException(); }
    }

    public class SVArtykul
    {
        public Artykul ZwrocArtykulNaPodstawiePrefiksuIndeksu(string prefiksIndeks) { throw new NotImplementedException(); }
    }

    public class Artykul
    {
        public int Id { get; set; }
        public string PrefiksIndeks { get; set; }
    }

    public class SVInne
    {
        public List<ArticleAvailability> GetArticleAvailabilities(List<string> prefixIndex, int branchId) { throw new NotImplementedException(); }
        public int GetBranchByContractor(string fiks, string motonet) { throw new NotImplementedException(); }
        public int? GetMainBranchId(int branchId) { throw new NotImplementedException(); }
        public List<BranchOrderTimes> GetSelectedTimes(int filiaId) { throw new NotImplementedException(); }
        public bool IsHourlyOrderingEnable(int branchId) { throw new NotImplementedException(); }
        public bool SprawdzDomawianieMPZynQ() { throw new NotImplementedException(); }
    }

    public class PrzygotowanieListyStanCen
    {
        public void PrzygotujListeStanCeny(List<CLZamowienie> listaZam, DataRow kontrahent) { throw new NotImplementedException(); }
    }
}

namespace SelroTro.MotoDB.Cls
{
    /// <summary>One order line of a customer's online order.</summary>
    public class CLZamowienie
    {
        public int Lp { get; set; }
        public string WierszPytanie { get; set; }
        public string NrMotonet { get; set; }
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

        public static List<string> ZwrocListeStanCenyMP(List<CLZamowienie> lista) { throw new NotImplementedException(); }
        public static List<string> ZwrocListeStanCenyPH(List<CLZamowienie> lista) { throw new NotImplementedException(); }
        public static List<string> ZwrocListeZamowienieMP(List<CLZamowienie> lista) { throw new NotImplementedException(); }
        public static List<string> ZwrocListeZamowieniePH(List<CLZamowienie> lista) { throw new NotImplementedException(); }
        public static List<string> ZwrocListeZamowienieMP_decorator(List<CLZamowienie> lista, Ogolne.PurchaseProductOnline.PurchaseProductOnlineCommandExtension ppo) { throw new NotImplementedException(); }
        public static List<string> ZwrocListeZamowieniePH_decorator(List<CLZamowienie> lista, Ogolne.PurchaseProductOnline.PurchaseProductOnlineCommandExtension ppo) { throw new NotImplementedException(); }
        public static List<string> ZwrocListeZapytanieZamowieniePrzekierowanie(List<CLZamowienie> lista, string guid) { throw new NotImplementedException(); }
        public static List<global::OnlineSuppliers.Structures.Dto.OrderItemRequest> ZwrocListeZapytanieZamowieniOnlineSuppliers(List<CLZamowienie> lista, string guid) { throw new NotImplementedException(); }
    }

    public class CLPozycjaZamowienia
    {
        public enum STATUS { Niezrealizowana, Zrealizowana }

        public CLPozycjaZamowienia(DataRow wiersz) { throw new NotImplementedException(); }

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
        public List<global::OnlineSuppliers.Structure.Models.SupplierConfiguration> GetSuppliersForOrderPipeline(int branchId) { throw new NotImplementedException(); }
        public static string GetOnlineSuppliersAutoOrderSettings() { throw new NotImplementedException(); }
    }
}

namespace SelroTro.MotoDB.Online
{
    /// <summary>Records what the online suppliers answered.</summary>
    public class SupplierMessageLogger
    {
        public void Zapisz(int kontrahentId, string wiadomosc) { throw new NotImplementedException(); }
    }
}
