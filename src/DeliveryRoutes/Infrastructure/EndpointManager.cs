using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer.Contracts;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne.DeliveryRoutes.Infrastructure
{
    /// <summary>
    /// Adres endpoint dla API MP dotyczący informacji o kursie dostawce
    /// </summary>
    public class EndpointsData : IEndpointsData
    {
        /// <summary>
        /// Throws if ApiAdress is missing from the configuration.
        /// </summary>
        public EndpointsData(ApiConfiguration _config)
        {
            BasicAddress = _config.ApiAdress.ServiceURL;
            ContractorDelivertRoutes = _config.ApiAdress.ContractorDelivertRoutesRessource;
        }
        public string BasicAddress { get; }
        public string ContractorDelivertRoutes { get; }
    }

    /// <summary>
    /// Endpoints for getting the token from identity server
    /// </summary>
    public class EndpointIdentity : IEndpointIndentityService
    {
        public EndpointIdentity(ApiConfiguration _config)
        {
            BaseURLTokenAddress = _config.ApiAdress.TokenURLAddress;
        }

        public string BaseURLTokenAddress { get; internal set; }


        public string TokenRessource => "//connect//token";
    }
}
