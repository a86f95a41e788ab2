/*
 * Base class for calling an MP supplier through the ASMX WSMotoKlient proxy, holding two base
 * addresses and the login values used by its subclasses. ZwrocWS creates one proxy per instance.
 * On first use it probes the addresses through IsServiceActive, which calls Test on address 1 and
 * then address 2 and remembers the first that answers. Once an address is chosen, ZwrocWS no
 * longer probes, so a later outage does not switch addresses unless IsServiceActive or
 * ZwrocAktywnyAdresWS is called again. Results arrive as pipe-separated strings or DataTables and
 * are copied into the shared response types.
 */
using System;
using System.Data;
using SelroTro.UslugiZewnetrzne.WSMotoKlientRef;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace SelroTro.UslugiZewnetrzne
{
  public class CLDostawcaMP
  {
    /// <summary>
    /// A single proxy is shared by every call on this instance; its Url is reset on each ZwrocWS
    /// call, but timeouts set by callers persist.
    /// </summary>
    private WSMotoKlient _dokumentWS;
    protected string AdresWS1 = "";
    protected string AdresWS2 = "";
    protected string Fiks = "";
    protected string Motonet = "";
    protected string Pin = "";
    private string AktywnyWS = "";
    /// <summary>
    /// Appended directly to the base address, so each address must end with a separator.
    /// </summary>
    private string Serwis = "WSMotoKlient.asmx";

    public CLDostawcaMP(string adresWS1, string adresWS2, string fiks, string motonet, string pin)
    {
      AdresWS1 = adresWS1;
      AdresWS2 = adresWS2;
      Fiks = fiks;
      Motonet = motonet;
      Pin = pin;
    }

    /// <summary>
    /// Zwraca klienta WS dostawcy MP; jeśli aktywny adres nie jest jeszcze ustalony - sprawdza który adres odpowiada i ustala go jako aktywny
    /// </summary>
    protected WSMotoKlient ZwrocWS()
    {
      if (_dokumentWS == null)
        _dokumentWS = new WSMotoKlient();
      // An empty string means no address has answered yet, so the probe is retried on each call
      // until one does.
      if (AktywnyWS == "")
        IsServiceActive();

      if (AktywnyWS == "")
      {
        var log = new ZWInne();
        log.ZapiszBlad("ZwrocWS","Błąd połączenia z serwerem WS. Adres1="+AdresWS1+", Adres2="+AdresWS2, null);
        // Callers that skip the null check get a NullReferenceException on their first call.
        return null;
      }
      _dokumentWS.Url = AktywnyWS + Serwis;
      return _dokumentWS;
    }

    public CLKontrahentWMP ZwrocInformacjieOKontrahencieObj()
    {
      WSMotoKlient ws = ZwrocWS();
      if (ws == null)
        return new CLKontrahentWMP() { KontrId = -1, TowarMp = "N", MagazynDodatkowy = false };

      try
      {
        // Fields come by position: index 2 is TowarMp, index 6 is the counterparty number and
        // index 10 "T" marks the extra warehouse. A reply with five fields gives KontrId 0. A
        // reply with two fields throws on index 2 and falls to the -1 result.
        string[] informacje = ws.ZwrocInformacjeKontrahenta(Fiks, Motonet).Split('|');
        int nrKontrahenta = 0;
        if (informacje.Length > 6)
          nrKontrahenta = informacje[6].ToInt();

        string towarMp = informacje[2];
        bool magDodatkowy = informacje.Length > 10 && informacje[10] == "T";

        return new CLKontrahentWMP() { KontrId = nrKontrahenta, TowarMp = towarMp, MagazynDodatkowy = magDodatkowy };
      }
      catch (Exception)
      {
        return new CLKontrahentWMP() { KontrId = -1, TowarMp = "N", MagazynDodatkowy = false };
      }
    }

    /// <summary>
    /// Accepts a certificate only when the standard checks report no policy errors.
    /// </summary>
    private static bool Validator(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslpolicyErrors)
    {
      return sslpolicyErrors == SslPolicyErrors.None;
    }

    public bool IsServiceActive()
    {
      var ws = new WSMotoKlient();
      try
      {
        // ServicePointManager is process-wide, so this callback applies to every HTTPS request in
        // the process, not just this proxy.
        ServicePointManager.ServerCertificateValidationCallback = Validator;

        ws.Url = AdresWS1 + Serwis;
        // The reply is ignored; only the absence of an exception proves the address works.
        ws.Test("0000");
        AktywnyWS = AdresWS1;
        return true;
      }
      catch
      {
        try
        {
          ws.Url = AdresWS2 + Serwis;
          ws.Test("0000");
          AktywnyWS = AdresWS2;
          return true;
        }
        catch
        {
          // When both fail, AktywnyWS keeps whatever value it had before.
          return false;
        }
      }
    }

    public string ZwrocAktywnyAdresWS()
    {
      // Probes again on every call, so the result reflects the current state of the addresses.
      IsServiceActive();
      return AktywnyWS;
    }

    /// <summary>
    /// Pobiera stany dostawcy
    /// </summary>
    public string[] ZwrocStany()
    {
      try
      {
        var ws = ZwrocWS();
        // ZwrocWS may return null here; the resulting exception is logged and null is returned.
        ws.Timeout = 30 * 60 * 1000;//30 min *60s*1000ms
        return ws.ZwrocStany(Fiks, Motonet, Pin);
      }
      catch (Exception e)
      {
        var log = new ZWInne();
        log.ZapiszBlad("ZwrocStany", "", e);
        return null;
      }
    }

    public DaneArtykulu ZwrocDaneArtykulu(string nr_motonet)
    {
      DaneArtykulu odpowiedz = new DaneArtykulu();

      try
      {
        // One number is sent, so only the first reply string is read.
        string[] daneArtykulu = ZwrocWS().ZwrocDaneArtykulu(Motonet, Fiks, new string[] { nr_motonet });
        if (daneArtykulu == null)
        {
          odpowiedz.Autoryzacja = false;
          return odpowiedz;
        }

        string[] daneA = daneArtykulu[0].Split('|');

        // "-2" in the first field means the supplier has no such article.
        if (daneA[0] == "-2")
        {
          odpowiedz.BrakArtykulu = true;
        }
        else
        {
          // Eleven fields are expected, from 0 prefix to 10 type; a shorter reply throws an index
          // error, which is reported through Blad.
          odpowiedz.Prefiks = daneA[0];
          odpowiedz.Indeks = daneA[1];
          odpowiedz.Nazwa = daneA[2];
          odpowiedz.CenaDetaliczna = daneA[3].ToDecimal();
          odpowiedz.NumerOryginalu = daneA[4];
          odpowiedz.NumerDostawcy = daneA[5];
          odpowiedz.NumerJednostkiMiaryMP = daneA[6].ToInt();
          odpowiedz.NumerStawkiVatMP = daneA[7].ToInt();
          odpowiedz.ArtId = daneA[8].ToInt();
          odpowiedz.RegeneracjaId = daneA[9].ToInt();
          odpowiedz.Rodzaj = daneA[10];
        }
      }
      catch (Exception e)
      {
        odpowiedz.Blad = "Błąd połączenia z serwerem: " + e.Message;
      }

      return odpowiedz;
    }

    protected NiepobranyDokument ZwrocDaneFakturyDostawcy(string numerFa)
    {
      // A null table is passed on as null, which callers treat as an authorization failure.
      var dokumentST = ZwrocWS().ZwrocDaneFakturyKsefDlaPBR(numerFa, Motonet, Fiks, Pin);
      if (dokumentST == null)
        return null;

      NiepobranyDokument doksprzed = new NiepobranyDokument();
      // Only exactly one row fills the object; zero or several rows return an empty document, not
      // null.
      if (dokumentST.Rows.Count == 1)
      {
        DataRow row = dokumentST.Rows[0];
        doksprzed.Numer = row["numer"].ToString();
        doksprzed.DokumentID = row["doksp_id"].ToInt();
        doksprzed.WartoscNetto = row["netto"].ToDecimal();
        doksprzed.DataWystawienia = row["data_wystawienia"].ToDateTime();
        doksprzed.TerminPlatnosci = row["termin_platnosci"].ToDateTime();
        doksprzed.NumerKsef = row["numer_ksef"].ToString();
      }
      return doksprzed;
    }
  }
}
