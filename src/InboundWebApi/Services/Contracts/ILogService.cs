/*
 * Contract for saving a log entry from a message and a description.
 */
namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Services.Contracts
{
    public interface ILogService
    {
        void SaveLogWithoutExMessage(string message, string desciption);

    }
}
