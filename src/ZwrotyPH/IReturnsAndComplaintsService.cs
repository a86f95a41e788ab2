/*
 * Contract for a service whose PobierzFKZ returns FakturaZbiorczaSelroTroResponse records.
 */
using SelroTro.UslugiZewnetrzne.ZwrotyPH.Models;

namespace SelroTro.UslugiZewnetrzne.ZwrotyPH
{
    public interface IReturnsAndComplaintsService
    {
        FakturaZbiorczaSelroTroResponse[] PobierzFKZ();
    }
}
