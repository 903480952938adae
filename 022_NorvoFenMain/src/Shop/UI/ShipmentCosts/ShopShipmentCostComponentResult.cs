/*
 * Tells the caller whether the shipment-cost editor saved its changes.
 */
namespace NorvoFen.Main.Shop.UI.ShipmentCosts
{
    public sealed class ShopShipmentCostComponentResult
    {
        public bool SavedChanges { get; init; }
    }
}
