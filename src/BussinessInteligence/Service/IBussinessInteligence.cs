/*
 * Contract for a daily update run for a given date, returning a bool.
 */
using System;

namespace SelroTro.UslugiZewnetrzne.BussinessInteligence.Service
{
    public interface IBussinessInteligence
    {
        bool DailyUpdate(DateTime currentDate);
    }
}
