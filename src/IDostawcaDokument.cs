/*
 * Contract for a document supplier: list documents not yet fetched, confirm receipt by number, and
 * read document lines and article data.
 */
namespace SelroTro.UslugiZewnetrzne
{
    public interface IDostawcaDokument
    {
        NiepobraneDokumentyOdpowiedz ZwrocNiepobraneDokumenty();
        void PotwierdzenieOdbioruDokumentu(string numer);
        PozycjeDokumentuOdpowiedz ZwrocPozycjeDokumentu(int doksp_id);
        DaneArtykulu ZwrocDaneArtykulu(string nr_motonet);
    }
}
