/*
 * Mutable form state for editing one shipment cost: its kind, name, flags, amount with its mode,
 * and order-price and weight ranges.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts
{
    public sealed record ShopShipmentCostEditModel
    {
        public ShopShipmentCostKind Kind { get; set; }

        /// <summary>
        /// Starts as null despite the non-nullable type, so Name must be assigned before it is
        /// read.
        /// </summary>
        public string Name { get; set; } = null!;

        public bool IsActive { get; set; }

        public bool IsFreeShipping { get; set; }

        public decimal Amount { get; set; }

        public ShopAmountMode AmountMode { get; set; }

        public decimal StartOrderPrice { get; set; }

        public decimal EndOrderPrice { get; set; }

        public decimal StartWeight { get; set; }

        public decimal EndWeight { get; set; }
    }
}
