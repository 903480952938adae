/*
 * Adds an extension to the modal service that shows the publishing configuration component with an
 * empty title and a custom layout, awaiting its result inside ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Publishing.Configuration;

public static class ConfigurePublishingComponentHelper
{
    public static async Task<ModalResult> ShowConfigurePublishingComponent(this IModalService modal)
    {
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            IModalReference dialog = modal.Show<ConfigurePublishingComponent>(string.Empty, new ModalOptions { UseCustomLayout = true });
            ModalResult result = await dialog.Result;
            return result;
        });
    }
}
