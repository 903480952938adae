/*
 * Opens the shipment cost set editor as a modal and turns its outcome into a typed result. The
 * legal entity, set, new-model flag and caption go in as named parameters, and the modal is shown
 * and awaited inside ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts;

public static class ShopShipmentCostSetComponentHelper
{
    public static async Task<ShopShipmentCostSetComponentResult> ShowShopShipmentCostSetComponent(
        this IModalService modal,
        ShopLegalEntityModel legalEntity,
        ShopShipmentCostSetModel shipmentCostSet,
        bool isNewModel = false,
        string caption = null)
    {
        var modalResult = await ModalRefCountGuard.GuardCallAsync<ModalResult>(async () =>
        {
            var modalOptions = new ModalOptions {UseCustomLayout = true};

            // Keys must match the component's parameter names exactly, since Blazored binds them
            // by name.
            var parameters = new ModalParameters
            {
                { "LegalEntity", legalEntity },
                { "ShipmentCostSet", shipmentCostSet },
                { "IsNewModel", isNewModel },
                { "Caption", caption },
            };

            var modalRef = modal.Show<ShopShipmentCostSetComponent>(string.Empty, parameters, modalOptions);
            var tmpResult = await modalRef.Result;

            return tmpResult;
        });

        // A cancelled or dismissed modal yields null, so callers must check before reading
        // SavedChanges.
        var result = modalResult.Confirmed ? modalResult.GetData<ShopShipmentCostSetComponentResult>() : null;
        return result;
    }
}
