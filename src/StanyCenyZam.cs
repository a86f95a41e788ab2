
/*
 * Defines a stock, price and ordered-quantity record and a response that wraps an array of those
 * records with an error text, an authorization flag and a block text. Every number starts at zero
 * and every string starts empty, so unset scalar fields never read as null.
 */
namespace SelroTro.UslugiZewnetrzne
{
    public class StanCenaZam
    {
        public decimal Stan { get; set; } = 0;
        public decimal StanDodatkowy { get; set; } = 0;
        public decimal CenaDetaliczna { get; set; } = 0;
        public decimal CenaKontrahent { get; set; } = 0;
        public decimal StawkaVat { get; set; } = 0;
        public decimal IloscZamowiona { get; set; } = 0;
        public decimal IloscZamowionaMP { get; set; } = 0;
        public decimal IloscSprzedazna { get; set; } = 0;
        public string NrMotonetZast { get; set; } = "";
        public string PrefiksZast { get; set; } = "";
        public string IndeksZast { get; set; } = "";
        public string NazwaZast { get; set; } = "";
        public string NrMotonet { get; set; } = "";
    }

    public class StanCenaZamOdpowiedz
    {
        /// <summary>
        /// Unlike the other members, this array has no initializer, so it is null until something
        /// assigns it.
        /// </summary>
        public StanCenaZam[] ListaStanCenaZam { get; set; }

        public string Blad { get; set; } = "";
        
        public bool Autoryzacja { get; set; } = true;

        public string Blokada { get; set; } = "";
    }
}
