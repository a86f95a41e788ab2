/*
 * Exception whose message carries an HTTP status code and optional detail; with the default, the
 * brackets stay empty.
 */
using System;
using System.Net;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Exceptions
{
    public class EServiceRestException : Exception
    {
        public EServiceRestException(HttpStatusCode code, string exceptionMessage = "")
            : base($"Nie udało się uzyskać pożadanej odpowiedzi z serwera zewnętrznego. Odpowiedź {code} \n[{exceptionMessage}]")
        { }
    }
}
