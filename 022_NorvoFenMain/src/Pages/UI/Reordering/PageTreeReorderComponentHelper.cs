/*
 * Shows the page-tree reorder modal for a selected page and reduces its outcome to a bool that is
 * true only when the dialog was confirmed and its result data reports a change. The private method
 * passes the page id as a component parameter, shows the modal inside
 * ModalRefCountGuard.GuardCallAsync and awaits the result. The public extension then reads that
 * result.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Pages.UI.Reordering;

public static class PageTreeReorderComponentHelper
{
    public static async Task<bool> ShowPageTreeReorderComponentIntelli(this IModalService modal, int selectedPageId)
    {
        var result = await modal.ShowPageTreeReorderComponent(selectedPageId);
        var data = result.GetData<PageTreeReorderComponentResult>();

        // Null result data counts as unmodified, so confirming without a reported change still
        // returns false.
        return result.Confirmed && (data?.WasModified ?? false);
    }

    private static async Task<ModalResult> ShowPageTreeReorderComponent(this IModalService modal, int selectedPageId)
    {
        var result = await NorvoFen.Main.UI.Modals.ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions
            {
                UseCustomLayout = true,
            };

            var parameters = new ModalParameters();
            parameters.Add(nameof(PageTreeReorderComponent.SelectedPageId), selectedPageId);
            var reference = modal.Show<PageTreeReorderComponent>(string.Empty, parameters, options);
            return await reference.Result;
        });

        return result;
    }
}

public sealed class PageTreeReorderComponentResult
{
    public bool WasModified { get; init; }
}
