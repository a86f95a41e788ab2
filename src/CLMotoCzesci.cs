/*
 * Drives a separately installed desktop application over DDE on the "mcserwer" service.
 * Installation is judged by the SciezkaMC value under the local-machine SelroTroPL registry key,
 * and a running instance by a process named motoczesci. Uruchom starts the executable from
 * lokalizacjaMC, which only the LokalizacjaMC setter or the saMotoCzesci getter fills. Messages go
 * out on a reusable client, while mode changes open a short-lived client on the "ustawienia"
 * topic, and failures are recorded in NumerBledu and KomunikatBledu.
 */
using SelroTro.Ogolne;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Xml.Serialization;


namespace SelroTro.UslugiZewnetrzne
{
    public class CLMotoCzesci
    {
        /// <summary>
        /// Each name is sent as text through ToString to the "ustawienia" topic.
        /// </summary>
        public enum TRYB { ROZLACZONY, JEDNOSTRONNY, DWUSTRONNY };
        private CLKomunikaty Teksty;
        private CLKlientDDE klient;

        private int _nr_bledu = 0;
        public int NumerBledu
        {
            get
            {
                return _nr_bledu;
            }
        }

        private string _kom_bledu = "";
        public string KomunikatBledu
        {
            get
            {
                return _kom_bledu;
            }
        }

        private string lokalizacjaMC;
        public string LokalizacjaMC
        {
            get
            {
                return lokalizacjaMC;
            }
            set
            {
                lokalizacjaMC = value;
            }
        }


        bool SaMotoCzesci { get; set; }

        /// <summary>
        /// The getter does not read SaMotoCzesci. Each read rechecks the registry and the process
        /// list and may update lokalizacjaMC, while the setter only stores into SaMotoCzesci.
        /// </summary>
        public bool saMotoCzesci
        {
            get
            {
                return SprawdUruchomioneMotoczesci();
            }
            set
            {
                SaMotoCzesci = value;
            }
        }

        public CLMotoCzesci(CLKomunikaty teksty)
        {
            Teksty = teksty;
            klient = new CLKlientDDE("mcserwer", "komunikat");
        }

        /// <summary>
        /// Returns false without scanning processes when the key or the SciezkaMC value is missing.
        /// Otherwise it stores the path and looks for a process whose lowercased name equals
        /// "motoczesci".
        /// </summary>
        private bool SprawdUruchomioneMotoczesci()
        {
            bool motoczesci = false;
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SelroTroPL", false);

            if (key == null)
            {
                return false;
            }
            else
            {
                object lm = key.GetValue("SciezkaMC", null);
                key.Close();
                if (lm == null)
                    return false;
                else
                    lokalizacjaMC = lm.ToString();

                foreach (Process p in Process.GetProcesses())
                {
                    if (p.ProcessName.ToLower() == "motoczesci")
                    {
                        motoczesci = true;
                        break;
                    }
                }
            }
            return motoczesci;
        }

        /// <summary>
        /// Disconnects the current client and replaces it with a new one on the given topic. A
        /// failed connect is swallowed and only recorded with error number 0, so callers learn of
        /// it only when a later call fails.
        /// </summary>
        public void Polacz(string topic)
        {
            try
            {
                Rozlacz();
                klient = new CLKlientDDE("mcserwer", topic);
                klient.Connect();
            }
            catch (Exception)
            {
                _nr_bledu = 0;
                _kom_bledu = "Błąd połączenia z aplikacja MotoCzęści";
            }
        }

        /// <summary>
        /// Reconnects on the "komunikat" topic when the client is not connected, then sends the
        /// text as a DDE execute with a 10000 ms timeout. Because Polacz swallows a failed connect,
        /// the Execute call is what throws in that case; the error gets number 1 and is rethrown.
        /// </summary>
        public void WyslijDoMC(string motonet)
        {
            try
            {
                if (!klient.IsConnected)
                    Polacz("komunikat");
                klient.Execute(motonet, 10000);
            }
            catch (Exception)
            {
                _nr_bledu = 1;
                _kom_bledu = "Błąd komunikacji z aplikacją MotoCzęści";
                throw;
            }
        }

        /// <summary>
        /// Uses a separate client so that the message client and its topic are left untouched. It
        /// disconnects on both paths, and an error gets number 1 without being rethrown.
        /// </summary>
        public void UstawTryb(TRYB _tryb)
        {
            CLKlientDDE klientUstawienia = null;
            try
            {
                klientUstawienia = new CLKlientDDE("mcserwer", "ustawienia");
                klientUstawienia.Connect();
                string tryb = _tryb.ToString();
                klientUstawienia.Execute(tryb, 10000);
                klientUstawienia.Disconnect();
            }
            catch (Exception)
            {
                _nr_bledu = 1;
                _kom_bledu = "Błąd komunikacji z aplikacją MotoCzęści";
                if (klientUstawienia != null && klientUstawienia.IsConnected)
                    klientUstawienia.Disconnect();
            }

        }

        /// <summary>
        /// Not connected maps to ROZLACZONY whatever wybor is. Connected maps wybor true to
        /// JEDNOSTRONNY and false to DWUSTRONNY.
        /// </summary>
        public void UstawTrybMC(bool polaczono, bool wybor)
        {
            TRYB tryb;
            if (!polaczono)
                tryb = TRYB.ROZLACZONY;
            else
                if (wybor)
                tryb = TRYB.JEDNOSTRONNY;
            else
                tryb = TRYB.DWUSTRONNY;
            UstawTryb(tryb);
        }

        /// <summary>
        /// Checks only that the registry value exists. Unlike the saMotoCzesci getter, it neither
        /// stores the path nor looks at processes.
        /// </summary>
        public static bool SprawdzInstalacjeMC()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SelroTroPL", false))
            {
                if (key == null)
                    return false;

                if (key.GetValue("SciezkaMC", null) == null)
                    return false;
            }

            return true;
        }

        public void Uruchom()
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("motoczesci.exe");
                psi.WorkingDirectory = lokalizacjaMC;
                Process.Start(psi);
            }
            catch (Exception)
            {
                // Error number 2 marks a start failure, and the exception is rethrown after it is
                // recorded.
                _nr_bledu = 2;
                _kom_bledu = "Błąd uruchomienia programu MotoCzesci";
                throw;
            }
        }

        /// <summary>
        /// Disconnects only a connected client. Polacz calls this before it replaces the client.
        /// </summary>
        public void Rozlacz()
        {
            if (klient.IsConnected)
                klient.Disconnect();
        }
    }


}
