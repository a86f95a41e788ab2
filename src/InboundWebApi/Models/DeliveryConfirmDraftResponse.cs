/*
 * Models for delivery confirmation. DeliveryConfirmDraftResponse is an InboundSupply plus an error
 * text that EService fills when the update fails.
 */
using System.Collections.Generic;
using SelroTro.MotoDB.InboundManagement.Models;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Models
{
    public class DeliveryConfirmDraftResponse : InboundSupply
    {
        /// <summary>
        /// Kod błędu zweracany przez API
        /// </summary>
        public string ErrorMessage { get; set; }
    }
    /// <summary>
    /// One row of a confirmation table: document quantity against counted quantity, with a chosen
    /// difference action.
    /// </summary>
    public class TableInput
    {
        public int Id { get; set; }
        public int OrdinalNumber { get; set; }
        public string Name { get; set; }
        public string Prefix { get; set; }
        public string Index { get; set; }


        public double DocQty { get; set; }
        public double Qty { get; set; }
        public bool Confirmed { get; set; }
        public int PositonId { get; set; }
        public string DocumentNumber { get; set; }
        public string Comments { get; set; }
        public DiffAction Action { get; set; }
        /// <summary>
        /// Uses the passed quantities, not the DocQty and Qty properties.
        /// </summary>
        public List<DiffAction> GetDiffActions(double docQty, double qty)
        {
            // Nie is offered in every case.
            var list = new List<DiffAction>()
            {
                { DiffAction.Nie },
            };
            // The comparisons are exclusive, so normally one branch adds options. E.g. docQty 5,
            // qty 3 gives [Nie, Ignorować, NowaPozycjaNaSąsiedniejPółce]. With a NaN quantity no
            // comparison holds, so only Nie is returned.
            if (docQty > qty)
            {
                list.Add(DiffAction.Ignorować);
                list.Add(DiffAction.NowaPozycjaNaSąsiedniejPółce);
            }
            if (docQty == qty)
            {
                list.Add(DiffAction.OK);
            }
            if (docQty < qty)
            {
                list.Add(DiffAction.NadwyżkaNaProtokół);
                list.Add(DiffAction.SzukacDalej);
            }
            return list;
        }
    }
}
