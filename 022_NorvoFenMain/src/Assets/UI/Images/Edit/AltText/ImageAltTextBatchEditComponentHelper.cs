/*
 * Opens the batch alt-text editor in a Blazored modal inside ModalRefCountGuard.GuardCallAsync,
 * waits for it to close, and returns its typed result, or null if it was cancelled.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Assets.UI.Images.Edit.AltText;

public static class ImageAltTextBatchEditComponentHelper
{
    public static async Task<ImageAltTextBatchEditComponentResult?> ShowImageAltTextBatchEditComponent(
        this IModalService modal,
        ImageAltTextBatchEditComponentInformation information)
    {
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var opts = new ModalOptions
            {
                UseCustomLayout = true
            };

            var parameters = new ModalParameters
            {
                { "Information", information }
            };

            // The title is empty because the custom layout lets the component draw its own frame.
            // Blazored passes the information by the parameter name Information.
            var modalRef = modal.Show<ImageAltTextBatchEditComponent>(string.Empty, parameters, opts);
            var result = await modalRef.Result;

            // If the modal was cancelled, the method returns null and reads no data.
            return result.Cancelled ? null : result.GetData<ImageAltTextBatchEditComponentResult>();
        });
    }
}
