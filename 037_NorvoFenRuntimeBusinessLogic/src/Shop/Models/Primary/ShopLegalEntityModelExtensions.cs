namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>Rules on the values of a <see cref="ShopLegalEntityModel"/>.</summary>
public static class ShopLegalEntityModelExtensions
{
    /// <summary>A VAT rate is kept as a factor from 0 (no VAT) up to below 1 (0.19 for 19 %).</summary>
    public static bool IsSelectableVatFactor(this decimal factor) => factor >= 0 && factor < 1;
}
