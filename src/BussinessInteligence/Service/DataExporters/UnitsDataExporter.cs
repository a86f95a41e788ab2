/*
 * Posts units to the InsertUnits endpoint under the list name "Units".
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using RestSharp;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service.DataExporters
{
    public class UnitsDataExporter : DataExporter
    {

        protected override string ApiEndpoint => System.Configuration.ConfigurationManager.AppSettings["AdresBIZapis"] + "/api/Write/InsertUnits";
        protected override string ListName => "Units";

        public override void Send(IList<object> data)
        {
            // Batches of 1000. For example, 3000 units make three requests, and an empty list
            // makes none. A batch failure stops the loop, so earlier batches stay sent.
            for (int i = 0; i < data.Count; i += 1000)
            {
                SendToServer(data.Skip(i).Take(1000).ToList());
            }
        }
    }
}
