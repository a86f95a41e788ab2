/*
 * Contract for handling returns through an external service: report a position for return, check
 * or delete positions by arrays of ids, and create a protocol.
 */
using SelroTro.UslugiZewnetrzne.ZwrotyPH.Models;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Services.Contracts
{
    public interface IApiReturnsEService
    {
        CreatedReturnPHPositionResponse ReportItemForReturn(ReturnPHPosition returnPHPosition);

        VerifiedReturnPHPositionsResponse VerifyReturnPHPositionStatus(int[] arrayIdPozycji);

        DeleteReturnItemsResponse DeleteReturnPositions(int[] arrayIdPozycji);

        CreatedProtocolResponse CreateProtocol(CreateProtocolRequest protokol);
    }
}
