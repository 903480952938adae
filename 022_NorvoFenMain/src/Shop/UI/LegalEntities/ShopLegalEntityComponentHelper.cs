/*
 * Adds an extension method on IModalService that opens ShopLegalEntityComponent as a Blazored
 * modal with a custom layout and waits for the user to close it. The entity, new-model flag,
 * starting tab index and caption are passed to the component as named parameters. Showing and
 * awaiting the dialog both run inside ModalRefCountGuard.GuardCallAsync. The caller gets the
 * component's result object on confirmation and null otherwise.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.LegalEntities;

public static class ShopLegalEntityComponentHelper
{
    extension(IModalService modal)
    {
        public async Task<ShopLegalEntityComponentResult?> ShowShopLegalEntityComponent(
            ShopLegalEntityModel legalEntity,
            bool isNewModel = false,
            int activeTabIndex = 0,
            string? caption = null)
        {
            ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                ModalOptions modalOptions = new()
                {
                    UseCustomLayout = true
                };

                ModalParameters modalParameters = new();
                // Blazored assigns parameters by name, so each key comes from nameof and must
                // match a component property.
                modalParameters.Add(nameof(ShopLegalEntityComponent.LegalEntity), legalEntity);
                modalParameters.Add(nameof(ShopLegalEntityComponent.IsNewModel), isNewModel);
                modalParameters.Add(nameof(ShopLegalEntityComponent.InitialActiveTabIndex), activeTabIndex);
                modalParameters.Add(nameof(ShopLegalEntityComponent.Caption), caption);

                IModalReference dialog = modal.Show<ShopLegalEntityComponent>("", modalParameters, modalOptions);
                ModalResult modalResult = await dialog.Result;

                return modalResult;
            });

            // A cancelled or dismissed dialog yields null instead of a result object.
            return result.Confirmed ? result.GetData<ShopLegalEntityComponentResult>() : null;
        }
    }
}
