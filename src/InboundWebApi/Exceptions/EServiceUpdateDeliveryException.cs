/*
 * Exception EService throws when an inbound supply fails validation; its message embeds
 * ServiceHelper's text dump of the supply.
 */
using SelroTro.UslugiZewnetrzne.InboundWebApi.Helpers;
using System;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Exceptions
{
    public class EServiceUpdateDeliveryException : Exception
    {
        public EServiceUpdateDeliveryException(string serviceName, MotoDB.InboundManagement.Models.InboundSupply doc)
            : base($"Wystąpił błąd podczas walidacji informacji dla serwisu {serviceName}. Próba przesłania obiektu{ServiceHelper.DecodeObject(doc)}")
        { }
    }
}
