/*
 * Wraps one shipment cost set view model as a grid row and derives its display texts from it:
 * name, active state, countries and range counts. It also builds a combined text for filtering and
 * a CSS class that marks inactive sets.
 */
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts;

public sealed class ShopShipmentCostSetsComponentRow
{
    public ShopShipmentCostSetsComponentRow(ShopShipmentCostSetViewModel viewModel)
    {
        ViewModel = viewModel;
    }

    public ShopShipmentCostSetViewModel ViewModel { get; }

    /// <summary>
    /// A set without an Id falls back to the model's hash code, so the row key is never empty.
    /// </summary>
    public string Key => ViewModel.Model.Id?.ToString() ?? ViewModel.Model.GetHashCode().ToString();

    public string Name => ViewModel.Name ?? string.Empty;

    public string IsActive => ViewModel.IsActive ?? string.Empty;

    /// <summary>
    /// Catch-all sets show the all-countries text and ignore any stored country codes.
    /// </summary>
    public string Countries => ViewModel.Model.IsCatchAllCountries
        ? "Alle Länder"
        : getCountriesText();

    public string Ranges => getRangesText();

    public string FilterSearchString => $"{Name} {Countries} {Ranges}";
    public bool IsActiveValue => ViewModel.Model.IsActive;

    public string RowCssClass => IsActiveValue ? string.Empty : "zp-shop-shipment-costs-inactive-value";

    private string getCountriesText()
    {
        // A null code list counts as zero, giving "0 Länder"; only exactly one code uses the
        // singular text.
        var count = ViewModel.Model.CountryCodes?.Count ?? 0;

        return count == 1
            ? "1 Land"
            : $"{count} Länder";
    }

    private string getRangesText()
    {
        // Ranges are counted per Kind, so a set with two price costs and one weight cost reads "2
        // Preis / 1 Gewicht".
        int priceRanges = ViewModel.Model.ShipmentCosts?.Count(cost => cost.Kind == ShopShipmentCostKind.OrderPrice) ?? 0;
        int weightRanges = ViewModel.Model.ShipmentCosts?.Count(cost => cost.Kind == ShopShipmentCostKind.OrderWeight) ?? 0;

        return $"{priceRanges} Preis / {weightRanges} Gewicht";
    }
}
