/*
 * Sends mail through an IMailService created on the current working directory. WyslijMail builds
 * MailSerwisOpcje with sender, subject, body and port, and turns the semicolon-separated to, copy
 * and blind-copy strings into address lists. It then adds an optional attachment path and passes
 * the options and SMTP credentials to SendMail. WyslijMailaKonfiguracjaUstawienia reads the sender
 * and server settings from CLOgolne and delegates to WyslijMail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MailServiceModelStandard;
using MailServiceModelStandard.Models;
using RunMailService;

namespace SelroTro.UslugiZewnetrzne
{
    public class CLUslugaEmail
    {
        private readonly IMailService _mailService;

        public CLUslugaEmail()
        {
            _mailService = new MailService(System.IO.Directory.GetCurrentDirectory());
        }

        public void WyslijMail(string adres,
                               string temat,
                               string tresc,
                               string dw,
                               string udw,
                               string nazwaPliku,
                               string typZalacznika,
                               string adresOd,
                               string adresOdNazwa,
                               string iuzytkownik,
                               string ihaslo,
                               string ihost,
                               bool SSL,
                               int port = 0)
        {
            var userInfo = ReturnUser(iuzytkownik, ihaslo, ihost);
            // A port of 0, which is the default, becomes 25. SMTP is always set to true.
            var options = new MailSerwisOpcje
            {
                Temat = temat,
                WiadomoscOd = new MailSerwisOpcje.DaneEmail
                {
                    Nazwa = adresOdNazwa,
                    Adres = adresOd
                },
                Tresc = tresc,
                Port = port == 0 ? 25 : port,
                SSL = SSL,
                SMTP = true
            };
            var listaAdresow = GenerateListOfEmailsAddresses(adres);
            var listaDw = GenerateListOfEmailsAddresses(dw);
            var listaUdw = GenerateListOfEmailsAddresses(udw);
            // With no direct recipient nothing is sent and no error is raised, even if copy
            // addresses are given.
            if (!listaAdresow.Any())
            {
                return;
            }
            options.WiadomoscDo = listaAdresow;
            options.DoWiadomosci = listaDw;
            options.DoUkrytejWiadomosci = listaUdw;
            // The attachment is passed as the name string itself. A null or empty name leaves
            // ListaZalacznikow unset.
            if(!string.IsNullOrEmpty(nazwaPliku))
                options.ListaZalacznikow = new List<object>() {nazwaPliku};
            var mailservice = new GroupedInformations()
            {
                MailSerwisOpcje = options,
                MailSerwisUzytkownik = userInfo
            };
            _mailService.SendMail(mailservice);
        }

        private static MailSerwisUzytkownik ReturnUser(string iuzytkownik, string ihaslo, string ihost)
        {
            return new MailSerwisUzytkownik()
            {
                Haslo = ihaslo,
                Host = ihost,
                Uzytkownik = iuzytkownik
            };
        }


        /// <summary>
        /// Splits on ';' and skips empty parts, so "a;;b;" gives the two entries a and b. Each
        /// address is also used as its display name, and surrounding spaces are not trimmed.
        /// </summary>
        private List<MailSerwisOpcje.DaneEmail> GenerateListOfEmailsAddresses(string mailAdresy)
        {
            var listaAdresow = new List<MailSerwisOpcje.DaneEmail>();
            if (string.IsNullOrEmpty(mailAdresy))
            {
                return listaAdresow;
            }
            foreach (var mail in mailAdresy.Split(';'))
            {
                if (string.IsNullOrEmpty(mail))
                    continue;

                listaAdresow.Add(new MailSerwisOpcje.DaneEmail() {Adres = mail, Nazwa = mail});
            }
            return listaAdresow;
        }

        /// <summary>
        /// Wysyla maile używając SMTP
        /// </summary>
        /// <param name="adresMail"></param>
        /// <param name="tematMaila"></param>
        /// <param name="trescMaila"></param>
        /// <param name="dw"></param>
        /// <param name="udw"></param>
        /// <param name="sciezkaDoZalacznika"></param>
        /// <param name="typ"></param>
        public void WyslijMailaKonfiguracjaUstawienia(string adresMail,
                                                      string tematMaila,
                                                      string trescMaila,
                                                      string dw,
                                                      string udw,
                                                      string sciezkaDoZalacznika,
                                                      string typ)
        {
            // The port from CLOgolne is passed on unchanged, so a 0 there also becomes 25.
            var smtpMailFromAddr = Ogolne.CLOgolne.SmtpMailOdAdres;
            var smtpMailFromName = Ogolne.CLOgolne.SmtpMailOdNazwa;
            var smtpUser = Ogolne.CLOgolne.SmtpUzytkownik;
            var smtpPass = Ogolne.CLOgolne.SmtpHaslo;
            var smtpHost = Ogolne.CLOgolne.SmtpSerwer;
            var smtpPort = Ogolne.CLOgolne.SmtpPort;
            var ssl = Ogolne.CLOgolne.SSL;
            WyslijMail(adresMail, tematMaila, trescMaila, dw, udw, sciezkaDoZalacznika, typ, smtpMailFromAddr, smtpMailFromName, smtpUser, smtpPass, smtpHost, ssl, smtpPort);
        }



    }
}
