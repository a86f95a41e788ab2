// Stand-in for SelroTro.ProfiBiznesWS (the maker's web-service host: its logger contract and the
// caller's address provider) and for the BaseLinker integration's order data.
using System;
using System.Collections.Generic;
using System.Net;
using SelroTro.MotoDB.Cls;

namespace SelroTro.ProfiBiznesWS
{
    public interface IWebServiceLogger
    {
        void ZapiszWLoguBlad(string nazwa, string opis, Exception wyjatek);
        void ZapiszPytanieWsLog(List<CLZamowienie> listaZam, int kontrId, string metoda, string uwagi, string guid, string zrodlo, string userHost);
        void ZapiszOdpowiedzWsLog(List<CLZamowienie> listaZam);
        void ZapiszPytOdpWsLog(List<string> pytanie, List<string> odpowiedz, int kontrId, string metoda, string uwagi, string guid);
    }

    public interface IInternetProtocolProvider
    {
        string GetAddress(string userHost);
    }

    /// <summary>Gives the IPv4 address of the caller's host, or the text as it came when none.</summary>
    public class IPv4Provider : IInternetProtocolProvider
    {
        public string GetAddress(string userHost)
        {
            if (IPAddress.TryParse(userHost, out var adres))
                return adres.MapToIPv4().ToString();
            return userHost;
        }
    }
}

namespace PBR.Integrations.BaseLinker.Enties
{
    public class OutsideOrderData
    {
        public bool CzyBaselinker { get; set; }
        public bool CzyFiliaJestNadrzedna { get; set; }
        public int FiliaId { get; set; }
        public int KontrId { get; set; }
        public bool ZynQ { get; set; }
    }
}
