/*
 * Implements IExternalPurchaseSelroTroService by building a new CLDostZamStanCenaMP on each call
 * from the service addresses and supplier values in SelroTroWebServiceInfo. Purchase orders the
 * products through the MP path, discards the order details and maps the answer to
 * PurchaseProductsResponse with the injected IMapper. IsServiceActive asks the same kind of client
 * whether its service is active.
 */
using AutoMapper;
using SelroTro.MotoDB.Online;
using SelroTro.Ogolne.PurchaseProductOnline;
using SelroTro.UslugiZewnetrzne.NadrzednoscFilii.Services;

namespace SelroTro.UslugiZewnetrzne
{
    public class ExternalPurchaseSelroTroService : IExternalPurchaseSelroTroService
    {
        private readonly IMapper _mapper;

        public ExternalPurchaseSelroTroService(IMapper mapper)
        {
            _mapper = mapper;
        }
        public PurchaseProductsResponse Purchase(SelroTroWebServiceInfo serviceInfo, ProductInfo productInfo)
        {
            var zamowienie = new CLDostZamStanCenaMP(serviceInfo.PrimaryWebService, 
                                                     serviceInfo.SecondaryWebService, 
                                                     serviceInfo.SupplierFix, 
                                                     serviceInfo.SupplierMotonet, 
                                                     serviceInfo.SupplierCode);
            // The details are discarded, but this overload still requests them for the guid after
            // a successful order.
            var odpowiedzZam = zamowienie.ZamowTowary(productInfo.Guid, productInfo.Products, productInfo.Nr_przekierowanego, out _);
            return _mapper.Map<PurchaseProductsResponse>(odpowiedzZam);
        }

        public bool IsServiceActive(SelroTroWebServiceInfo serviceInfo)
        {
            var zamowienie = new CLDostZamStanCenaMP(serviceInfo.PrimaryWebService,
                                                     serviceInfo.SecondaryWebService,
                                                     serviceInfo.SupplierFix,
                                                     serviceInfo.SupplierMotonet,
                                                     serviceInfo.SupplierCode);
            return zamowienie.IsServiceActive();
        }
    }
}
