// An SMTP sink on loopback that stores each message it receives: the envelope's sender and
// recipients, and the message text as it came.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInServers
{
    public class SerwerSmtp
    {
        public class Wiadomosc
        {
            public string Nadawca;
            public List<string> Odbiorcy = new List<string>();
            public string Tekst;
        }

        private readonly TcpListener _nasluch;
        public List<Wiadomosc> Wiadomosci { get; } = new List<Wiadomosc>();

        public SerwerSmtp(int port)
        {
            _nasluch = new TcpListener(IPAddress.Parse(Serwery.Host), port);
            _nasluch.Start();
            new Thread(Przyjmuj) { IsBackground = true }.Start();
        }

        public void Zatrzymaj() => _nasluch.Stop();

        private void Przyjmuj()
        {
            try
            {
                while (true)
                {
                    var klient = _nasluch.AcceptTcpClient();
                    new Thread(() => Obsluz(klient)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Obsluz(TcpClient klient)
        {
            using (klient)
            using (var strumien = klient.GetStream())
            using (var czytnik = new StreamReader(strumien, Encoding.UTF8))
            using (var pisarz = new StreamWriter(strumien, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
            {
                var wiadomosc = new Wiadomosc();
                pisarz.WriteLine("220 stand-in SMTP");
                string linia;
                while ((linia = czytnik.ReadLine()) != null)
                {
                    var polecenie = linia.Length >= 4 ? linia.Substring(0, 4).ToUpperInvariant() : linia.ToUpperInvariant();
                    if (polecenie == "EHLO" || polecenie == "HELO" || polecenie == "NOOP")
                        pisarz.WriteLine("250 OK");
                    else if (polecenie == "MAIL")
                    {
                        wiadomosc = new Wiadomosc { Nadawca = Adres(linia) };
                        pisarz.WriteLine("250 OK");
                    }
                    else if (polecenie == "RCPT")
                    {
                        wiadomosc.Odbiorcy.Add(Adres(linia));
                        pisarz.WriteLine("250 OK");
                    }
                    else if (polecenie == "DATA")
                    {
                        pisarz.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        var tekst = new StringBuilder();
                        while ((linia = czytnik.ReadLine()) != null && linia != ".")
                            tekst.AppendLine(linia.StartsWith("..") ? linia.Substring(1) : linia);
                        wiadomosc.Tekst = tekst.ToString();
                        lock (Wiadomosci)
                            Wiadomosci.Add(wiadomosc);
                        pisarz.WriteLine("250 OK");
                    }
                    else if (polecenie == "RSET")
                    {
                        wiadomosc = new Wiadomosc();
                        pisarz.WriteLine("250 OK");
                    }
                    else if (polecenie == "QUIT")
                    {
                        pisarz.WriteLine("221 Bye");
                        return;
                    }
                    else
                        pisarz.WriteLine("502 Command not implemented");
                }
            }
        }

        private static string Adres(string linia)
        {
            int od = linia.IndexOf('<'), @do = linia.IndexOf('>');
            return od >= 0 && @do > od ? linia.Substring(od + 1, @do - od - 1) : linia.Substring(linia.IndexOf(':') + 1).Trim();
        }
    }
}
