/*
 * Obtains an access token by POSTing the role's username, password, grant type and scope to the
 * configured token endpoint with RestSharp. RequestAccessToken builds the request and adds the
 * credentials through AddParameters. It throws EServiceTokenException on any status other than 200
 * and otherwise returns the token read from the response body.
 */
using SelroTro.UslugiZewnetrzne.InboundWebApi.Exceptions;
using SelroTro.UslugiZewnetrzne.InboundWebApi.Models;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer.Contracts;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer
{
    public class IdentityManager : IIdentityManager
    {
        private readonly UserRole _role;
        private readonly IEndpointIndentityService _endpoint;
        public IdentityManager(UserRole role, IEndpointIndentityService endpoint)
        {
            _role = role;
            _endpoint = endpoint;
        }
        public string RequestAccessToken()
        {
            var client = new RestClient(_endpoint.BaseURLTokenAddress);
            var request = new RestRequest(_endpoint.TokenRessource, Method.POST);
            AddParameters(request);

            IRestResponse <TokenResult> response = client.Execute<TokenResult>(request);

            // Only 200 counts as success, so another 2xx status such as 204 is treated as a
            // failure here.
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                throw new EServiceTokenException(string.Format("{0}", response.ErrorException));
            }

            // The token is read from the raw response content through a dynamic JObject, and the
            // typed TokenResult data is not used.
            dynamic jsonResult = JObject.Parse(response.Content);

            return jsonResult.access_token;
        }

        /// <summary>
        /// These are added as plain request parameters, and for a POST RestSharp sends them
        /// form-encoded in the body.
        /// </summary>
        private void AddParameters(RestRequest request)
        {
            request.AddParameter("username", _role.Name);
            request.AddParameter("password", _role.Password);
            request.AddParameter("grant_type", _role.GrantType);
            request.AddParameter("scope", _role.Scope);
        }
    }
}
