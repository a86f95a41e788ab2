/*
 * Handles the MP supplier's consignment flow through the shared ASMX proxy. It lists consignment
 * WZ documents to scan with their lines, confirms each download by its dokmag_id, and reads
 * consignment invoices waiting to be fetched. It also triggers invoicing at the supplier. Read
 * methods log failures through ZWInne or put them into Blad rather than throwing. If no address
 * answers, ZwrocWS returns null, and the resulting exception takes that same path. The two
 * invoicing methods report only a bool or a constant, and sales invoicing ignores errors.
 */
using System.Data;
using SelroTro.Ogolne;
using System.Collections.Generic;
using SelroTro.Zwrotnica;

namespace SelroTro.UslugiZewnetrzne
{
  public class CLDostawcaKomisMP : CLDostawcaMP, IDostawcaDokument
  {
    public CLDostawcaKomisMP(string adresWS1, string adresWS2, string fiks, string motonet, string pin)
      : base(adresWS1, adresWS2, fiks, motonet, pin)
    { }


    public NiepobraneDokumentyOdpowiedz ZwrocNiepobraneDokumenty()
    {
      NiepobraneDokumentyOdpowiedz odpowiedz = new NiepobraneDokumentyOdpowiedz();
      // Called outside the try; a null result is caught only when it is used inside the try.
      var ws = ZwrocWS();
      try 
      {
        DataTable dokumentST = ws.PobierzWZKomisoweDoSkanowania(Fiks, Motonet, Pin);
        if (dokumentST == null)
        {
          // Authorization failure leaves Dokumenty unset rather than an empty array.
          odpowiedz.Autoryzacja = false;
        }
        else
        {
          NiepobranyDokument doksprzed = null;
          var doksprzedList = new List<NiepobranyDokument>();
          foreach (DataRow row in dokumentST.Rows)
          {
            doksprzed = new NiepobranyDokument();
            doksprzed.Numer = row["numer"].ToString();
            doksprzed.DataWystawienia = row["data_wystawienia"].ToDateTime();
            doksprzed.WartoscNetto = row["netto"].ToDecimal();
            // DokumentID holds dokmag_id here; PotwierdzenieOdbioruDokumentu expects that id back
            // as text, not the document number.
            doksprzed.DokumentID = row["dokmag_id"].ToInt();
            doksprzedList.Add(doksprzed);

          }
            odpowiedz.Dokumenty = doksprzedList.ToArray();
        }
      }
      catch (System.Exception e)
      {
        ZWInne log = new ZWInne();
        log.ZapiszBlad("ZwrocNiepobraneDokumenty", "Komis", e);
        odpowiedz.Blad = "Błąd połączenia z serwerem";
      }

      return odpowiedz;
    }

    public PozycjeDokumentuOdpowiedz ZwrocPozycjeDokumentu(int dokmag_id)
    {
      var odpowiedz = new PozycjeDokumentuOdpowiedz();
      var ws = ZwrocWS();

      try
      {
        DataTable pozycjeST = ws.PobierzPozycjeWZKomis(Fiks, Motonet, Pin, dokmag_id);
        if (pozycjeST == null)
        {
          odpowiedz.Autoryzacja = false;
        }
        else
        {
          var pozycjeList = new List<PozycjaDokumentu>();
          foreach (DataRow row in pozycjeST.Rows)
          {
            PozycjaDokumentu pozycja = new PozycjaDokumentu();
            pozycja.Cena = row["cena"].ToDecimal();
            pozycja.Ilosc = row["ilosc"].ToDecimal();
            pozycja.Indeks = row["indeks"].ToString();
            pozycja.Prefiks = row["prefiks"].ToString();
            pozycja.Nazwa = row["nazwa"].ToString();

            // The check is case-sensitive: "zw" gives "Z" but "ZW" gives "P".
            if (row["oznaczenie"].ToString().Contains("zw"))
              pozycja.OznaczenieVat = "Z";
            else
              pozycja.OznaczenieVat = "P";

            pozycja.PozId = row["poz_id"].ToInt();
            pozycja.ProcentVat = row["procent_vat"].ToDecimal();
            // When reg_id is null, RegId keeps its default.
            if(!row.IsNull("reg_id"))
              pozycja.RegId = row["reg_id"].ToInt();
            pozycjeList.Add(pozycja);
          }
          odpowiedz.Pozycje = pozycjeList.ToArray();
        }
      }
      catch (System.Exception e)
      {
        ZWInne log = new ZWInne();
        log.ZapiszBlad("ZwrocPozycjeDokumentu", "Komis", e);
        odpowiedz.Blad = "Błąd połączenia z serwerem";
      }

      return odpowiedz;
    }

    public void PotwierdzenieOdbioruDokumentu(string dokmag_id)
    {
      var ws = ZwrocWS();
      try
      {
        // The text is converted back to the dokmag_id returned in DokumentID.
        ws.PotwierdzPobranieWZKomis(Fiks, Motonet, Pin, dokmag_id.ToInt());
      }
      catch (System.Exception e)
      {
        ZWInne log = new ZWInne();
        // The failure is only logged; the caller cannot tell that the confirmation did not happen.
        log.ZapiszBlad("PotwierdzenieOdbioruDokumentu", "Komis", e);
      }
    }

    public NiepobraneDokumentyOdpowiedz OdczytajFakturyKomisoweNiepobrane()
    {
      var odpowiedz = new NiepobraneDokumentyOdpowiedz();
      var ws = ZwrocWS();
      try
      {
        // Unlike the WZ list, these rows are invoices, carrying a KSeF number and a payment due
        // date.
        DataTable dokumentST = ws.ZwrocFaKomisDoPobrania(Fiks, Motonet, Pin);
        if (dokumentST == null)
        {
          odpowiedz.Autoryzacja = false;
          return odpowiedz;
        }

        var dokmagList = new List<NiepobranyDokument>();
        foreach (DataRow row in dokumentST.Rows)
        {
          var dokmag = new NiepobranyDokument();
          dokmag.Numer = row["numer"].ToString();
          dokmag.NumerKsef = row["numer_ksef"].ToString();
          dokmag.DokumentID = row["doksp_id"].ToInt();
          dokmag.WartoscNetto = row["netto"].ToDecimal();
          dokmag.DataWystawienia = row["data_wystawienia"].ToDateTime();
          dokmag.TerminPlatnosci = row["termin_platnosci"].ToDateTime();
          dokmagList.Add(dokmag);
        }

        odpowiedz.Dokumenty = dokmagList.ToArray();
      }
      catch (System.Exception e)
      {
        // The stack trace is appended to the message shown in Blad.
        odpowiedz.Blad = "Błąd połączenia z serwerem: " + e.Message + e.StackTrace;
      }
      return odpowiedz;
    }

    /// <summary>
    /// Zwraca kod błędu - bool służy do zgodności z pozostałymi dostawcami
    /// </summary>
    public bool WykonajFakturowanie(out string nrFaktury)
    {
      // Set before the call so the out parameter is assigned on every path.
      nrFaktury = null;

      try
      {
        var wsKomis = ZwrocWS();
        // 36000000 ms is ten hours; the shared proxy keeps this timeout for later calls in the
        // instance.
        wsKomis.Timeout = 36000000;
        nrFaktury = wsKomis.WystawFakture(Fiks, Motonet, Pin);

        return true;
      }
      catch (System.Exception)
      {
        // On failure the caller gets both false and the fixed text "BLAD" as the number.
        nrFaktury = "BLAD";
        return false;
      }
    }

    /// <summary>
    /// Wywołuje metodę na WS-ie fakturującą sprzedaż komisową u dostawcy
    /// </summary>
    /// <param name="do_wyslania">Lista sprzedaży u komisanta przeznaczonych dla uzupełnienia stanu u tego dostawcy</param>
    /// <param name="domawianie">Czy towar jest domawiany?</param>
    public int ZafakturujSprzedazKomis(string[] do_wyslania, bool domawianie)
    {
      var wsKomis = ZwrocWS();
      try
      {
        // The 10 s timeout also stays on the shared proxy for any later call.
        wsKomis.Timeout = 10000;
        //wyślij do fakturowania
        wsKomis.ZafakturujSprzedazKomisowa(Fiks, Motonet, Pin, do_wyslania, domawianie);
      }
      catch (System.Exception)
      {
        //można zignorować, działa w tle
      }

      // Always 1, whether or not the service call succeeded.
      return 1;
    }

  }
}
