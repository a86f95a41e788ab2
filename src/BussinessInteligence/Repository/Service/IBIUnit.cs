/*
 * Contract for obtaining Unit lists: one method converts data into units, the other reads units
 * from the database for a date range.
 */
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;
using System;
using System.Collections.Generic;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Service
{
    public interface IBIUnit
    {
        IList<Unit> GetAndConvertToUnit();
        IList<Unit> GetUnitsFromDB(DateTime fromDate, DateTime toDate);
    }
}
