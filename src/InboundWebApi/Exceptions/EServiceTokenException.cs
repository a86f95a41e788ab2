/*
 * Exception whose message names the user for whom no token was obtained.
 */
using System;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Exceptions
{
    public class EServiceTokenException : Exception
    {
        public EServiceTokenException(string user)
            : base($"Nie udało się uzyskać Tokenu dla użytkownika {user}")
        { }
    }
}
