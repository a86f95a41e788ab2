// Stand-in for NDde, the DDE library: conversations run in process with a server that has
// registered its service name (DDE itself is a Windows message protocol). Only the members this
// library calls, and the server side its stand-in needs.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NDde
{
    public class DdeException : Exception
    {
        public DdeException(string komunikat) : base(komunikat)
        {
        }
    }
}

namespace NDde.Server
{
    public abstract class DdeServer
    {
        internal static readonly Dictionary<string, DdeServer> Zarejestrowane = new Dictionary<string, DdeServer>(StringComparer.OrdinalIgnoreCase);

        protected DdeServer(string service)
        {
            Service = service;
        }

        public string Service { get; }

        public void Register()
        {
            lock (Zarejestrowane)
            {
                if (Zarejestrowane.ContainsKey(Service))
                    throw new DdeException("The service " + Service + " is already registered.");
                Zarejestrowane[Service] = this;
            }
        }

        public void Unregister()
        {
            lock (Zarejestrowane)
                Zarejestrowane.Remove(Service);
        }

        /// <summary>
        /// Takes the topic name, not a DdeConversation, and returns nothing, unlike NDde, whose
        /// virtual OnExecute returns an ExecuteResult.
        /// </summary>
        protected internal abstract void OnExecute(string topic, string command);
    }
}

namespace NDde.Client
{
    public class DdeClient
    {
        private Server.DdeServer _serwer;

        public DdeClient(string service, string topic)
        {
            Service = service;
            Topic = topic;
        }

        public string Service { get; }
        public string Topic { get; }
        public bool IsConnected => _serwer != null;

        public event EventHandler<DdeDisconnectedEventArgs> Disconnected;
        public event EventHandler<DdeAdviseEventArgs> Advise;

        public void Connect()
        {
            lock (Server.DdeServer.Zarejestrowane)
            {
                if (!Server.DdeServer.Zarejestrowane.TryGetValue(Service, out _serwer))
                    throw new DdeException("The client failed to initiate a conversation with " + Service + "|" + Topic + ".");
            }
        }

        public void Disconnect()
        {
            if (_serwer == null)
                throw new DdeException("The client is not connected.");
            _serwer = null;
            Disconnected?.Invoke(this, new DdeDisconnectedEventArgs(false));
        }

        public void Execute(string command, int timeout)
        {
            var serwer = _serwer ?? throw new DdeException("The client is not connected.");
            // An exception thrown by OnExecute reaches the caller wrapped in an
            // AggregateException, and after a timeout the server call keeps running; NDde reports
            // a failed execute as a DdeException.
            if (!Task.Run(() => serwer.OnExecute(Topic, command)).Wait(timeout))
                throw new DdeException("The client timed out waiting for " + Service + ".");
        }

        public void EndExecute(IAsyncResult asyncResult) => ((Task)asyncResult).GetAwaiter().GetResult();
        public void EndPoke(IAsyncResult asyncResult) => ((Task)asyncResult).GetAwaiter().GetResult();
        public byte[] EndRequest(IAsyncResult asyncResult) => ((Task<byte[]>)asyncResult).GetAwaiter().GetResult();
        public void EndStartAdvise(IAsyncResult asyncResult) => ((Task)asyncResult).GetAwaiter().GetResult();
        public void EndStopAdvise(IAsyncResult asyncResult) => ((Task)asyncResult).GetAwaiter().GetResult();
    }

    public class DdeDisconnectedEventArgs : EventArgs
    {
        public DdeDisconnectedEventArgs(bool isServerInitiated)
        {
            IsServerInitiated = isServerInitiated;
        }

        public bool IsServerInitiated { get; }
    }

    public class DdeAdviseEventArgs : EventArgs
    {
        public string Item { get; set; }
        public string Text { get; set; }
    }
}
