/*
 * Takes a customer's online purchase request, a list of "number|quantity" lines, and tries to fill
 * it in stages: first SVSprzedaz.ZlozZamowieniePH, then a parent branch when the customer's branch
 * has one, then either the online supplier pipeline or the central supplier's web service,
 * depending on a setting. Handle and HandleSpecialBranchToMP are the entry points. Both follow the
 * same path: load the customer, parse the lines, order, and build the reply. The private helpers
 * write purchase order headers, positions and the supplier's detailed answer. The CLZamowienie
 * list is shared mutable state: each stage reads and rewrites its quantity fields
 * (IloscDoZamowieniaMP, IloscZamowionaMP, IloscOczekujacychDoZalozenia), so the order of stages
 * matters, and pending reservations for a contractor must be booked only once. Both entry points
 * catch every exception, log it and return whatever reply list they hold at that moment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelroTro.MotoDB;
using SelroTro.MotoDB.Cls;
using SelroTro.MotoDB.Connection;
using SelroTro.MotoDB.Dtos;
using SelroTro.MotoDB.Online;
using SelroTro.MotoDB.OnlineSuppliers;
using SelroTro.MotoDB.Settings;
using SelroTro.Ogolne;
using SelroTro.Ogolne.Dto.Price;
using SelroTro.Ogolne.PurchaseProductOnline;
using SelroTro.ProfiBiznesWS;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services;
using OnlineSuppliers;
using OnlineSuppliers.Dto;
using OnlineSuppliers.Structures.Dto;
using OnlineSuppliers.Structures.Interfaces;
using OnlineSuppliers.Structure.Models;
using PBR.Integrations.BaseLinker.Enties;

namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii
{
    /// <summary>
    /// Handles one purchase command per call. The only fields are the three injected services;
    /// every method creates its own SV service objects, so no order data is kept between calls.
    /// </summary>
    public class PurchaseProductsOnlineCommandHandler
    {
        /// <summary>
        /// Takes the question, answer and error logs; failures caught by the entry points and by
        /// the central supplier path are written here instead of being thrown.
        /// </summary>
        private readonly IWebServiceLogger _webServiceLogger;
        /// <summary>
        /// Checks that the central supplier's web service answers, and sends the purchase to it;
        /// used by Zamawiamy and by HandleSpecialBranchToMP.
        /// </summary>
        private readonly IExternalPurchaseSelroTroService _externalService;
        /// <summary>
        /// Turns the command's UserHost into the address string passed to the ordering calls.
        /// </summary>
        private readonly IInternetProtocolProvider _protocolProvider;

        public PurchaseProductsOnlineCommandHandler(IWebServiceLogger webServiceLogger, IExternalPurchaseSelroTroService externalService, IInternetProtocolProvider protocolProvider)
        {
            _webServiceLogger = webServiceLogger;
            _externalService = externalService;
            _protocolProvider = protocolProvider;
        }
        /// <summary>
        /// Orders through the online supplier pipeline for the branch of drKontrTech when it is
        /// given, else for the customer's branch. It adds what each supplier bought to the items
        /// and books pending reservations for the customer and, with drKontrTech, for that
        /// contractor too. It then writes one purchase order per supplier that returned lines.
        /// Zamawiamy treats a non-empty return as failure; every path of this body that does not
        /// throw returns an empty string.
        /// </summary>
        public string AutoOrderInOnlineSuppliers(PurchaseProductsOnlineCommand ppo, DataRow dr_kontr, DataRow drKontrTech, int login_id, List<CLZamowienie> zamowienia, bool odblok_czas)
        {
            SVCeny svc_ceny = new SVCeny();
            SVSprzedaz svs = new SVSprzedaz();

            // drKontrTech is non-null only when the customer's branch has a parent branch; its
            // filia_id then decides which suppliers are configured for the pipeline.
            var branchId = drKontrTech != null ? (int) drKontrTech["filia_id"] : (int) dr_kontr["filia_id"];
            ISupplierPipelineDbConfiguration supplierRepository = new SupplierPipelineDbConfigurationRepository();
            // Sorted by ascending OrderPriority, so priorities 3, 1, 2 reach the pipeline as 1, 2,
            // 3.
            var suppliersList = supplierRepository.GetSuppliersForOrderPipeline(branchId)
                                                  .OrderBy(x => x.OrderPriority)
                                                  .ToList();

            var pipeline = new OnlineOrderPipeline(branchId, suppliersList, new SupplierMessageLogger());

            // A single Order call carries every item of the request together with the command
            // GUID.
            OnlineOrder response = pipeline.Order(CLZamowienie.ZwrocListeZapytanieZamowieniOnlineSuppliers(zamowienia, ppo.GetGuid()).ToArray());

            // Result lines are grouped by MotonetNumber, so a number bought from several suppliers
            // keeps all its lines under one key.
            var itemsResult = response.OrderItemsResult.GroupBy(item => item.MotonetNumber).ToDictionary(item => item.Key, item => item.ToList());

            foreach (var zamowienie in zamowienia)
            {
                // An item that already carries a replacement number is matched on it, other items
                // on NrMotonet; an item with no matching group is left unchanged.
                var wynikiPozycji = itemsResult
                    .Where(item => item.Key == (string.IsNullOrEmpty(zamowienie.NrMotonetZastepnika)? zamowienie.NrMotonet : zamowienie.NrMotonetZastepnika))
                    .Select(item => item.Value)
                    .FirstOrDefault();

                if (wynikiPozycji != null)
                {
                    foreach (var order in wynikiPozycji)
                    {
                        if(order != null)
                        { 
                        // Only ContractorId 1 may copy replacement data, and only when
                        // MPErrorBlocked is empty and a replacement number came back; quantities
                        // are handled the same way in both branches.
                        if (order.ContractorId == 1)
                        {
                            if (string.IsNullOrEmpty(response.MPErrorBlocked) && !string.IsNullOrEmpty(order.ReplacerMotonetNumber))
                            {
                                zamowienie.NrMotonetZastepnika = order.ReplacerMotonetNumber;
                                zamowienie.PrefiksZast = order.ReplacerPrefiks;
                                zamowienie.IndeksZast = order.ReplacerIndeks;
                                zamowienie.NazwaZast = order.ReplacerName;
                            }

                            // Negative quantities count as 0, and the lines add up: lines of 2 and
                            // 3 for one item raise both IloscZamowionaMP and
                            // IloscOczekujacychDoZalozenia by 5.
                            var ilosc = Math.Max(order.QuantityBuyed, 0);
                            zamowienie.IloscZamowionaMP += ilosc;
                            zamowienie.IloscOczekujacychDoZalozenia += ilosc;
                        }
                        else
                        {
                            var ilosc = Math.Max(order.QuantityBuyed, 0);
                            zamowienie.IloscZamowionaMP += ilosc;
                            zamowienie.IloscOczekujacychDoZalozenia += ilosc;
                        }
                        }
                    }
                }
            }
            // Prices are recomputed before the customer's pending reservations are booked with the
            // quantities just added.
            svc_ceny.PrzeliczCenyDlaKlienta(zamowienia, dr_kontr, false, ppo.PricesList);
            svs.ZalozRezerwacjeOczekujace(zamowienia, dr_kontr, odblok_czas, ppo.UwagiMco, ppo.OdbiorOsobisty, login_id);

            // With a parent branch the same goods are booked again for drKontrTech. The pending
            // amount is reset to the total ordered (e.g. 5, whatever remained after the first
            // booking), PozIdWiazanieOczek takes the item's current PozId, and PozIdMM is cleared.
            if (drKontrTech != null)
            {
                foreach (var zamowienie in zamowienia)
                {
                    zamowienie.IloscOczekujacychDoZalozenia = zamowienie.IloscZamowionaMP;
                    zamowienie.PozIdWiazanieOczek = zamowienie.PozId;
                    zamowienie.PozIdMM = 0;
                }

                svc_ceny.PrzeliczCenyDlaKlienta(zamowienia, drKontrTech, false, ppo.PricesList);
                svs.ZalozRezerwacjeOczekujace(zamowienia, drKontrTech, odblok_czas, ppo.UwagiMco, ppo.OdbiorOsobisty, login_id);
            }
            
            // Purchase orders are split by ContractorId, so each supplier that returned lines gets
            // its own header.
            var suppliersItemsResult = response.OrderItemsResult.GroupBy(item => item.ContractorId).ToDictionary(item => item.Key, item => item.ToList());

            // Average prices come from the main warehouse of the customer's branch, even when
            // drKontrTech's branch chose the suppliers.
            var magazynId = new SVMagazyn().ZwrocGlownyMagazynFilii(int.Parse(dr_kontr["filia_id"].ToString()));

            SVZamowienie svz = new SVZamowienie();

            foreach (var supplier in suppliersItemsResult)
            {
                var supplierId = supplier.Key;
                var filteredItems = supplier.Value;

                if (filteredItems.IsNotEmpty())
                {
                    // The header is recorded for the customer and the caller's login, as on the
                    // central supplier's path; the pipeline order GUID is used as the document
                    // reference. The error message is not checked.
                    int zamowienieId = svz.ZapiszZamowienia(supplierId, DateTime.Now, login_id, response.MPOrderGuid.ToString(), 1, (int)dr_kontr["filia_id"], false, (int)dr_kontr["kontr_id"], out string errorMessage);

                    // The header status is set to 1 right after the header is written, before any
                    // position exists.
                    svz.AktualizujStatusZamowienia(zamowienieId, 1, DateTime.Now);

                    foreach (var item in filteredItems)
                    {
                        // The ordered quantity is taken from OrderItems matched by ProductId; a
                        // product missing there counts as 0 and gets no position.
                        var orderedDetails = response.OrderItems.Where(x => x.ProductId == item.ProductId).FirstOrDefault();
                        decimal quantityOrdered = orderedDetails?.QuantityOrdered ?? 0.0m;

                        if (quantityOrdered > 0)
                        {
                            // The position is first saved with the warehouse average price and
                            // then edited with the supplier's PriceExclTax and the bought and
                            // ordered quantities.
                            decimal cenaSrednia = svc_ceny.ZwrocCeneSredniaArt(item.ProductId, magazynId);

                            svz.ZapiszPozycjeZamowienia(item.ProductId, 1, zamowienieId, quantityOrdered, cenaSrednia, 1, "R", 0, ppo.UwagiMco, 0);

                            // The new position's id is read back by art_id; when several rows
                            // share the article, the first one is taken.
                            var pozycjaId = svz.ZwrocPozycjeZamowienia(zamowienieId).AsEnumerable().Where(x => x.Field<int>("art_id") == item.ProductId).Select(x => x.Field<int>("id")).FirstOrDefault();
                            svz.EdytujZamowionePozycje(pozycjaId, item.ProductId, magazynId, zamowienieId, item.PriceExclTax, item.QuantityBuyed, quantityOrdered, 0, 0, "");
                            svz.AktualizujStatusPozycji(pozycjaId, item.ProductId, magazynId, 0);
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Entry point for a normal order. Loads the customer and parses the lines. When the
        /// blokada string contains Z or D it answers with stock and prices only; otherwise it
        /// orders through ZlozZamowieniePH, Zamawiamy and the fallback booking, and builds the
        /// reply in MP or PH form. Any exception is logged and the current list is returned; for an
        /// unknown customer that list holds the authorization error line.
        /// </summary>
        public List<string> Handle(PurchaseProductsOnlineCommand ppo, OutsideOrderData ood, int login_id)
        {
            SVCeny svc_ceny = new SVCeny();
            SVSprzedaz svs = new SVSprzedaz();

            var lista = new List<string>();
            try
            {
                var svk = new SVKontrahent();
                DataTable dtKontr;
                // Baselinker orders find the customer by KontrId; the others look it up by Fiks
                // and NrKontrahentaMotonet through ZaladujKontrahentaAktywny.
                if (ood.CzyBaselinker)
                {
                    dtKontr = svk.ZaladujKontrahenta(ood.KontrId);
                }
                else
                {
                    dtKontr = svk.ZaladujKontrahentaAktywny(ppo.Fiks, ppo.NrKontrahentaMotonet);
                }

                // The error line is added before throwing, so the catch below logs the exception
                // and the method still returns this one-line list.
                if (dtKontr.Rows.Count == 0)
                {
                    lista = new List<string>();
                    lista.Add(
                        "Błąd autoryzacji użytkownika. Fiks: " + ppo.Fiks + " Nr kontrahenta: " + ppo.NrKontrahentaMotonet);
                    throw new Exception("Błąd autoryzacji użytkownika");
                }

                DataRow dr_kontr = dtKontr.Rows[0];
                int kontr_id = (int) dr_kontr["kontr_id"];
                int filiaId = dr_kontr["filia_id"].ToInt();
                //Zwraca true jeżeli jest włączona funkcja automatycznie wystaw WZ na podstawie rezerwacji za internet
                var automatycznieWystawWzZRezerwIntrnet =
                    dr_kontr["automatycznie_wystaw_wz_z_rezerw_internet"].ToString() == "T";

                bool odblok_czas = false;
                // odblok_czas is filled here and passed on to every reservation booking and order
                // call.
                string blokada = svk.ZwrocBlokadeKontrahentaPH(dr_kontr, out odblok_czas);
                List<CLZamowienie> lista_zam = new List<CLZamowienie>();

                SVUzytkownik svu = new SVUzytkownik();

                int _kontr_id_techn = 0;
                int _filia_id_nadrzedna = 0;
                // Returns whether the branch has a parent, along with the parent branch id and
                // _kontr_id_techn. The row loaded for that id, drKontrTech, is used for every
                // order and booking on the parent side.
                bool jestNadrzedna = svu.ZwrocKontrIdTechFilii(filiaId, out _filia_id_nadrzedna, out _kontr_id_techn);
                DataRow drKontrTech = null;
                if (jestNadrzedna)
                {
                    // The first row is taken without checking the count, so a missing contractor
                    // ends in the outer catch.
                    drKontrTech = svk.ZaladujKontrahenta(_kontr_id_techn).Rows[0];
                }

                int Lp = 1;
                //czytanie i zapisywanie zamowien do obiektow
                for (int i = 0; i < ppo.ListaNrMotonetIlosc.Count; i++)
                {
                    // Each line splits on '|' into number, quantity and an optional target; a
                    // first field equal to GUID in any letter case is skipped. Lp counts only kept
                    // lines: GUID|x, A|2, B|3|X give A with Lp 1 and quantity 2, and B with Lp 2,
                    // quantity 3 and Docelowo X. A line without a second field throws and ends in
                    // the outer catch.
                    var zamStr = ppo.ListaNrMotonetIlosc[i].Split('|');
                    if (!zamStr[0].Equals("GUID", StringComparison.InvariantCultureIgnoreCase))
                    {
                        CLZamowienie zam = new CLZamowienie();
                        zam.NrMotonet = zamStr[0];
                        zam.IloscZamawiana = zamStr[1].ToDecimal();
                        zam.Blokada = blokada;

                        if (zamStr.Length == 3)
                        {
                            zam.Docelowo = zamStr[2];
                        }

                        lista_zam.Add(zam);

                        zam.Lp = Lp++;
                        zam.WierszPytanie = ppo.ListaNrMotonetIlosc[i];
                    }
                }

                // The question is logged after parsing and before any ordering, so it is recorded
                // even when ordering fails later.
                _webServiceLogger.ZapiszPytanieWsLog(lista_zam, kontr_id, "ZamowTowaryPH", "",
                    ppo.GetGuid(), ppo.Zrodlo, ppo.UserHost);

                bool zalozOczekujaceBladMP = false;
                // A blokada containing Z or D stops all ordering: the reply lists stock and prices
                // only, the answer is logged and the method returns early.
                if (blokada.IndexOfAny(new[] { 'Z', 'D' }) != -1)
                {
                    new PrzygotowanieListyStanCen().PrzygotujListeStanCeny(lista_zam, dr_kontr);
                    if (ppo.OdpowiedzMp)
                    {
                        lista = CLZamowienie.ZwrocListeStanCenyMP(lista_zam);
                    }
                    else
                    {
                        lista = CLZamowienie.ZwrocListeStanCenyPH(lista_zam);
                    }

                    _webServiceLogger.ZapiszOdpowiedzWsLog(lista_zam);
                    return lista;
                }

                var ip = _protocolProvider.GetAddress(ppo.UserHost);

                //zamawiamy to co mozemy z dostawcow
                var zamawiamy = true;

                // For ZynQ orders, SprawdzDomawianieMPZynQ supplies the starting value of
                // zamawiamy instead of true.
                if (ood.ZynQ)
                {
                    zamawiamy = new SVInne().SprawdzDomawianieMPZynQ();
                }

                if (!ood.CzyBaselinker)
                {
                    // &= on bools evaluates both sides, so ZlozZamowieniePH runs even when the
                    // ZynQ check returned false; zamawiamy stays true only when both are true, and
                    // only then does Zamawiamy go on to the later stages.
                    zamawiamy &= svs.ZlozZamowieniePH(lista_zam, dr_kontr, odblok_czas, ip, ppo.GetGuid(),
                        ppo.UwagiMco, ppo.OdbiorOsobisty, login_id, lista_zam, automatycznieWystawWzZRezerwIntrnet,
                        ppo.PricesList);
                }
                else
                {
                    // Without ZlozZamowieniePH, each item's whole IloscZamawiana becomes
                    // IloscDoZamowieniaMP (4 requested means 4 to order), and LoginId is set from
                    // the caller.
                    foreach (var pozycja in lista_zam)
                    {
                        pozycja.IloscDoZamowieniaMP = pozycja.IloscZamawiana;
                        pozycja.LoginId = login_id;
                    }
                }

                // zalozOczekujaceBladMP comes back true when the MP stage failed before the
                // customer's pending reservations were booked.
                Zamawiamy(zamawiamy, jestNadrzedna, ppo, lista_zam, drKontrTech,
                    dr_kontr, kontr_id, odblok_czas, ip, filiaId, _filia_id_nadrzedna, ref zalozOczekujaceBladMP, ood, login_id);

                // The fallback booking runs only with a parent branch and never for Baselinker
                // orders; without a parent branch, a failed MP stage books nothing here.
                if (jestNadrzedna)
                {
                    if (zalozOczekujaceBladMP)
                    {
                        if (!ood.CzyBaselinker)
                        {
                            svc_ceny.PrzeliczCenyDlaKlienta(lista_zam, dr_kontr, false, ppo.PricesList);
                            svs.ZalozRezerwacjeOczekujace(lista_zam, dr_kontr, odblok_czas, ppo.UwagiMco,
                                ppo.OdbiorOsobisty, login_id);
                        }
                    }
                }

                // IloscDoZamowieniaMP is cleared on every item before the reply lists are built
                // from the items.
                foreach (var zam in lista_zam)
                {
                    zam.IloscDoZamowieniaMP = 0;
                }

                //Uzupełnianie odpowiedzi
                if (ppo.OdpowiedzMp)
                {
                    lista = CLZamowienie.ZwrocListeZamowienieMP(lista_zam);
                }
                else
                {
                    lista = CLZamowienie.ZwrocListeZamowieniePH(lista_zam);
                }

                CheckIfIndexWasAdded(ref lista, ppo);

                _webServiceLogger.ZapiszOdpowiedzWsLog(lista_zam);
            }
            catch (Exception ex)
            {
                // Every exception, including the authorization one above, is logged with Fiks and
                // the customer number; the list returned is empty, partly filled or the error
                // line.
                _webServiceLogger.ZapiszWLoguBlad(
                    "ZamowTowaryPH fiks: " + ppo.Fiks + " nrkl: " + ppo.NrKontrahentaMotonet, string.Empty, ex);
            }

            return lista;
        }

        /// <summary>
        /// Passes shortages first to the parent branch, when there is one. Whatever is still
        /// missing goes either to the online supplier pipeline or to the central supplier's web
        /// service, depending on the auto-order setting. Every failure on the MP path before the
        /// customer's pending reservations are booked sets zalozoczekujaceBladMp so that the caller
        /// books them.
        /// </summary>
        private void Zamawiamy(bool zamawiamy, bool jestNadrzedna, PurchaseProductsOnlineCommand ppo,
            List<CLZamowienie> lista_zam, DataRow drKontrTech, DataRow dr_kontr, int kontr_id, bool odblok_czas,
            string ip, int filiaId, int filiaIdNadrzedna, ref bool zalozoczekujaceBladMp, OutsideOrderData ood, int login_id)
        {
            SVCeny svc_ceny = new SVCeny();
            SVSprzedaz svs = new SVSprzedaz();

            if (zamawiamy)
            {
                // With a parent branch, ZlozZamowieniePHFiliaNadrzedna orders for drKontrTech
                // first, and its result replaces zamawiamy, deciding whether the supplier stage
                // below runs.
                if (jestNadrzedna)
                {
                    zamawiamy = svs.ZlozZamowieniePHFiliaNadrzedna(lista_zam, drKontrTech, odblok_czas, ip,
                        ppo.GetGuid(), ppo.UwagiMco, ppo.OdbiorOsobisty, login_id, filiaIdNadrzedna, filiaId);
                    if (!zamawiamy)
                        // czyli zrobiliśmy zamówienie w PH - nie ma potrzeby składać w MP
                    {
                        // When the parent branch covered the order, the customer's pending
                        // reservations are booked here, except for Baselinker orders; the supplier
                        // stage is then skipped.
                        if (!ood.CzyBaselinker)
                        {
                            //przelicz oczekujace dla obecnego oddziału (nieprzetworzone wyżej) - tworzy wiążące rezerwacji
                            svc_ceny.PrzeliczCenyDlaKlienta(lista_zam, dr_kontr, false, ppo.PricesList);
                            //utworz oczekujace z wiazaniem oczekujacych dla obecnego oddziału
                            svs.ZalozRezerwacjeOczekujace(lista_zam, dr_kontr, odblok_czas, ppo.UwagiMco,
                                ppo.OdbiorOsobisty, login_id);
                        }
                    }
                }
            }

            var settingsRepository =
                new SettingsRepository(new DbConnectionFactory());

            if (zamawiamy)
            {
                // The value "T" selects the online supplier pipeline; any other value uses the
                // central supplier's web service.
                if (SupplierPipelineDbConfigurationRepository.GetOnlineSuppliersAutoOrderSettings().Equals("T"))
                {
                    // A non-empty string from AutoOrderInOnlineSuppliers is logged as an
                    // authorization or block error, the flag is set so the caller books the
                    // reservations, and the method returns.
                    if (!string.IsNullOrEmpty(AutoOrderInOnlineSuppliers(ppo, dr_kontr, drKontrTech, login_id,
                            lista_zam, odblok_czas)))
                    {
                        _webServiceLogger.ZapiszWLoguBlad(
                            "ZamowTowaryPH (w MP) fiks: " + ppo.Fiks + " nrkl: " + ppo.NrKontrahentaMotonet,
                            "Błąd autoryzacji lub blokada kontr_id=" + kontr_id, null);
                        zalozoczekujaceBladMp = true;
                        return;
                    }
                }
                else
                {
                    //ściana
                    SVZamowienie svz = new SVZamowienie();
                    // The central supplier is looked up for the parent branch when there is one,
                    // otherwise for the customer's branch.
                    int filiaIdDostawcy = (int) (jestNadrzedna ? drKontrTech : dr_kontr)["filia_id"];
                    DataTable dtDostawcaMP = svz.ZwrocDostawceMPFGlowneNumery(filiaIdDostawcy);
                    string adres_ws1 = "";
                    string adres_ws2 = "";
                    string fiks = "";
                    string motonet = "";
                    string pin = "";
                    int kontrIdDostMP = 0;

                    // Only the first supplier row is read. With no row, fiks stays empty and the
                    // else branch below logs Brak dostawcy MPF and sets the flag.
                    if (dtDostawcaMP.Rows.Count > 0)
                    {
                        var dr_dostawcaMP = dtDostawcaMP.Rows[0];
                        adres_ws1 = dr_dostawcaMP["adres_ws1"].ToString();
                        adres_ws2 = dr_dostawcaMP["adres_ws2"].ToString();
                        fiks = dr_dostawcaMP["fiks"].ToString();
                        motonet = dr_dostawcaMP["motonet"].ToString();
                        pin = dr_dostawcaMP["pin"].ToString();
                        kontrIdDostMP = (int) dr_dostawcaMP["kontr_id"];
                    }

                    if (fiks != "")
                    {

                        var mpWebserviceInfo = new SelroTroWebServiceInfo()
                        {
                            PrimaryWebService = adres_ws1,
                            SecondaryWebService = adres_ws2,
                            SupplierMotonet = motonet,
                            SupplierFix = fiks,
                            SupplierCode = pin
                        };

                        // The service is checked before any item is changed. When it is inactive,
                        // both addresses are logged and the flag is set, so the caller books the
                        // reservations.
                        if (_externalService.IsServiceActive(mpWebserviceInfo))
                        {
                            // Records whether the customer's reservations were booked inside the
                            // try, for the catch to decide on the flag.
                            bool oczekujaceZalozone = false;
                            try
                            {
                                //Najpierw nalezy wpisać wszystko, co udało się zamówić to zrobienia wielkiego zamówienia do dostawcy selrotroowego - zerujemy wartość zamówioną.
                                foreach (var zam in lista_zam)
                                {
                                    // Items whose DostawcaId is not the central supplier's
                                    // kontr_id lose their MP quantity, so only those items are
                                    // requested from it.
                                    if (zam.DostawcaId != kontrIdDostMP)
                                    {
                                        zam.IloscDoZamowieniaMP = 0;
                                    }
                                }

                                var productInfo = new ProductInfo
                                {
                                    Guid = ppo.GetGuid(),
                                    Products = CLZamowienie.ZwrocListeZapytanieZamowieniePrzekierowanie(lista_zam, ppo.GetGuid()).ToArray(),
                                    Nr_przekierowanego = ""
                                };

                                var purchaseResult = _externalService.Purchase(mpWebserviceInfo, productInfo);

                                // Success needs Authorization and an Error exactly equal to the
                                // empty string; a null Error therefore counts as failure.
                                if (purchaseResult.Authorization &&
                                    purchaseResult.Error == String.Empty)
                                {
                                    //Zapis nagłówka zamówienia zakupu
                                    int zamowienieId = 0;
                                    // Non-Baselinker headers use the caller's login and get the
                                    // customer's skrot as a remark; Baselinker headers take the
                                    // user from the customer's uzyt_id column and get no remark.
                                    if (!ood.CzyBaselinker)
                                    {
                                        string errorMessage;
                                        zamowienieId = svz.ZapiszZamowienia(kontrIdDostMP,
                                            DateTime.Now, login_id, ppo.GetGuid(), 1, (int) dr_kontr["filia_id"],
                                            false, (int) dr_kontr["kontr_id"], out errorMessage);
                                        svz.ZapiszUwagiZamowienia(zamowienieId, dr_kontr["skrot"].ToString());
                                    }
                                    else
                                    {
                                        string errorMessage;
                                        zamowienieId = svz.ZapiszZamowienia(kontrIdDostMP,
                                            DateTime.Now, (int) dr_kontr["uzyt_id"], ppo.GetGuid(), 1, (int) dr_kontr["filia_id"],
                                            false, (int) dr_kontr["kontr_id"], out errorMessage);
                                    }

                                    //Uzupełnienie list zamówionych ilości od selrotro
                                    for (int i = 0; i < purchaseResult.Products.Count; i++)
                                    {
                                        // Answer products are paired with items by index, so the
                                        // answer must keep the request order and have no more
                                        // products than lista_zam.
                                        var zamowiony = purchaseResult.Products[i];
                                        var zam = lista_zam[i];
                                        if (!String.IsNullOrEmpty(zamowiony.MotonumberReplacement))
                                        {
                                            zam.NrMotonetZastepnika = zamowiony.MotonumberReplacement;
                                            zam.PrefiksZast = zamowiony.PrefixReplacement;
                                            zam.IndeksZast = zamowiony.IndexReplacement;
                                            zam.NazwaZast = zamowiony.NameReplacement;
                                        }

                                        // Negative quantities become 0. IloscZamowionaMP is
                                        // replaced, while the pending amount is added to: with 2
                                        // already pending and 3 bought, IloscZamowionaMP is 3 and
                                        // IloscOczekujacychDoZalozenia 5.
                                        var ilosc = Math.Max(zamowiony.Quantity, 0);
                                        zam.IloscZamowionaMP = ilosc;
                                        zam.IloscOczekujacychDoZalozenia += ilosc;
                                    }

                                    if (!ood.CzyBaselinker)
                                    {
                                        //przelicz oczekujace dla obecnego oddziału (nieprzetworzone wyżej) - tworzy wiążące rezerwacji
                                        svc_ceny.PrzeliczCenyDlaKlienta(lista_zam, dr_kontr, false, ppo.PricesList);
                                        //utworz oczekujace z wiazaniem oczekujacych dla obecnego oddziału
                                        svs.ZalozRezerwacjeOczekujace(lista_zam, dr_kontr, odblok_czas,
                                            ppo.UwagiMco, ppo.OdbiorOsobisty, login_id);
                                        oczekujaceZalozone = true;
                                    }
                                    else
                                    {
                                        // Baselinker orders book no reservations; prices are only
                                        // recomputed, with the third argument true.
                                        svc_ceny.PrzeliczCenyDlaKlienta(lista_zam, dr_kontr, true, ppo.PricesList);
                                    }
                                    // Positions are written after repricing and take each item's
                                    // CenaKontrPLN and IloscZamowionaMP. The header status and the
                                    // supplier's detailed answer are written after them.
                                    ZapiszPozycjeIAktualizujWartoscZamowienia(dr_kontr, lista_zam, zamowienieId, ppo.UwagiMco);
                                    svz.AktualizujStatusZamowienia(zamowienieId, 1, DateTime.Now);
                                    ZapiszSzczegolyOdpowiedzi(adres_ws1, adres_ws2, fiks, motonet, pin, lista_zam,
                                        zamowienieId, ppo.GetGuid());
                                    
                                    // With a parent branch the bought goods are booked again for
                                    // drKontrTech, as in AutoOrderInOnlineSuppliers. The pending
                                    // amount is reset to IloscZamowionaMP (3 in the example above,
                                    // not 5), and items are linked through PozIdWiazanieOczek.
                                    if (jestNadrzedna)
                                    {
                                        foreach (var zam in lista_zam)
                                        {
                                            zam.IloscOczekujacychDoZalozenia = zam.IloscZamowionaMP;
                                            zam.PozIdWiazanieOczek = zam.PozId;
                                            zam.PozIdMM = 0;
                                        }

                                        if (!ood.CzyBaselinker)
                                        {
                                            svc_ceny.PrzeliczCenyDlaKlienta(lista_zam, drKontrTech, false, ppo.PricesList);
                                            //utworz oczekujace z wiazaniem oczekujacych dla obecnego oddziału
                                            svs.ZalozRezerwacjeOczekujace(lista_zam, drKontrTech, odblok_czas, ppo.UwagiMco,
                                                ppo.OdbiorOsobisty, login_id);
                                        }
                                    }
                                }
                                else
                                {
                                    // A rejected purchase writes no header and makes the caller
                                    // book the customer's reservations.
                                    _webServiceLogger.ZapiszWLoguBlad(
                                        "ZamowTowaryPH (w MP) fiks: " + ppo.Fiks + " nrkl: " + ppo.NrKontrahentaMotonet,
                                        "Błąd autoryzacji lub blokada kontr_id=" + kontr_id, null);
                                    zalozoczekujaceBladMp = true;
                                }

                            }
                            catch (Exception exMP)
                            {
                                // Any exception in the try, including one from Purchase, is
                                // logged, and so is the question, with an empty answer marked
                                // Niepotwierdzone w MP.
                                _webServiceLogger.ZapiszWLoguBlad(
                                    "ZamowTowaryPH (w MP) fiks: " + ppo.Fiks + " nrkl: " + ppo.NrKontrahentaMotonet, string.Empty, exMP);
                                _webServiceLogger.ZapiszPytOdpWsLog(ppo.ListaNrMotonetIlosc, new List<string>(),
                                    kontr_id,
                                    "Niepotwierdzone w MP", "",
                                    ppo.GetGuid());
                                // Pending reservations already booked for the customer are not
                                // left to the caller, which would book them again.
                                zalozoczekujaceBladMp = !oczekujaceZalozone;
                            }
                        }
                        else
                        {
                            //błąd połączenia z serwerem
                            //Trzeba będzie zakładać oczekujące
                            _webServiceLogger.ZapiszWLoguBlad("ZamowTowaryPH (w MP) fiks: " + fiks + " nrkl: " + motonet, "Błąd połączenia z serwerem" + '\n' + adres_ws1 + '\n' + adres_ws2, null);
                            zalozoczekujaceBladMp = true;
                            return;
                        }
                    }
                    else
                    {
                        _webServiceLogger.ZapiszWLoguBlad("ZamowTowaryPH (w MP) fiks: " + fiks + " nrkl: " + motonet, "Brak dostawcy MPF", null);
                        zalozoczekujaceBladMp = true;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the central supplier, through CLDostZamStanCenaMP, for the details of the order
        /// sent under guid, and stores one row per availability entry against the order's
        /// positions. A null answer stores nothing.
        /// </summary>
        private void ZapiszSzczegolyOdpowiedzi(string adresWS1, string adresWS2, string fiks, string motonet, string pin,
            List<CLZamowienie> lista_zam, int idZamowienia, string guid)
        {
            SVZamowienie svz = new SVZamowienie();

            ZamSzczegolyOdpowiedz listaodpowiedz = new CLDostZamStanCenaMP(adresWS1, adresWS2, fiks, motonet, pin).
                ZwrocSzczegolyZamowienia(fiks, motonet, guid);

            if (listaodpowiedz != null)
            {
                // Position ids and answer articles are matched by their order, so both lists must
                // follow the same sequence.
                var pozycjeId = ZwrocPozycjeZamowieniaId(idZamowienia);
                var danedozapisu = GenerujDaneDoZapisu(idZamowienia, pozycjeId, listaodpowiedz.listaArtykulow);
                svz.ZapiszSzczegolyOdpowiedziPozycji(danedozapisu);
            }
        }

        /// <summary>
        /// Returns the Poz_id of every position still in status Niezrealizowana, in the row order
        /// of ZwrocPozycjeZamowienia. For example, ids 7, 8, 9 with statuses Niezrealizowana,
        /// another, Niezrealizowana give 7 and 9.
        /// </summary>
        private List<int> ZwrocPozycjeZamowieniaId(int idZamowienia)
        {
            SVZamowienie svz = new SVZamowienie();
            List<CLPozycjaZamowienia> pozycjeZakupu = new List<CLPozycjaZamowienia>();
            foreach (DataRow datarow in svz.ZwrocPozycjeZamowienia(idZamowienia).Rows)
            {
                var pozycja = new CLPozycjaZamowienia(datarow);
                pozycjeZakupu.Add(pozycja);
            }


            List<int> pozycjeDoZamowieniaPoId = new List<int>();
            foreach (var pozz in pozycjeZakupu)
            {
                if (pozz.Status == CLPozycjaZamowienia.STATUS.Niezrealizowana)
                {
                    pozycjeDoZamowieniaPoId.Add(pozz.Poz_id);
                }
            }

            return pozycjeDoZamowieniaPoId;

        }

        /// <summary>
        /// The n-th article takes the n-th position id and yields one DTO per Dostepnosc entry,
        /// each carrying the article's status flags. Article A with two entries and B with one,
        /// given ids 10 and 11, yield rows for 10, 10 and 11. An article with no entries still uses
        /// up an id, and with fewer ids than articles the list indexer throws.
        /// </summary>
        private List<ZamowienieSzczegolyOdpowiedziDto> GenerujDaneDoZapisu(int idZamowienia, List<int> pozycjeDoZamowieniaPoId, List<ArtykulOdpowiedz> listaArtykulow)
        {
            var lista = new List<ZamowienieSzczegolyOdpowiedziDto>();
            int counter = 0;
            foreach (var artykul in listaArtykulow)
            {
                int pozId = pozycjeDoZamowieniaPoId[counter];
                counter++;
                foreach (var item in artykul.Dostepnosc)
                {
                    
                    lista.Add(new ZamowienieSzczegolyOdpowiedziDto
                    {
                        ZamId = idZamowienia,
                        PozycjaId = pozId,
                        Ilosc = item.Ilosc,
                        Centrala = item.Centrala,
                        MagazynZrodlowyNazwa = item.MagazynZrodlowyNazwa,
                        CzyIstnieje = artykul.StatusArtykulu.CzyIstnieje,
                        CzyAktywny = artykul.StatusArtykulu.CzyAktywny,

                    });
                }
            }
            return lista;
        }
        /// <summary>
        /// Prefixes Item1 of the matching ProcessedPositionsWithIndex entry and a '|' to each reply
        /// line that does not split into 8 fields, but only for a
        /// PurchaseProductOnlineCommandExtension. Line i is paired with entry i: a 7-field line A|…
        /// with Item1 5 becomes 5|A|…, and 8-field lines are left as they are.
        /// </summary>
        private void CheckIfIndexWasAdded(ref List<string> lista, PurchaseProductsOnlineCommand ppo)
        {
            for (int i = 0; i < lista.Count; i++)
            {
                if (lista[i].Split('|').Length != 8)
                {
                    if (ppo is PurchaseProductOnlineCommandExtension ppoExt)
                    {
                        lista[i] = ppoExt.ProcessedPositionsWithIndex[i].Item1.ToString() + "|" + lista[i];
                    }
                }
            }
        }

        /// <summary>
        /// Variant of Handle without the parent branch stage, the ZynQ check or the pipeline:
        /// whatever ZlozZamowieniePH leaves goes straight to the central supplier's web service.
        /// Failures there are only logged and book no fallback reservations. The reply comes from
        /// the _decorator builders, without CheckIfIndexWasAdded.
        /// </summary>
        public List<string> HandleSpecialBranchToMP(PurchaseProductOnlineCommandExtension ppo, OutsideOrderData ood, int login_id)
        {
            SVCeny svc_ceny = new SVCeny();
            SVSprzedaz svs = new SVSprzedaz();

            var lista = new List<string>();
            try
            {
                var svk = new SVKontrahent();
                DataTable dtKontr;
                if (ood.CzyBaselinker)
                {
                    dtKontr = svk.ZaladujKontrahenta(ood.KontrId);
                }
                else
                {
                    dtKontr = svk.ZaladujKontrahentaAktywny(ppo.Fiks, ppo.NrKontrahentaMotonet);
                }

                // As in Handle, the error line survives the throw and is what the method returns.
                if (dtKontr.Rows.Count == 0)
                {
                    lista = new List<string>();
                    lista.Add(
                        "Błąd autoryzacji użytkownika. Fiks: " + ppo.Fiks + " Nr kontrahenta: " + ppo.NrKontrahentaMotonet);
                    throw new Exception("Błąd autoryzacji użytkownika");
                }

                DataRow dr_kontr = dtKontr.Rows[0];
                int kontr_id = (int) dr_kontr["kontr_id"];
                int filiaId = dr_kontr["filia_id"].ToInt();
                //Zwraca true jeżeli jest włączona funkcja automatycznie wystaw WZ na podstawie rezerwacji za internet
                var automatycznieWystawWzZRezerwIntrnet =
                    dr_kontr["automatycznie_wystaw_wz_z_rezerw_internet"].ToString() == "T";

                bool odblok_czas = false;
                string blokada = svk.ZwrocBlokadeKontrahentaPH(dr_kontr, out odblok_czas);
                List<CLZamowienie> lista_zam = new List<CLZamowienie>();

                SVUzytkownik svu = new SVUzytkownik();

                int Lp = 1;
                //czytanie i zapisywanie zamowien do obiektow
                for (int i = 0; i < ppo.ListaNrMotonetIlosc.Count; i++)
                {
                    // Same line format, GUID skipping and Lp numbering as in Handle.
                    var zamStr = ppo.ListaNrMotonetIlosc[i].Split('|');
                    if (!zamStr[0].Equals("GUID", StringComparison.InvariantCultureIgnoreCase))
                    {
                        CLZamowienie zam = new CLZamowienie();
                        zam.NrMotonet = zamStr[0];
                        zam.IloscZamawiana = zamStr[1].ToDecimal();
                        zam.Blokada = blokada;

                        if (zamStr.Length == 3)
                        {
                            zam.Docelowo = zamStr[2];
                        }

                        lista_zam.Add(zam);

                        zam.Lp = Lp++;
                        zam.WierszPytanie = ppo.ListaNrMotonetIlosc[i];
                    }
                }

                _webServiceLogger.ZapiszPytanieWsLog(lista_zam, kontr_id, "ZamowTowaryPH", "",
                    ppo.GetGuid(), ppo.Zrodlo, ppo.UserHost);

                if (blokada.IndexOfAny(new[] { 'Z', 'D' }) != -1)
                {
                    new PrzygotowanieListyStanCen().PrzygotujListeStanCeny(lista_zam, dr_kontr);
                    if (ppo.OdpowiedzMp)
                    {
                        lista = CLZamowienie.ZwrocListeStanCenyMP(lista_zam);
                    }
                    else
                    {
                        lista = CLZamowienie.ZwrocListeStanCenyPH(lista_zam);
                    }

                    _webServiceLogger.ZapiszOdpowiedzWsLog(lista_zam);
                    return lista;
                }

                var ip = _protocolProvider.GetAddress(ppo.UserHost);

                //zamawiamy to co mozemy z dostawcow
                var zamawiamy = true;

                if (!ood.CzyBaselinker)
                {
                    // Unlike Handle, ZlozZamowieniePH is called without PricesList and its result
                    // is assigned, not combined; Baselinker items get their whole quantity but no
                    // LoginId.
                    zamawiamy = svs.ZlozZamowieniePH(lista_zam, dr_kontr, odblok_czas, ip, ppo.GetGuid(),
                        ppo.UwagiMco, ppo.OdbiorOsobisty, login_id, lista_zam, automatycznieWystawWzZRezerwIntrnet);
                }
                else
                {
                    foreach (var pozycja in lista_zam)
                    {
                        pozycja.IloscDoZamowieniaMP = pozycja.IloscZamawiana;
                    }
                }

                if (zamawiamy)
                {
                    //ściana
                    var svz = new SVZamowienie();
                    var filiaIdDostawcy = (int) dr_kontr["filia_id"];
                    var dtDostawcaMP = svz.ZwrocDostawceMPFGlowneNumery(filiaIdDostawcy);
                    // A second supplier comes from ZwrocDostawceGP; only its kontr_id is read, to
                    // decide which items stay in the request.
                    var dtDostawcaGP = svz.ZwrocDostawceGP(filiaIdDostawcy);
                    string adres_ws1 = "";
                    string adres_ws2 = "";
                    string fiks = "";
                    string motonet = "";
                    string pin = "";
                    int kontrIdDostMP = 0;
                    int kontrIdDostGP = 0;

                    if (dtDostawcaMP.Rows.Count > 0)
                    {
                        var dr_dostawcaMP = dtDostawcaMP.Rows[0];
                        adres_ws1 = dr_dostawcaMP["adres_ws1"].ToString();
                        adres_ws2 = dr_dostawcaMP["adres_ws2"].ToString();
                        fiks = dr_dostawcaMP["fiks"].ToString();
                        motonet = dr_dostawcaMP["motonet"].ToString();
                        pin = dr_dostawcaMP["pin"].ToString();
                        kontrIdDostMP = (int) dr_dostawcaMP["kontr_id"];
                    }

                    // With no GP row, kontrIdDostGP stays 0.
                    if (dtDostawcaGP.Rows.Count > 0)
                    {
                        var dr_dostawcaGP = dtDostawcaGP.Rows[0];
                        kontrIdDostGP = (int) dr_dostawcaGP["kontr_id"];
                    }

                    if (fiks != "")
                    {
                        var mpWebserviceInfo = new SelroTroWebServiceInfo()
                        {
                            PrimaryWebService = adres_ws1,
                            SecondaryWebService = adres_ws2,
                            SupplierMotonet = motonet,
                            SupplierFix = fiks,
                            SupplierCode = pin
                        };

                        if (_externalService.IsServiceActive(mpWebserviceInfo))
                        {
                            try
                            {
                                //Najpierw nalezy wpisać wszystko, co udało się zamówić to zrobienia wielkiego zamówienia do dostawcy selrotroowego - zerujemy wartość zamówioną.
                                foreach (var zam in lista_zam)
                                {
                                    // Items keep their MP quantity when their DostawcaId matches
                                    // either supplier's kontr_id. With no GP row that id is 0, so
                                    // items with DostawcaId 0 are kept as well.
                                    if (zam.DostawcaId != kontrIdDostMP && zam.DostawcaId != kontrIdDostGP)
                                    {
                                        zam.IloscDoZamowieniaMP = 0;
                                    }
                                }
                                var productInfo = new ProductInfo
                                {
                                    Guid = ppo.GetGuid(),
                                    Products = CLZamowienie.ZwrocListeZapytanieZamowieniePrzekierowanie(lista_zam, ppo.GetGuid()).ToArray(),
                                    Nr_przekierowanego = ""
                                };
                                var purchaseResult = _externalService.Purchase(mpWebserviceInfo, productInfo);

                                // Same success test as in Zamawiamy, but here a failure is only
                                // logged.
                                if (purchaseResult.Authorization && purchaseResult.Error == string.Empty)
                                {
                                    //Zapis nagłówka zamówienia zakupu
                                    int zamowienieId = 0;
                                    if (!ood.CzyBaselinker)
                                    {
                                        zamowienieId = svz.ZapiszZamowienia(kontrIdDostMP,
                                            DateTime.Now, login_id, ppo.GetGuid(), 1, (int) dr_kontr["filia_id"],
                                            false, (int) dr_kontr["kontr_id"], out var errorMessage);
                                        svz.ZapiszUwagiZamowienia(zamowienieId, dr_kontr["skrot"].ToString());
                                    }
                                    else
                                    {
                                        zamowienieId = svz.ZapiszZamowienia(kontrIdDostMP,
                                            DateTime.Now, (int) dr_kontr["uzyt_id"], ppo.GetGuid(), 1, (int) dr_kontr["filia_id"],
                                            false, (int) dr_kontr["kontr_id"], out var errorMessage);
                                    }

                                    //Uzupełnienie list zamówionych ilości od selrotro
                                    for (int i = 0; i < purchaseResult.Products.Count; i++)
                                    {
                                        var zamowiony = purchaseResult.Products[i];
                                        var zam = lista_zam[i];
                                        if (!string.IsNullOrEmpty(zamowiony.MotonumberReplacement))
                                        {
                                            zam.NrMotonetZastepnika = zamowiony.MotonumberReplacement;
                                            zam.PrefiksZast = zamowiony.PrefixReplacement;
                                            zam.IndeksZast = zamowiony.IndexReplacement;
                                            zam.NazwaZast = zamowiony.NameReplacement;
                                        }

                                        var ilosc = Math.Max(zamowiony.Quantity, 0);
                                        zam.IloscZamowionaMP = ilosc;
                                        zam.IloscOczekujacychDoZalozenia += ilosc;
                                    }

                                    if (!ood.CzyBaselinker)
                                    {
                                        //przelicz oczekujace dla obecnego oddziału (nieprzetworzone wyżej) - tworzy wiążące rezerwacji
                                        svc_ceny.PrzeliczCenyDlaKlienta(lista_zam, dr_kontr, false, ppo.PricesList);
                                        //utworz oczekujace z wiazaniem oczekujacych dla obecnego oddziału
                                        svs.ZalozRezerwacjeOczekujace(lista_zam, dr_kontr, odblok_czas,
                                            ppo.UwagiMco, ppo.OdbiorOsobisty, login_id);
                                    }
                                    else
                                    {
                                        svc_ceny.PrzeliczCenyDlaKlienta(lista_zam, dr_kontr, true, ppo.PricesList);
                                    }
                                    ZapiszPozycjeIAktualizujWartoscZamowienia(dr_kontr, lista_zam, zamowienieId, ppo.UwagiMco);
                                    svz.AktualizujStatusZamowienia(zamowienieId, 1, DateTime.Now);
                                    ZapiszSzczegolyOdpowiedzi(adres_ws1, adres_ws2, fiks, motonet, pin, lista_zam,
                                        zamowienieId, ppo.GetGuid());
                                }
                                else
                                {
                                    _webServiceLogger.ZapiszWLoguBlad(
                                        "ZamowTowaryPH (w MP) fiks: " + ppo.Fiks + " nrkl: " + ppo.NrKontrahentaMotonet,
                                        "Błąd autoryzacji lub blokada kontr_id=" + kontr_id, null);
                                }
                            }
                            catch (Exception exMP)
                            {
                                // No flag is set and nothing is booked afterwards, so the items
                                // keep whatever state they had reached when the exception was
                                // thrown.
                                _webServiceLogger.ZapiszWLoguBlad(
                                    "ZamowTowaryPH (w MP) fiks: " + ppo.Fiks + " nrkl: " + ppo.NrKontrahentaMotonet, string.Empty, exMP);
                                _webServiceLogger.ZapiszPytOdpWsLog(ppo.ListaNrMotonetIlosc, new List<string>(),
                                    kontr_id,
                                    "Niepotwierdzone w MP", "",
                                    ppo.GetGuid());
                            }
                        }
                        else
                        {
                            //błąd połączenia z serwerem
                            _webServiceLogger.ZapiszWLoguBlad("ZamowTowaryPH (w MP) fiks: " + fiks + " nrkl: " + motonet, "Błąd połączenia z serwerem" + '\n' + adres_ws1 + '\n' + adres_ws2, null);
                        }
                    }
                    else
                    {
                        _webServiceLogger.ZapiszWLoguBlad("ZamowTowaryPH (w MP) fiks: " + fiks + " nrkl: " + motonet, "Brak dostawcy MPF", null);
                    }
                }

                // Cleared on every item before the reply is built, as in Handle.
                foreach (var zam in lista_zam)
                {
                    zam.IloscDoZamowieniaMP = 0;
                }

                //Uzupełnianie odpowiedzi
                if (ppo.OdpowiedzMp)
                {
                    lista = CLZamowienie.ZwrocListeZamowienieMP_decorator(lista_zam, ppo);
                }
                else
                {
                    lista = CLZamowienie.ZwrocListeZamowieniePH_decorator(lista_zam, ppo);
                }

                _webServiceLogger.ZapiszOdpowiedzWsLog(lista_zam);
            }
            catch (Exception ex)
            {
                _webServiceLogger.ZapiszWLoguBlad(
                    "ZamowTowaryPH fiks: " + ppo.Fiks + " nrkl: " + ppo.NrKontrahentaMotonet, string.Empty, ex);
            }

            return lista;
        }

        /// <summary>
        /// Writes one purchase order position per item in the main warehouse of the customer's
        /// branch. The article is resolved from NrMotonet, with quantity IloscZamowionaMP and price
        /// CenaKontrPLN; the position is then edited and its status updated. Items with
        /// IloscZamowionaMP 0 are written too.
        /// </summary>
        private void ZapiszPozycjeIAktualizujWartoscZamowienia(DataRow dr_kontr, List<CLZamowienie> lista_zam, int idZamowienia, string uwagiMco)
        {
            SVMagazyn svm = new SVMagazyn();
            SVZamowienie svz = new SVZamowienie();
            int _magId = svm.ZwrocGlownyMagazynFilii(int.Parse(dr_kontr["filia_id"].ToString()));

            foreach (var item_zam in lista_zam)
            {
                //Zapis pozycji zamowienia
                var artId = new SVArtykul().ZwrocArtykulNaPodstawiePrefiksuIndeksu(item_zam.NrMotonet).Id;
                svz.ZapiszPozycjeZamowienia(artId, 1,
                    idZamowienia, item_zam.IloscZamowionaMP, item_zam.CenaKontrPLN, 1, "R", 0, uwagiMco, 0);

                //Aktualizacja statusu pozycji zamówienia
                var pozId = svz.ZwrocPozycjeZamowienia(idZamowienia).AsEnumerable().Where(x => x.Field<int>("art_id") == artId).Select(x => x.Field<int>("id")).FirstOrDefault();
                svz.EdytujZamowionePozycje(pozId, artId, _magId, idZamowienia, item_zam.CenaKontrPLN,
                    item_zam.IloscZamowionaMP, item_zam.IloscZamowionaMP, 0, 0, "");
                svz.AktualizujStatusPozycji(pozId, artId, _magId, 0);
            }
        }
    }
}
