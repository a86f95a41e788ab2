/*
 * Contract that reads untyped records for a date range given by two bounds.
 */
using System;
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository
{
    public interface IDataReader
    {
        IList<object> GetData(DateTime fromDate, DateTime toDate);
    }
}
