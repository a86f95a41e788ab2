/*
 * Contract that picks a data reader for a given export type.
 */
using SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository
{
    public interface IDataReaderFactory
    {
        IDataReader Create(DataExportType exportType);
    }
}
