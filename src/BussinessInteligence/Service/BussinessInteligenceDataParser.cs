/*
 * Runs one export of a single data type. It creates a reader and an exporter for the same type,
 * then reads everything in the date range before sending any of it.
 */
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;
using System;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service
{
    public class BussinessInteligenceDataParser
    {
        private readonly IDataExporterFactory _exporterFactory;
        private readonly IDataReaderFactory _readerFactory;
        private readonly DataExportType _type;

        public BussinessInteligenceDataParser(IDataExporterFactory exporterFactory, IDataReaderFactory readerFactory, DataExportType type)
        {
            _exporterFactory = exporterFactory;
            _readerFactory = readerFactory;
            _type = type;
        }

        public void ParseAndExport(DateTime from, DateTime until)
        {
            // Both factories get the same _type, so the reader's objects match the list name and
            // endpoint the exporter posts to.
            IDataReader reader = _readerFactory.Create(_type);
            IDataExporter exporter = _exporterFactory.Create(_type);
            // The whole range is loaded before sending, so a read failure means nothing is sent.
            var data = reader.GetData(from, until);

            exporter.Send(data);
        }
    }
}
