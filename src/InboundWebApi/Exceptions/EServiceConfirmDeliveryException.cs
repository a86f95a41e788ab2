/*
 * Exception EService throws when a delivery confirmation document fails validation; its message
 * names the service and the document number.
 */
using SelroTro.UslugiZewnetrzne.InboundWebApi.Models;
using System;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Exceptions
{
    public class EServiceConfirmDeliveryException : Exception
    {
        public EServiceConfirmDeliveryException(string serviceName, ConfirmDocument doc)
            : base($"Wystąpił błąd podczas walidacji informacji dla serwisu {serviceName}, numer dokumentu: {doc.DocumentNumber}")
        { }
    }
}
