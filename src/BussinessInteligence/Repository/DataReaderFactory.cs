/*
 * Maps an export type to the reader that fetches its data, one new reader per call. It pairs case
 * for case with DataExporterFactory, so the reader's output matches what the exporter for the same
 * type sends.
 */
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.DataReaders;
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository
{
    public class DataReaderFactory : IDataReaderFactory
    {
        public IDataReader Create(DataExportType exportType)
        {
            IDataReader result = null;
            switch (exportType)
            {
                case DataExportType.Units:
                    result = new UnitsDataReader();
                    break;

                case DataExportType.Invoices:
                    result = new InvoicesDataReader();
                    break;

                case DataExportType.WZ:
                    result = new WZDataReader();
                    break;

                case DataExportType.Users:
                    result = new UserDataReader();
                    break;

                case DataExportType.SupervisorAssignment:
                    result = new SupervisorAssignmentsDataReader();
                    break;

                // Any type not listed yields null. BussinessInteligenceDataParser calls GetData on
                // the result without a check, so a new export type needs a case here.
                default:
                    break;
            }
            return result;
        }
    }
}
