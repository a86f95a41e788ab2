/*
 * Bundles what one branch order needs to be sent: the branch's configured ordering times, the
 * handler that places purchases, and the purchase command whose article list each order adjusts.
 */
using SelroTro.Ogolne.Dto.NadrzednoscFilii;
using SelroTro.Ogolne.PurchaseProductOnline;
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Models
{
    public class BranchOrderDTO
    {
        public List<BranchOrderTimes> SelectedTimes;
        public PurchaseProductsOnlineCommandHandler PP;
        public PurchaseProductOnlineCommandExtension PPO;
        public BranchOrderDTO(List<BranchOrderTimes> selectedTimes, PurchaseProductsOnlineCommandHandler pp, PurchaseProductOnlineCommandExtension ppo)
        {
            SelectedTimes = selectedTimes;
            PP = pp;
            PPO = ppo;
        }
    }
}
