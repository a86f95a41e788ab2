// Stand-in for the DDE side of the parts-catalogue program: service "mcserwer", topics
// "komunikat" and "ustawienia"; it records each command it gets as "topic|command".
using System.Collections.Generic;
using NDde.Server;

namespace StandInServers
{
    public class SerwerKatalogu : DdeServer
    {
        public List<string> Polecenia { get; } = new List<string>();

        public SerwerKatalogu() : base("mcserwer")
        {
        }

        protected override void OnExecute(string topic, string command)
        {
            lock (Polecenia)
                Polecenia.Add(topic + "|" + command);
        }
    }
}
