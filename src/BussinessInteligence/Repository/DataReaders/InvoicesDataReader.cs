/*
 * Reads receivables whose document was modified within a date range and turns each result row into
 * an Invoice. GetData builds the filtered SQL through InvoicesQuery, binds the two dates and hands
 * both to the base class's GetBaseObject. CreateResultList maps the dynamic rows onto the model,
 * so its field names must match the aliases in the SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;
using Dapper;


namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.DataReaders
{
    public class InvoicesDataReader : DataReader
    {

        /// <summary>
        /// Both ends of the range are inclusive, since SQL BETWEEN keeps rows equal to either date.
        /// </summary>
        public override IList<object> GetData(DateTime fromDate, DateTime toDate)
        {
            var parameters = new DynamicParameters();
            parameters.Add("fromDate", fromDate);
            parameters.Add("toDate", toDate);

            // Only the clause text is spliced into the query; the dates themselves go in as bound
            // parameters.
            var query = InvoicesQuery(" AND sp.data_modyfikacji BETWEEN :fromDate AND :toDate ");
            return GetBaseObject(query, parameters);

        }

        protected override IList<object> CreateResultList(ref IList<object> raw)
        {
            // Fields are read by their lowercase SQL aliases, and payment_value, already rounded
            // to two places, is narrowed to single precision.
            var invoices = raw.Select((dynamic s) => new Invoice
            {
                Id = Convert.ToInt32(s.doksp_id),
                Contractor = new Contractor
                {
                    Name = s.contractor
                },
                PaymentDeadline = s.payment_deadline,
                PaymentValue = (Single)s.payment_value,
                IsPaid = s.is_paid,
            }).ToList<object>();

            return invoices;
        }


        /// <summary>
        /// With no datePeriod the interpolation adds nothing, so no date filter applies. A missing
        /// net, VAT or rate counts as 0, so netto 100, vat 23, kurs 4.5 gives 553.50, but a missing
        /// rate gives 0. is_paid is false only for splacona N or C, so a null flag reads as paid.
        /// The comma join keeps one row per receivable of kind F or K and type W, F or P.
        /// </summary>
        private string InvoicesQuery (string datePeriod = null)
        {
            return $@"SELECT * FROM (
	                    SELECT 
		                    sp.DOKSP_ID,
		                    coalesce(NULLIF(w.KONTR_SKROT, ''), 'Brak') as contractor, 
		                    sp.termin_platnosci::date AS payment_deadline, 
		                    round((coalesce(sp.netto, 0) + coalesce(sp.vat, 0)) * coalesce(sp.kurs,0),2) as payment_value,
		                    CASE 
			                    WHEN w.splacona IN('N','C') THEN FALSE
			                    ELSE TRUE 
		                    END	AS is_paid
	                    FROM dokument_sp sp
		                    left outer join anonimized_contractors k on k.kontr_id = sp.kontr_id 
		                    left outer join s_waluta sw on sw.nr_waluty = sp.nr_waluty 
		                    left outer join s_sposob_platnosci s on s.nr_sposobu_platnosci = sp.nr_sposobu_platnosci
		                    left outer join s_faktor sf on sf.nr_faktora = sp.nr_faktora
		                    left outer join uzytkownik u on u.uzyt_id = k.nr_obslugi,
		                    wierzytelnosc w left outer join
		                    (SELECT 
			                    ws.wierz_id, sum(ws.wartosc) AS wartosc
			                    ,sum(ws.wartosc_pln) AS wartosc_pln, 
			                    MAX(ws.data_splaty) AS data_splaty 
		                    FROM wierzytelnosc_splata ws 
		                    WHERE WS.STATUS <> 'S' 
		                    GROUP BY wierz_id) 
		                    wsp on wsp.wierz_id = w.wierz_id
	                    WHERE 
	                    	w.RODZAJ IN ('F', 'K')
		                    AND w.typ in ('W','F','P')
                            {datePeriod}
		                    and sp.doksp_id = w.doksp_id ) doc";
        }







    }
}
