namespace NorvoFen.Main.Shop.UI.PaymentMethods;

/// <summary>
/// Represents the result returned by <see cref="ShopPaymentMethodsComponent"/>.
/// </summary>
public sealed class ShopPaymentMethodsComponentResult
{
    /// <summary>
    /// Gets if changes were saved.
    /// </summary>
    public bool SavedChanges { get; init; }
}
