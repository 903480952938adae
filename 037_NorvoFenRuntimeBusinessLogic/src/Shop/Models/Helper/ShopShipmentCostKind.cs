namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;

/// <summary>Whether a shipment cost applies by the order's price or by its weight.</summary>
public enum ShopShipmentCostKind
{
    PriceBased = 0,
    Price = PriceBased,
    OrderPrice = PriceBased,

    WeightBased = 1,
    Weight = WeightBased,
    OrderWeight = WeightBased,
}
