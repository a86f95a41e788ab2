/*
 * Has the same nested shape as the availability request, plus a change date on each article. It is
 * sent as the JSON body of SetArticlesQuantity.
 */
using System;

namespace SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCOGuid.Models
{
    public class ArticleGuidRequestModel
    {
        public Article[] articles { get; set; }
    }

    public class Article
    {
        public string motonetNumber { get; set; }
        public DateTime changeDate { get; set; }
        public Warehouse[] warehouses { get; set; }
    }

    public class Warehouse
    {
        public int count { get; set; }
        public string warehouse { get; set; }
    }
}
