/*
 * Shows ShopDiscountsComponent as a Blazored modal with a custom layout, passing the caption and
 * an optional initial discount. It waits for the modal to close inside ModalRefCountGuard and
 * returns the component's result data only if the modal was confirmed, otherwise null.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.Discounts;

public static class ShopDiscountsComponentHelper
{
    public static async Task<ShopDiscountsComponentResult?> ShowShopDiscountsComponent(
        this IModalService modal,
        string? caption = null,
        ShopDiscountModel? initialDiscount = null)
    {
        ModalResult result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            ModalOptions options = new ModalOptions
            {
                UseCustomLayout = true,
            };

            // The nameof keys must match the component's parameter properties, so renaming a
            // property keeps the binding intact.
            ModalParameters modalParameters = new ModalParameters()
                .Add(nameof(ShopDiscountsComponent.Caption), caption)
                .Add(nameof(ShopDiscountsComponent.InitialDiscount), initialDiscount);

            IModalReference modalReference = modal.Show<ShopDiscountsComponent>(
                string.Empty,
                modalParameters,
                options);

            // ConfigureAwait(true) resumes on the captured context, which the later UI work relies
            // on.
            ModalResult modalResult = await modalReference.Result.ConfigureAwait(true);
            return modalResult;
        }).ConfigureAwait(true);

        return result.Confirmed
            ? result.GetData<ShopDiscountsComponentResult>()
            : null;
    }
}
