/*
 * Contract for sending an inbound supply to an external service as a draft update, and for
 * confirming a delivery document with a ConfirmResopnse outcome.
 */
using SelroTro.MotoDB.InboundManagement.Models;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Models;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Services.Contracts
{
    public interface IEService
    {
        DeliveryConfirmDraftResponse UpdateDeliveryInExternalService(InboundSupply inbound);
        ConfirmResopnse ConfirmDeliveryInExternalService(ConfirmDocument document);
    }
}
