/*
 * Adds an IModalService extension that opens the website creation wizard as a custom-layout modal
 * inside ModalRefCountGuard.GuardCallAsync. It passes loadProject as the LoadProject parameter and
 * returns the modal's result after the modal closes.
 */
using Blazored.Modal;

using Blazored.Modal.Services;

using NorvoFen.Main.Startup;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Websites.UI.Creation;

public static class WebsiteCreateWizardComponentHelper
{
    public static async Task<ModalResult> ShowWebsiteCreateWizardComponent(
        this IModalService modal,
        HighLevelLoadMethod loadProject
        )
    {
        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                var options = new ModalOptions {UseCustomLayout = true};

                var parameters = new ModalParameters { { "LoadProject", loadProject } };

                var localModal = modal.Show<WebsiteCreateWizardComponent>(string.Empty, parameters, options);
                // Awaiting Result holds the guarded call open until the wizard closes.
                var r = await localModal.Result;
                return r;
            }
        );
        return result;
    }
}
