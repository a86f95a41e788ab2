/*
 * Settings loaded from the JSON configuration file: the service and token addresses, the resource
 * paths for three REST calls, and a login name with password.
 */
namespace SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO
{
    public class ApiConfiguration
    {
        public ApiUrlAdress ApiAdress { get; set; }
        public Identity Identity { get; set; }
    }

    public class ApiUrlAdress
    {
        public string ServiceURL { get; set; }
        public string TokenURLAddress { get; set; }
        public string ArticleAvailibilityRessource { get; set; }
        public string SetArticlesQuantityRessource { get; set; }
        public string GetLastChangeDateRessource { get; set; }
    }

    public class Identity
    {
        public string Name { get; set; }
        /// <summary>
        /// In the file this holds Base64 ciphertext; ApiConfigurationManager swaps it for the
        /// decrypted text when it loads.
        /// </summary>
        public string Password { get; set; }
    }
}
