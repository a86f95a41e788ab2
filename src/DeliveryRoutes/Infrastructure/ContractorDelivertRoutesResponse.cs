/*
 * Target type for deserializing the routes POST reply; the sender ignores it.
 */
namespace SelroTro.UslugiZewnetrzne.DeliveryRoutes.Infrastructure
{
    public class ContractorDelivertRoutesResponse
    {
        public string Error { get; set; }
        public string ExceptionId { get; set; }
    }
}
