/*
 * Loads every row of the user table, ignores the date range, and turns each row into a UserDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;


namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.DataReaders
{
    /// <summary>
    /// Reads every user; the date range is not used by the query.
    /// </summary>
    public class UserDataReader : DataReader
    {
        public override IList<object> GetData(DateTime fromDate, DateTime toDate)
        {
            string query = @"SELECT uzyt_id, login, haslo, nazwisko_imie, rola FROM uzytkownik;";

            return GetBaseObject(query, null);
        }

        protected override IList<object> CreateResultList(ref IList<object> raw)
        {
            // uzyt_id is cast to int. The constructor takes haslo before login, which is not the
            // order of the SELECT's columns.
            return raw.Select((dynamic s) => new UserDTO((int)s.uzyt_id, s.haslo, s.login, s.nazwisko_imie, s.rola))
                      .ToList<object>();
        }
    }
}
