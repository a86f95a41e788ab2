/*
 * Reply shapes for the REST client: an error text with an exception id, and a last change date.
 */
using System;

namespace SelroTro.UslugiZewnetrzne.AktualizacjaStanowMCO.Infrastructure
{
    public class ArticleAvailabilityResponse
    {
        public string Error { get; set; }
        public string ExceptionId { get; set; }
    }

    public class LastChangeDateResponse
    {
        public DateTime lastChangeDate { get; set; }
    }
    
}
