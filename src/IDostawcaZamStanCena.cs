/*
 * Contract for ordering goods by a guid and an item list, with the order details as an out value,
 * confirming that order, and querying stock and prices.
 */
namespace SelroTro.UslugiZewnetrzne
{
    public interface IDostawcaZamStanCena
    {
        StanCenaZamOdpowiedz ZamowTowary(string guid, string[] lista, string nr_przekierowanego, out ZamSzczegolyOdpowiedz zamowienieSzczegolyOdp);
        StanCenaZamOdpowiedz PotwierdzZamowienie(string guid);
        StanCenaZamOdpowiedz ZwrocStanCeny(string[] lista);
    }
}
