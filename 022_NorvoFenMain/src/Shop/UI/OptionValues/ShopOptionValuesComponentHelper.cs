/*
 * Extends IModalService to open ShopOptionValuesComponent with a custom layout and an optional
 * category id and caption, awaiting the modal's result inside ModalRefCountGuard.GuardCallAsync.
 */
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;


namespace NorvoFen.Main.Shop.UI.OptionValues;


public static class ShopOptionValuesComponentHelper
{
    public static async Task<ShopOptionValuesComponentResult?> ShowShopOptionValuesComponent(this IModalService modal, string? categoryId = null, string? caption = null)
    {
        var result = (await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new Blazored.Modal.ModalOptions
            {
                UseCustomLayout = true,
            };

            var parameters = new Blazored.Modal.ModalParameters()
            .Add(nameof(ShopOptionValuesComponent.CategoryId), categoryId)
            .Add(nameof(ShopOptionValuesComponent.Caption), caption);

            var modalRef = modal.Show<ShopOptionValuesComponent>(string.Empty, parameters, options);
            return await modalRef.Result;
        }))!;

        // A cancelled modal yields null, while a confirmed one returns the
        // ShopOptionValuesComponentResult it closed with.
        return result.Confirmed ? result.GetData<ShopOptionValuesComponentResult>() : null;
    }
}
