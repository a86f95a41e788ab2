/*
 * Reads the sale positions of documents modified within a date range and converts the raw rows
 * into unit objects. GetData binds the range as the fromDate and toDate parameters and hands the
 * query to the base reader. The range is also kept in fields, so that CreateResultList can pass it
 * to UnitHelpers together with the raw rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.DataReaders.UnitDataHelpers;
using Dapper;


namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.DataReaders
{
    /// <summary>
    /// Reads sale positions whose document was modified in a date range, one row per position.
    /// </summary>
    public class UnitsDataReader : DataReader
    {
        /// <summary>
        /// These hold the range from the latest GetData call, because CreateResultList receives
        /// only the raw rows and UnitHelpers also needs the dates.
        /// </summary>
        private DateTime _fromDate;
        private DateTime _toDate;

        public override IList<object> GetData(DateTime fromDate, DateTime toDate)
        {
            _fromDate = fromDate;
            _toDate = toDate;
            var parameters = new DynamicParameters();
            parameters.Add("fromDate", fromDate);
            parameters.Add("toDate", toDate);

            return GetBaseObject(UnitsQuery, parameters);
        }

        protected override IList<object> CreateResultList(ref IList<object> raw)
        {
            return new UnitHelpers(_fromDate, _toDate).ConvertResultIntoUnits(ref raw).ToList<object>();
        }

        /// <summary>
        /// BETWEEN includes both ends, so a document modified exactly at toDate is read. The LEFT
        /// JOINs keep positions whose document has no contractor, or whose contractor has no
        /// matching user; those columns are then null. Margin is worked out per position, for
        /// example netto 120 with koszt 80 gives 40.
        /// </summary>
        private const string UnitsQuery = @"SELECT 
		                    p.poz_id,
		                    a.nazwa AS article_name,
		                    a.prefiks || a.indeks AS prefix_index,
		                    a.prefiks AS prefix,
		                    sp.filia_id AS branch_id,
		                    k.kontr_id,
		                    k.skrot AS contractor_name,
		                    u.uzyt_id,
		                    u.nazwisko_imie AS supervisor,
		                    sp.data_modyfikacji AS modify_date,
		                    p.koszt AS cost,
		                    p.brutto AS gross_sum,
		                    p.netto AS net_sum,
		                    p.ilosc AS quantity_sum,
		                    p.netto - p.koszt AS margin
	                    FROM pozycja_sp p
		                    JOIN dokument_sp sp ON sp.doksp_id = p.doksp_id
		                    JOIN artykul a ON a.art_id = p.art_id
		                    LEFT JOIN kontrahent k ON k.kontr_id = sp.kontr_id
		                    LEFT JOIN uzytkownik u ON u.uzyt_id = k.nr_obslugi
	                    WHERE sp.data_modyfikacji BETWEEN :fromDate AND :toDate";
    }
}
