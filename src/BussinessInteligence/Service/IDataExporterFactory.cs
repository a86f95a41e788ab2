/*
 * Contract that picks an exporter for a given export type, like the reader factory does.
 */
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service
{
    public interface IDataExporterFactory
    {
        IDataExporter Create(DataExportType exportType);
    }
}
