namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>
/// Where the shop places the legal guarantee notice (stored as int in
/// <c>ShopSettingsModel.LegalGuaranteeNoticePlacement</c>, the values of the settings' choice list).
/// </summary>
public enum LegalGuaranteeNoticePlacement
{
    CartPage = 0,

    ProductDetailPages = 1,

    CartAndProductDetailPages = 2,
}
