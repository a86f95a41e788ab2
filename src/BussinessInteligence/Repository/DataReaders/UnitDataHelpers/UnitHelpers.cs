/*
 * Turns raw dynamic query rows into Unit models, then fills in the company, attribute names and
 * placeholder names. Each public overload first builds one Unit per row with
 * CreateBaseUnitsbasedOnDynamicData, then mutates those units in place with
 * AddMissingInformations. The overloads differ only in where the company name and the
 * article-to-attribute dictionary come from: the first reads them itself, the second takes them
 * from the caller.
 */
using AutoMapper;
using Dapper;
using Devart.Data.PostgreSql;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.DataReaders.UnitDataHelpers
{
    public class UnitHelpers
    {
        #region ctor

        private readonly DateTime FromDate;
        private readonly DateTime ToDate;
        public UnitHelpers(DateTime fromDate, DateTime toDate)
        {
            this.FromDate = fromDate; 
            this.ToDate = toDate; 
        }

        #endregion

        public List<Unit> ConvertResultIntoUnits(ref IList<dynamic> raw)
        {
            // Opens a database connection and queries it on every call, before any row is
            // converted.
            var companyName = this.GetCompanyName();
            var atributes = new AtributeHelpers().GetAtributes();

            var result = CreateBaseUnitsbasedOnDynamicData(raw);

            AddMissingInformations(companyName, atributes, ref result);

            return result; 
        }

        public List<Unit> ConvertResultIntoUnits(ref IList<dynamic> raw, string companyName, IDictionary<string, string> atributes, List<Corrections> corrections)
        {
            var result = CreateBaseUnitsbasedOnDynamicData(raw);

            AddMissingInformations(companyName, atributes, ref result);

            return result;
        }

        /// <summary>
        /// Units are updated in parallel, but each lambda writes only to its own element, so no
        /// state is shared between threads. An exception from any element, such as a null Article,
        /// is caught and discarded here, so some units may be left unfilled.
        /// </summary>
        private void AddMissingInformations(string companyName, IDictionary<string, string> atributes, ref List<Unit> result)
        {
            try
            {
                result.AsParallel().ForAll(el => 
                {
                    // Uzupełnij Company
                    el.Company = new Company
                    {
                        Name = companyName
                    };

                    //przypisanie Nazwy Atrybutu
                    if (!String.IsNullOrEmpty(el.Article.UID) && atributes.ContainsKey(el.Article.UID))
                    {
                        // The dictionary is keyed by the article UID (prefix_index). For example,
                        // a UID "A1" present in the dictionary takes that attribute name; an
                        // absent one leaves Name null, and the next check sets it to "Brak".
                        el.Attribute.Name = atributes[el.Article.UID];
                    }

                    if (String.IsNullOrEmpty(el.Attribute.Name))
                        el.Attribute.Name = "Brak";

                    if (String.IsNullOrEmpty(el.Contractor.Name))
                        el.Contractor.Name = "Brak";

                    if (String.IsNullOrEmpty(el.Supervisor.Name))
                        el.Supervisor.Name = "Brak";
                });
            }
            catch (Exception)
            {
            }
        }

        private static List<Unit> CreateBaseUnitsbasedOnDynamicData(IList<dynamic> raw)
        {
            try
            {
                // Produces one Unit per raw row, in the same order. Each row must expose every
                // column read below. Casting a null cost, gross_sum, net_sum, quantity_sum or
                // margin to a value type fails at runtime, and the exception reaches the caller.
                return raw.Select(s => new Unit()
                {
                    // Artykuł
                    Article = new Article
                    {
                        Name = s.article_name,
                        UID = s.prefix_index,
                        UID_2 = s.prefix,
                    },

                    // Atrybut 
                    Attribute = new Models.Attribute()
                    {

                    },

                    // OddziaŁ 
                    Branch = new Branch
                    {
                        Name = Convert.ToString(s.branch_id),
                    },

                    // Kontrahent 
                    Contractor = new Contractor
                    {
                        ID = TryToConvertToInt(s.kontr_id),
                        Name = s.contractor_name,
                    },

                    // Przełożony 
                    Supervisor = new Supervisor
                    {
                        ID = TryToConvertToInt(s.uzyt_id),
                        Name = s.supervisor,
                    },

                    // Datowanie 
                    Date = s.modify_date,

                    // Przepływ finansów 
                    CashFlow = new CashFlow
                    {
                        Cost = (float)s.cost,
                        Gross = (float)s.gross_sum,
                        Net = (float)s.net_sum,
                        Quantity = (int)s.quantity_sum,
                        Margin = (float)s.margin
                    },
                    Id = Convert.ToInt32(s.poz_id)
                })
                .ToList();
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// A null id becomes -1, so rows without a contractor or supervisor still convert.
        /// Otherwise the value is cast, so a boxed long 5 yields 5.
        /// </summary>
        private static int TryToConvertToInt(dynamic s)
        {
            if (s == null)
                return -1;

            return (int)s;
        }

        /// <summary>
        /// A null value maps to 0 instead of throwing.
        /// </summary>
        private static float TryToGetFloat(dynamic d)
        {
            if (d == null)
                return 0;

            return (float)d;
        }

        private string GetCompanyName()
        {
            string query = "select nazwa from s_filia where centrala = 'T' ;";

            using (var con = new PgSqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["BI"].ConnectionString))
            {
                con.Open();
                // QuerySingle throws unless exactly one row has centrala = 'T'.
                return con.QuerySingle<string>(query);
            }
        }
    }
}
