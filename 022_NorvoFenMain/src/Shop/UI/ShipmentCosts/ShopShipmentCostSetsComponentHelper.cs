/*
 * Opens the shipment cost set component as a modal with a custom layout and passes it the legal
 * entity, an optional starting set and an optional caption. It waits for the modal to close, then
 * returns the component's result data when the close was confirmed, and null otherwise.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts;

public static class ShopShipmentCostSetsComponentHelper
{
    public static async Task<ShopShipmentCostSetsComponentResult?> ShowShopShipmentCostSetsComponent(
        this IModalService modal,
        ShopLegalEntityModel legalEntity,
        string? caption = null,
        ShopShipmentCostSetModel? initialShipmentCostSet = null)
    {
        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var modalOptions = new ModalOptions()
            {
                UseCustomLayout = true
            };

            var parameters = new Blazored.Modal.ModalParameters();
            // Parameter keys come from nameof on the component's properties, so renaming a
            // property keeps each key matched to it.
            parameters.Add(nameof(ShopShipmentCostSetsComponent.LegalEntity), legalEntity);
            parameters.Add(nameof(ShopShipmentCostSetsComponent.InitialShipmentCostSet), initialShipmentCostSet);
            parameters.Add(nameof(ShopShipmentCostSetsComponent.Caption), caption);

            var moda = modal.Show<ShopShipmentCostSetsComponent>(string.Empty, parameters, modalOptions);

            var result = await moda.Result;
            return result;
        });

        // Any close that is not confirmed returns null, so callers cannot read SavedChanges in
        // that case.
        if (result.Confirmed == true)
        {
            return result.GetData<ShopShipmentCostSetsComponentResult>();
        }
        else
        {
            return null;
        }
    }
}

public sealed class ShopShipmentCostSetsComponentResult
{
    public bool SavedChanges { get; init; }
}
