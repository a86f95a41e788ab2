/*
 * Base class for calling a PB supplier through the WCF ProfiKlientClient, holding two base
 * addresses and the login values. ZwrocWCF probes the addresses only while none is known, using
 * Test on address 1 and then address 2. Each probe client is closed on success or aborted on
 * failure. After an address is found, ZwrocWCF returns a new client bound to it on every call, and
 * the caller must Close or Abort that client. ZwrocDaneArtykulu shows that pattern, mapping the
 * service's article data with the static AutoMapper Mapper.
 */
using System;
using System.ServiceModel;
using AutoMapper;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;
using SelroTro.Ogolne;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using SelroTro.Zwrotnica;

namespace SelroTro.UslugiZewnetrzne
{
  public class CLDostawcaPB
  {
    protected string AdresWCF1 = "";
    protected string AdresWCF2 = "";
    protected string Fiks = "";
    protected string Motonet = "";
    protected string Pin = "";
    private string Serwis = "ProfiKlient.svc";

    /// <summary>
    /// Stays empty until a probe succeeds and is never cleared afterwards.
    /// </summary>
    private string AktywnyWCF = "";
    public CLDostawcaPB(string adresWCF1, string adresWCF2, string fiks, string motonet, string pin)
    {
      AdresWCF1 = adresWCF1;
      AdresWCF2 = adresWCF2;
      Fiks = fiks;
      Motonet = motonet;
      Pin = pin;
    }

    protected ProfiKlientClient ZwrocWCF()
    {
      // A failed probe leaves the address empty, so the next call probes again.
      if (AktywnyWCF == "")
          ZwrocAktywnyWCF();

      if (AktywnyWCF == "")
      {
        var log = new ZWInne();
        log.ZapiszBlad("ZwrocWCF", "Błąd połączenia z serwerem WCF. Adres1=" + AdresWCF1 + ", Adres2=" + AdresWCF2, null);
        return null;
      }

      var binding = new BasicHttpBinding { Namespace = "http://dostawca-a.example" }; // binding type

      var endpointAddress = new EndpointAddress(AktywnyWCF + Serwis);
      // Ownership of the new client passes to the caller.
      return new ProfiKlientClient(binding, endpointAddress);
    }

    private static bool Validator(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslpolicyErrors)
    {
      return sslpolicyErrors == SslPolicyErrors.None;
    }

    /// <summary>
    /// Ustala, który z adresów dostawcy odpowiada, i zapamiętuje go jako aktywny
    /// </summary>
    private bool ZwrocAktywnyWCF()
    {
      var binding = new BasicHttpBinding { Namespace = "http://dostawca.example/" };
      // Bez autoryzacji; certyfikat serwera dostawcy jest weryfikowany.

      ProfiKlientClient ws = null;
      try
      {
        // This callback is global to the process and replaces any other one set earlier.
        ServicePointManager.ServerCertificateValidationCallback = Validator;
        var endpointAddress = new EndpointAddress(AdresWCF1 + Serwis);
        ws = new ProfiKlientClient(binding, endpointAddress);
        ws.Test("0000");
        ws.Close();
        AktywnyWCF = AdresWCF1;
        return true;
      }
      catch
      {
        // The first client is aborted, not closed, because after a failed call its channel may be
        // faulted.
        if (ws != null)
          ws.Abort();
        try
        {
          var endpointAddress = new EndpointAddress(AdresWCF2 + Serwis);
          ws = new ProfiKlientClient(binding, endpointAddress);
          ws.Test("0000");
          ws.Close();
          AktywnyWCF = AdresWCF2;
          return true;
        }
        catch
        {
          if (ws != null)
            ws.Abort();
          // AktywnyWCF stays empty, so ZwrocWCF logs the failure and returns null.
          return false;
        }
      }
    }

    public DaneArtykulu ZwrocDaneArtykulu(string nr_motonet)
    {
      var odpowiedz = new DaneArtykulu();
      var pbKlient = ZwrocWCF();
      if (pbKlient == null)
      {
        odpowiedz.Blad = "Serwer nie odpowiada.";
        return odpowiedz;
      }

      try
      {
        var artOdp = pbKlient.ZwrocDaneArtykuluPB(Fiks, Motonet, Pin, nr_motonet);
        pbKlient.Close();
        // The client is closed before mapping; a mapping error still aborts it and yields the
        // connection error.
        return Mapper.Map<ArtykulDane, DaneArtykulu>(artOdp);
      }
      catch
      {
        if (pbKlient != null)
          pbKlient.Abort();
        odpowiedz.Blad = "Błąd połączenia z serwerem";
        return odpowiedz;
      }
    }
  }
}
