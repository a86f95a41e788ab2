/*
 * Sends a contractor's delivery routes to a remote REST API as one JSON POST. The constructor
 * stores the role, endpoint data and identity service, then builds the REST client from them, so
 * those fields must be set before InitRestClinet runs. SendDelivertRoutes serializes a
 * DeliveryRoutRequestModel to the endpoint's ContractorDelivertRoutes resource. The nested Company
 * and Route classes shape the request body.
 */
using SelroTro.UslugiZewnetrzne.DeliveryRoutes.Infrastructure;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer.Contracts;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Services.ECommerceRestClient;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Models;
using RestSharp;
using System;

namespace SelroTro.UslugiZewnetrzne.DeliveryRoutes
{
    /// <summary>
    /// Aktualizuje Kurs dla kontrahenta u DeliveryRoodeProvider na backend'zie
    /// </summary>
    public class ContractorDelivertRoutesAPI
    {
        private UserRole _role;
        private IEndpointsData _endpointData;
        private IEndpointIndentityService _endpointIndentityService;
        private IRestManagementClient _client;
        public ContractorDelivertRoutesAPI(UserRole userRole,IEndpointsData endpointData,IEndpointIndentityService endpointIndentityService)
        {
            _role = userRole;
            _endpointData = endpointData;
            _endpointIndentityService = endpointIndentityService;
            InitRestClinet();
        }
        private void InitRestClinet()
        {
            // The client is built once from the base address, token service and role, and is
            // reused by every later send.
            _client = new RestManagementClient(_endpointData.BasicAddress, _endpointIndentityService, _role);
            
        }
        /// <summary>
        /// Wysyła trasy dla dostawców.
        /// </summary>
        public void SendDelivertRoutes(DeliveryRoutRequestModel deliveryRoutes)
        {
            var request = CreateRequest(deliveryRoutes, _endpointData.ContractorDelivertRoutes);
            try
            {
                // The typed response is discarded; success means only that Execute did not throw.
                _client.Execute<ContractorDelivertRoutesResponse>(request);
            }
            catch (Exception ex)
            {
                // Any failure is rewrapped with the original message in brackets, and the original
                // is kept as the inner exception.
                throw new Exception($"Błąd wysłania oferty \n[{ex.Message}]",ex);
            }
        }

        private RestRequest CreateRequest(DeliveryRoutRequestModel deliveryRoutes, string endpoint)
        {
            RestRequest request = new RestRequest(endpoint, Method.POST);
            request.AddJsonBody(deliveryRoutes);
            return request;
        }
    }
    public class DeliveryRoutRequestModel
    {
        /// <summary>
        /// Lower-case property names are serialized as they stand and form the JSON field names.
        /// </summary>
        public Company[] companies { get; set; }



    }
    public class Company
    {
        public string fiks { get; set; }
        public string motonet { get; set; }
        public Route[] routes { get; set; }
    }

    public class Route
    {
        public string routeName { get; set; }
        public string time { get; set; }
        public int daysOfWeek { get; set; }
    }
}
