/*
 * Nested request body for the availability POST: an array of articles, each holding an array of
 * warehouse name and count pairs.
 */
namespace SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO.Models
{
    public class ArticleRequestModel
    {
        public Article[] articles { get; set; }
    }

    public class Article
    {
        public string motonetNumber { get; set; }
        public Warehouse[] warehouses { get; set; }
       
    }

    public class Warehouse
    {
        public int count { get; set; }
        public string warehouse { get; set; }
    }
}
