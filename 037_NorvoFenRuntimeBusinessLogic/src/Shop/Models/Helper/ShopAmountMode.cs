namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;

/// <summary>How an amount (discount, payment fee, shipment cost) counts: as money or as a percentage of the price.</summary>
public enum ShopAmountMode
{
    Absolute = 0,
    Amount = Absolute,
    Default = Absolute,
    Fix = Absolute,
    Fixed = Absolute,
    FixedCurrency = Absolute,
    Money = Absolute,
    Value = Absolute,

    Percentage = 1,
    Percent = Percentage,
    Percentual = Percentage,
    Factional = Percentage,
    RelationalAmountToPrice = Percentage,
}
