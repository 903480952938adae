/*
 * Wraps a discount view model for one row of the discounts list. It exposes null-safe display
 * strings, a combined search text and a CSS class that marks inactive discounts.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.Discounts;

public sealed class ShopDiscountsComponentRow
{
    public ShopDiscountsComponentRow(ShopDiscountViewModel viewModel)
    {
        ViewModel = viewModel;
    }

    public ShopDiscountViewModel ViewModel
    {
        get;
    }

    /// <summary>
    /// Saved discounts are keyed by their id. Models without an id fall back to the model's hash
    /// code.
    /// </summary>
    public string Key => ViewModel.Model.Id?.ToString() ?? ViewModel.Model.GetHashCode().ToString();
    public string Code => ViewModel.Code ?? string.Empty;
    public string From => ViewModel.From ?? string.Empty;
    public string Until => ViewModel.Until ?? string.Empty;
    public string Amount => ViewModel.AmountIntelli ?? string.Empty;
    public string IsActive => ViewModel.IsActive ?? string.Empty;

    /// <summary>
    /// The active state is not part of the search text, so filtering never matches on it.
    /// </summary>
    public string FilterSearchString =>
        $"{Code} {From} {Until} {Amount}";

    public bool IsActiveValue => ViewModel.Model.IsActive;

    public string RowCssClass
    {
        get
        {
            // Reads the model's boolean flag, not the display string in IsActive.
            if (!IsActiveValue)
            {
                return "zp-shop-discounts-inactive-value";
            }

            return string.Empty;
        }
    }
}
