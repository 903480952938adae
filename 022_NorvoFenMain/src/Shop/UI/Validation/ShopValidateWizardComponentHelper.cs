/*
 * Shows the shop validation wizard as a modal with a custom layout and waits until it closes,
 * running the whole show-and-wait inside ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;
using NorvoFen.Main.UI.Modals;
using Blazored.Modal.Services;

namespace NorvoFen.Main.Shop.UI.Validation
{
    public static class ShopValidateWizardComponentHelper
    {
        public static async Task ShowShopValidateWizardComponent(this IModalService modal)
        {
            await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                var options = new Blazored.Modal.ModalOptions()
                {
                    UseCustomLayout = true
                };

                var t = modal.Show<ShopValidateWizardComponent>(string.Empty, options);
                // This await completes only when the modal closes; the result is handed back to
                // the guard, but this method returns no value to its callers.
                var x = await t.Result;
                return x;
            });
        }
    }
}
