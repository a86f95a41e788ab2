/*
 * Supplies the token service base address and the token resource path, as EndpointIdentity does.
 */
namespace SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer.Contracts
{
    public interface IEndpointIndentityService
    {
        string BaseURLTokenAddress { get; }
        string TokenRessource { get; }
    }
}
