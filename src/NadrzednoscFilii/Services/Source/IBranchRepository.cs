/*
 * Contract for branch data: article availability for a branch by prefixed indexes, the selected
 * order times, branch lookup by contractor, the main branch id (which may be null), and whether
 * hourly ordering is enabled.
 */
using SelroTro.Ogolne.Dto.NadrzednoscFilii;
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services.Source
{
    public interface IBranchRepository
    {
        List<ArticleAvailability> GetArticleAvailabilities(List<string> prefixIndex, int branchId);
        List<BranchOrderTimes> GetSelectedTimes(int filiaId);

        int GetBranchByContractor(string fiks, string motonet);
        int? GetMainBranchId(int branchId);
        bool IsHourlyOrderingEnable(int branchId);
    }
}
