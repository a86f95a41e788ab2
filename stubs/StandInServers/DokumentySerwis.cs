// Stand-ins for the document-image service DokumentySvc and the print server's PobierzPdf: both
// serve the documents stored in Dane.Obrazy.
using System.Linq;
using System.ServiceModel;
using SelroTro.UslugiZewnetrzne.DokumentySvc;
using SelroTro.UslugiZewnetrzne.PobierzFakture;

namespace StandInServers
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class DokumentySerwis : IObrazyDokumentow, IPobierzPdf
    {
        private static void SprawdzLogin(string login, string haslo)
        {
            if (login == null || !Dane.Uzytkownicy.TryGetValue(login, out var poprawne) || poprawne != haslo)
                throw new FaultException<LogonFault>(new LogonFault { Message = "Błędny login lub hasło" }, "Błędny login lub hasło");
        }

        public ObrazDokumentuResponse ZwrocObrazDokumentu(DokumentRequest dokument)
        {
            SprawdzLogin(dokument.Login, dokument.Pass);
            if (string.IsNullOrEmpty(dokument.NumerDokumentu))
                throw new FaultException<ValidationFault>(new ValidationFault { Message = "Brak numeru dokumentu" }, "Brak numeru dokumentu");
            var obraz = Dane.Obrazy.FirstOrDefault(o => o.Numer == dokument.NumerDokumentu)
                ?? throw new FaultException<OperationFault>(new OperationFault { Message = "Brak dokumentu " + dokument.NumerDokumentu }, "Brak dokumentu");
            return new ObrazDokumentuResponse { NazwaPliku = obraz.NazwaPliku, Plik = obraz.Plik };
        }

        public void ZapiszObrazDokumentu(ZapiszDokumentRequest dokument)
        {
            if (dokument.Login == null || !Dane.Uzytkownicy.ContainsKey(dokument.Login))
                throw new FaultException<LogonFault>(new LogonFault { Message = "Nieznany login" }, "Nieznany login");
            Dane.Obrazy.RemoveAll(o => o.Numer == dokument.NumerDokumentu);
            Dane.Obrazy.Add(new Obraz { Numer = dokument.NumerDokumentu, NazwaPliku = dokument.NazwaPliku, Plik = dokument.Plik });
        }

        /// <summary>The stored PDF of the document with this id and kind, or null when there is none.</summary>
        public byte[] DajFaktura(int dokId, string rodzajDokumentu)
        {
            var obraz = Dane.Obrazy.FirstOrDefault(o => o.DokId == dokId && o.Rodzaj == rodzajDokumentu);
            return obraz?.Plik;
        }

        public bool Drukuj(int drukId) => Dane.Obrazy.Any(o => o.DokId == drukId);
    }
}
