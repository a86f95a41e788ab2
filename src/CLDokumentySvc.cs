/*
 * Fetches a document's file from a WCF document service and opens it with the program Windows
 * associates with its type. The constructor builds one unsecured WSHttpBinding and endpoint, and
 * every later call reuses them. ZwrocObrazDokumentu sends the number with fixed login constants,
 * logs any fault and returns null. PokazObrazDokumentu writes the returned bytes to a new temp
 * folder and launches them. The result is an empty string on success, the start exception's
 * message, or a resource message when nothing was fetched.
 */
using System;
using System.IO;
using SelroTro.UslugiZewnetrzne.DokumentySvc;
using System.ServiceModel;
using SelroTro.Zwrotnica;
using SelroTro.Ogolne;
using System.Diagnostics;


namespace SelroTro.UslugiZewnetrzne
{
  public class CLDokumentySvc
  {
    private const string defLogin = "PB";
    private const string defPass = "PASSWORD_PLACEHOLDER";
    WSHttpBinding binding = null;
    EndpointAddress address = null;

    public CLDokumentySvc()
    {
      binding = new WSHttpBinding(SecurityMode.None);

      // Message size limit - with attachements
      binding.MaxReceivedMessageSize = 79623599; 
      // The array quota is raised to the same limit so that the file's byte array in the response
      // can be deserialized, not just the message as a whole.
      binding.ReaderQuotas.MaxArrayLength = 79623599;

      // URL to the web service endpoint
      string endpointUrl = CLOgolne.AdresUslugiDokumentySvc;
      address = new EndpointAddress(endpointUrl);

    }


    /// <summary>
    /// Zwraca dokument z serwera
    /// </summary>
    /// <param name="numerDokumentu">Numer dokumentu</param>
    /// <returns>Plik PDF zapisany w tablicy bitow</returns>
    private ObrazDokumentuResponse ZwrocObrazDokumentu(string numerDokumentu)
    {
      ZWInne log = new ZWInne();

      // The client is disposed at the end of the using block whichever path is taken.
      using (ObrazyDokumentowClient client = new ObrazyDokumentowClient(binding, address))
      {

        try
        {
          return client.ZwrocObrazDokumentu(new DokumentRequest() { Login=defLogin, Pass=defPass, NumerDokumentu=numerDokumentu});
        }
        catch (FaultException<LogonFault> e)
        {
          log.ZapiszBlad("ZwrocObrazDokumentu","Logon Fault",e);
        }
        catch (FaultException<OperationFault> e)
        {
          log.ZapiszBlad("ZwrocObrazDokumentu","Operation Fault",e);
        }
        catch (FaultException<ValidationFault> e)
        {
          log.ZapiszBlad("ZwrocObrazDokumentu","Validation Fault",e);
        }
        catch (FaultException<InternalServiceFault> e)
        {
          log.ZapiszBlad("ZwrocObrazDokumentu","InternalServiceFault",e);
        }
        catch (Exception e)
        {
          log.ZapiszBlad("ZwrocObrazDokumentu","Other",e);
          // Abort is called only for untyped errors, where the channel may be faulted and a
          // graceful close during disposal could throw.
          client.Abort();
        }

        // Reached after any caught fault; PokazObrazDokumentu treats null as "no document".
        return null;

      }

    }

    /// <summary>
    /// Zapisuje plik z pdf-em do TEMP-a i uruchamia zainstalowany w windowsie program do przegladania pdf-ow
    /// </summary>
    /// <param name="numerDokumentu">Numer dokumentu</param>
    /// <returns></returns>
    public string PokazObrazDokumentu(string numerDokumentu)
    {
      ObrazDokumentuResponse odpowiedz = ZwrocObrazDokumentu(numerDokumentu);

      if (odpowiedz != null)
      {
        // A random subfolder lets the file keep the server's own name without clashing with
        // earlier downloads.
        string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(temp);

        // The extension in NazwaPliku decides which program the shell opens it with.
        temp = Path.Combine(temp, odpowiedz.NazwaPliku);

        using (FileStream zapisanyPlik = File.Create(temp))
        {
          zapisanyPlik.Write(odpowiedz.Plik, 0, odpowiedz.Plik.Length);
        }

        ProcessStartInfo info = new ProcessStartInfo();
         info.FileName = temp;
         // Shell execution is needed to open a data file, such as a PDF, by its association rather
         // than as an executable.
         info.UseShellExecute = true;


       Process proc = new Process {StartInfo = info};

        try
        {
          proc.Start();
          // An empty string tells the caller that the viewer started.
          return String.Empty;
        }
        catch (Exception ee)
        {
          return ee.Message;
        }
        finally
        {
          // This frees only the Process object; the started viewer keeps running.
          proc.Dispose();
        }

      }
      else
      { 
        return ProfiResource.ObrazDokumentuBlad; 
      }
    }

  }
}
