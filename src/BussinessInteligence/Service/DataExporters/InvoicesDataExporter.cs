/*
 * Posts invoices to the InsertInvoices endpoint under the list name "Invoices".
 */
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service.DataExporters
{
    public class InvoicesDataExporter : DataExporter
    {
        protected override string ApiEndpoint => System.Configuration.ConfigurationManager.AppSettings["AdresBIZapis"] + "/api/Write/InsertInvoices";
        protected override string ListName => "Invoices";

        public override void Send(IList<object> data)
        {
            // Sends in batches of 1000. For example, 2500 invoices go as 1000, 1000 and 500, and
            // an empty list sends nothing.
            for (int i = 0; i < data.Count; i += 1000)
            {
                SendToServer(data.Skip(i).Take(1000).ToList());
            }
        }
    }
}
