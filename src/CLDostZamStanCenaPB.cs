/*
 * Provides the same IDostawcaZamStanCena calls for the PB variant over a WCF client from ZwrocWCF.
 * Each StanCenaZamowienieOdpowiedz answer is mapped to StanCenaZamOdpowiedz with AutoMapper's
 * static Mapper. When no client is available, each method returns Blad "Serwer nie odpowiada.";
 * otherwise it closes the client after a successful call and aborts it on failure. Stock-price and
 * order errors are rethrown as a fixed connection error after logging, while a confirmation error
 * comes back in Blad.
 */
using SelroTro.Ogolne;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;
using SelroTro.Zwrotnica;
using System;


namespace SelroTro.UslugiZewnetrzne
{
    public class CLDostZamStanCenaPB : CLDostawcaPB, IDostawcaZamStanCena
    {

        public CLDostZamStanCenaPB(string adresWCF1, string adresWCF2, string fiks, string motonet, string pin)
            : base(adresWCF1, adresWCF2, fiks, motonet, pin)
        {

        }

        /// <summary>
        /// zwraca stan i cenę djeden lub wiele towarów
        /// </summary>
        /// <param name="lista">lista indeksów z prefiksami</param>
        /// <returns></returns>
        public StanCenaZamOdpowiedz ZwrocStanCeny(string[] lista)
        {
            StanCenaZamOdpowiedz stanCenaZam = new StanCenaZamOdpowiedz();
            var ws = ZwrocWCF();
            // When ZwrocWCF returns null, no call is made and the fixed message is returned
            // instead of throwing.
            if (ws == null)
            {
                stanCenaZam.Blad = "Serwer nie odpowiada.";
                return stanCenaZam;
            }
            try
            {
                var odp = ws.ZwrocStanCenyPB(Fiks, Motonet, lista);
                // Close runs only on success, and the catch calls Abort instead, as is usual for
                // WCF clients whose channel may be faulted.
                ws.Close();
                return AutoMapper.Mapper.Map<StanCenaZamowienieOdpowiedz, StanCenaZamOdpowiedz>(odp);
            }
            catch (Exception ex)
            {
                if(ws!=null)
                   ws.Abort();
                ZWInne bledy = new ZWInne();
                bledy.ZapiszBlad("ZwrocStanCeny", "Błąd połaczenia z serwerem", ex);
                throw new Exception("Błąd połaczenia z serwerem");
            }
        }

        /// <summary>
        /// zamowienie towarów od kliena
        /// </summary> 
        /// <param name="guid"></param>
        /// <param name="lista"></param>
        /// <param name="nr_przekierowanego"></param>
        /// <returns></returns>
        public StanCenaZamOdpowiedz ZamowTowary(string guid, string[] lista, string nr_przekierowanego, out ZamSzczegolyOdpowiedz zamowienieSzczegolyOdp)
        {
            // The details out value is always null in this variant. guid and nr_przekierowanego
            // are not sent to the service.
            zamowienieSzczegolyOdp = null;

            StanCenaZamOdpowiedz stanCenaZam = new StanCenaZamOdpowiedz();
            var ws = ZwrocWCF();
            if (ws == null)
            {
                stanCenaZam.Blad = "Serwer nie odpowiada.";
                return stanCenaZam;
            }
            try
            {
                var odp = ws.ZamowTowaryPB(Fiks, Motonet, lista);
                ws.Close();
                return AutoMapper.Mapper.Map<StanCenaZamowienieOdpowiedz, StanCenaZamOdpowiedz>(odp);
                
            }
            catch (Exception ex)
            {
                if (ws != null)
                    ws.Abort();
                ZWInne bledy = new ZWInne();
                bledy.ZapiszBlad("ZamowTowary", "Błąd połaczenia z serwerem", ex);
                throw new Exception("Błąd połaczenia z serwerem");
            }
        }

        /// <summary>
        /// Driger wysyłający klintowi zamowienie
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public StanCenaZamOdpowiedz PotwierdzZamowienie(string guid)
        {
            StanCenaZamOdpowiedz stanCenaZam = new StanCenaZamOdpowiedz();
            var ws = ZwrocWCF();
            if (ws == null)
            {
                stanCenaZam.Blad = "Serwer nie odpowiada.";
                return stanCenaZam;
            }
            try
            {
                var odp = ws.PotwierdzZamowieniePB(Fiks, Motonet, guid);
                ws.Close();
                return AutoMapper.Mapper.Map<StanCenaZamowienieOdpowiedz, StanCenaZamOdpowiedz>(odp);                

            }
            catch (Exception ex)
            {
                if (ws != null)
                    ws.Abort();
                ZWInne bledy = new ZWInne();
                bledy.ZapiszBlad("PotwierdzZamowienie", "", ex);
                // Confirmation errors are reported in Blad and not rethrown, as in the MP class.
                stanCenaZam.Blad = ex.Message;
                return stanCenaZam;

            }
        }
    }
}
