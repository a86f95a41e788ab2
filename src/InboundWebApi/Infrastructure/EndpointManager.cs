/*
 * Resolves the inbound-delivery API endpoints for one contractor and branch. The constructor asks
 * the ZWDostawa service for a JSON description right away and deserializes it. It then fills an
 * EndpointsData and an EndpointIdentity, which the getters hand out. The base, update, confirm and
 * token addresses come from that JSON; the return-handling resources are fixed paths.
 */
using SelroTro.Ogolne.Models;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Services.Contracts;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer.Contracts;
using Newtonsoft.Json;
using System.Linq;
using SelroTro.Zwrotnica;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Infrastructure
{
    public class EndpointsInboundManager
    {
        /// <summary>
        /// Stays null when the lookup yields no JSON or nothing deserializable; GetEndpointData
        /// then returns null.
        /// </summary>
        private IEndpointInboundData endpointData;
        private IEndpointIndentityService endpointIndentity;

        /// <summary>
        /// Serwis dostawy udostepniony przez Zwrotnica
        /// </summary>
        private readonly ZWDostawa _externalService;

        public EndpointsInboundManager(int contractorId, int branchId)
        {
            _externalService = new ZWDostawa();
            // The endpoint lookup runs inside the constructor, so building the manager performs an
            // external call.
            SetData(contractorId, branchId);
        }
        private void SetData(int contractorId, int branchId)
        {
            var json = _externalService.ConfirmDeliveryGetEndpoints(contractorId, branchId);
            // A null reply leaves both endpoint objects unset rather than throwing.
            if (json == null) return;
            var response = JsonConvert.DeserializeObject<ExternalServicesEndpoints>(json);
            if (response == null) return;
            
            // The internal setters let only this assembly fill these values, as this object
            // initializer does.
            endpointData = new EndpointsData()
            {
                BasicURLAddress = response.BasicAddress,
                UpdateInboundRessource = response.UpdateInboundAddress,
                ConfirmInboundRessource = response.ConfirmInboundAddress,
                CreateProtocolResource = "/api/ApiReturns/CreateReturnProtocol",
                DeleteReturnedItemsResource = "/api/ApiReturns/DeleteItemToBeReturned",
                ReportItemToBeReturnedResource = "/api/ApiReturns/ItemToBeReturned",
                VerifyReturnedItemsResource = "/api/ApiReturns/ReturnItemStatus"
            };
            // Only the token address comes from the response; the token resource path is fixed in
            // EndpointIdentity.
            endpointIndentity = new EndpointIdentity()
            {
                BaseURLTokenAddress = response.TokenAddress,
            };
        }
        public IEndpointInboundData GetEndpointData()
        {
            return endpointData;
        }
        public IEndpointIndentityService GetEndpointIdentity()
        {
            return endpointIndentity;
        }
    }

    /// <summary>
    /// Adres endpoint dla API MP dotyczący potwierdzenia dostawy
    /// </summary>
    public class EndpointsData : IEndpointInboundData
    {
        /// <summary>
        /// Base address that EService checks for emptiness before it sends a supply update.
        /// </summary>
        public string BasicURLAddress { get; internal set; }
        public string UpdateInboundRessource { get; internal set; }
        public string ConfirmInboundRessource { get; internal set; }
        public string ReportItemToBeReturnedResource { get; internal set; }
        public string DeleteReturnedItemsResource { get; internal set; }
        public string VerifyReturnedItemsResource { get; internal set; }
        public string CreateProtocolResource { get; internal set; }

    }
    /// <summary>
    /// Endpoints for getting the token from identity server
    /// </summary>
    public class EndpointIdentity : IEndpointIndentityService
    {
        public string BaseURLTokenAddress { get; internal set; }


        /// <summary>
        /// An explicit interface implementation, so the value is reachable only through
        /// IEndpointIndentityService.
        /// </summary>
        string IEndpointIndentityService.TokenRessource => "//connect//token";
    }
}
