// Stand-in for SelroTro.Zwrotnica, the maker's switch layer over the company database: it hands
// each call on to the SelroTro.MotoDB stand-in. Only the members this library calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using SelroTro.MotoDB;
using SelroTro.MotoDB.DeliveryRoutes;
using SelroTro.Ogolne.Models;

namespace SelroTro.Zwrotnica
{
    public class ZWInne
    {
        public void ZapiszBlad(string nazwa, string opis, Exception wyjatek)
        {
            new SVLog().ZapiszBlad(nazwa, opis, wyjatek);
        }
    }

    /// <summary>Contractors' delivery routes, from the table trasa_dostawy.</summary>
    public class ZWTrasyDostawy
    {
        public List<ContractorDeliveryRoute> GetDeliveryRoutes()
        {
            return Trasy(w => true);
        }

        public List<ContractorDeliveryRoute> GetDeliveryRoutes(int contractorId)
        {
            return Trasy(w => (int)w["kontr_id"] == contractorId);
        }

        private static List<ContractorDeliveryRoute> Trasy(Func<DataRow, bool> warunek)
        {
            return Baza.Wybierz("trasa_dostawy", warunek).Rows.Cast<DataRow>().Select(w => new ContractorDeliveryRoute
            {
                Fiks = w["fiks"].ToString(),
                MotoNet = w["motonet"].ToString(),
                Dzien = (int)w["dzien"],
                Nazwa = w["nazwa"].ToString(),
                Godzina = w["godzina"].ToString()
            }).ToList();
        }
    }

    /// <summary>A supplier's delivery-confirmation endpoints per branch, from the table dostawca_endpointy.</summary>
    public class ZWDostawa
    {
        public string ConfirmDeliveryGetEndpoints(int contractorId, int branchId)
        {
            var wiersz = Baza.Wybierz("dostawca_endpointy", w => (int)w["kontr_id"] == contractorId && (int)w["filia_id"] == branchId)
                             .Rows.Cast<DataRow>().FirstOrDefault();
            if (wiersz == null)
                return null;
            return JsonConvert.SerializeObject(new ExternalServicesEndpoints
            {
                BasicAddress = wiersz["basic_address"].ToString(),
                UpdateInboundAddress = wiersz["update_inbound_address"].ToString(),
                ConfirmInboundAddress = wiersz["confirm_inbound_address"].ToString(),
                TokenAddress = wiersz["token_address"].ToString()
            });
        }
    }
}
