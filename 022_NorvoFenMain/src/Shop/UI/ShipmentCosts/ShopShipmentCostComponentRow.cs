/*
 * Wraps a shipment-cost view model as one display row. Null text values become empty strings, and
 * inactive costs get their own CSS class.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts
{
    public sealed class ShopShipmentCostComponentRow
    {
        public ShopShipmentCostComponentRow(ShopShipmentCostViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public ShopShipmentCostViewModel ViewModel { get; }

        /// <summary>
        /// A model without an Id falls back to its hash code as the row key.
        /// </summary>
        public string Key => ViewModel.Model.Id?.ToString() ?? ViewModel.Model.GetHashCode().ToString();

        public string Name => ViewModel.Name ?? string.Empty;

        public string Kind => ViewModel.Kind ?? string.Empty;

        public string Value => ViewModel.Value ?? string.Empty;

        public string Amount => ViewModel.Amount ?? string.Empty;

        public string IsActive => ViewModel.IsActive ?? string.Empty;

        /// <summary>
        /// Reads the model's flag directly instead of the formatted IsActive text.
        /// </summary>
        public bool IsActiveValue => ViewModel.Model.IsActive;

        public string RowCssClass => IsActiveValue ? string.Empty : "zp-shop-shipment-costs-inactive-value";
    }
}
