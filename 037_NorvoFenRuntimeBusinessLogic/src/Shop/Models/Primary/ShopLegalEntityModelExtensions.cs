namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

/// <summary>Rules on the values of a <see cref="ShopLegalEntityModel"/>.</summary>
public static class ShopLegalEntityModelExtensions
{
    /// <summary>A VAT rate is kept as a factor from 0 (no VAT) up to below 1 (0.19 for 19 %).</summary>
    public static bool IsSelectableVatFactor(this decimal factor) => factor >= 0 && factor < 1;

    /// <summary>A VAT rate in percent as shown in the lists: to two decimals, without trailing zeros (19 %, 8.1 %).</summary>
    public static decimal Round(this decimal percent) => Math.Round(percent, 2, MidpointRounding.AwayFromZero) / 1.000000000000000000000000000000000m;
}
