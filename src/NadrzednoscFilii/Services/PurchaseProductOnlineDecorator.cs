/*
 * Extends PurchaseProductsOnlineCommandHandler so that an online purchase is split by stock before
 * it is placed. Handle resolves the current branch, taking it from the order data for Baselinker
 * orders and from the contractor otherwise, then looks up that branch's main branch.
 * CheckStockAvailability then sorts the command's articles into OnStock and NoStock.
 * BranchOrderFactory creates a BranchOrderOnStock and/or a BranchOrderNoStock for whichever maps
 * are non-empty. Each of those sends its part using the branch's ordering times and the plain
 * handler held in _pp, and Handle returns their combined messages.
 */
using SelroTro.MotoDB;
using SelroTro.MotoDB.Online;
using SelroTro.Ogolne.Dto.NadrzednoscFilii;
using SelroTro.Ogolne.PurchaseProductOnline;
using SelroTro.ProfiBiznesWS;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Abstract;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Models;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services.Source;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Utilities;
using PBR.Integrations.BaseLinker.Enties;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services
{
    public class PurchaseProductOnlineDecorator : PurchaseProductsOnlineCommandHandler
    {
        private readonly IBranchRepository _repo;
        /// <summary>
        /// A plain base-class instance built from the same services, which BranchOrderDTO passes to
        /// the branch orders to place the actual purchases.
        /// </summary>
        private readonly PurchaseProductsOnlineCommandHandler _pp;
        /// <summary>
        /// Nullable because the repository may report no main branch, and it is passed unchanged to
        /// the stock split.
        /// </summary>
        private int? _mainBranchId;
        private int _currentBranchId;
        /// <summary>
        /// Article keys mapped to quantities and filled by CheckStockAvailability.
        /// BranchOrderFactory creates an order only for a map with entries.
        /// </summary>
        public SortedDictionary<string, decimal> OnStock = new SortedDictionary<string, decimal>();
        public SortedDictionary<string, decimal> NoStock = new SortedDictionary<string, decimal>();
        public PurchaseProductOnlineDecorator(
            IWebServiceLogger webServiceLogger, 
            IExternalPurchaseSelroTroService externalService, 
            IInternetProtocolProvider protocolProvider, 
            IBranchRepository repo)
            : base(webServiceLogger, externalService, protocolProvider)
        {
            _repo = repo;
            _pp = new PurchaseProductsOnlineCommandHandler(webServiceLogger, externalService, protocolProvider);
        }
        public List<string> Handle(PurchaseProductOnlineCommandExtension ppo, OutsideOrderData ood, int login_id)
        {
            List<string> result = new List<string>();

            if (ood.CzyBaselinker)
            {
                _currentBranchId = ood.FiliaId;
            }
            else
            {
                _currentBranchId = GetBranchIdByContractor(ppo.Fiks, ppo.NrKontrahentaMotonet);
            }

            // Must come after the branch is resolved and before CheckStockAvailability, which
            // reads both _currentBranchId and _mainBranchId.
            _mainBranchId = GetMainBranchId(_currentBranchId);
            CheckStockAvailability(ref ppo);

            var selectedTimes = GetSelectedDateTimes(_currentBranchId);
            var branchOrders = BranchOrderFactory(_currentBranchId);

            // When both maps are empty, nothing is sent and an empty list is returned.
            if (branchOrders.Any())
            {
                for (int i = 0; i < branchOrders.Count; i++)
                {
                    // Each branch order gets its own DTO, but all of them share the same ppo
                    // object, the same times and the same handler.
                    var boDto = new BranchOrderDTO(selectedTimes, _pp, ppo);
                    result.AddRange(branchOrders[i].SendOrder(boDto, _currentBranchId ,ood, login_id));
                }
            }

            return result;
        }
        private List<BranchOrderTimes> GetSelectedDateTimes(int filiaId)
        {
            return _repo.GetSelectedTimes(filiaId);
        }
        private List<IBranchOrder> BranchOrderFactory(int branchId)
        {
            List<IBranchOrder> BranchOrders = new List<IBranchOrder>();

            if (OnStock.Any())
            {
                BranchOrders.Add(new BranchOrderOnStock(OnStock, branchId));
            }

            if (NoStock.Any())
            {
                BranchOrders.Add(new BranchOrderNoStock(NoStock, branchId));
            }

            return BranchOrders;
        }
        public void CheckStockAvailability (ref PurchaseProductOnlineCommandExtension ppo)
        {
            List<ArticleAvailability> listArticleAvailabilities = GetArticleAvailabilities(ref ppo, _currentBranchId);

            // With no articles or no availability data, OnStock and NoStock are left untouched.
            if (!ppo.ListaNrMotonetIlosc.Any() || listArticleAvailabilities == null)
            {
                return;
            }

            CollectionModification.CheckStockAvailability(ref ppo, listArticleAvailabilities, _mainBranchId, _currentBranchId, ref NoStock, ref OnStock);
        }
        /// <summary>
        /// Queries availability one order line at a time, keyed by the text before the first '|',
        /// so a line without '|' uses the whole line as its key. Each result is tagged with the
        /// line's Index. A line is skipped when an availability already collected has that key as
        /// its PrefixIndex. For example, if 'A|2' returns an entry with PrefixIndex A, a later
        /// 'A|5' line makes no query.
        /// </summary>
        public List<ArticleAvailability> GetArticleAvailabilities(ref PurchaseProductOnlineCommandExtension articles, int branchId)
        {
            List<ArticleAvailability> allArticleAvailabilities = new List<ArticleAvailability>();

            foreach (var el in articles.ListaNrMotonetIloscExt)
            {
                if (!IsAlreadyOnList(el, ref allArticleAvailabilities))
                {
                    var articleAvailabilities = _repo.GetArticleAvailabilities(new List<string> { el.OrderLine.Split('|')[0] }, branchId);

                    articleAvailabilities.ForEach(f => f.OriginalIndex = el.Index);
                    allArticleAvailabilities.AddRange(articleAvailabilities);
                }
            }

            return allArticleAvailabilities;
        }
        private bool IsAlreadyOnList(ReqOrder ro, ref List<ArticleAvailability> articles)
        {
            return articles.Select(s => s.PrefixIndex).Any(a => a == ro.OrderLine.Split('|')[0]);
        }
        private int GetBranchIdByContractor(string fiks, string motonet)
        {
            return _repo.GetBranchByContractor(fiks, motonet);
        }
        private int? GetMainBranchId(int branchId)
        {
            return _repo.GetMainBranchId(branchId);
        }
    }
}
