/*
 * Opens ShopPaymentMethodsComponent as a Blazored modal with a custom layout for one legal entity,
 * an optional caption and an optional preselected payment method. It waits for the modal to close
 * and returns the component's result data only when the modal was confirmed, otherwise null.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.PaymentMethods;

/// <summary>
/// Contains helper methods to show the <see cref="ShopPaymentMethodsComponent"/> as modal window.
/// </summary>
public static class ShopPaymentMethodsComponentHelper
{
    /// <summary>
    /// Displays the <see cref="ShopPaymentMethodsComponent"/> as modal window.
    /// </summary>
    public static async Task<ShopPaymentMethodsComponentResult?> ShowShopPaymentMethodsComponent(
        this IModalService modal,
        ShopLegalEntityModel legalEntity,
        string? caption = null,
        ShopPaymentMethodModel? initialPaymentMethod = null)
    {
        // Both showing the modal and awaiting its result run inside
        // ModalRefCountGuard.GuardCallAsync.
        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var modalOptions = new ModalOptions()
            {
                UseCustomLayout = true
            };

            // The parameter keys come from nameof, so they follow renames of the component's
            // properties.
            var parameters = new ModalParameters()
                .Add(nameof(ShopPaymentMethodsComponent.LegalEntity), legalEntity)
                .Add(nameof(ShopPaymentMethodsComponent.InitialPaymentMethod), initialPaymentMethod)
                .Add(nameof(ShopPaymentMethodsComponent.Caption), caption);

            var modalReference = modal.Show<ShopPaymentMethodsComponent>(string.Empty, parameters, modalOptions);

            return await modalReference.Result;
        });

        // A cancelled modal yields null rather than a result with SavedChanges false.
        return result.Confirmed ? result.GetData<ShopPaymentMethodsComponentResult>() : null;
    }
}
