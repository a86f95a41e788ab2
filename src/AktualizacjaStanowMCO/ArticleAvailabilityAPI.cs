/*
 * Sends stock data to a REST service and reads the service's last change date. The constructor
 * builds a single IRestManagementClient from the configured base address, the token endpoint
 * service and the user role. Each public method then makes a RestRequest for a resource path taken
 * from IEndpointsData and runs it through that client. The two sending methods POST their model as
 * a JSON body. Any exception from the client is rethrown as a plain Exception whose message embeds
 * the original message.
 */
using SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO.Infrastructure;
using SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO.Models;
using SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCOGuid.Models;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer.Contracts;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Models;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Services.ECommerceRestClient;
using Newtonsoft.Json;
using RestSharp;
using System;

namespace SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO
{
    public class ArticleAvailabilityAPI
    {
        UserRole _role;
        IEndpointsData _endpointData;
        IEndpointIndentityService _endpointIndentityService;
        IRestManagementClient _client;

        public ArticleAvailabilityAPI(UserRole userRole, IEndpointsData endpointData, IEndpointIndentityService endpointIndentityService)
        {
            _role = userRole;
            _endpointData = endpointData;
            _endpointIndentityService = endpointIndentityService;
            InitRestClinet();
        }

        private void InitRestClinet()
        {
            // Built once here, and all three calls share this client.
            _client = new RestManagementClient(_endpointData.BasicAddress, _endpointIndentityService, _role);
        }

        public void SendOffer(ArticleRequestModel offer)
        {
            var request = CreateRequest(offer, _endpointData.ArticleAvailibility);
            try
            {
                _client.Execute<ArticleAvailabilityResponse>(request);
            }
            catch(Exception ex)
            {
                // Only the message text is copied into the new message; the original exception
                // stays as InnerException with its stack trace.
                throw new Exception("Błąd wysłania oferty \n[" + ex.Message + "]", ex);
            }
        }

        public DateTime GetLastChangeDate()
        {
            // No method is set, so RestSharp's default GET is used. The result is read from the
            // lastChangeDate field of the reply.
            RestRequest request = new RestRequest(_endpointData.GetLastChangeDate);
            try
            {
                var response = _client.Execute<LastChangeDateResponse>(request);
                return response.lastChangeDate;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd wysłania oferty \n[" + ex.Message + "]", ex);
            }
        }

        public void SetArticlesQuantity(ArticleGuidRequestModel offer)
        {
            RestRequest request = new RestRequest(_endpointData.SetArticlesQuantity)
            { Method = Method.POST };
            request.AddJsonBody(offer);
            try
            {
                _client.Execute<ArticleAvailabilityResponse>(request);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd wysłania oferty \n[" + ex.Message + "]", ex);
            }
        }

        /// <summary>
        /// Only SendOffer calls this. SetArticlesQuantity builds the same kind of POST inline
        /// because its body type differs.
        /// </summary>
        private RestRequest CreateRequest(ArticleRequestModel offer, string endpoint)
        {
            RestRequest request = new RestRequest(endpoint) 
            { Method = Method.POST };
            request.AddJsonBody(offer);
            return request;
        }
    }
}
