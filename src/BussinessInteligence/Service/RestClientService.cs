/*
 * Posts a list of units to the InsertUnits endpoint with a bearer token, much as DataExporter
 * does. It keeps its own static token, separate from DataExporter's. It logs in as "tester"
 * against a ValidateToken route and reads a lowercase "token" field. Execute gets or reuses the
 * token, posts the units under the key "units", and treats 200 or 204 as success. Any exception,
 * login failures included, clears the token and is rethrown.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service
{
    /// <summary>
    /// Response shape for this class's login. Its token property is lowercase, unlike
    /// DataExporter.TokenResult.
    /// </summary>
    class TokenResult
    {
        public string token { get; set; }
    }
    public class RestClientService
    {
        /// <summary>
        /// Shared by all RestClientService instances, but separate from DataExporter's token.
        /// </summary>
        private static string Token;
        static string UnitsEndpoint => ConfigurationManager.AppSettings["AdresBIZapis"] + "/api/Write/InsertUnits";
        static string AuthEndpoint => ConfigurationManager.AppSettings["AdresBIAutoryzacja"] + "/api/user/ValidateToken";

        /// <summary>
        /// Logs in only while no token is cached. Otherwise it just adds the Authorization header
        /// with the cached token.
        /// </summary>
        private void GetBearerToken(IRestRequest request)
        {
            if (String.IsNullOrEmpty(Token))
            {
                var tokenClient = new RestClient(AuthEndpoint);
                var tokenRequest = new RestRequest(Method.POST);
                tokenRequest.AddJsonBody(new
                {
                    username = "tester",
                    password = "<PASSWORD>"
                });
                var response = tokenClient.Execute<TokenResult>(tokenRequest);
                // Throws without setting Token. Execute's catch then clears it anyway.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(response.ErrorMessage ?? response.StatusCode + " " + response.Content);
                }
                else
                {
                    Token = response.Data.token;
                }
            }
            
            request.AddParameter("Authorization", "Bearer " + Token, ParameterType.HttpHeader);
        }

        public void Execute(IList<object> package)
        {
            try
            {
                var request = new RestRequest(Method.POST);
                GetBearerToken(request);

                // The body is JSON such as {"units":[...],"username":"tester"}. The key is
                // lowercase "units", not "Units" as in UnitsDataExporter.
                request.AddParameter(new Parameter("application/json", null, ParameterType.RequestBody)
                {
                    Name = "application/json",
                    Type = ParameterType.RequestBody,
                    Value = JsonConvert.SerializeObject(
                        new Dictionary<string, object>() { { "units", package }, { "username", "tester" } }
                    )
                });

                var client = new RestClient(UnitsEndpoint);
                var response = client.Execute(request);

                // Any status other than 200 or 204 throws, using the client error message or else
                // the status and response body.
                if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
                    throw new Exception(response.ErrorMessage ?? response.StatusCode + " " + response.Content);
            }
            catch (Exception)
            {
                // A failed send forgets the token, so the next one logs in anew.
                Token = null;
                // Rethrows after clearing the token, so the caller sees the original exception.
                throw;
            }
        }
    }
}
