/*
 * Contract for sending a branch order, given the current branch, outside order data and a login
 * id, and returning a list of strings.
 */
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Models;
using PBR.Integrations.BaseLinker.Enties;
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Abstract
{
    public interface IBranchOrder
    {
        List<string> SendOrder(BranchOrderDTO boDto, int currentBranchId, OutsideOrderData ood, int login_id);
    }
}
