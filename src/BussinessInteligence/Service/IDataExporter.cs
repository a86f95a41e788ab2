/*
 * Contract that sends a list of untyped records, such as those an IDataReader returns.
 */
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service
{
    public interface IDataExporter
    {
        void Send(IList<object> data);
    }
}
