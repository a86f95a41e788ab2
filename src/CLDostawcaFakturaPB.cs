/*
 * Supplies the PB supplier's unfetched invoices and their lines through a WCF client obtained from
 * CLDostawcaPB. Each method takes a new client, makes one call, closes the client and maps the
 * result with the static AutoMapper Mapper. The mappings for these type pairs must therefore be
 * configured before any call. On any error the client is aborted, and the failure is returned in
 * Blad, except for confirming receipt, which rethrows.
 */
using System.ServiceModel;
using AutoMapper;
using SelroTro.Ogolne;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;

namespace SelroTro.UslugiZewnetrzne
{
  public class CLDostawcaFakturaPB : CLDostawcaPB, IDostawcaDokument
  {
    public CLDostawcaFakturaPB(string adresWCF1, string adresWCF2, string fiks, string motonet, string pin) 
      : base(adresWCF1,adresWCF2,fiks,motonet,pin) 
    { }

    public NiepobraneDokumentyOdpowiedz ZwrocNiepobraneDokumenty()
    {
      var odpowiedz = new NiepobraneDokumentyOdpowiedz();
      var pbKlient = ZwrocWCF();
      // Null means neither supplier address answered the probe.
      if (pbKlient == null)
      {
        odpowiedz.Blad = "Serwer nie odpowiada.";
        return odpowiedz;
      }

      try
      {
      var dokumentyOdpPB = pbKlient.ZwrocNiepobraneFakturyPB(Fiks, Motonet, Pin);
      // The client is closed before mapping; if mapping throws, the catch still aborts it and
      // reports a connection error.
      pbKlient.Close();
      return Mapper.Map<NiepobraneFakturyOdpowiedz, NiepobraneDokumentyOdpowiedz>(dokumentyOdpPB);
      }
      catch
      {
        if(pbKlient != null)
          pbKlient.Abort();
        odpowiedz.Blad = "Błąd połączenia z serwerem.";
        return odpowiedz;
      }
    }

    public void PotwierdzenieOdbioruDokumentu(string numer)
    {
      // The client is not checked for null here; a null client causes a NullReferenceException in
      // the try, which is rethrown without an abort.
      var pbKlient = ZwrocWCF();
      try
      {
        pbKlient.PotwierdzenieOdbioruFakturyPB(Fiks, Motonet, Pin, numer);
        pbKlient.Close();
      }
      catch
      {
        if (pbKlient != null)
          pbKlient.Abort();
        // A bare throw keeps the original stack trace for the caller.
        throw;
      }
    }

    public PozycjeDokumentuOdpowiedz ZwrocPozycjeDokumentu(int doksp_id)
    {
      var odpowiedz = new PozycjeDokumentuOdpowiedz();
      var pbKlient = ZwrocWCF();
      if(pbKlient == null)
      {
        odpowiedz.Blad = "Serwer nie odpowiada.";
        return odpowiedz;
      }

      try
      {
        var pozycjeOdp = pbKlient.ZwrocPozycjeFakturyPB(Fiks, Motonet, Pin, doksp_id);
        pbKlient.Close();
      // Mapped the same way as the list, so its error and authorization fields come from the
      // service response.
      return Mapper.Map<PozycjeFakturyOdpowiedz, PozycjeDokumentuOdpowiedz>(pozycjeOdp);
      }
      catch
      {
        if (pbKlient != null)
          pbKlient.Abort();
        odpowiedz.Blad = "Błąd połączenia z serwerem.";
        return odpowiedz;
      }
    }
  }
}
