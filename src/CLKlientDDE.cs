/*
 * Wraps an NDde DdeClient for a given service and topic and subscribes handlers with empty bodies
 * to its Disconnected and Advise events. The static completion methods end Execute, Poke, Request,
 * StartAdvise and StopAdvise calls, and each expects the DdeClient to have been passed as the
 * async state.
 */
using System;
using NDde;
using NDde.Client;

namespace SelroTro.UslugiZewnetrzne
{
    public class CLKlientDDE : DdeClient
    {
        #region Constructors

        public CLKlientDDE(string serwis, string topic) : base(serwis, topic)
        {
            // Both events are subscribed in the constructor, so every instance listens from
            // creation even though the handlers do nothing.
            Disconnected += new EventHandler<DdeDisconnectedEventArgs>(OnDisconnected);
            Advise += new EventHandler<DdeAdviseEventArgs>(OnAdvise);
        }

        #endregion

        #region Asynchronous Completion Methods (Client)

        private static void OnExecuteComplete(IAsyncResult ar)
        {
            // This cast succeeds only when the begin call passed the client itself as its state
            // object.
            DdeClient client = (DdeClient)ar.AsyncState;
            client.EndExecute(ar);
        }

        private static void OnPokeComplete(IAsyncResult ar)
        {
            DdeClient client = (DdeClient)ar.AsyncState;
            client.EndPoke(ar);
        }

        private static void OnRequestComplete(IAsyncResult ar)
        {
            DdeClient client = (DdeClient)ar.AsyncState;
            client.EndRequest(ar);
        }

        private static void OnStartAdviseComplete(IAsyncResult ar)
        {
            DdeClient client = (DdeClient)ar.AsyncState;
            client.EndStartAdvise(ar);
        }

        private static void OnStopAdviseComplete(IAsyncResult ar)
        {
            DdeClient client = (DdeClient)ar.AsyncState;
            client.EndStopAdvise(ar);
        }

        #endregion

        #region Event Handlers


        private static void OnAdvise(object sender, DdeAdviseEventArgs args)
        {
            
        }

        private static void OnDisconnected(object sender, DdeDisconnectedEventArgs args)
        {
            
        }

        #endregion
    }
}
