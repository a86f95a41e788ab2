// A short example: a stock query and an order with its details, against the supplier's web
// service at the address in App.config (the stand-in of stubs/StandInServers, see README.md).
using System;
using System.Configuration;
using SelroTro.UslugiZewnetrzne;

public static class Przyklad
{
    public static void Main()
    {
        var adres = ConfigurationManager.AppSettings["AdresWS"];
        var dostawca = new CLDostZamStanCenaMP(adres, adres, "F100", "M100", "1111");

        var stany = dostawca.ZwrocStanCeny(new[] { "FO100200", "KL500600" });
        foreach (var pozycja in stany.ListaStanCenaZam)
            Console.WriteLine($"stan {pozycja.Stan} (+{pozycja.StanDodatkowy}), cena {pozycja.CenaKontrahent}, zastępnik {pozycja.NrMotonetZast}");

        var guid = Guid.NewGuid().ToString();
        var zamowienie = dostawca.ZamowTowary(guid, new[] { "FO100200|2", "GUID|" + guid }, "", out var szczegoly);
        Console.WriteLine($"zamówiono {zamowienie.ListaStanCenaZam[0].IloscZamowiona} szt., błąd: '{zamowienie.Blad}'");
        foreach (var artykul in szczegoly.listaArtykulow)
            foreach (var dostepnosc in artykul.Dostepnosc)
                Console.WriteLine($"{artykul.PrefiksIndeks}: {dostepnosc.Ilosc} szt. z {dostepnosc.MagazynZrodlowyNazwa}");
    }
}
