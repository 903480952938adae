/*
 * Extends IModalService to open ShopSettingsComponent as a custom-layout modal with an empty title
 * and an optional Caption parameter. The call runs inside ModalRefCountGuard.GuardCallAsync, and
 * the method awaits the modal's result there.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Shop.UI.Settings;

public static class ShopSettingsComponentHelper
{
    public static async Task<ShopSettingsComponentResult?> ShowShopSettingsComponent(
        this IModalService modal,
        string? caption = null
    )
    {
        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };

            var parameters = new ModalParameters();
            parameters.Add("Caption", caption);

            var modalRef = modal.Show<ShopSettingsComponent>(string.Empty, parameters, options);
            var result = await modalRef.Result;
            return result;
        });

        // An unconfirmed result yields null; only a confirmed modal returns its
        // ShopSettingsComponentResult data.
        return result.Confirmed ? result.GetData<ShopSettingsComponentResult>() : null;
    }
}
