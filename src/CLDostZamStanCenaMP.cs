/*
 * Talks to the supplier web service for the MP variant. It orders goods, confirms orders, reads
 * stock and prices, fetches order details and checks one contractor flag. Each public call gets a
 * client from ZwrocWS, sends the Fiks and Motonet values held by the base class, and turns the
 * returned string array into a StanCenaZamOdpowiedz. Every array is checked the same way: an empty
 * array gives an empty answer, a first line containing "autoryzacji" sets Autoryzacja to false,
 * and a first line with a '|' that starts with Z or D sets Blokada. The lines are then split on
 * '|' by one of two private parsers, chosen by Blokada and by the calling method.
 */
using SelroTro.Ogolne;
using SelroTro.UslugiZewnetrzne.WSMotoKlientRef;
using SelroTro.Zwrotnica;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne
{
    /// <summary>
    /// Adds no fields to CLDostawcaMP, so calls on one instance do not depend on each other.
    /// </summary>
    public class CLDostZamStanCenaMP : CLDostawcaMP, IDostawcaZamStanCena
    {

        /// <summary>
        /// The two service addresses and the credentials go straight to the base class; nothing
        /// else is set up here.
        /// </summary>
        public CLDostZamStanCenaMP(string adresWS1, string adresWS2, string fiks, string motonet, string pin)
            : base(adresWS1, adresWS2, fiks, motonet, pin)
        {

        }

      
        /// <summary>
        /// zamówienie towaru
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="lista"></param>
        /// <param name="nr_przekierowanego"></param>
        /// <returns>guid,stan_cena_rabat_vat_z;</returns>
        public StanCenaZamOdpowiedz ZamowTowary(string guid, string[] lista, string nr_przekierowanego, out ZamSzczegolyOdpowiedz zamowienieSzczegolyOdp)
        {
            // This is the interface entry point. It always uses the MP line layout and then
            // fetches the order details for the given guid.
            return ZamowTowary(guid, lista, nr_przekierowanego, true, out zamowienieSzczegolyOdp);
        }

        /// <summary>
        /// Używane tylko w GP zamowienie towarów dla niezanych klientow nie używa guindow bo biore je z apki
        /// </summary>
        /// <param name="lista"></param>
        /// <param name="nr_przekierowanego"></param>
        /// <returns></returns>
        public StanCenaZamOdpowiedz ZamowTowaryGP(string[] lista, string nr_przekierowanego)
        {
            string guid = "";
            ZamSzczegolyOdpowiedz zamowienieSzczegolyOdp;
            // Passing false selects the longer line layout with the extra MP quantity and skips
            // the detail fetch, so the empty guid is never sent.
            return ZamowTowary(guid, lista, nr_przekierowanego, false, out zamowienieSzczegolyOdp);
        }

        /// <summary>
        /// The result starts with an empty item array and an empty details object. Callers
        /// therefore get non-null values on every return, including early exits and errors.
        /// </summary>
        private StanCenaZamOdpowiedz ZamowTowary(string guid, string[] lista, string nr_przekierowanego, bool mp, out ZamSzczegolyOdpowiedz szczegolyZamowienia)
        {
            StanCenaZamOdpowiedz stanCenaZam = new StanCenaZamOdpowiedz
            {
                ListaStanCenaZam = new StanCenaZam[] { }
            };
            szczegolyZamowienia = new ZamSzczegolyOdpowiedz();
            bool brakAutoryzacji = false;
            try
            {
                string[] odp = ZwrocWS().ZamowTowaryPB(Fiks, Motonet, lista, nr_przekierowanego, out brakAutoryzacji);

                // The length check must come before any odp[0] access. A null array throws here,
                // and the catch below handles it.
                if (odp.Length == 0)
                {
                    return stanCenaZam;
                }
                // A failed authorization is reported as text: a first line containing
                // "autoryzacji" turns the whole answer into an empty list with Autoryzacja set to
                // false.
                if (odp[0].IndexOf("autoryzacji") != -1)
                {
                    stanCenaZam.Autoryzacja = false;
                    return stanCenaZam;
                }

                List<StanCenaZam> listaStanCenaRabat = new List<StanCenaZam>();


                // Only the first line decides the block state. For example, "Z|..." gives Blokada
                // "Z", while a first line starting with a digit leaves Blokada untouched.
                if (odp[0].IndexOf('|') != -1) //pierwszym znakiem nie powinno być liczba lista blokad musi mieć jeden z tych znaków ZDO
                {
                    if (odp[0][0] == 'Z' || odp[0][0] == 'D')
                    {
                        stanCenaZam.Blokada = odp[0][0].ToString();
                    }
                }


                // Every line is parsed, including the first. Blokada is passed along so that a
                // blocked answer is read in the stock-price layout instead of the order layout.
                foreach (string linia in odp)
                {
                    listaStanCenaRabat.Add(OdczytajOdpowiedzZamowienie(linia, mp, stanCenaZam.Blokada));
                }
                stanCenaZam.ListaStanCenaZam = listaStanCenaRabat.ToArray();
                // Details are fetched only after all lines are parsed. That call catches its own
                // errors, so a failure there leaves the parsed items in place.
                if (mp)
                { 
                //szczegoly z guid
                  szczegolyZamowienia = ZwrocSzczegolyZamowienia(Fiks, Motonet, guid);        
            }
            }
            catch (Exception e)
            {
                // Errors are logged and put into Blad instead of being rethrown. ListaStanCenaZam
                // keeps its empty array if parsing failed before the list was assigned.
                ZWInne bledy = new ZWInne();
                bledy.ZapiszBlad("ZamowTowary", "", e);
                stanCenaZam.Blad = e.Message;
            }
            return stanCenaZam;
        }

        /// <summary>
        /// Parses one order line, and an empty line gives a default StanCenaZam. With mp true the
        /// fields are retail price, contractor price, VAT rate, ordered quantity and sellable
        /// quantity, followed by four optional replacement fields. With mp false an MP ordered
        /// quantity comes after the ordered quantity and the next field is skipped. Example with mp
        /// true: "12.00|10.00|100.00|8.00|1|2|3|4|5" fills the five numbers from 12.00 to 1, and 2,
        /// 3, 4 and 5 become the replacement number, prefix, index and name.
        /// </summary>
        private static StanCenaZam OdczytajOdpowiedzZamowienie(string linia, bool mp, string blokada)
        {
            StanCenaZam towarStanCenaRabat = new StanCenaZam();
            //Odp = "12.00|10.00|100.00|8.00|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16";

            if (linia != "")
            {

                // Any blokada other than an empty string hands the whole line to the stock-price
                // parser, so the mp layout does not apply to blocked answers.
                if (blokada != "")
                    return OdczytajOdpowiedzStanCena(linia);


                // A line with fewer fields than the layout needs throws IndexOutOfRangeException.
                // The catch in the calling method turns it into Blad.
                string[] wyraz = linia.Split('|');

                int i = 0;
                towarStanCenaRabat.CenaDetaliczna = wyraz[i].ToDecimal();
                i++;
                towarStanCenaRabat.CenaKontrahent = wyraz[i].ToDecimal();
                i++;
                towarStanCenaRabat.StawkaVat = wyraz[i].ToDecimal();
                i++;
                towarStanCenaRabat.IloscZamowiona = wyraz[i].ToDecimal();
                i++;
                // At this point i is 4. The MP quantity takes field 4, field 5 is skipped, and the
                // sellable quantity moves to field 6.
                if (!mp)
                {
                    towarStanCenaRabat.IloscZamowionaMP = wyraz[i].ToDecimal();
                    i++;
                    i++;
                }

                towarStanCenaRabat.IloscSprzedazna = wyraz[i].ToDecimal();
                i++;


                //NrMotonet, PrefiksTowaru, IndeksTowaru, Nazwa
                towarStanCenaRabat.NrMotonetZast = "";
                towarStanCenaRabat.PrefiksZast = "";
                towarStanCenaRabat.IndeksZast = "";
                towarStanCenaRabat.NazwaZast = "";
                // The replacement fields are all or nothing; a line with only some of them, or with
                // a trailing separator, keeps them empty.
                if (wyraz.Length > i + 3)
                {
                    towarStanCenaRabat.NrMotonetZast = wyraz[i];
                    i++;
                    towarStanCenaRabat.PrefiksZast = wyraz[i];
                    i++;
                    towarStanCenaRabat.IndeksZast = wyraz[i];
                    i++;
                    towarStanCenaRabat.NazwaZast = wyraz[i];

                }
            }
            return towarStanCenaRabat;
        }

        /// <summary>
        /// Reads the order stored under guid and copies each service-reference ArtykulOdpowiedz
        /// into the local model of the same name, together with its status and availability
        /// entries. A null answer or an empty article list returns an empty object with no Guid
        /// set. Errors are logged under the "ZamowTowary" label and not rethrown, so the caller
        /// gets the articles copied before the failure.
        /// </summary>
        public ZamSzczegolyOdpowiedz ZwrocSzczegolyZamowienia(string fiks, string nrMotonet, string guid)
        {
            ZamSzczegolyOdpowiedz zamowienieOdpDane = new ZamSzczegolyOdpowiedz();
            try
            {
                var odp = ZwrocWS().ZwrocSzczegolyZamowieniaModel(fiks, nrMotonet, guid);
                if (odp == null || odp.listaArtykulow == null || odp.listaArtykulow.Length == 0)
                {
                    return zamowienieOdpDane;
                }

                foreach (WSMotoKlientRef.ArtykulOdpowiedz artykulOdp in odp.listaArtykulow)
                {
                    // Guid is set only inside the loop, so an answer without articles leaves it
                    // unset.
                    zamowienieOdpDane.Guid = guid;
                    ArtykulOdpowiedz artykulOdpTmp = new ArtykulOdpowiedz
                    {
                        CenaDetaliczna = artykulOdp.CenaDetaliczna,
                        CenaKlienta = artykulOdp.CenaKlienta,
                        Ilosc = artykulOdp.Ilosc,
                        PrefiksIndeks = artykulOdp.PrefiksIndeks,
                        PrefiksIndeksZastepnik = artykulOdp.PrefiksIndeksZastepnik,
                        StawkaVat = artykulOdp.StawkaVat,
                    };

                    // A missing status becomes a default StatusArtykuluModel, so StatusArtykulu is
                    // never null on the copied article.
                    if (artykulOdp.StatusArtykulu != null)
                    {
                        artykulOdpTmp.StatusArtykulu = new StatusArtykuluModel()
                        {
                            CzyAktywny = artykulOdp.StatusArtykulu.Aktywny,
                            CzyIstnieje = artykulOdp.StatusArtykulu.Istnieje
                        };
                    }
                    else
                    {
                        artykulOdpTmp.StatusArtykulu = new StatusArtykuluModel();
                    }
                    // An article without availability gets an empty list.
                    foreach (var item in artykulOdp.Dostepnosc ?? new Dostepnosc[0])
                    {
                        artykulOdpTmp.Dostepnosc.Add(new ArtykulDostepnoscModel()
                        {
                            Ilosc = item.Ilosc,
                            MagazynZrodlowyNazwa = item.MagazynZrodlowyNazwa,
                            Centrala = item.Centrala
                        });
                    }
                    zamowienieOdpDane.listaArtykulow.Add(artykulOdpTmp);
                }
            }
            catch(Exception ex)
            {
                var bledy = new ZWInne();
                bledy.ZapiszBlad("ZamowTowary", "", ex);
            }
           
            return zamowienieOdpDane;
        }

        /// <summary>
        /// Driger wysyłający klintowi zamowienie
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public StanCenaZamOdpowiedz PotwierdzZamowienie(string guid)
        {
            // Uses the same checks and parsing as the order path, but always with the MP layout
            // and with no detail fetch. Errors are logged under "PotwierdzZamowienie" and returned
            // in Blad.
            StanCenaZamOdpowiedz stanCenaZam = new StanCenaZamOdpowiedz
            {
                ListaStanCenaZam = new StanCenaZam[] { }
            };
            try
            {
                string[] odp = ZwrocWS().PotwierdzZamowienie(Fiks, Motonet, guid);

                if (odp.Length == 0)
                {
                    return stanCenaZam;
                }
                if (odp[0].IndexOf("autoryzacji") != -1)
                {
                    stanCenaZam.Autoryzacja = false;
                    return stanCenaZam;
                }

                List<StanCenaZam> listaStanCenaRabat = new List<StanCenaZam>();


                if (odp[0].IndexOf('|') != -1) //pierwszym znakiem nie powinno być liczba lista blokad musi mieć jeden z tych znaków ZDO
                {
                    if (odp[0][0] == 'Z' || odp[0][0] == 'D')
                    {
                        stanCenaZam.Blokada = odp[0][0].ToString();
                    }
                }


                foreach (string linia in odp)
                {
                    listaStanCenaRabat.Add(OdczytajOdpowiedzZamowienie(linia, true, stanCenaZam.Blokada));
                }
                stanCenaZam.ListaStanCenaZam = listaStanCenaRabat.ToArray();

            }
            catch (Exception e)
            {
                ZWInne bledy = new ZWInne();
                bledy.ZapiszBlad("PotwierdzZamowienie", "", e);
                stanCenaZam.Blad = e.Message;
            }
            return stanCenaZam;
        }

        /// <summary>
        /// stara wersja zwracania stanu i ceny towarów
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        public StanCenaZamOdpowiedz ZwrocStanCenyOld(string[] lista)
        {
            // Reads stock and prices through the ZwrocStanCeny service method and parses every
            // line with OdczytajOdpowiedzStanCena. Unlike the order methods, any failure is logged
            // and rethrown as a new Exception with a fixed connection message, so the original
            // exception appears only in the log.
            StanCenaZamOdpowiedz stanCenaZam = new StanCenaZamOdpowiedz
            {
                ListaStanCenaZam = new StanCenaZam[] { }
            };
            List<StanCenaZam> listaStanCenaZam = new List<StanCenaZam>();
            string[] odp = null;
            // ZwrocWS is called outside the try, so an exception from it is neither logged nor
            // wrapped.
            var ws = ZwrocWS();

            try
            {
                odp = ws.ZwrocStanCeny(Fiks, Motonet, lista);
                if (odp.Length == 0)
                {
                    return stanCenaZam;
                }
                if (odp[0].IndexOf("autoryzacji") != -1)
                {
                    stanCenaZam.Autoryzacja = false;
                    return stanCenaZam;
                }

                if (odp[0].IndexOf('|') != -1) //pierwszym znakiem nie powinno być liczba lista blokad musi mieć jeden z tych znaków ZDO
                {
                    if (odp[0][0] == 'Z' || odp[0][0] == 'D')
                    {
                        stanCenaZam.Blokada = odp[0][0].ToString();
                    }
                }

                foreach (string linia in odp)
                {
                    listaStanCenaZam.Add(OdczytajOdpowiedzStanCena(linia));
                }
            }
            catch (Exception e)
            {
                ZWInne bledy = new ZWInne();
                bledy.ZapiszBlad("ZwrocStanCeny", "Błąd połaczenia z serwerem", e);
                throw new Exception("Błąd połaczenia z serwerem");
            }

            // The list is copied only after the try, so the early returns above keep the empty
            // array.
            stanCenaZam.ListaStanCenaZam = listaStanCenaZam.ToArray();
            return stanCenaZam;
        }

        /// <summary>
        /// nowa uproszczona metoda (03/07/2016) bez multihurtowni istotniej dla  poprwnosci rozców z funkcjonalnoscia mobilne kitnet
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        public StanCenaZamOdpowiedz ZwrocStanCeny(string[] lista)
        {
            // Matches ZwrocStanCenyOld except that it calls ZwrocStanCenyDostepnoscWiecej. Its
            // lines are parsed with the same layout.
            StanCenaZamOdpowiedz stanCenaZam = new StanCenaZamOdpowiedz
            {
                ListaStanCenaZam = new StanCenaZam[] { }
            };
            List<StanCenaZam> listaStanCenaZam = new List<StanCenaZam>();
            string[] odp = null;
            var ws = ZwrocWS();

            try
            {
                odp = ws.ZwrocStanCenyDostepnoscWiecej(Fiks, Motonet, lista);
                if (odp.Length == 0)
                {
                    return stanCenaZam;
                }
                if (odp[0].IndexOf("autoryzacji") != -1)
                {
                    stanCenaZam.Autoryzacja = false;
                    return stanCenaZam;
                }

                if (odp[0].IndexOf('|') != -1) //pierwszym znakiem nie powinno być liczba lista blokad musi mieć jeden z tych znaków ZDO
                {
                    if (odp[0][0] == 'Z' || odp[0][0] == 'D')
                    {
                        stanCenaZam.Blokada = odp[0][0].ToString();
                    }
                }

                foreach (string linia in odp)
                {
                    listaStanCenaZam.Add(OdczytajOdpowiedzStanCena(linia));
                }
            }
            catch (Exception e)
            {
                ZWInne bledy = new ZWInne();
                bledy.ZapiszBlad("ZwrocStanCeny", "Błąd połaczenia z serwerem", e);
                throw new Exception("Błąd połaczenia z serwerem");
            }

            stanCenaZam.ListaStanCenaZam = listaStanCenaZam.ToArray();
            return stanCenaZam;
        }


        /// <summary>
        /// Parses one stock-price line: stock, extra stock, retail price, contractor price and VAT
        /// rate, followed by four optional replacement fields. When the first field passes
        /// ContainsAny("Z|D"), it is taken as a block marker and every later field shifts right by
        /// one. An empty line gives a default StanCenaZam.
        /// </summary>
        private static StanCenaZam OdczytajOdpowiedzStanCena(string linia)
        {
            StanCenaZam towarStanCenaRabat = new StanCenaZam();
            //Odp = "12.00|10.00|100.00|8.00|";
            if (linia != "")
            {
                string[] wyraz = linia.Split('|');
                int i = 0;
                if (wyraz[0].ContainsAny("Z|D"))
                {
                    i = 1;
                }

                towarStanCenaRabat.Stan = wyraz[i].ToDecimal();
                i++;
                towarStanCenaRabat.StanDodatkowy = wyraz[i].ToDecimal();
                i++;
                towarStanCenaRabat.CenaDetaliczna = wyraz[i].ToDecimal();
                i++;
                towarStanCenaRabat.CenaKontrahent = wyraz[i].ToDecimal();
                i++;
                towarStanCenaRabat.StawkaVat = wyraz[i].ToDecimal();
                i++;


                //NrMotonet, PrefiksTowaru, IndeksTowaru, Nazwa
                towarStanCenaRabat.NrMotonetZast = "";
                towarStanCenaRabat.PrefiksZast = "";
                towarStanCenaRabat.IndeksZast = "";
                towarStanCenaRabat.NazwaZast = "";
                // Without a marker, i is 5 here, so replacement data needs at least 9 fields. With
                // a marker, i is 6 and 10 fields are needed. Incomplete replacement data is
                // ignored, as in the order parser.
                if (wyraz.Length > i + 3)
                {
                    towarStanCenaRabat.NrMotonetZast = wyraz[i];
                    i++;
                    towarStanCenaRabat.PrefiksZast = wyraz[i];
                    i++;
                    towarStanCenaRabat.IndeksZast = wyraz[i];
                    i++;
                    towarStanCenaRabat.NazwaZast = wyraz[i];

                }
            }
            return towarStanCenaRabat;
        }

        /// <summary>
        /// jeżeli klient ma dodatkowe stany wykorzystuje to do pisana uprawnień
        /// </summary>
        /// <param name="fiks"></param>
        /// <param name="nrMotonet"></param>
        /// <returns></returns>
        public bool CzyKlientMaDodatkoweStany(string fiks, string nrMotonet)
        {
            try
            {

                // Field 10 of the contractor info is the extra-warehouse flag (T/N). A short
                // answer or a failed call means false.
                return ZwrocWS().ZwrocInformacjeKontrahenta(fiks, nrMotonet).Split('|').ElementAtOrDefault(10) == "T";

            }
            catch (Exception e)
            {
                ZWInne bledy = new ZWInne();
                bledy.ZapiszBlad("CzyKlientMaDodatkoweStany", "", e);
                return false;
            }
        }
    }

}
