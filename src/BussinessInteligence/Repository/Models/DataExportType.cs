/*
 * Kinds of data export that the factories use to pick readers and exporters.
 */
namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Repository.Models
{
    public enum DataExportType
    {
        Units,
        Invoices,
        WZ,
        Users,
        SupervisorAssignment
    }
}
