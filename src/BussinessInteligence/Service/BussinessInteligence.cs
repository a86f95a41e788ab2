/*
 * Runs a daily export of four data types (Units, Invoices, WZ, SupervisorAssignment) over the
 * 75-day window ending at currentDate, building a new parser for each type. It returns true on
 * success and logs rather than throws on failure.
 */
using System;
using SelroTro.Zwrotnica;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service
{
    public class BussinessInteligence : IBussinessInteligence
    {
        public bool DailyUpdate(DateTime currentDate)
        {
            var _result = false;
            // The earliest day of the window, passed first: currentDate minus 75 days.
            var _fromDate = currentDate.AddDays(-75);
            try
            {
                // Exports run in this order; if one throws, the later ones are skipped and this
                // method does not undo those already run.
                new BussinessInteligenceDataParser(new DataExporterFactory(), new Repository.DataReaderFactory(), Repository.Models.DataExportType.Units).ParseAndExport(_fromDate, currentDate);
                new BussinessInteligenceDataParser(new DataExporterFactory(), new Repository.DataReaderFactory(), Repository.Models.DataExportType.Invoices).ParseAndExport(_fromDate, currentDate);
                new BussinessInteligenceDataParser(new DataExporterFactory(), new Repository.DataReaderFactory(), Repository.Models.DataExportType.WZ).ParseAndExport(_fromDate, currentDate);
                new BussinessInteligenceDataParser(new DataExporterFactory(), new Repository.DataReaderFactory(), Repository.Models.DataExportType.SupervisorAssignment).ParseAndExport(_fromDate, currentDate);
                // Reached only when all four exports return without an exception.
                _result = true;
            }
            catch (Exception ex)
            {
                // Any exception is logged through ZapiszBlad and swallowed, so callers get false
                // instead of an exception.
                new ZWInne().ZapiszBlad("BussinessInteligence", "DailyUpdate", ex);
            }
            return _result;
        }
    }
}
