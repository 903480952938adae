namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>The currency codes of the shop (ISO 4217), as the legal entities store them.</summary>
public static class ShopCurrency
{
}
