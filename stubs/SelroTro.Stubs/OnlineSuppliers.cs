// Stand-in for OnlineSuppliers, the maker's pipeline that buys a branch's shortages from its
// online suppliers in priority order. Only the members this library calls.
using System;
using System.Collections.Generic;
using SelroTro.MotoDB;
using SelroTro.MotoDB.Online;
using OnlineSuppliers.Dto;
using OnlineSuppliers.Structures.Dto;
using OnlineSuppliers.Structure.Models;

namespace OnlineSuppliers
{
    public class OnlineOrderPipeline
    {
        private readonly int _branchId;
        private readonly List<SupplierConfiguration> _suppliers;
        private readonly SupplierMessageLogger _logger;

        public OnlineOrderPipeline(int branchId, List<SupplierConfiguration> suppliers, SupplierMessageLogger logger)
        {
            _branchId = branchId;
            _suppliers = suppliers;
            _logger = logger;
        }

        /// <summary>
        /// Buys each item from the suppliers in the order given, each up to its stock in
        /// stan_dostawcy_online, until the quantity is bought or the suppliers run out.
        /// </summary>
        public OnlineOrder Order(OrderItemRequest[] items)
        {
            var zamowienie = new OnlineOrder { MPOrderGuid = Guid.NewGuid(), MPErrorBlocked = "" };
            foreach (var item in items)
            {
                var artykul = Baza.Artykul(item.MotonetNumber);
                if (artykul == null)
                    continue;
                int artId = (int)artykul["art_id"];
                zamowienie.OrderItems.Add(new OrderItem { ProductId = artId, QuantityOrdered = item.Quantity });
                var reszta = item.Quantity;
                foreach (var dostawca in _suppliers)
                {
                    var stan = Baza.Wiersz("stan_dostawcy_online", s => (int)s["kontr_id"] == dostawca.ContractorId && (int)s["art_id"] == artId);
                    var kupiono = Math.Min(reszta, stan == null ? 0 : Convert.ToDecimal(stan["ilosc"]));
                    if (kupiono <= 0)
                        continue;
                    stan["ilosc"] = Convert.ToDecimal(stan["ilosc"]) - kupiono;
                    reszta -= kupiono;
                    zamowienie.OrderItemsResult.Add(new OrderItemResult
                    {
                        ContractorId = dostawca.ContractorId, ProductId = artId, MotonetNumber = item.MotonetNumber,
                        QuantityBuyed = kupiono, PriceExclTax = Convert.ToDecimal(stan["cena"])
                    });
                    _logger.Zapisz(dostawca.ContractorId, $"Filia {_branchId}: kupiono {kupiono} x {item.MotonetNumber}");
                }
            }
            return zamowienie;
        }
    }
}

namespace OnlineSuppliers.Dto
{
    public class OnlineOrder
    {
        public Guid MPOrderGuid { get; set; }
        public string MPErrorBlocked { get; set; }
        public List<OrderItem> OrderItems { get; set; } = new List<OrderItem>();
        public List<OrderItemResult> OrderItemsResult { get; set; } = new List<OrderItemResult>();
    }
}

namespace OnlineSuppliers.Structures.Dto
{
    public class OrderItemRequest
    {
        public string MotonetNumber { get; set; }
        public decimal Quantity { get; set; }
    }

    public class OrderItem
    {
        public int ProductId { get; set; }
        public decimal QuantityOrdered { get; set; }
    }

    public class OrderItemResult
    {
        public int ContractorId { get; set; }
        public int ProductId { get; set; }
        public string MotonetNumber { get; set; }
        public decimal QuantityBuyed { get; set; }
        public decimal PriceExclTax { get; set; }
        public string ReplacerMotonetNumber { get; set; }
        public string ReplacerPrefiks { get; set; }
        public string ReplacerIndeks { get; set; }
        public string ReplacerName { get; set; }
    }
}

namespace OnlineSuppliers.Structures.Interfaces
{
    public interface ISupplierPipelineDbConfiguration
    {
        List<SupplierConfiguration> GetSuppliersForOrderPipeline(int branchId);
    }
}

namespace OnlineSuppliers.Structure.Models
{
    public class SupplierConfiguration
    {
        public int ContractorId { get; set; }
        public int OrderPriority { get; set; }
    }
}
