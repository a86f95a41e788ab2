// Stand-in for OnlineSuppliers, the maker's pipeline that buys a branch's shortages from its
// online suppliers in priority order. Only the members this library calls.
using System;
using System.Collections.Generic;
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

        public OnlineOrder Order(OrderItemRequest[] items) { throw new NotImplementedException(); }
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
