using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.PaymentMethods;

/// <summary>
/// Represents a row of <see cref="ShopPaymentMethodsComponent"/>.
/// </summary>
public sealed class ShopPaymentMethodsComponentRow
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ShopPaymentMethodsComponentRow"/> class.
    /// </summary>
    public ShopPaymentMethodsComponentRow(ShopPaymentMethodViewModel viewModel)
    {
        ViewModel = viewModel;
    }

    /// <summary>
    /// Gets the payment method view model.
    /// </summary>
    public ShopPaymentMethodViewModel ViewModel { get; }

    /// <summary>
    /// Gets the row key.
    /// </summary>
    public string Key
    {
        // Unsaved models have no Id, so the hash code serves as the row key; it stays unique only
        // while each row wraps its own model instance.
        get { return ViewModel.Model.Id?.ToString() ?? ViewModel.Model.GetHashCode().ToString(); }
    }

    /// <summary>
    /// Gets the display name.
    /// </summary>
    public string Name
    {
        // Grid columns get empty text instead of null, so filtering and sorting never run into
        // null values.
        get { return ViewModel.Name ?? string.Empty; }
    }

    /// <summary>
    /// Gets the payment method type.
    /// </summary>
    public string Type
    {
        get { return ViewModel.Type ?? string.Empty; }
    }

    /// <summary>
    /// Gets the active state.
    /// </summary>
    public string IsActive
    {
        get { return ViewModel.IsActive ?? string.Empty; }
    }

    /// <summary>
    /// Gets the configured amount.
    /// </summary>
    public string Amount
    {
        get { return ViewModel.Amount ?? string.Empty; }
    }

    /// <summary>
    /// Gets the filter search string.
    /// </summary>
    public string FilterSearchString
    {
        get { return ViewModel.FilterSearchString ?? string.Empty; }
    }

    /// <summary>
    /// Gets if the payment method is active.
    /// </summary>
    public bool IsActiveValue
    {
        // Unlike the formatted IsActive text, this reads the model flag directly and drives the
        // inactive row styling below.
        get { return ViewModel.Model.IsActive; }
    }

    /// <summary>
    /// Gets the row css class.
    /// </summary>
    public string RowCssClass
    {
        // Active rows get no extra class; only inactive rows are styled differently.
        get { return IsActiveValue ? string.Empty : "zp-shop-payment-methods-inactive-value"; }
    }
}
