// The supplier's data behind the stand-in web services, loaded from dane.json: contractors,
// articles with stock, invoices, consignment WZ and invoices, orders and price lists. Every answer
// is computed from it, and orders, confirmations and uploads change it.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace StandInServers
{
    public class Kontrahent
    {
        public string Fiks, Motonet, Pin, Nazwa, TowarMp, Blokada = "";
        public int KontrId, NrWaluty;
        public bool MagazynDodatkowy;
    }

    public class Artykul
    {
        public string Prefiks, Indeks, Nazwa, NumerOryginalu, NumerDostawcy, Rodzaj, Zastepnik;
        public decimal CenaDetaliczna, CenaKontrahenta, StawkaVat, Stan, StanDodatkowy;
        public int ArtId, RegId, NumerJednostkiMiary, NumerStawkiVat;
        public bool Aktywny = true;
        public string NrMotonet => Prefiks + Indeks;
    }

    public class Pozycja
    {
        public int PozId, RegId;
        public string Prefiks, Indeks, Nazwa, Oznaczenie, SpozzrId;
        public decimal Cena, Ilosc, ProcentVat;
    }

    public class Dokument
    {
        public int Id, KontrId;
        public string Numer, NumerKsef, Mpp = "N";
        public decimal Netto;
        public DateTime DataWystawienia, TerminPlatnosci;
        public bool Pobrany;
        public List<Pozycja> Pozycje = new List<Pozycja>();
    }

    /// <summary>A stored document image or invoice PDF: found by number, or by document id and kind.</summary>
    public class Obraz
    {
        public string Numer, Rodzaj, NazwaPliku;
        public int DokId;
        /// <summary>The file's bytes as uploaded; dane.json gives its documents as text.</summary>
        public byte[] Plik;
        public string Tresc { set => Plik = System.Text.Encoding.UTF8.GetBytes(value); }
    }

    public class PozycjaDostawy
    {
        public string Prefiks, Indeks;
        public decimal Ilosc;
    }

    public class Zamowienie
    {
        public string Guid;
        public int KontrId;
        public bool Potwierdzone;
        public List<(Artykul Artykul, decimal Ilosc, decimal ZCentrali, decimal ZDodatkowego)> Pozycje = new List<(Artykul, decimal, decimal, decimal)>();
    }

    public static class Dane
    {
        public static List<Kontrahent> Kontrahenci;
        public static List<Artykul> Artykuly;
        public static List<Dokument> Faktury, WzKomis, FakturyKomis;
        public static List<Obraz> Obrazy;
        /// <summary>Logins of the document-image service and their passwords.</summary>
        public static Dictionary<string, string> Uzytkownicy;
        /// <summary>Users of the identity endpoint and the BI login, and their passwords.</summary>
        public static Dictionary<string, string> UzytkownicyApi;
        /// <summary>Inbound deliveries by document number, with the quantities to confirm.</summary>
        public static Dictionary<string, List<PozycjaDostawy>> Dostawy;
        public static List<Zamowienie> Zamowienia;
        /// <summary>Consignment sales reported for invoicing: contractor, article line, quantity.</summary>
        public static List<(int KontrId, string NrMotonet, decimal Ilosc)> SprzedazKomis;
        /// <summary>Price lists and offers per contractor ("motonet|fiks|C" or "...|O"), with the rows of the last ZapiszLog.</summary>
        public static Dictionary<string, List<string>> Cenniki;
        public static Dictionary<string, int> LogiCennikow;

        public static void Wczytaj()
        {
            var plik = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane.json");
            JsonConvert.PopulateObject(File.ReadAllText(plik), new Zawartosc());
            Zamowienia = new List<Zamowienie>();
            SprzedazKomis = new List<(int, string, decimal)>();
            Cenniki = new Dictionary<string, List<string>>();
            LogiCennikow = new Dictionary<string, int>();
        }

        private class Zawartosc
        {
            public List<Kontrahent> kontrahenci { set => Kontrahenci = value; }
            public List<Artykul> artykuly { set => Artykuly = value; }
            public List<Dokument> faktury { set => Faktury = value; }
            public List<Dokument> wz_komis { set => WzKomis = value; }
            public List<Dokument> faktury_komis { set => FakturyKomis = value; }
            public List<Obraz> obrazy { set => Obrazy = value; }
            public Dictionary<string, string> uzytkownicy { set => Uzytkownicy = value; }
            public Dictionary<string, string> uzytkownicy_api { set => UzytkownicyApi = value; }
            public Dictionary<string, List<PozycjaDostawy>> dostawy { set => Dostawy = value; }
        }

        /// <summary>The contractor with these codes, or null; a pin is checked only where one is given.</summary>
        public static Kontrahent Kontrahent(string fiks, string motonet, string pin = null)
        {
            return Kontrahenci.FirstOrDefault(k => k.Fiks == fiks && k.Motonet == motonet && (pin == null || k.Pin == pin));
        }

        public static Artykul Artykul(string nrMotonet)
        {
            return Artykuly.FirstOrDefault(a => a.NrMotonet == nrMotonet);
        }

        public static DataTable Tabela(string nazwa, params string[] kolumny)
        {
            var tabela = new DataTable(nazwa);
            foreach (var kolumna in kolumny)
            {
                var czesci = kolumna.Split(':');
                tabela.Columns.Add(czesci[0], czesci.Length > 1 ? Type.GetType("System." + czesci[1]) : typeof(string));
            }
            return tabela;
        }
    }
}
