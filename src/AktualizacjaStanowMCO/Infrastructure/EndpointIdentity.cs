/*
 * Gives the identity client its token endpoint. The base address comes from TokenURLAddress in the
 * loaded configuration, and the token resource path is a fixed literal.
 */
using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer.Contracts;

namespace SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO.Infrastructure
{
    public class EndpointIdentity : IEndpointIndentityService
    {
        public EndpointIdentity(ApiConfiguration _config)
        {
            BaseURLTokenAddress = _config.ApiAdress.TokenURLAddress;
        }

        public string BaseURLTokenAddress { get; internal set; }
        public string TokenRessource { get { return "//connect//token"; } }
    }
}
