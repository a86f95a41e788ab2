// The stand-in servers' addresses (loopback only, ports set here alone) and their start and stop.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using SelroTro.UslugiZewnetrzne.DokumentySvc;
using SelroTro.UslugiZewnetrzne.PobierzFakture;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;

namespace StandInServers
{
    public static class Serwery
    {
        public const string Host = "127.0.0.1";
        /// <summary>The supplier's web services (WSMotoKlient.asmx, WSMCOnlineCennik.asmx).</summary>
        public const int PortWS = 18081;
        /// <summary>A port where nothing listens, for the failover to the second address.</summary>
        public const int PortWSZapasowy = 18089;
        /// <summary>The REST stand-ins (identity, MCO, delivery routes, inbound and returns, BI).</summary>
        public const int PortRest = 18080;
        /// <summary>The SMTP sink.</summary>
        public const int PortSmtp = 18025;

        public static string AdresWS => $"http://{Host}:{PortWS}/";
        public static string AdresNieczynny => $"http://{Host}:{PortWSZapasowy}/";
        public static string AdresDokumentySvc => AdresWS + "DokumentySvc.svc";
        public static string AdresPobierzPdf => AdresWS + "PobierzPdf.svc";

        private static readonly List<ServiceHost> _hosty = new List<ServiceHost>();
        public static string AdresRest => $"http://{Host}:{PortRest}/";
        public static SerwerSmtp Smtp { get; private set; }
        public static SerwerRest Rest { get; private set; }
        public static SerwerKatalogu Katalog { get; private set; }

        public static void Uruchom()
        {
            Dane.Wczytaj();
            Smtp = new SerwerSmtp(PortSmtp);
            Rest = new SerwerRest(AdresRest);
            Katalog = new SerwerKatalogu();
            Katalog.Register();
            Dodaj(typeof(WSMotoKlientSerwis), typeof(IWSMotoKlient), AdresWS, "WSMotoKlient.asmx", new BasicHttpBinding { MaxReceivedMessageSize = 64000000 });
            Dodaj(typeof(WSMCOnlineCennikSerwis), typeof(IWSMCOnlineCennik), AdresWS, "WSMCOnlineCennik.asmx", new BasicHttpBinding { MaxReceivedMessageSize = 64000000 });
            Dodaj(typeof(ProfiKlientSerwis), typeof(IProfiKlient), AdresWS, "ProfiKlient.svc", new BasicHttpBinding());
            Dodaj(typeof(DokumentySerwis), typeof(IObrazyDokumentow), AdresWS, "DokumentySvc.svc", new WSHttpBinding(SecurityMode.None));
            Dodaj(typeof(DokumentySerwis), typeof(IPobierzPdf), AdresWS, "PobierzPdf.svc", new BasicHttpBinding());
        }

        private static void Dodaj(Type serwis, Type kontrakt, string adres, string sciezka, System.ServiceModel.Channels.Binding wiazanie)
        {
            var host = new ServiceHost(serwis, new Uri(adres + sciezka));
            host.AddServiceEndpoint(kontrakt, wiazanie, "");
            host.Open();
            _hosty.Add(host);
        }

        public static void Zatrzymaj()
        {
            _hosty.ForEach(h => h.Close());
            _hosty.Clear();
            Smtp.Zatrzymaj();
            Rest.Zatrzymaj();
            Katalog.Unregister();
        }
    }
}
