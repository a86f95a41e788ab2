/*
 * Configuration classes: EndpointsData and EndpointIdentity read the service URL, routes resource
 * and token URL from ApiAdress when they are built.
 */
namespace SelroTro.UslugiZewnetrzne.DeliveryRoutes
{
    public class ApiConfiguration
    {
        public ApiUrlAdress ApiAdress { get; set; }
        public Identity Identity { get; set; }
    }

    public class ApiUrlAdress
    {
        public string ServiceURL { get; set; }
        public string TokenURLAddress { get; set; }
        public string ContractorDelivertRoutesRessource { get; set; }
    }
    public class Identity
    {
        public string Name { get; set; }
        public string Password { get; set; }
    }
}
