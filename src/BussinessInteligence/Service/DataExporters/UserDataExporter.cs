/*
 * Posts users to the InsertUsers endpoint under the list name "Users".
 */
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service.DataExporters
{
    class UserDataExporter : DataExporter
    {
        protected override string ApiEndpoint => System.Configuration.ConfigurationManager.AppSettings["AdresBIZapis"] + "/api/Write/InsertUsers";
        protected override string ListName => "Users";

        public override void Send(IList<object> data)
        {
            // Sends the whole list in one request, even when it is empty, unlike the batched
            // exporters.
            SendToServer(data);
        }
    }
}
