/*
 * Sends price-list and log calls to a supplier's ASMX price-list service through a fresh proxy per
 * call. Each method first targets ws1 and, if the call throws anything, repeats the same call
 * against ws2. If ws2 also fails, it throws a new exception with a fixed message, and the original
 * exceptions are not kept. The service file name is appended directly to each base address, so ws1
 * and ws2 must already end with a path separator. No state is shared between calls.
 */
using System;
using System.Threading;
using SelroTro.UslugiZewnetrzne.DokumentySvc;
using System.ServiceModel;

namespace SelroTro.UslugiZewnetrzne
{
  public class CLAktualizacjaCennikOferta
  {
    public int AktualizujCennikPaczki(string ws1, string ws2, string motonet, string fiks, string[] cennikOferta, bool czyCennik, int poczKoniec, string naglowek, out int ileWierszyDodano)
    {
      var wsCennikOferta = new WSMCOnlineCennikRef.WSMCOlineCennik();
      // 1800000 ms is 30 minutes, allowing large uploads. Only this method raises the timeout; the
      // other two keep the proxy default.
      wsCennikOferta.Timeout = 1800000;
      try
      {
        wsCennikOferta.Url = ws1 + @"WSMCOnlineCennik.asmx";
        return (wsCennikOferta.AktualizujCennikPaczkiNowa(motonet, fiks, cennikOferta, czyCennik, poczKoniec, naglowek, out ileWierszyDodano));
      }
      catch (Exception)
      {
        // The same proxy is reused for the retry; only its Url changes, so the timeout set above
        // still applies.
        try
        {
          wsCennikOferta.Url = ws2 + @"WSMCOnlineCennik.asmx";
          return (wsCennikOferta.AktualizujCennikPaczkiNowa(motonet, fiks, cennikOferta, czyCennik, poczKoniec, naglowek, out ileWierszyDodano));
        }
        catch (Exception)
        {
          throw new Exception("Nie można się połączyć z WS dostawcy");
        }
      }
    }

    public int OdczytajLogwaluta(string ws1, string ws2, string motonet, string fiks, bool czyCennik, out int nrWaluty)
    {
      // No timeout is set here, so the proxy default applies to both attempts.
      var wsCennikOferta = new WSMCOnlineCennikRef.WSMCOlineCennik();
      try
      {
        wsCennikOferta.Url = ws1 + @"WSMCOnlineCennik.asmx";
        return (wsCennikOferta.OdczytajLogwaluta(motonet, fiks, czyCennik, out nrWaluty));
      }
      catch (Exception)
      {
        try
        {
          wsCennikOferta.Url = ws2 + @"WSMCOnlineCennik.asmx";
          return (wsCennikOferta.OdczytajLogwaluta(motonet, fiks, czyCennik, out nrWaluty));
        }
        catch (Exception)
        {
          throw new Exception("Nie można się połączyć z WS dostawcy");
        }
      }
    }

    /// <summary>
    /// Has no return value, so success is known only from the absence of an exception.
    /// </summary>
    public void ZapiszLog(string ws1,string ws2, string motonet, string fiks, bool czyCennik)
    {
      var wsCennikOferta = new WSMCOnlineCennikRef.WSMCOlineCennik();
      try
      {
        wsCennikOferta.Url = ws1 + @"WSMCOnlineCennik.asmx";
        wsCennikOferta.ZapiszLog(motonet, fiks, czyCennik);
      }
      catch (Exception)
      {
        try
        {
          wsCennikOferta.Url = ws2 + @"WSMCOnlineCennik.asmx";
          wsCennikOferta.ZapiszLog(motonet, fiks, czyCennik);
        }
        catch (Exception)
        {
          throw new Exception("Nie można się połączyć z WS dostawcy");
        }
      }
    }
  }
}
