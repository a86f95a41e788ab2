/*
 * Internal contract for obtaining an access token as a string.
 */
namespace SelroTro.UslugiZewnetrzne.MPWebApiBase.IdentityServer
{
    interface IIdentityManager
    {
        string RequestAccessToken();
    }
}
