namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>
/// Where a legal entity places the legal guarantee notice (stored as int in
/// <c>ShopLegalEntityModel.LegalGuaranteeNoticePlacementOverride</c>): on the cart page alone, or
/// on the product detail pages (<see cref="Left"/>: only there, <see cref="Right"/>: there and on
/// the cart page).
/// </summary>
public enum ShopLegalGuaranteeNoticePlacement
{
    CartPage = 0,

    Left = 1,

    Right = 2,
}
