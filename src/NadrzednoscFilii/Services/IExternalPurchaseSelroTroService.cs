/*
 * Contract for buying products through an external web service described by a service info object,
 * and for checking whether that service is active.
 */
using SelroTro.Ogolne.PurchaseProductOnline;
using SelroTro.MotoDB.Online;

namespace SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services
{
    public interface IExternalPurchaseSelroTroService
    {
        PurchaseProductsResponse Purchase(SelroTroWebServiceInfo serviceInfo, ProductInfo productInfo);
        bool IsServiceActive(SelroTroWebServiceInfo serviceInfo);
    }
}
