/*
 * Carries one article's data from a supplier lookup. Text fields default to empty and Autoryzacja
 * to true, so an untouched instance reads as authorized and without error.
 */
namespace SelroTro.UslugiZewnetrzne
{
	public class DaneArtykulu
	{
	    public bool BrakArtykulu { get; set; }
	    public decimal CenaDetaliczna { get; set; }
	    public int NumerStawkiVatMP { get; set; }
        public int NumerJednostkiMiaryMP { get; set; }
	    public int ArtId { get; set; }
        public string Blad { get; set; } = "";
		public bool Autoryzacja { get; set; } = true;
        public string Prefiks { get; set; } = "";
        public string Indeks { get; set; } = "";
        public string Nazwa { get; set; } = "";
        public string NumerOryginalu { get; set; } = "";
        public string NumerDostawcy { get; set; } = "";
        public string Rodzaj { get; set; } = "";
        public int RegeneracjaId { get; set; }
	}
}
