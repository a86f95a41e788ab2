/*
 * Base class for posting exported data to the BI write API. SendToServer attaches a bearer token
 * and posts the data as JSON to the subclass's ApiEndpoint, under the subclass's ListName.
 * GetBearerToken logs in only when no token is cached. The token is static, so every exporter
 * subclass shares it. A refused export clears the token, so the next send logs in again.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service
{
    public abstract class DataExporter : IDataExporter
    {
        /// <summary>
        /// One cached token for all DataExporter subclasses.
        /// </summary>
        private static string Token;

        protected static string AuthEndpoint => ConfigurationManager.AppSettings["AdresBIAutoryzacja"] + "/api/User/Login";

        protected abstract string ApiEndpoint { get; }
        protected abstract string ListName { get; }

        public abstract void Send(IList<object> data);
        /// <summary>
        /// Subclasses call this from Send, once per batch.
        /// </summary>
        protected void SendToServer(IList<object> data)
        {
            var request = new RestRequest(Method.POST);
            GetBearerToken(request);

            // Serializes the body as JSON with data under ListName plus a "username" key. For
            // example, UnitsDataExporter produces {"Units":[...],"username":"exporter"}.
            request.AddParameter(new Parameter("application/json", null, ParameterType.RequestBody)
            {
                Name = "application/json",
                Type = ParameterType.RequestBody,
                Value = JsonConvert.SerializeObject(
                    new Dictionary<string, object>() { { ListName, data }, { "username", "exporter" } }
                )
            });

            var client = new RestClient(ApiEndpoint);
            var response = client.Execute(request);

            // Both 200 and 204 count as success. Any other status throws with the client error
            // message, or with the status and body when there is none.
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                // A refused export forgets the token, so the next one logs in anew.
                Token = null;
                throw new Exception(response.ErrorMessage ?? response.StatusCode + " " + response.Content);
            }
        }

        /// <summary>
        /// Logs in only when no token is cached. Otherwise it reuses the cached token and just adds
        /// the Authorization header.
        /// </summary>
        private void GetBearerToken(IRestRequest request)
        {
            if (String.IsNullOrEmpty(Token))
            {
                var tokenClient = new RestClient(AuthEndpoint);
                var tokenRequest = new RestRequest(Method.POST);
                tokenRequest.AddJsonBody(new
                {
                    username = "exporter",
                    password = "<PASSWORD>"
                });
                var response = tokenClient.Execute<TokenResult>(tokenRequest);
                // A failed login throws before Token is set, so the next call tries to log in
                // again.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception(response.ErrorMessage ?? response.StatusCode + " " + response.Content);
                }
                else
                {
                    Token = response.Data.Token;
                }
            }

            request.AddParameter("Authorization", "Bearer " + Token, ParameterType.HttpHeader);
        }

        /// <summary>
        /// Target for deserializing the login response. Only its Token field is read.
        /// </summary>
        internal struct TokenResult
        {
            public string Token { get; set; }
        }
    }
}
