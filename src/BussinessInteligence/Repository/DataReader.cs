/*
 * Runs a SQL query against the PostgreSQL database named by the "BI" connection string and lets a
 * subclass turn the rows into export objects. GetBaseObject reads all rows into memory, ends the
 * connection, then calls the subclass's CreateResultList. Any failure is logged and rethrown.
 */
using Dapper;
using Devart.Data.PostgreSql;
using SelroTro.MotoDB;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Attribute = SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models.Attribute;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository
{
    public abstract class DataReader : IDataReader
    {
        public abstract IList<object> GetData(DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Gets the complete list of raw Dapper rows. GetBaseObject copies the returned list with
        /// ToList before handing it on.
        /// </summary>
        protected abstract IList<object> CreateResultList(ref IList<object> raw);

        protected IList<object> GetBaseObject(string query, DynamicParameters dp = null)
        {
            List<object> generalList = new List<object>();
            try
            {
               IList<object> raw = null;

                 using(PgSqlConnection cnn =  new PgSqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["BI"].ConnectionString))
                 {
                    cnn.Open();

                    // With no parameters the plain Query overload runs. Otherwise dp supplies the
                    // query's parameters.
                    raw = dp == null ? cnn.Query<object>(query).ToList(): cnn.Query<object>(query, dp).ToList();

                    if (cnn.State == System.Data.ConnectionState.Open)
                    { 
                        cnn.Dispose();
                    }

                }
                // Runs after the using block, so conversion works on rows already in memory and
                // not on an open connection.
                generalList = CreateResultList(ref raw).ToList();
            }
            catch (Exception exc)
            {

                SVLog log = new SVLog();
                log.ZapiszBlad("GetBaseObject", "Pobieranie danych dla BI", exc);
                // Rethrows the original exception, so callers still see the failure after it is
                // logged.
                throw;
            }
            return generalList;
        }
    }
}
