/*
 * Builds a SOAP client for the PDF print service at the address in CLOgolne.AdresSwPdf and fetches
 * document images through it. ZwrocPolaczenie returns null when the address is blank, and
 * ZwrocObrazFa passes that null on. After a successful DajFaktura call the client is closed; on
 * failure it is aborted and the exception is rethrown.
 */
using SelroTro.Ogolne;
using SelroTro.UslugiZewnetrzne.PobierzFakture;
using System;
using System.ServiceModel;
using System.Text;

namespace SelroTro.UslugiZewnetrzne
{
    public class ClSerwerWydruku {
        public static PobierzPdfClient ZwrocPolaczenie()
        {
            string adres = CLOgolne.AdresSwPdf;
            if (String.IsNullOrWhiteSpace(adres)) {
                return null;
            }
            // Buffered transfer with 64000000-byte message, buffer and array limits allows answers
            // up to that size to be received. The default web proxy is not used.
            var binding = new BasicHttpBinding()
            {
                BypassProxyOnLocal = false,
                ProxyAddress = null,
                Namespace = "http://drukowanie.example/",
                TextEncoding = Encoding.UTF8,
                TransferMode = TransferMode.Buffered,
                UseDefaultWebProxy = false,
                MaxReceivedMessageSize = 64000000,
                MaxBufferSize = 64000000,
            };
            binding.ReaderQuotas.MaxArrayLength = 64000000;
            var endpoint = new EndpointAddress(adres);
            var webservice = new PobierzPdfClient(binding, endpoint);

            return webservice;
        }
     

        /// <summary>
        /// Returns null when no print-service address is configured, as ZwrocPolaczenie does.
        /// </summary>
        public static byte[] ZwrocObrazFa(int dokspId, string rodzajDokumentu)
        {
             
           var wsdok= ClSerwerWydruku.ZwrocPolaczenie();
           if (wsdok == null)
               return null;
           try
           {
               var obraz = wsdok.DajFaktura(dokspId, rodzajDokumentu);
               wsdok.Close();
               return obraz;
           }
           catch
           {
               wsdok.Abort();
               throw;
           }
        }
    }
}
