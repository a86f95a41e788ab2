using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using SelroTro.Ogolne;
using StandInServers;
using Xunit;

namespace SelroTro.UslugiZewnetrzne.Tests
{
    /// <summary>E-mail through the mail stand-in to the SMTP sink, and the DDE link to the catalogue program.</summary>
    [Collection("Serwery")]
    public class EmailKatalogTesty
    {
        /// <summary>
        /// Asserts that exactly one message arrived since the count was taken, and returns it as
        /// the newest entry in the sink's list.
        /// </summary>
        private static SerwerSmtp.Wiadomosc Wyslana(SerwerSmtp serwer, int ileBylo)
        {
            Assert.Equal(ileBylo + 1, serwer.Wiadomosci.Count);
            return serwer.Wiadomosci.Last();
        }

        [Fact]
        public void WyslijMail_OdbiorcyKopieTematTrescNadawcaIZalacznik()
        {
            // The relative path writes the file into the current directory, and the call below is
            // given that same bare name as its attachment.
            File.WriteAllText("oferta.txt", "cennik");
            int ile = Serwery.Smtp.Wiadomosci.Count;

            // The To list contains empty entries between and after semicolons. These are dropped,
            // and only the two real addresses arrive.
            new CLUslugaEmail().WyslijMail("jan@firma.pl;;ewa@firma.pl;", "Oferta grudzien", "Tresc oferty", "kopia@firma.pl", "ukryta@firma.pl",
                "oferta.txt", "txt", "biuro@hurt.pl", "Hurtownia", "", "", Serwery.Host, false, Serwery.PortSmtp);

            var mail = Wyslana(Serwery.Smtp, ile);
            Assert.Equal("biuro@hurt.pl", mail.Nadawca);
            // The envelope lists the To recipients, then Cc, then Bcc, so a blind copy is
            // delivered even though no header names it.
            Assert.Equal(new[] { "jan@firma.pl", "ewa@firma.pl", "kopia@firma.pl", "ukryta@firma.pl" }, mail.Odbiorcy);
            Assert.Contains("From: \"Hurtownia\" <biuro@hurt.pl>", mail.Tekst);
            Assert.Contains("Subject: Oferta grudzien", mail.Tekst);
            // A Cc address given without a display name is written with the address as its name.
            Assert.Contains("Cc: \"kopia@firma.pl\" <kopia@firma.pl>", mail.Tekst);
            // The blind copy must not appear in any header.
            Assert.DoesNotContain("ukryta@firma.pl>", mail.Tekst);
            Assert.Contains("Tresc oferty", mail.Tekst);
            Assert.Contains("oferta.txt", mail.Tekst);
        }

        [Fact]
        public void WyslijMailaKonfiguracjaUstawienia_ZUstawienProgramu()
        {
            // WyslijMailaKonfiguracjaUstawienia takes the server, port, sender and SSL setting
            // from these static values. They remain set after the test.
            CLOgolne.SmtpSerwer = Serwery.Host;
            CLOgolne.SmtpPort = Serwery.PortSmtp;
            CLOgolne.SmtpMailOdAdres = "system@hurt.pl";
            CLOgolne.SmtpMailOdNazwa = "System";
            CLOgolne.SmtpUzytkownik = "";
            CLOgolne.SSL = false;
            int ile = Serwery.Smtp.Wiadomosci.Count;

            new CLUslugaEmail().WyslijMailaKonfiguracjaUstawienia("jan@firma.pl", "Raport", "Tresc", "", "", "", "");

            var mail = Wyslana(Serwery.Smtp, ile);
            Assert.Equal(("system@hurt.pl", "jan@firma.pl"), (mail.Nadawca, mail.Odbiorcy.Single()));
            // An empty attachment argument produces no attachment part.
            Assert.DoesNotContain("Content-Disposition: attachment", mail.Tekst);
        }

        [Fact]
        public void WyslijMail_Port0ToPort25IBezAdresataNicNieWysyla()
        {
            // A second sink on port 25 catches mail sent when the port argument is left out.
            var port25 = new SerwerSmtp(25);
            try
            {
                // The port argument is omitted here, and the message still reaches the port-25
                // sink.
                new CLUslugaEmail().WyslijMail("jan@firma.pl", "Temat", "Tresc", "", "", "", "", "biuro@hurt.pl", "Hurtownia", "", "", Serwery.Host, false);
                Assert.Equal("jan@firma.pl", Wyslana(port25, 0).Odbiorcy.Single());

                // A To list with no real address sends nothing even though a Cc is present, so the
                // count stays at one.
                new CLUslugaEmail().WyslijMail(";", "Temat", "Tresc", "kopia@firma.pl", "", "", "", "biuro@hurt.pl", "Hurtownia", "", "", Serwery.Host, false);
                Assert.Single(port25.Wiadomosci);
            }
            finally
            {
                // Stopping the sink frees port 25 even when an assertion fails.
                port25.Zatrzymaj();
            }
        }

        [Fact]
        public void WyslijDoMC_PolecenieNaTemacieKomunikatZPonownymPolaczeniem()
        {
            Serwery.Katalog.Polecenia.Clear();
            var mc = new CLMotoCzesci(new CLKomunikaty());

            // No Polacz came first, so this send connects by itself on the "komunikat" topic.
            mc.WyslijDoMC("FO100200");
            mc.Rozlacz();
            // After Rozlacz, the next send reconnects, and the command still goes to the same
            // topic.
            mc.WyslijDoMC("KL500600");
            mc.Polacz("komunikat");
            mc.WyslijDoMC("FP300400");

            Assert.Equal(new[] { "komunikat|FO100200", "komunikat|KL500600", "komunikat|FP300400" }, Serwery.Katalog.Polecenia);
            // NumerBledu stays 0 across the disconnect and reconnect.
            Assert.Equal(0, mc.NumerBledu);
        }

        [Theory]
        [InlineData(true, false, "ustawienia|DWUSTRONNY")]
        [InlineData(true, true, "ustawienia|JEDNOSTRONNY")]
        [InlineData(false, true, "ustawienia|ROZLACZONY")]
        public void UstawTrybMC_TrybNaTemacieUstawienia(bool polaczono, bool wybor, string polecenie)
        {
            Serwery.Katalog.Polecenia.Clear();

            // Connected and not chosen gives DWUSTRONNY. Connected and chosen gives JEDNOSTRONNY.
            // Not connected gives ROZLACZONY. Each is sent as a single command on the "ustawienia"
            // topic.
            new CLMotoCzesci(new CLKomunikaty()).UstawTrybMC(polaczono, wybor);

            Assert.Equal(polecenie, Serwery.Katalog.Polecenia.Single());
        }

        [Fact]
        public void KatalogNieDziala_NumeryIKomunikatyBledow()
        {
            // With the DDE server unregistered, every failure sets NumerBledu and KomunikatBledu.
            // The finally block registers the server again for later tests.
            Serwery.Katalog.Unregister();
            try
            {
                var mc = new CLMotoCzesci(new CLKomunikaty());
                mc.Polacz("komunikat");
                // A failed connect keeps error number 0 and sets only the connection message.
                Assert.Equal((0, "Błąd połączenia z aplikacja MotoCzęści"), (mc.NumerBledu, mc.KomunikatBledu));

                // Setting a mode on the failed link records error number 1.
                mc.UstawTryb(CLMotoCzesci.TRYB.DWUSTRONNY);
                Assert.Equal((1, "Błąd komunikacji z aplikacją MotoCzęści"), (mc.NumerBledu, mc.KomunikatBledu));

                var drugi = new CLMotoCzesci(new CLKomunikaty());
                // On a fresh instance, a send that cannot connect throws, and it also records
                // error number 1.
                Assert.ThrowsAny<Exception>(() => drugi.WyslijDoMC("FO100200"));
                Assert.Equal((1, "Błąd komunikacji z aplikacją MotoCzęści"), (drugi.NumerBledu, drugi.KomunikatBledu));
            }
            finally
            {
                Serwery.Katalog.Register();
            }
        }

        [Fact]
        public void InstalacjaIUruchomienieKatalogu_RejestrIProces()
        {
            // The catalogue program is expected in a "motoczesci" folder next to the test
            // binaries.
            var katalog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "motoczesci");
            var sciezka = Environment.GetEnvironmentVariable("PATH");
            // Removing the key, with no error if it is absent, gives a clean start. Writing under
            // LocalMachine needs rights to that hive.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\SelroTroPL", false);
            var mc = new CLMotoCzesci(new CLKomunikaty());
            // The ids of catalogue processes already running are kept, so that only the one
            // started here is killed.
            var wczesniejsze = Process.GetProcessesByName("motoczesci").Select(p => p.Id).ToList();
            Assert.False(CLMotoCzesci.SprawdzInstalacjeMC());
            // saMotoCzesci is false here, and it stays false after installation until the program
            // is running.
            Assert.False(mc.saMotoCzesci);
            try
            {
                // The install check reads SciezkaMC under this key, and LokalizacjaMC returns the
                // same path.
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\SelroTroPL").SetValue("SciezkaMC", katalog);
                Assert.True(CLMotoCzesci.SprawdzInstalacjeMC());
                Assert.False(mc.saMotoCzesci);
                Assert.Equal(katalog, mc.LokalizacjaMC);

                // The folder is put first on PATH while Uruchom starts the program, and PATH is
                // restored in the finally block.
                Environment.SetEnvironmentVariable("PATH", katalog + Path.PathSeparator + sciezka);
                mc.Uruchom();

                // Polls up to 50 times at 100 ms each, about five seconds, for the started program
                // to be seen as running.
                Assert.True(Enumerable.Range(0, 50).Any(_ => { Thread.Sleep(100); return mc.saMotoCzesci; }));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", sciezka);
                // Kills only the newest catalogue process that was not running before the test.
                Process.GetProcessesByName("motoczesci").Where(p => !wczesniejsze.Contains(p.Id)).OrderBy(p => p.StartTime).LastOrDefault()?.Kill();
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\SelroTroPL", false);
            }
        }

        [Fact]
        public void Uruchom_BezProgramuNumerBledu2()
        {
            // The temp folder holds no catalogue program. Uruchom therefore throws and records
            // error number 2 with its message.
            var mc = new CLMotoCzesci(new CLKomunikaty()) { LokalizacjaMC = Path.GetTempPath() };

            Assert.ThrowsAny<Exception>(() => mc.Uruchom());
            Assert.Equal((2, "Błąd uruchomienia programu MotoCzesci"), (mc.NumerBledu, mc.KomunikatBledu));
        }
    }
}
