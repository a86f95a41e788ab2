/*
 * Entry points for an online product purchase. Each method builds a PurchaseProductOnlineDecorator
 * over new service, IP-provider and branch-repository instances, and wraps the raw order lines
 * into indexed ReqOrder entries. It then reads the GUID from the order list and passes a
 * PurchaseProductOnlineCommandExtension to the decorator's Handle. When the first result line has
 * no "Błąd" marker, the per-line results are merged back into one slot per position. The second
 * method passes the caller's remarks and personal-pickup flag and does not log its inputs.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using SelroTro.MotoDB.Online;
using SelroTro.Ogolne.PurchaseProductOnline;
using SelroTro.ProfiBiznesWS;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services.Source;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Utilities;
using PBR.Integrations.BaseLinker.Enties;


namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii
{
    public class PurchaseProductOnlineFacade
    {
        public List<string> PurchaseproductOnline(IMapper mapper, IWebServiceLogger WebServiceLogger, string fiks,
            string nr_kontrahenta_motonet, List<string> lista_nr_motonet_ilosc, string UserHostAddress,
            OutsideOrderData ood, int login_id)
        {
            // Builds a comma-separated copy of the order lines for the log, leaving a trailing ",
            // " after the last item.
            var loggerArgs = "";
            foreach (var item in lista_nr_motonet_ilosc)
            {
                loggerArgs += item + ", "; 
            }

            // Records the incoming arguments in the service log before any processing starts.
            WebServiceLogger.ZapiszWLoguBlad("PurchaseproductOnline", "fiks = " + fiks + ", motonet = " + nr_kontrahenta_motonet + ", lista_nr_motonet_ilosc = " + loggerArgs + ", userHostAddress = " + UserHostAddress, new System.Exception());
            IExternalPurchaseSelroTroService externalPurchaseSelroTroService = new ExternalPurchaseSelroTroService(mapper);
            IInternetProtocolProvider internetProtocolProvider = new IPv4Provider();
            IBranchRepository branchRepository = new BranchRepository();
            PurchaseProductOnlineDecorator PP = new PurchaseProductOnlineDecorator(WebServiceLogger, externalPurchaseSelroTroService, internetProtocolProvider, branchRepository);
            List<ReqOrder> reqOrders = CollectionModification.SetReqOrder(lista_nr_motonet_ilosc);
            // The list must hold an entry that starts with "GUID" in the form GUID|value; First
            // throws when there is none, and the text after the first '|' becomes the order's
            // GUID.
            string guidNo = lista_nr_motonet_ilosc.First(f => f.StartsWith("GUID")).Split('|')[1];
            // Remarks are empty and personal pickup is off here; the positional values false, "PH"
            // and false fill the OdpowiedzMp, Zrodlo and OdbiorOsobisty slots.
            var payload = new PurchaseProductOnlineCommandExtension(fiks, nr_kontrahenta_motonet, lista_nr_motonet_ilosc, false, "PH", "", false, UserHostAddress, reqOrders, guidNo);
            var result = PP.Handle(payload, ood, login_id);
            // A first line containing "Błąd" counts as an error response and is returned unmerged.
            // Otherwise FixResultPosition gets Count - 1 slots, one fewer than the input list, so
            // that split positions collapse back to their original index.
            if (!result[0].Contains("Błąd"))
            {
                result = CollectionModification.FixResultPosition(result, lista_nr_motonet_ilosc.Count - 1);
            }
            return result;
        }


        public List<string> PurchaseproductOnlineWithComments(IMapper mapper, IWebServiceLogger WebServiceLogger, string fiks,
            string nr_kontrahenta_motonet, int login_id, List<string> lista_nr_motonet_ilosc, string UserHostAddress, string uwagi, bool odbior_osobisty, 
            OutsideOrderData ood)
        {

            IExternalPurchaseSelroTroService externalPurchaseSelroTroService = new ExternalPurchaseSelroTroService(mapper);
            IInternetProtocolProvider internetProtocolProvider = new IPv4Provider();
            IBranchRepository branchRepository = new BranchRepository();
            PurchaseProductOnlineDecorator PP = new PurchaseProductOnlineDecorator(WebServiceLogger,externalPurchaseSelroTroService,internetProtocolProvider, branchRepository);
            List<ReqOrder> reqOrders = CollectionModification.SetReqOrder(lista_nr_motonet_ilosc);
            string guidNo = lista_nr_motonet_ilosc.First(f => f.StartsWith("GUID")).Split('|')[1];
            // Same payload as the method above, except that the caller's remarks and
            // personal-pickup flag are passed through.
            var payload = new PurchaseProductOnlineCommandExtension(fiks, nr_kontrahenta_motonet, lista_nr_motonet_ilosc, false, "PH", uwagi, odbior_osobisty, UserHostAddress, reqOrders, guidNo);
            var result = PP.Handle(payload, ood, login_id);
            if (!result[0].Contains("Błąd"))
            {
                result = CollectionModification.FixResultPosition(result, lista_nr_motonet_ilosc.Count-1);
            }
            return result;
        }
    }
}
