// Stand-in for SelroTro.Ogolne, the maker's common library (extensions, settings, resources and
// the shared DTOs of the online order flow). Only the members this library calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SelroTro.Ogolne
{
    public static class RozszerzeniaObiektu
    {
        /// <summary>Supplier texts use '.' as the decimal point; null, DBNull and "" give 0.</summary>
        public static decimal ToDecimal(this object wartosc)
        {
            if (wartosc == null || wartosc == DBNull.Value || wartosc.ToString().Trim() == "")
                return 0;
            if (wartosc is string tekst)
                return decimal.Parse(tekst.Trim().Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
            return Convert.ToDecimal(wartosc, CultureInfo.InvariantCulture);
        }

        public static int ToInt(this object wartosc)
        {
            return (int)Math.Truncate(wartosc.ToDecimal());
        }

        public static DateTime ToDateTime(this object wartosc)
        {
            if (wartosc == null || wartosc == DBNull.Value || wartosc.ToString().Trim() == "")
                return DateTime.MinValue;
            if (wartosc is DateTime data)
                return data;
            return DateTime.Parse(wartosc.ToString(), CultureInfo.InvariantCulture);
        }

        /// <summary>True when the text holds any one of the characters in znaki.</summary>
        public static bool ContainsAny(this string tekst, string znaki)
        {
            return tekst != null && tekst.IndexOfAny(znaki.ToCharArray()) != -1;
        }

        public static bool IsNotEmpty<T>(this IEnumerable<T> kolekcja)
        {
            return kolekcja != null && kolekcja.Any();
        }
    }

    /// <summary>Program settings; the host sets them.</summary>
    public static class CLOgolne
    {
        public static string AdresUslugiDokumentySvc { get; set; } = "";
        public static string AdresSwPdf { get; set; } = "";
        public static string SmtpSerwer { get; set; } = "";
        public static int SmtpPort { get; set; }
        public static string SmtpUzytkownik { get; set; } = "";
        public static string SmtpHaslo { get; set; } = "";
        public static string SmtpMailOdAdres { get; set; } = "";
        public static string SmtpMailOdNazwa { get; set; } = "";
        public static bool SSL { get; set; }
    }

    public static class ProfiResource
    {
        public static string ObrazDokumentuBlad => "Nie udało się pobrać obrazu dokumentu.";
    }

    /// <summary>The program's message texts; handed to the catalogue link by the host.</summary>
    public class CLKomunikaty
    {
    }
}

namespace SelroTro.Ogolne.Models
{
    public class ExternalServicesEndpoints
    {
        public string BasicAddress { get; set; }
        public string UpdateInboundAddress { get; set; }
        public string ConfirmInboundAddress { get; set; }
        public string TokenAddress { get; set; }
    }
}

namespace SelroTro.Ogolne.Dto.NadrzednoscFilii
{
    public class ArticleAvailability
    {
        public string PrefixIndex { get; set; }
        public int BranchId { get; set; }
        public int? MainBranchId { get; set; }
        public int OriginalIndex { get; set; }
    }

    public class BranchOrderTimes
    {
        public TimeRestrictions RestrictionName { get; set; }
        public TimeSpan Time { get; set; }
    }

    public enum TimeRestrictions
    {
        Start,
        Stop,
        Saturday,
        SaturdayEnd,
        StartWeek,
        EndWeek,
        StartWeekEnd,
        EndWeekEnd
    }
}

namespace SelroTro.Ogolne.Dto.Price
{
    /// <summary>A price agreed for one article, which takes the place of the computed one.</summary>
    public class ArticlePrice
    {
        public string PrefixIndex { get; set; }
        public decimal Price { get; set; }
    }
}

namespace SelroTro.Ogolne.PurchaseProductOnline
{
    /// <summary>An online order as it arrives: "prefix+index|quantity|target" lines and a "GUID|value" line.</summary>
    public class PurchaseProductsOnlineCommand
    {
        private readonly string _guid;

        public PurchaseProductsOnlineCommand(string fiks, string nrKontrahentaMotonet, List<string> listaNrMotonetIlosc, bool odpowiedzMp,
            string zrodlo, string uwagiMco, bool odbiorOsobisty, string userHost, string guid)
        {
            Fiks = fiks;
            NrKontrahentaMotonet = nrKontrahentaMotonet;
            ListaNrMotonetIlosc = listaNrMotonetIlosc;
            OdpowiedzMp = odpowiedzMp;
            Zrodlo = zrodlo;
            UwagiMco = uwagiMco;
            OdbiorOsobisty = odbiorOsobisty;
            UserHost = userHost;
            _guid = guid;
        }

        public string Fiks { get; }
        public string NrKontrahentaMotonet { get; }
        public List<string> ListaNrMotonetIlosc { get; protected set; }
        public bool OdpowiedzMp { get; }
        public string Zrodlo { get; }
        public string UwagiMco { get; }
        public bool OdbiorOsobisty { get; }
        public string UserHost { get; }
        public List<Dto.Price.ArticlePrice> PricesList { get; set; }

        public string GetGuid()
        {
            return _guid;
        }
    }

    /// <summary>
    /// The order with the request lines indexed, and the lines already sent in an earlier part of
    /// the order (ProcessedPositionsWithIndex, holding the request index and the line sent).
    /// </summary>
    public class PurchaseProductOnlineCommandExtension : PurchaseProductsOnlineCommand
    {
        public PurchaseProductOnlineCommandExtension(string fiks, string nrKontrahentaMotonet, List<string> listaNrMotonetIlosc, bool odpowiedzMp,
            string zrodlo, string uwagiMco, bool odbiorOsobisty, string userHost, List<ReqOrder> listaNrMotonetIloscExt, string guid)
            : base(fiks, nrKontrahentaMotonet, listaNrMotonetIlosc, odpowiedzMp, zrodlo, uwagiMco, odbiorOsobisty, userHost, guid)
        {
            ListaNrMotonetIloscExt = listaNrMotonetIloscExt;
        }

        public List<ReqOrder> ListaNrMotonetIloscExt { get; }
        public List<Tuple<int, string>> ProcessedPositionsWithIndex { get; private set; } = new List<Tuple<int, string>>();
        public List<ReqOrder> MixedStockLackPositions { get; private set; } = new List<ReqOrder>();

        /// <summary>Forgets the lines of the previous part; the caller's list is left as it is.</summary>
        public void ClearLinkedList()
        {
            ProcessedPositionsWithIndex = new List<Tuple<int, string>>();
        }

        public void SetNewOrderList(List<string> lista)
        {
            ListaNrMotonetIlosc = lista;
        }

        public void CopyImportantLists(PurchaseProductOnlineCommandExtension zrodlo)
        {
            ProcessedPositionsWithIndex = new List<Tuple<int, string>>(zrodlo.ProcessedPositionsWithIndex);
            MixedStockLackPositions = new List<ReqOrder>(zrodlo.MixedStockLackPositions);
            PricesList = zrodlo.PricesList;
        }
    }

    public class ReqOrder
    {
        public int Index { get; set; }
        public string OrderLine { get; set; }
    }

    public class ProductInfo
    {
        public string Guid { get; set; }
        public string[] Products { get; set; }
        public string Nr_przekierowanego { get; set; }
    }

    public class SelroTroWebServiceInfo
    {
        public string PrimaryWebService { get; set; }
        public string SecondaryWebService { get; set; }
        public string SupplierFix { get; set; }
        public string SupplierMotonet { get; set; }
        public string SupplierCode { get; set; }
    }

    public class PurchaseProductsResponse
    {
        public bool Authorization { get; set; }
        public string Error { get; set; }
        public List<PurchaseProduct> Products { get; set; } = new List<PurchaseProduct>();
    }

    public class PurchaseProduct
    {
        public decimal Quantity { get; set; }
        public string MotonumberReplacement { get; set; }
        public string PrefixReplacement { get; set; }
        public string IndexReplacement { get; set; }
        public string NameReplacement { get; set; }
    }
}
