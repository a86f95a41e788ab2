/*
 * Turns an inbound supply into a readable one-line-per-item string for error messages.
 */
using SelroTro.MotoDB.InboundManagement.Models;
using System;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne.InboundWebApi.Helpers
{
    public static class ServiceHelper
    {
        public static string DecodeObject(InboundSupply doc)
        {
            // Starts from the document number; an empty item list returns just that.
            var returnText = doc.DocumentNumber;
            foreach (var item in doc.ItemsToSaves)
            {
                // Each item adds " prefix, index, qty, comments, action " plus a newline, e.g. "D1
                // A, 10, 2, ok, OK \n".
                returnText += string.Format(" {0}, {1}, {2}, {3}, {4} {5}",
                    item.Prefix, item.Index, item.ConfirmedQuantity, item.Comments, item.DiffAction, Environment.NewLine);
            }
            return returnText;
        }
    }
}
