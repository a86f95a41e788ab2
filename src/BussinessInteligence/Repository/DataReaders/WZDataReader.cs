/*
 * Reads WZ warehouse documents modified within a date range, with their positions summed per
 * document in SQL. Each row becomes a WZ holding its contractor and cash-flow totals. GetData
 * binds the range as parameters and passes the query to the base reader, and CreateResultList
 * converts the raw dynamic rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;
using Dapper;


namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.DataReaders
{
    /// <summary>
    /// Reads WZ documents modified in a date range, with their positions summed per document.
    /// </summary>
    public class WZDataReader : DataReader
    {
        public override IList<object> GetData(DateTime fromDate, DateTime toDate)
        {
            var parameters = new DynamicParameters();
            parameters.Add("fromDate", fromDate);
            parameters.Add("toDate", toDate);

            return GetBaseObject(WZQuery, parameters);
        }

        protected override IList<object> CreateResultList(ref IList<object> raw)
        {
            // Each sum is narrowed to float for net, gross and cost. Margin is worked out here
            // from the unconverted sums before narrowing, for example 250.00 minus 180.00 gives
            // 70. quantity_sum is cast to int.
            return raw.Select((dynamic s) => new WZ
            {
                Id = Convert.ToInt32(s.dokmag_id),
                Contractor = new Contractor
                {
                    ID = Convert.ToInt32(s.kontr_id),
                    Name = s.contractor
                },
                CashFlow = new CashFlow
                {
                    Net = (float)s.net_sum,
                    Gross = (float)s.gross_sum,
                    Cost = (float)s.cost,
                    Margin = (float)(s.net_sum - s.cost),
                    Quantity = (int)s.quantity_sum
                }
            }).ToList<object>();
        }

        /// <summary>
        /// The inner JOIN on positions drops documents that have no positions. The LEFT JOIN keeps
        /// documents without a contractor row, and coalesce over NULLIF turns both a missing and an
        /// empty skrot into 'Brak'. k.skrot must appear in GROUP BY because it is selected without
        /// an aggregate.
        /// </summary>
        private const string WZQuery = @"SELECT 
		                    dm.dokmag_id,
		                    dm.kontr_id,
		                    coalesce(NULLIF(k.skrot, ''), 'Brak') AS contractor,
		                    sum(p.netto) AS net_sum,
		                    sum(p.brutto) AS gross_sum,
		                    sum(p.koszt) AS cost,
		                    sum(p.ilosc) AS quantity_sum
	                    FROM dokument_mag dm
		                    JOIN pozycja_mag p ON p.dokmag_id = dm.dokmag_id
		                    LEFT JOIN kontrahent k ON k.kontr_id = dm.kontr_id
	                    WHERE dm.rodzaj = 'WZ'
		                    AND dm.data_modyfikacji BETWEEN :fromDate AND :toDate
	                    GROUP BY dm.dokmag_id, dm.kontr_id, k.skrot";
    }
}
