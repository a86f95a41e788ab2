/*
 * Wraps an array of document items with an error text, empty by default, and an authorization
 * flag, true by default.
 */
namespace SelroTro.UslugiZewnetrzne
{
    
    public class PozycjeDokumentuOdpowiedz
    {
        public PozycjaDokumentu[] Pozycje { get; set; }

        public string Blad { get; set; } = "";

        public bool Autoryzacja { get; set; } = true;
    }
}
