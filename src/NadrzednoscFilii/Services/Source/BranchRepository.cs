/*
 * Implements IBranchRepository by forwarding every call to a newly created SVInne instance. Each
 * lookup, whether availability, contractor branch, main branch, ordering times or the
 * hourly-ordering flag, goes through that service, and no instance is kept between calls.
 */
using SelroTro.MotoDB;
using SelroTro.Ogolne.Dto.NadrzednoscFilii;
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services.Source
{
    public class BranchRepository : IBranchRepository
    {
        /// <summary>
        /// PurchaseProductOnlineDecorator passes one prefix per call.
        /// </summary>
        public List<ArticleAvailability> GetArticleAvailabilities(List<string> prefixIndex, int branchId)
        {
            return new SVInne().GetArticleAvailabilities(prefixIndex, branchId);
        }

        public int GetBranchByContractor(string fiks, string motonet)
        {
            return new SVInne().GetBranchByContractor(fiks, motonet);
        }

        public int? GetMainBranchId(int branchId)
        {
            return new SVInne().GetMainBranchId(branchId);
        }

        public List<BranchOrderTimes> GetSelectedTimes(int filiaId)
        {
            return new SVInne().GetSelectedTimes(filiaId);
        }

        public bool IsHourlyOrderingEnable(int branchId)
        {
            return new SVInne().IsHourlyOrderingEnable(branchId);
        }
    }
}
