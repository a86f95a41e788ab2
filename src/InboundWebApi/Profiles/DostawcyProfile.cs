/*
 * Registers AutoMapper maps from the supplier's WCF reply types to the library's models, and from
 * the library's stock-price reply to the online purchase response. The first seven maps match
 * properties by name, and the last two rename fields explicitly. The maps compose: when a reply is
 * mapped to PurchaseProductsResponse, each ListaStanCenaZam item goes through the
 * StanCenaZam-to-PurchaseProduct map.
 */
using AutoMapper;
using SelroTro.Ogolne.PurchaseProductOnline;
using SelroTro.UslugiZewnetrzne.WCFProfiKlient;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Profiles
{
    /// <summary>
    /// Maps the supplier WCF contracts onto the library's models, and a stock-price reply onto the
    /// purchase response of the online order flow.
    /// </summary>
    public class DostawcyProfile : Profile
    {
        public DostawcyProfile()
        {
            CreateMap<StanCenaZamowienieOdpowiedz, StanCenaZamOdpowiedz>();
            CreateMap<StanCenaZamowienie, StanCenaZam>();
            CreateMap<NiepobraneFakturyOdpowiedz, NiepobraneDokumentyOdpowiedz>();
            CreateMap<NiepobranaFaktura, NiepobranyDokument>();
            CreateMap<PozycjeFakturyOdpowiedz, PozycjeDokumentuOdpowiedz>();
            CreateMap<PozycjaFaktury, PozycjaDokumentu>();
            CreateMap<ArtykulDane, DaneArtykulu>();

            CreateMap<StanCenaZamOdpowiedz, PurchaseProductsResponse>()
                .ForMember(m => m.Authorization, opt => opt.MapFrom(src => src.Autoryzacja))
                .ForMember(m => m.Error, opt => opt.MapFrom(src => src.Blad))
                .ForMember(m => m.Products, opt => opt.MapFrom(src => src.ListaStanCenaZam));
            // Quantity takes the ordered amount, IloscZamowiona, not the stock level.
            // PurchaseProduct members not named here are matched by name.
            CreateMap<StanCenaZam, PurchaseProduct>()
                .ForMember(m => m.MotonumberReplacement, opt => opt.MapFrom(src => src.NrMotonetZast))
                .ForMember(m => m.PrefixReplacement, opt => opt.MapFrom(src => src.PrefiksZast))
                .ForMember(m => m.IndexReplacement, opt => opt.MapFrom(src => src.IndeksZast))
                .ForMember(m => m.NameReplacement, opt => opt.MapFrom(src => src.NazwaZast))
                .ForMember(m => m.Quantity, opt => opt.MapFrom(src => src.IloscZamowiona));
        }
    }
}
