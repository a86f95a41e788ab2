/*
 * Supplies a base address and one resource path for a REST client.
 */
namespace SelroTro.UslugiZewnetrzne.DeliveryRoutes.Infrastructure
{
    public interface IEndpointsData
    {
        string BasicAddress { get; }
        string ContractorDelivertRoutes { get; }
    }
}
