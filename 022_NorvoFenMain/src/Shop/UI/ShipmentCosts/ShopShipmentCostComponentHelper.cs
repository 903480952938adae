/*
 * Opens the shipment-cost editor as a modal with a custom layout and passes it the legal entity,
 * cost set, optional existing cost, kind, new-model flag and caption as named parameters. The call
 * runs inside ModalRefCountGuard.GuardCallAsync, which awaits the modal's result. Any result that
 * is not confirmed becomes null; otherwise the returned data is read as a
 * ShopShipmentCostComponentResult.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts
{
    public static class ShopShipmentCostComponentHelper
    {
        public static async Task<ShopShipmentCostComponentResult?> ShowShopShipmentCostComponent
        (
            this IModalService modal,
            ShopLegalEntityModel legalEntity,
            ShopShipmentCostSetModel shipmentCostSet,
            ShopShipmentCostKind kind,
            ShopShipmentCostModel? shipmentCost = null,
            bool isNewModel = false,
            string? caption = null
        )
        {
            var rt = await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                ModalOptions modalOptions =
                    new()
                    {
                        UseCustomLayout = true
                    };

                ModalParameters parameters = new()
                {
                    { "LegalEntity", legalEntity },
                    { "ShipmentCostSet", shipmentCostSet },
                    { "ShipmentCost", shipmentCost! },
                    { "Kind", kind },
                    { "IsNewModel", isNewModel! },
                    { "Caption", caption! },
                };

                var m = modal.Show<ShopShipmentCostComponent> (String.Empty, parameters, modalOptions);

                return await m.Result;
            });

            // Callers get null for every unconfirmed close, so they must check for null before
            // reading SavedChanges.
            if (rt.Confirmed == false)
                return null;

            return rt.GetData<ShopShipmentCostComponentResult>();
        }
    }
}
