/*
 * Opens the batch alt-text component as a custom-layout modal with the given input, waits for it
 * to close, and returns its result, or null when cancelled; the whole call runs inside
 * ModalRefCountGuard.GuardCallAsync.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Assets.UI.Images.Edit.AI;

public static class AiImageAltTextBatchComponentHelper
{
    /// <summary>Shows the AI alt-text batch modal for the given image asset ids.</summary>
    public static async Task<AiImageAltTextBatchComponentResult?> ShowAiImageAltTextBatchComponent(this IModalService modal,
        AiImageAltTextBatchComponentInformation information)
    {
        AiImageAltTextBatchComponentResult? result = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions { UseCustomLayout = true };
            // The key comes from nameof, so it stays matched to the component's Information
            // property if that is renamed.
            var parameters = new ModalParameters { { nameof(AiImageAltTextBatchComponent.Information), information } };
            IModalReference moduleDialogRef = modal.Show<AiImageAltTextBatchComponent>(string.Empty, parameters, options);
            ModalResult r = await moduleDialogRef.Result;
            // Cancelling yields null rather than a result with zero counts.
            return r.Cancelled ? null : r.GetData<AiImageAltTextBatchComponentResult>();
        });
        return result;
    }
}
