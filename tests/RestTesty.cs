using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using SelroTro.MotoDB;
using SelroTro.MotoDB.InboundManagement.Models;
using SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO;
using SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO.Models;
using SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCOGuid.Models;
using SelroTro.UslugiZewnetrzne.DeliveryRoutes;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Exceptions;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Infrastructure;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Models;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Services;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Models;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Services.ECommerceRestClient;
using SelroTro.UslugiZewnetrzne.ZwrotyPH.Models;
using StandInServers;
using Xunit;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    /// <summary>The REST integrations against the identity and API stand-ins, run from a working directory as the host runs them.</summary>
    [Collection("Serwery")]
    public class RestTesty
    {
        /// <summary>
        /// This is the output folder of the test run. The per-service config folders and
        /// MotoDB.json lie beneath it.
        /// </summary>
        private static readonly string Wyjscie = AppDomain.CurrentDomain.BaseDirectory;

        public RestTesty()
        {
            Dane.Wczytaj();
            // Reloading the database undoes rows a test adds, such as the 1000 route rows appended
            // by the routes test.
            Baza.Wczytaj(Path.Combine(Wyjscie, "MotoDB.json"));
            Serwery.Rest.Odebrane.Clear();
            Serwery.Rest.Zwroty.Clear();
        }

        /// <summary>
        /// Runs praca with the current directory set to katalog, and restores the previous
        /// directory in finally even if praca throws. The change is process-wide, so every relative
        /// path used during praca resolves against katalog.
        /// </summary>
        private static T WKatalogu<T>(string katalog, Func<T> praca)
        {
            var poprzedni = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(katalog);
            try
            {
                return praca();
            }
            finally
            {
                Directory.SetCurrentDirectory(poprzedni);
            }
        }

        /// <summary>
        /// A path that was never called gives an empty array rather than a failed lookup.
        /// </summary>
        private static JToken[] Odebrane(string sciezka) =>
            Serwery.Rest.Odebrane.TryGetValue(sciezka, out var lista) ? lista.ToArray() : new JToken[0];

        /// <summary>The password as apiconfig.json holds it: DES with the reader's key, in Base64.</summary>
        private static string Zaszyfruj(string haslo, string klucz)
        {
            // The same string serves as both key and IV, so it must be exactly 8 ASCII characters
            // to fit DES.
            using (var des = new DESCryptoServiceProvider { Key = Encoding.ASCII.GetBytes(klucz), IV = Encoding.ASCII.GetBytes(klucz) })
            using (var pamiec = new MemoryStream())
            {
                // The CryptoStream is disposed before the buffer is read, which writes the final
                // padded block. Reading the buffer earlier would miss that block.
                using (var szyfr = new CryptoStream(pamiec, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var bajty = Encoding.UTF8.GetBytes(haslo);
                    szyfr.Write(bajty, 0, bajty.Length);
                }
                return Convert.ToBase64String(pamiec.ToArray());
            }
        }

        private static ArticleAvailabilityAPI ApiStanow()
        {
            // Reads apiconfig.json from the current directory, so callers must already be inside
            // WKatalogu with a folder that holds one.
            var cfg = new AktualizacjaStanowMCO.ApiConfigurationManager().GetConfiguration();
            // The name and password come from the configuration, and the scope is fixed.
            var rola = new UserRole { Name = cfg.Identity.Name, Password = cfg.Identity.Password, Scope = "integration.api" };
            return new ArticleAvailabilityAPI(rola, new AktualizacjaStanowMCO.Infrastructure.EndpointsData(cfg), new AktualizacjaStanowMCO.Infrastructure.EndpointIdentity(cfg));
        }

        [Fact]
        public void AktualizacjaStanow_OfertaIlosciIDataOstatniejZmiany()
        {
            var data = WKatalogu(Path.Combine(Wyjscie, "AktualizacjaStanowMCO"), () =>
            {
                var api = ApiStanow();
                // Sends one offer with a count of 7 in warehouse GL. The assertion below reads
                // that count back from the recorded body.
                api.SendOffer(new ArticleRequestModel { articles = new[] { new AktualizacjaStanowMCO.Models.Article { motonetNumber = "FO100200", warehouses = new[] { new AktualizacjaStanowMCO.Models.Warehouse { count = 7, warehouse = "GL" } } } } });
                api.SetArticlesQuantity(new ArticleGuidRequestModel { articles = new[]
                {
                    new AktualizacjaStanowMCOGuid.Models.Article { motonetNumber = "FO100200", changeDate = new DateTime(2026, 12, 12, 9, 30, 0) },
                    new AktualizacjaStanowMCOGuid.Models.Article { motonetNumber = "FP300400", changeDate = new DateTime(2026, 12, 10) }
                } });
                // The date returned is expected to equal the later of the two change dates just
                // sent.
                return api.GetLastChangeDate();
            });

            Assert.Equal(7, (int)Odebrane("/mco/api/articleavailability").Single()["articles"][0]["warehouses"][0]["count"]);
            Assert.Equal(2, Odebrane("/mco/api/setarticlesquantity").Single()["articles"].Count());
            Assert.Equal(new DateTime(2026, 12, 12, 9, 30, 0), data);
        }

        [Fact]
        public void ApiConfigurationManager_BrakPlikuBlednyPlikISzyfrowaneHaslo()
        {
            // A fresh, empty folder with a random name, so no apiconfig.json is found there.
            var katalog = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            WKatalogu(katalog, () =>
            {
                // Both managers read the file in their constructor and report a missing file with
                // the same message.
                Assert.Equal("Brak pliku konfiguracji", Assert.Throws<Exception>(() => new AktualizacjaStanowMCO.ApiConfigurationManager()).Message);
                Assert.Equal("Brak pliku konfiguracji", Assert.Throws<Exception>(() => new DeliveryRoutes.ApiConfigurationManager()).Message);

                // The password is not Base64. The stock manager wraps the resulting
                // FormatException, while the routes manager throws its own read-error message.
                File.WriteAllText("apiconfig.json", "{ \"Identity\": { \"Password\": \"nie-base64!\" } }");
                Assert.IsType<FormatException>(Assert.Throws<Exception>(() => new AktualizacjaStanowMCO.ApiConfigurationManager()).InnerException);
                Assert.Equal("Błąd odczytu konfiguracji", Assert.Throws<Exception>(() => new DeliveryRoutes.ApiConfigurationManager()).Message);

                var wzor = JObject.Parse(File.ReadAllText(Path.Combine(Wyjscie, "AktualizacjaStanowMCO", "apiconfig.json")));
                // Each manager decrypts with a different key, so each password is encrypted with
                // the key that its reader uses before the file is written.
                wzor["Identity"] = new JObject { ["Name"] = "mco", ["Password"] = Zaszyfruj("Stany#2026", "KEY0IV00") };
                File.WriteAllText("apiconfig.json", wzor.ToString());
                Assert.Equal("Stany#2026", new AktualizacjaStanowMCO.ApiConfigurationManager().GetConfiguration().Identity.Password);
                ApiStanow().SendOffer(new ArticleRequestModel { articles = new AktualizacjaStanowMCO.Models.Article[0] });

                wzor["Identity"]["Password"] = Zaszyfruj("Trasy#2026", "XXXXYYYY");
                File.WriteAllText("apiconfig.json", wzor.ToString());
                Assert.Equal("Trasy#2026", new DeliveryRoutes.ApiConfigurationManager().GetConfiguration().Identity.Password);
                // WKatalogu needs a result, so a dummy 0 is returned.
                return 0;
            });
            Assert.Single(Odebrane("/mco/api/articleavailability"));
        }

        [Fact]
        public void KlientRest_OdmowaTokenuBlednyAdresIOdpowiedzBledu()
        {
            var tozsamosc = new EndpointsInboundManager(201, 1).GetEndpointIdentity();
            var zlaRola = new UserRole { Name = "integracja", Password = "zle" };
            // The constructor fetches a token straight away, so a wrong password fails here with
            // EServiceTokenException.
            Assert.Throws<EServiceTokenException>(() => { new RestManagementClient(Serwery.AdresRest, tozsamosc, zlaRola); });
            // A relative URL is rejected before any token request, and the message includes the
            // address.
            Assert.Equal("Błędny format adresu URL mco/", Assert.Throws<Exception>(() => { new RestManagementClient("mco/", tozsamosc, zlaRola); }).Message);

            var klient = new RestManagementClient(Serwery.AdresRest, tozsamosc, new UserRole { Name = "integracja", Password = "" });
            // An unknown path throws EServiceRestException from both the plain and the typed
            // Execute. The typed one's message carries the HTTP status.
            Assert.Throws<EServiceRestException>(() => klient.Execute(new RestSharp.RestRequest("api/Nieznany", RestSharp.Method.POST)));
            var wyjatek = Assert.Throws<EServiceRestException>(() => klient.Execute<AktualizacjaStanowMCO.Infrastructure.ArticleAvailabilityResponse>(new RestSharp.RestRequest("api/Nieznany")));
            Assert.Contains("NotFound", wyjatek.Message);
        }

        [Fact]
        public void TrasyDostawy_JednaFirmaNaFiksWPaczkach500()
        {
            var katalog = Path.Combine(Wyjscie, "DeliveryRoutes");
            // Without a contractor number, every contractor with routes is sent. The first request
            // holds F101 and F102.
            WKatalogu(katalog, () => { var s = new DeliveryRoutesService(); s.Init(); s.WyslijDane(); return 0; });

            var firmy = Odebrane("/trasy/api/contractordeliveryroutes")[0]["companies"];
            Assert.Equal(new[] { "F101", "F102" }, firmy.Select(f => (string)f["fiks"]));
            // Each route is sent with its name, time and daysOfWeek.
            Assert.Equal(new[] { "Kurs poranny|08:00|1", "Kurs popołudniowy|14:30|3" },
                firmy[0]["routes"].Select(r => $"{r["routeName"]}|{r["time"]}|{r["daysOfWeek"]}"));

            // With contractor 102, only its own company is sent, and it appears as the second
            // recorded request.
            WKatalogu(katalog, () => { var s = new DeliveryRoutesService(102); s.Init(); s.WyslijDane(); return 0; });
            Assert.Equal("F102", (string)Odebrane("/trasy/api/contractordeliveryroutes")[1]["companies"].Single()["fiks"]);

            var trasy = Baza.Tabela("trasa_dostawy");
            // Adds 1000 rows, each with its own contractor number (300 to 1299), which pushes the
            // total past one batch.
            for (int i = 0; i < 1000; i++)
                trasy.Rows.Add(300 + i, "G" + i, "N" + i, 5, "Kurs", "10:00");
            WKatalogu(katalog, () => { var s = new DeliveryRoutesService(); s.Init(); s.WyslijDane(); return 0; });
            // Companies per request: 2 from the first run, 1 from the second, then the third run's
            // 2 + 1000 = 1002 companies split into batches of 500, 500 and 2.
            Assert.Equal(new[] { 2, 1, 500, 500, 2 }, Odebrane("/trasy/api/contractordeliveryroutes").Select(o => o["companies"].Count()));
        }

        [Fact]
        public void TrasyDostawy_KontrahentBezTrasNicNieCzytaINieWysyla()
        {
            // Contractor 999 has no routes in the loaded data.
            var pusty = new DeliveryRoutesService(999);
            pusty.Init();
            // With no routes, the send completes here and records no request.
            WKatalogu(Path.GetTempPath(), () => { pusty.WyslijDane(); return 0; });
            Assert.Empty(Odebrane("/trasy/api/contractordeliveryroutes"));
        }

        /// <summary>
        /// The REST base address comes from the endpoint data for the pair, the identity endpoint
        /// comes from the same lookup, and the scope is fixed to inbound.api.
        /// </summary>
        private static EService Serwis(int kontrahent = 201, int filia = 1)
        {
            var punkty = new EndpointsInboundManager(kontrahent, filia);
            var klient = new RestManagementClient(punkty.GetEndpointData().BasicURLAddress, punkty.GetEndpointIdentity(), new UserRole { Name = "integracja", Password = "", Scope = "inbound.api" });
            return new EService(klient, punkty.GetEndpointData());
        }

        /// <summary>
        /// A delivery with one line of 10 items and an OK action. An empty number or prefix makes
        /// it invalid.
        /// </summary>
        private static InboundSupply Dostawa(string numer, string prefiks = "FO") => new InboundSupply
        {
            DocumentNumber = numer,
            ItemsToSaves = { new InboundSupply.DraftItemsToSave { Prefix = prefiks, Index = "100200", ConfirmedQuantity = 10, Comments = "ok", DiffAction = DiffAction.OK } }
        };

        [Fact]
        public void Dostawy_AktualizacjaIPotwierdzenieWSerwisieZewnetrznym()
        {
            var serwis = Serwis();

            // A successful update returns no error message. The recorded body uses camelCase names
            // and the enum's name.
            Assert.Null(serwis.UpdateDeliveryInExternalService(Dostawa("PZ/1/2026")).ErrorMessage);
            var wyslana = Odebrane("/inbound/api/inbound/updatedraft").Single();
            Assert.Equal("PZ/1/2026|FO|100200|10|OK", $"{wyslana["documentNumber"]}|{wyslana["draftItemsToSave"][0]["prefix"]}|{wyslana["draftItemsToSave"][0]["index"]}|{wyslana["draftItemsToSave"][0]["confirmedQuantity"]}|{wyslana["draftItemsToSave"][0]["diffAction"]}");
            Assert.StartsWith("Nie powiodło się potwierdzenie dostawy, błąd: ", serwis.UpdateDeliveryInExternalService(Dostawa("PZ/9/2026")).ErrorMessage);

            // Confirming the same document twice gives DocumentAlreadyConfirmed the second time,
            // and an unknown number gives NotValidDocumentNumber.
            Assert.Equal(ConfirmResopnse.Success, serwis.ConfirmDeliveryInExternalService(new ConfirmDocument { DocumentNumber = "PZ/1/2026" }));
            Assert.Equal(ConfirmResopnse.DocumentAlreadyConfirmed, serwis.ConfirmDeliveryInExternalService(new ConfirmDocument { DocumentNumber = "PZ/1/2026" }));
            Assert.Equal(ConfirmResopnse.NotValidDocumentNumber, serwis.ConfirmDeliveryInExternalService(new ConfirmDocument { DocumentNumber = "PZ/9/2026" }));
        }

        [Fact]
        public void Dostawy_WalidacjaPrzedWyslaniemIBrakPunktow()
        {
            var serwis = Serwis();

            // An empty number, an empty prefix and a delivery with no lines each throw before any
            // request is made, as the empty recorded list shows.
            Assert.Throws<EServiceUpdateDeliveryException>(() => serwis.UpdateDeliveryInExternalService(Dostawa("")));
            Assert.Throws<EServiceUpdateDeliveryException>(() => serwis.UpdateDeliveryInExternalService(Dostawa("PZ/1/2026", prefiks: "")));
            Assert.Throws<EServiceUpdateDeliveryException>(() => serwis.UpdateDeliveryInExternalService(new InboundSupply { DocumentNumber = "PZ/1/2026" }));
            // A confirmation without a document number throws as well.
            Assert.Throws<EServiceConfirmDeliveryException>(() => serwis.ConfirmDeliveryInExternalService(new ConfirmDocument()));
            Assert.Empty(Odebrane("/inbound/api/inbound/updatedraft"));

            // Filia 2 has no endpoints, so both lookups return null rather than throwing.
            var brak = new EndpointsInboundManager(201, 2);
            Assert.Null(brak.GetEndpointData());
            Assert.Null(brak.GetEndpointIdentity());
        }

        [Theory]
        [InlineData(5, 3, "Nie Ignorować NowaPozycjaNaSąsiedniejPółce")]
        [InlineData(3, 3, "Nie OK")]
        [InlineData(2, 3, "Nie NadwyżkaNaProtokół SzukacDalej")]
        public void GetDiffActions_ZaleznieOdRoznicyIlosci(double ilDok, double il, string oczekiwane)
        {
            // The space-joined result depends only on whether the first quantity is above, equal
            // to or below the second, as the three cases show.
            Assert.Equal(oczekiwane, string.Join(" ", new TableInput().GetDiffActions(ilDok, il)));
        }

        [Fact]
        public void ZwrotyWewnetrzne_ZgloszenieStatusProtokolIUsuniecie()
        {
            var serwis = Serwis();
            var guid = Guid.NewGuid().ToString();

            // All positions share one guid. The first report, for 6 items, is accepted.
            var przyjeta = serwis.ReportItemForReturn(new ReturnPHPosition("FO", "100200", 6, "FV/101/2026", guid, "uszkodzony")).ItemsToBeReturnedData.Single();
            Assert.True(przyjeta.WasPositionAccepted());
            // A further report of the same article returns status "3".
            Assert.Equal("3", serwis.ReportItemForReturn(new ReturnPHPosition("FO", "100200", 5, "FV/101/2026", guid, "")).ItemsToBeReturnedData.Single().Status);
            // A report for a different article is not accepted.
            Assert.False(serwis.ReportItemForReturn(new ReturnPHPosition("KL", "500600", 1, "FV/101/2026", guid, "")).ItemsToBeReturnedData.Single().WasPositionAccepted());
            // A later report of 4 is kept so it can be deleted at the end.
            var druga = serwis.ReportItemForReturn(new ReturnPHPosition("FO", "100200", 4, "FV/101/2026", guid, "")).ItemsToBeReturnedData.Single();

            // Id 99 is unknown, so only the first item is accepted into the protocol.
            var protokol = serwis.CreateProtocol(new CreateProtocolRequest { AmountOfPackages = 1, ReturnItemsToBeAddedToProtocol = new[] { przyjeta.ReturnItemId, 99 } });
            Assert.Equal(new[] { true, false }, protokol.CreateProtocolFromItemsResponse.Select(p => p.WasPositionAccepted()));
            var status = serwis.VerifyReturnPHPositionStatus(new[] { przyjeta.ReturnItemId }).ReturnItemsStatus.Single();
            // The verified item keeps its quantity of 6 and now points at the new protocol.
            Assert.Equal((6, protokol.ProtocolId), (status.Quantity, status.ProtocolID.Value));

            // The item placed on the protocol is not deleted, while the free one is.
            var usuniete = serwis.DeleteReturnPositions(new[] { przyjeta.ReturnItemId, druga.ReturnItemId }).DeletedRetuns;
            Assert.Equal(new[] { false, true }, usuniete.Select(u => u.WasPositionDeleted()));
            // The ReturnPHPosition constructor itself rejects an empty invoice number.
            Assert.Equal("Pozycja musi posiadać fakturę", Assert.Throws<Exception>(() => new ReturnPHPosition("FO", "100200", 1, "", guid, "")).Message);
        }
    }
}
