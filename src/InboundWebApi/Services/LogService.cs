/*
 * Saves a log entry by passing the name and description to ZWInne.ZapiszBlad, with null as the
 * third argument.
 */
using SelroTro.UslugiZewnetrzne.InboundWebApi.Services.Contracts;
using SelroTro.Zwrotnica;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Services
{
    internal class LogService : ILogService
    {
        public void SaveLogWithoutExMessage(string name, string desciption)
        {
            new ZWInne().ZapiszBlad(name, desciption, null);
        }
    }
}
