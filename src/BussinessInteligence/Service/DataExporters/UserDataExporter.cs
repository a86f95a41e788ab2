using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service.DataExporters
{
    class UserDataExporter : DataExporter
    {
        protected override string ApiEndpoint => "http://203.0.113.10:83/api/Write/InsertUsers";
        protected override string ListName => "Users";

        public override void Send(IList<object> data)
        {
            SendToServer(data);
        }
    }
}
