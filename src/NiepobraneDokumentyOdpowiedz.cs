/*
 * An answer listing documents not yet fetched, with Blad empty and Autoryzacja true by default.
 */
namespace SelroTro.UslugiZewnetrzne
{
	public class NiepobraneDokumentyOdpowiedz
	{
        public string Blad { get; set; } = "";
        public bool Autoryzacja { get; set; } = true;
        public NiepobranyDokument[] Dokumenty { get; set; }
	}
}
