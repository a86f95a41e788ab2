/*
 * Holds one correction record: its cash-flow figures, the article and contractor names, when it
 * was modified, and which original position it corrects.
 */
using System;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models
{
    public class Corrections
    {
        public CashFlow CashFlow;
        public string ArticleName;
        public DateTime ModificationDate;
        public string Contractor;
        /// <summary>
        /// Identifies the position this correction refers to.
        /// </summary>
        public int OriginalPositionId;

        public Corrections(CashFlow cf, string articleName, DateTime modificationDate, string contractor, int originalPositionId)
        {
            CashFlow = cf;
            ArticleName = articleName;
            ModificationDate = modificationDate;
            Contractor = contractor;
            OriginalPositionId = originalPositionId;
        }
    }
}
