/*
 * Exposes the REST base address and three resource paths to ArticleAvailabilityAPI, through an
 * interface so the client does not depend on the configuration type.
 */
namespace SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO.Infrastructure
{
    public interface IEndpointsData
    {
        string BasicAddress { get; }
        string ArticleAvailibility { get; }
        string SetArticlesQuantity { get; }
        string GetLastChangeDate { get; }
    }

    public class EndpointsData : IEndpointsData
    {
        /// <summary>
        /// The values are copied once, here. Later changes to the configuration object are not
        /// seen, and a null ApiAdress throws at this point.
        /// </summary>
        public EndpointsData(ApiConfiguration _config)
        {
            BasicAddress = _config.ApiAdress.ServiceURL;
            ArticleAvailibility = _config.ApiAdress.ArticleAvailibilityRessource;
            SetArticlesQuantity = _config.ApiAdress.SetArticlesQuantityRessource;
            GetLastChangeDate = _config.ApiAdress.GetLastChangeDateRessource;
        }

        public string BasicAddress { get; }

        public string ArticleAvailibility { get; }

        public string SetArticlesQuantity { get; }

        public string GetLastChangeDate { get; }
    }
}
