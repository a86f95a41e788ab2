/*
 * Models an order-details response: a Guid string plus a list of articles. Each article holds its
 * status flags, prefix-index codes, an integer quantity, retail and client prices, a VAT rate and
 * a list of availability entries per source warehouse. Both constructors create empty lists, so a
 * freshly built response or article can be appended to without a null check.
 */
using System;
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne
{
    public class ZamSzczegolyOdpowiedz
    {
        public string Guid { get; set; }

        public List<ArtykulOdpowiedz> listaArtykulow { get; set; }

        public ZamSzczegolyOdpowiedz()
        {
            listaArtykulow = new List<ArtykulOdpowiedz>();
        }
    }

    public class ArtykulOdpowiedz
    {
        public StatusArtykuluModel StatusArtykulu { get; set; }

        public string PrefiksIndeks { get; set; }

        public string PrefiksIndeksZastepnik { get; set; }

        public int Ilosc { get; set; }

        public decimal CenaDetaliczna { get; set; }

        public decimal CenaKlienta { get; set; }

        public decimal StawkaVat { get; set; }

        public List<ArtykulDostepnoscModel> Dostepnosc { get; set; }

        public ArtykulOdpowiedz()
        {
            Dostepnosc = new List<ArtykulDostepnoscModel>();
        }
    }

    public class StatusArtykuluModel
    {
        public bool CzyAktywny { get; set; }

        public bool CzyIstnieje { get; set; }
    }

    public class ArtykulDostepnoscModel
    {
        public int Ilosc { get; set; }

        public string MagazynZrodlowyNazwa { get; set; }

        public bool Centrala { get; set; }
    }

}
