/*
 * Supplies the MP supplier's unfetched invoices and their lines to the common document interface,
 * using the ASMX proxy from CLDostawcaMP. The invoice list is fetched first. Then, for every
 * listed number, ZwrocDaneFakturyDostawcy makes a further call to get the invoice header, so N
 * invoices cost N+1 requests. A null table from the service is reported as an authorization
 * failure. Any exception, including the one raised when no address answers and ZwrocWS returns
 * null, ends up in Blad instead of being thrown. Confirming receipt is the exception, because its
 * errors reach the caller.
 */
using System;
using System.Data;
using SelroTro.Ogolne;
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne
{
  public class CLDostawcaFakturaMP : CLDostawcaMP, IDostawcaDokument
  {
    public CLDostawcaFakturaMP(string adresWS1, string adresWS2, string fiks, string motonet, string pin)
      : base(adresWS1, adresWS2, fiks, motonet, pin)
    { }

    public NiepobraneDokumentyOdpowiedz ZwrocNiepobraneDokumenty()
    {
      NiepobraneDokumentyOdpowiedz odpowiedz = new NiepobraneDokumentyOdpowiedz();

      try
      {
        DataTable dokumentST = ZwrocWS().ZwrocNoweFaktury(Motonet, Fiks, Pin);
        // A null table from the service is read as rejected credentials, not as an empty list.
        if (dokumentST == null)
        {
          odpowiedz.Autoryzacja = false;
          return odpowiedz;
        }

        var doksprzedList = new List<NiepobranyDokument>();
        foreach (DataRow row in dokumentST.Rows)
        {
          // One extra service call per listed invoice.
          var doksprzed = ZwrocDaneFakturyDostawcy(row["numer"].ToString());
          if (doksprzed == null)
          {
            odpowiedz.Autoryzacja = false;
            // A single failed detail lookup discards all invoices gathered so far.
            return odpowiedz;
          }

          doksprzed.StatusPobrania = row["status_pob"].ToString();
          // The id comes from the list row, overwriting whatever the detail lookup set.
          doksprzed.DokumentID = row["doksp_id"].ToInt();
          // The MPP column is optional in the service result; an empty string stands in when it is
          // absent.
          doksprzed.MPP = dokumentST.Columns.Contains("MPP") ? row["MPP"].ToString() : "";
          doksprzedList.Add(doksprzed);
        }

        odpowiedz.Dokumenty = doksprzedList.ToArray();
      }
      catch (Exception exception)
      {
        odpowiedz.Blad = "Błąd połączenia z serwerem: " + exception.Message;
      }
      return odpowiedz;
    }

    public void PotwierdzenieOdbioruDokumentu(string numer)
    {
      // There is no try here, so connection errors and a null proxy surface to the caller.
      ZwrocWS().PotwierdzenieOdbioruDokumentu(numer, Motonet, Fiks, Pin);
    }

    public PozycjeDokumentuOdpowiedz ZwrocPozycjeDokumentu(int doksp_id)
    {
      var odpowiedz = new PozycjeDokumentuOdpowiedz();

      try
      {
        var pozycjeST = ZwrocWS().ZwrocPozycjeFakturyDostawcy(doksp_id, Motonet, Fiks, Pin);
        if (pozycjeST == null)
        {
          odpowiedz.Autoryzacja = false;
          return odpowiedz;
        }

        var pozycjeList = new List<PozycjaDokumentu>();
        foreach (DataRow row in pozycjeST.Rows)
        {
          var pozycja = new PozycjaDokumentu();
          pozycja.Cena = row["cena"].ToDecimal();
          pozycja.Ilosc = row["ilosc"].ToDecimal();
          pozycja.Prefiks = row["prefiks"].ToString();
          pozycja.Indeks = row["indeks"].ToString();
          pozycja.Nazwa = row["nazwa"].ToString();
          // Any "z" in any case gives "Z": "ZW" and "zw" both become "Z", while "23" becomes "P".
          pozycja.OznaczenieVat = row["oznaczenie"].ToString().ToLower().IndexOf("z") != -1 ? "Z" : "P";
          pozycja.ProcentVat = row["procent_vat"].ToDecimal();
          pozycja.PozId = row["poz_id"].ToInt();

          // A null reg_id becomes 0 rather than throwing in the conversion.
          if (row.IsNull("reg_id"))
            pozycja.RegId = 0;
          else
            pozycja.RegId = row["reg_id"].ToInt();

          // When spozzr_id is null, SPozzrId keeps its default value.
          if(!row.IsNull("spozzr_id"))
            pozycja.SPozzrId = row["spozzr_id"].ToString();

          pozycjeList.Add(pozycja);
        }

        odpowiedz.Pozycje = pozycjeList.ToArray();
      }
      catch (Exception e)
      {
        odpowiedz.Blad = "Błąd połączenia z serwerem: " + e.Message;
      }

      return odpowiedz;
    }
  }
}
