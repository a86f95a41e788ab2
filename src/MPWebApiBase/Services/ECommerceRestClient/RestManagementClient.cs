/*
 * Wraps a RestClient bound to one absolute URL and authenticated with a bearer token that
 * IdentityManager fetches once, during construction. Both Execute overloads send a request and
 * throw EServiceRestException for any status other than 200 or 204. The generic overload also puts
 * the transport exception's message, with its inner message, into the exception and otherwise
 * returns the deserialized body.
 */
using SelroTro.UslugiZewnetrzne.InboundWebApi.Exceptions;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer.Contracts;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Models;
using RestSharp;
using RestSharp.Authenticators;
using System;

namespace SelroTro.UslugiZewnetrzne.MPWebApiBase.Services.ECommerceRestClient
{
    public class RestManagementClient : IRestManagementClient
    {
        private readonly RestClient _api;
        private readonly IIdentityManager _tokenManager;
        public RestManagementClient(string endpointURLaddress, IEndpointIndentityService _endpointIndentity, UserRole userRole)
        {
            // A relative or malformed address fails here, before any token is requested.
            if (Uri.IsWellFormedUriString(endpointURLaddress, UriKind.Absolute))
            {
                _api = new RestClient(endpointURLaddress);
                _tokenManager = new IdentityManager(userRole, _endpointIndentity);

                // The token goes in as a default header, so every later request sent through _api
                // carries it.
                AddBearerToken(_api);
            }
            else
            {
                throw new Exception("Błędny format adresu URL " + endpointURLaddress);
            }
        }
        public void AddBearerToken(IRestClient request)
        {
            request.AddDefaultHeader("Authorization", "Bearer " + _tokenManager.RequestAccessToken());
        }
        /// <summary>
        /// The response body is discarded, and success is judged by the status code alone.
        /// </summary>
        public void Execute(IRestRequest request)
        {
            var response = _api.Execute(request);

            if (response.StatusCode != System.Net.HttpStatusCode.OK &&
                response.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                // No error text is passed, so the thrown exception carries only the status code.
                throw new EServiceRestException(response.StatusCode, "");
            }
        }
        public TResult Execute<TResult>(IRestRequest request) where TResult : new()
        {
            var response = _api.Execute<TResult>(request);
            if (response.StatusCode != System.Net.HttpStatusCode.OK && response.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                // Stays empty when RestSharp reports no exception, so the thrown error then holds
                // only the status code.
                string errorMessages = "";

                if (response.ErrorException != null)
                {
                    errorMessages = response.ErrorException.Message;

                    if (response.ErrorException.InnerException != null)
                    {
                        errorMessages += "\n [" + response.ErrorException.InnerException.Message + "]";
                    }
                }

                throw new EServiceRestException(response.StatusCode, errorMessages);
            }

            // Reached for both 200 and 204, and for 204 there is no body to deserialize into Data.
            return response.Data;
        }
    }
}
