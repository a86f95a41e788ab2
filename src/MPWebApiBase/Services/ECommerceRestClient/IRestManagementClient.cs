/*
 * Contract for running RestSharp requests. One overload only executes the request; the other also
 * returns a result whose type needs a parameterless constructor, as ArticleAvailabilityAPI uses
 * it.
 */
using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer.Contracts;
using SelroTro.UslugiZewnetrzne.MPWebApiBase.Models;
using RestSharp;

namespace SelroTro.UslugiZewnetrzne.MPWebApiBase.Services.ECommerceRestClient
{
    public interface IRestManagementClient
    {
        void Execute(IRestRequest request);
        TResult Execute<TResult>(IRestRequest request) where TResult : new();
    }
}
