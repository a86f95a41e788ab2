// Stand-in for MailServiceModelStandard and RunMailService, the maker's mail library: it sends for
// real through System.Net.Mail.SmtpClient. Only the members this library calls.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using MailServiceModelStandard;
using MailServiceModelStandard.Models;

namespace MailServiceModelStandard
{
    public interface IMailService
    {
        void SendMail(GroupedInformations informacje);
    }

    public class GroupedInformations
    {
        public MailSerwisOpcje MailSerwisOpcje { get; set; }
        public MailSerwisUzytkownik MailSerwisUzytkownik { get; set; }
    }
}

namespace MailServiceModelStandard.Models
{
    public class MailSerwisOpcje
    {
        public string Temat { get; set; }
        public string Tresc { get; set; }
        public DaneEmail WiadomoscOd { get; set; }
        public List<DaneEmail> WiadomoscDo { get; set; } = new List<DaneEmail>();
        public List<DaneEmail> DoWiadomosci { get; set; } = new List<DaneEmail>();
        public List<DaneEmail> DoUkrytejWiadomosci { get; set; } = new List<DaneEmail>();
        /// <summary>File names, relative to the service's working directory.</summary>
        public List<object> ListaZalacznikow { get; set; } = new List<object>();
        public int Port { get; set; }
        public bool SSL { get; set; }
        public bool SMTP { get; set; }

        public class DaneEmail
        {
            public string Nazwa { get; set; }
            public string Adres { get; set; }
        }
    }

    public class MailSerwisUzytkownik
    {
        public string Uzytkownik { get; set; }
        public string Haslo { get; set; }
        public string Host { get; set; }
    }
}

namespace RunMailService
{
    public class MailService : IMailService
    {
        private readonly string _katalogRoboczy;

        public MailService(string katalogRoboczy)
        {
            _katalogRoboczy = katalogRoboczy;
        }

        public void SendMail(GroupedInformations informacje)
        {
            var opcje = informacje.MailSerwisOpcje;
            var uzytkownik = informacje.MailSerwisUzytkownik;
            using (var wiadomosc = new MailMessage())
            using (var klient = new SmtpClient(uzytkownik.Host, opcje.Port) { EnableSsl = opcje.SSL })
            {
                wiadomosc.From = Adres(opcje.WiadomoscOd);
                opcje.WiadomoscDo.ForEach(a => wiadomosc.To.Add(Adres(a)));
                opcje.DoWiadomosci.ForEach(a => wiadomosc.CC.Add(Adres(a)));
                opcje.DoUkrytejWiadomosci.ForEach(a => wiadomosc.Bcc.Add(Adres(a)));
                wiadomosc.Subject = opcje.Temat;
                wiadomosc.Body = opcje.Tresc;
                foreach (var plik in opcje.ListaZalacznikow)
                    wiadomosc.Attachments.Add(new Attachment(Path.Combine(_katalogRoboczy, plik.ToString())));
                if (!string.IsNullOrEmpty(uzytkownik.Uzytkownik))
                    klient.Credentials = new NetworkCredential(uzytkownik.Uzytkownik, uzytkownik.Haslo);
                klient.Send(wiadomosc);
            }
        }

        private static MailAddress Adres(MailSerwisOpcje.DaneEmail dane)
        {
            return new MailAddress(dane.Adres, dane.Nazwa);
        }
    }
}
