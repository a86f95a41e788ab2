/*
 * Describes one document line with price, quantity and VAT percent. Text fields default to empty
 * and OznaczenieVat defaults to "P".
 */
namespace SelroTro.UslugiZewnetrzne
{
	public class PozycjaDokumentu
	{
        public string Prefiks { get; set; } = "";
        public string Indeks { get; set; } = "";
        public string Nazwa { get; set; } = "";
	    public decimal Cena { get; set; }
	    public decimal Ilosc { get; set; }
	    public decimal ProcentVat { get; set; }
        public string OznaczenieVat { get; set; } = "P";
	    public int PozId { get; set; }
	    public int RegId { get; set; }
        public string SPozzrId { get; set; } = "";
    }
}
