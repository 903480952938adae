/*
 * Opens the AI test component as a custom-layout modal with no title, either awaiting its result
 * under ModalRefCountGuard or without waiting.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Program.AiTest;

public static class AiTestComponentHelper
{
    public static async Task<ModalResult> ShowAiTestComponent(this IModalService modal)
    {
        // The guard wraps both showing the modal and awaiting it, so it spans the time the modal
        // stays open.
        var result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };
            var parameters = new ModalParameters();
            var form = modal.Show<AiTestComponent>(string.Empty, parameters, options);
            var result = await form.Result;
            return result;
        });

        return result!;
    }

    public static void ShowAiTestComponentNonBlocking(this IModalService modal)
    {
        var options = new ModalOptions { UseCustomLayout = true };
        var parameters = new ModalParameters();
        // The modal reference is discarded, so no result is observed and no guard is taken.
        modal.Show<AiTestComponent>(string.Empty, parameters, options);
    }
}
