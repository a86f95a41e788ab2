/*
 * Posts supervisor assignments to the InsertSupervisorAssignments endpoint under the list name
 * "SupervisorAssignments".
 */
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service.DataExporters
{
    class SupervisorAssignmentDataExporter : DataExporter
    {
        protected override string ApiEndpoint => System.Configuration.ConfigurationManager.AppSettings["AdresBIZapis"] + "/api/Write/InsertSupervisorAssignments";
        protected override string ListName => "SupervisorAssignments";

        public override void Send(IList<object> data)
        {
            // Batches of 1000. For example, 1001 items go as 1000 then 1, and an empty list makes
            // no request.
            for (int i = 0; i < data.Count; i += 1000)
            {
                SendToServer(data.Skip(i).Take(1000).ToList());
            }
        }
    }
}
