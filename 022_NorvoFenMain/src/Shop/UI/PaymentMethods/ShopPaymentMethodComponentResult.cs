/*
 * Carries back to the caller whether the payment-method dialog saved changes.
 */
namespace NorvoFen.Main.Shop.UI.PaymentMethods
{
    public sealed class ShopPaymentMethodComponentResult
    {
        public bool SavedChanges { get; init; }

    }
}
