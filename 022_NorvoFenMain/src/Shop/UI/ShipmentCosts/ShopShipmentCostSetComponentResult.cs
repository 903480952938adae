/*
 * Data handed back when the shipment cost set modal is confirmed.
 */
namespace NorvoFen.Main.Shop.UI.ShipmentCosts;

public sealed class ShopShipmentCostSetComponentResult
{
    public bool SavedChanges { get; init; }
}
