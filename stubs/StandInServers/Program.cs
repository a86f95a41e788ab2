// Starts every stand-in server on loopback and keeps them running until Enter or end of input.
using System;
using System.Threading;

namespace StandInServers
{
    public static class Program
    {
        public static void Main()
        {
            Serwery.Uruchom();
            Console.WriteLine("Serwery zastępcze działają pod " + Serwery.AdresWS + ". Enter kończy.");
            if (Console.ReadLine() == null)
                Thread.Sleep(Timeout.Infinite);
            Serwery.Zatrzymaj();
        }
    }
}
