/*
 * Supplies the base URL and the resource paths for the inbound update and confirm calls and for
 * the four returns operations.
 */
namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Services.Contracts
{
    public interface IEndpointInboundData
    {
        string BasicURLAddress { get; }
        string UpdateInboundRessource { get; }
        string ConfirmInboundRessource { get; }
        string ReportItemToBeReturnedResource { get; }
        string VerifyReturnedItemsResource { get; }
        string DeleteReturnedItemsResource { get; }
        string CreateProtocolResource { get; }
    }
}
