// The REST stand-ins on one loopback port: the identity endpoint (connect/token), the MCO stock
// API, the delivery-routes API, the inbound-delivery and internal-returns API and the BI API.
// Each checks the bearer token it issued, stores what it receives and computes its answer from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServers
{
    public class SerwerRest
    {
        private readonly HttpListener _nasluch = new HttpListener();
        /// <summary>Tokens issued, with their user; a token stops working when its user is gone or it is removed here (expired).</summary>
        public Dictionary<string, string> Tokeny { get; } = new Dictionary<string, string>();

        /// <summary>Bodies received, by the path they came to (lower case, single slashes).</summary>
        public Dictionary<string, List<JToken>> Odebrane { get; } = new Dictionary<string, List<JToken>>();
        /// <summary>Return items reported: id, invoice, prefix+index, quantity, protocol id (0 when none).</summary>
        public List<(int Id, string Faktura, string Artykul, int Ilosc, int Protokol)> Zwroty { get; } = new List<(int, string, string, int, int)>();
        public HashSet<string> PotwierdzoneDostawy { get; } = new HashSet<string>();

        public SerwerRest(string prefiks)
        {
            _nasluch.Prefixes.Add(prefiks);
            _nasluch.Start();
            new Thread(Przyjmuj) { IsBackground = true }.Start();
        }

        public void Zatrzymaj() => _nasluch.Close();

        private void Przyjmuj()
        {
            while (_nasluch.IsListening)
            {
                HttpListenerContext kontekst;
                try
                {
                    kontekst = _nasluch.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    lock (this)
                        Obsluz(kontekst);
                }
                catch (Exception e)
                {
                    Odpowiedz(kontekst, 500, new JObject { ["error"] = e.Message });
                }
            }
        }

        private static void Odpowiedz(HttpListenerContext kontekst, int kod, JToken tresc)
        {
            kontekst.Response.StatusCode = kod;
            kontekst.Response.ContentType = "application/json";
            var bajty = Encoding.UTF8.GetBytes(tresc?.ToString(Formatting.None) ?? "");
            kontekst.Response.OutputStream.Write(bajty, 0, bajty.Length);
            kontekst.Response.Close();
        }

        private void Obsluz(HttpListenerContext kontekst)
        {
            var sciezka = Regex.Replace(kontekst.Request.Url.AbsolutePath, "/+", "/").ToLowerInvariant();
            var tekst = new StreamReader(kontekst.Request.InputStream, Encoding.UTF8).ReadToEnd();

            if (sciezka.EndsWith("/connect/token"))
            {
                // A field sent twice makes ToDictionary throw, so the caller gets 500 with the
                // exception message; an OAuth 2.0 token endpoint answers 400 invalid_request for a
                // repeated parameter.
                var pola = tekst.Split('&').Select(p => p.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p.ElementAtOrDefault(1) ?? ""));
                // A password grant without a username or password field also throws here and gives
                // 500, and any grant type other than password gets invalid_grant; OAuth 2.0
                // answers invalid_request and unsupported_grant_type for these.
                if (pola.TryGetValue("grant_type", out var grant) && grant == "password" && Zaloguj(pola["username"], pola["password"], out var token))
                    Odpowiedz(kontekst, 200, new JObject { ["access_token"] = token, ["token_type"] = "Bearer", ["expires_in"] = 3600 });
                else
                    Odpowiedz(kontekst, 400, new JObject { ["error"] = "invalid_grant" });
                return;
            }
            var cialo = tekst == "" ? null : JToken.Parse(tekst);
            if (sciezka == "/api/user/login" || sciezka == "/api/user/validatetoken")
            {
                if (!Zaloguj((string)cialo?["username"], (string)cialo?["password"], out var token))
                    Odpowiedz(kontekst, 401, null);
                else
                    Odpowiedz(kontekst, 200, new JObject { [sciezka.EndsWith("login") ? "Token" : "token"] = token });
                return;
            }
            if (!Tokeny.TryGetValue((kontekst.Request.Headers["Authorization"] ?? "").Replace("Bearer ", ""), out var uzytkownik) || !Dane.UzytkownicyApi.ContainsKey(uzytkownik))
            {
                Odpowiedz(kontekst, 401, null);
                return;
            }
            var odpowiedz = Odpowiedz(sciezka, cialo, out int kod);
            if (kod == 200 && cialo != null)
            {
                if (!Odebrane.ContainsKey(sciezka))
                    Odebrane[sciezka] = new List<JToken>();
                Odebrane[sciezka].Add(cialo);
            }
            Odpowiedz(kontekst, kod, odpowiedz);
        }

        private bool Zaloguj(string uzytkownik, string haslo, out string token)
        {
            token = null;
            if (uzytkownik == null || !Dane.UzytkownicyApi.TryGetValue(uzytkownik, out var poprawne) || poprawne != haslo)
                return false;
            token = Guid.NewGuid().ToString("N");
            // The token stays valid until something removes it from Tokeny or its user leaves
            // UzytkownicyApi. This stub never drops it when the 3600 seconds of expires_in that it
            // reports run out, whereas under OAuth 2.0 the token lasts only that long.
            Tokeny[token] = uzytkownik;
            return true;
        }

        private JToken Odpowiedz(string sciezka, JToken cialo, out int kod)
        {
            kod = 200;
            switch (sciezka.Substring(sciezka.LastIndexOf('/') + 1))
            {
                case "articleavailability":
                case "setarticlesquantity":
                case "contractordeliveryroutes":
                    return new JObject();
                case "getlastchangedate":
                    var daty = Odebrane.Where(o => o.Key.EndsWith("setarticlesquantity")).SelectMany(o => o.Value)
                                       .SelectMany(o => o["articles"]).Select(a => (DateTime)a["changeDate"]).ToList();
                    return new JObject { ["lastChangeDate"] = daty.Any() ? daty.Max() : DateTime.MinValue };
                case "updatedraft":
                    return AktualizujDostawe(cialo, out kod);
                case "confirm":
                    var numer = (string)cialo["DocumentNumber"];
                    return !Dane.Dostawy.ContainsKey(numer) ? "NotValidDocumentNumber" : PotwierdzoneDostawy.Add(numer) ? "Success" : "DocumentAlreadyConfirmed";
                case "itemtobereturned":
                    return ZglosZwrot(cialo);
                case "returnitemstatus":
                    return new JObject { ["ReturnItemsStatus"] = new JArray(Zwroty.Where(z => cialo["ReturnItems"].Values<int>().Contains(z.Id)).Select(z => new JObject
                    {
                        ["ReturnItemId"] = z.Id, ["Quantity"] = z.Ilosc, ["ItemStatusCode"] = "0",
                        ["ProtocolID"] = z.Protokol == 0 ? null : (JToken)z.Protokol, ["ProtocolNumber"] = z.Protokol == 0 ? null : "PZW/" + z.Protokol
                    })) };
                case "deleteitemtobereturned":
                    return new JObject { ["DeletedRetuns"] = new JArray(cialo["DeleteItemsToBeReturned"].Values<int>().Select(id =>
                    {
                        var zwrot = Zwroty.FirstOrDefault(z => z.Id == id);
                        var status = zwrot.Id == 0 ? "1" : zwrot.Protokol != 0 ? "2" : "0";
                        if (status == "0")
                            Zwroty.Remove(zwrot);
                        return new JObject { ["ReturnItemId"] = id, ["DeleteStatus"] = status };
                    })) };
                case "createreturnprotocol":
                    return UtworzProtokol(cialo);
                default:
                    if (sciezka.StartsWith("/api/write/insert"))
                        return new JObject();
                    kod = 404;
                    return null;
            }
        }

        /// <summary>Unknown document: 404; otherwise each item with the quantity the document holds.</summary>
        private static JToken AktualizujDostawe(JToken cialo, out int kod)
        {
            kod = 200;
            var numer = (string)cialo["documentNumber"];
            if (!Dane.Dostawy.TryGetValue(numer, out var pozycje))
            {
                kod = 404;
                return null;
            }
            return new JObject
            {
                ["documentNumber"] = numer,
                ["items"] = new JArray(cialo["draftItemsToSave"].Select(p =>
                {
                    var naDokumencie = pozycje.FirstOrDefault(d => d.Prefiks == (string)p["prefix"] && d.Indeks == (string)p["index"]);
                    return new JObject
                    {
                        ["prefix"] = p["prefix"], ["index"] = p["index"], ["confirmedQuantity"] = p["confirmedQuantity"], ["diffAction"] = p["diffAction"],
                        ["quantityToConfirm"] = naDokumencie?.Ilosc ?? 0, ["errorCode"] = naDokumencie == null ? "ItemNotOnDocument" : null
                    };
                }))
            };
        }

        /// <summary>Checks the item against the invoice and what was already reported from it (status codes of ReturnPHPositionData).</summary>
        private JToken ZglosZwrot(JToken cialo)
        {
            string faktura = (string)cialo["InvoiceNumber"], artykul = (string)cialo["Prefix"] + (string)cialo["Index"];
            int ilosc = (int)cialo["Quantity"];
            var dokument = Dane.Faktury.FirstOrDefault(f => f.Numer == faktura);
            var pozycja = dokument?.Pozycje.FirstOrDefault(p => p.Prefiks + p.Indeks == artykul);
            var zgloszone = Zwroty.Where(z => z.Faktura == faktura && z.Artykul == artykul).Sum(z => z.Ilosc);
            var status = dokument == null ? 10 : pozycja == null ? 2 : ilosc <= 0 ? 11 : zgloszone + ilosc > pozycja.Ilosc ? 3 : 0;
            int id = 0;
            if (status == 0)
            {
                id = Zwroty.Select(z => z.Id).DefaultIfEmpty(0).Max() + 1;
                Zwroty.Add((id, faktura, artykul, ilosc, 0));
            }
            return new JObject
            {
                ["Guid"] = cialo["Guid"],
                ["ItemsToBeReturnedData"] = new JArray(new JObject { ["ReturnItemId"] = id, ["Quantity"] = ilosc, ["Status"] = status.ToString() })
            };
        }

        private JToken UtworzProtokol(JToken cialo)
        {
            int protokol = Zwroty.Select(z => z.Protokol).DefaultIfEmpty(0).Max() + 1;
            var wyniki = new JArray();
            foreach (var id in cialo["ReturnItemsToBeAddedToProtocol"].Values<int>())
            {
                var i = Zwroty.FindIndex(z => z.Id == id);
                var status = i < 0 ? "2" : Zwroty[i].Protokol != 0 ? "1" : "0";
                if (status == "0")
                    Zwroty[i] = (Zwroty[i].Id, Zwroty[i].Faktura, Zwroty[i].Artykul, Zwroty[i].Ilosc, protokol);
                wyniki.Add(new JObject { ["ReturnItemId"] = id, ["AddItemStatus"] = status });
            }
            return new JObject
            {
                ["ProtocolId"] = protokol, ["ProtocolBarcode"] = "PZW/" + protokol, ["ProtocolCreationDate"] = DateTime.Now,
                ["CreateProtocolFromItemsResponse"] = wyniki
            };
        }
    }
}
