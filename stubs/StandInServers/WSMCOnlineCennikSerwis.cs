// Stand-in for the supplier's price-list service WSMCOnlineCennik.asmx: stores uploaded price
// lists and offers per contractor, in packages, and a log of each finished upload.
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace StandInServers
{
    [ServiceContract(Namespace = Ns.N)]
    public interface IWSMCOnlineCennik
    {
        [OperationContract(Action = Ns.N + "AktualizujCennikPaczkiNowa"), XmlSerializerFormat]
        int AktualizujCennikPaczkiNowa(string motonet, string fiks, string[] cennikOferta, bool czyCennik, int poczKoniec, string naglowek, out int ileWierszyDodano);
        [OperationContract(Action = Ns.N + "OdczytajLogwaluta"), XmlSerializerFormat]
        int OdczytajLogwaluta(string motonet, string fiks, bool czyCennik, out int nrWaluty);
        [OperationContract(Action = Ns.N + "ZapiszLog"), XmlSerializerFormat]
        void ZapiszLog(string motonet, string fiks, bool czyCennik);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class WSMCOnlineCennikSerwis : IWSMCOnlineCennik
    {
        private static string Klucz(string motonet, string fiks, bool czyCennik) => $"{motonet}|{fiks}|{(czyCennik ? "C" : "O")}";

        /// <summary>
        /// poczKoniec 0 starts a new list (the header is its first row), any other value adds a
        /// package to it. Gives the rows stored so far, or -1 for an unknown contractor.
        /// </summary>
        public int AktualizujCennikPaczkiNowa(string motonet, string fiks, string[] cennikOferta, bool czyCennik, int poczKoniec, string naglowek, out int ileWierszyDodano)
        {
            ileWierszyDodano = 0;
            if (Dane.Kontrahent(fiks, motonet) == null)
                return -1;
            var klucz = Klucz(motonet, fiks, czyCennik);
            if (poczKoniec == 0 || !Dane.Cenniki.ContainsKey(klucz))
                Dane.Cenniki[klucz] = new List<string> { naglowek };
            var wiersze = cennikOferta.Where(w => !string.IsNullOrWhiteSpace(w)).ToList();
            Dane.Cenniki[klucz].AddRange(wiersze);
            ileWierszyDodano = wiersze.Count;
            return Dane.Cenniki[klucz].Count - 1;
        }

        /// <summary>Gives the rows logged by the last ZapiszLog (0 when none, -1 for an unknown contractor) and the contractor's currency.</summary>
        public int OdczytajLogwaluta(string motonet, string fiks, bool czyCennik, out int nrWaluty)
        {
            var k = Dane.Kontrahent(fiks, motonet);
            nrWaluty = k?.NrWaluty ?? 0;
            if (k == null)
                return -1;
            return Dane.LogiCennikow.TryGetValue(Klucz(motonet, fiks, czyCennik), out var wiersze) ? wiersze : 0;
        }

        public void ZapiszLog(string motonet, string fiks, bool czyCennik)
        {
            if (Dane.Kontrahent(fiks, motonet) == null)
                throw new FaultException("Brak autoryzacji klienta " + fiks);
            var klucz = Klucz(motonet, fiks, czyCennik);
            Dane.LogiCennikow[klucz] = Dane.Cenniki.TryGetValue(klucz, out var wiersze) ? wiersze.Count - 1 : 0;
        }
    }
}
