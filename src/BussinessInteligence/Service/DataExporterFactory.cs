/*
 * Maps an export type to the exporter that posts it, one new exporter per call. Its cases match
 * DataReaderFactory's one for one.
 */
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Service.DataExporters;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service
{
    public class DataExporterFactory : IDataExporterFactory
    {
        public IDataExporter Create(DataExportType exportType)
        {
            IDataExporter result = null;
            switch (exportType)
            {
                case DataExportType.Units:
                    result = new UnitsDataExporter();
                    break;

                case DataExportType.Invoices:
                    result = new InvoicesDataExporter();
                    break;

                case DataExportType.WZ:
                    result = new WZDataExporter();
                    break;

                case DataExportType.Users:
                    result = new UserDataExporter();
                    break;

                case DataExportType.SupervisorAssignment:
                    result = new SupervisorAssignmentDataExporter();
                    break;

                // Any type not listed yields null. The parser then fails on the Send call, so a
                // new type needs a case here.
                default:
                    break;
            }
            return result;
        }
    }
}
