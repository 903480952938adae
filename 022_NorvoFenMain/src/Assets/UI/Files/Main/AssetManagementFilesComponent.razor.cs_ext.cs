/*
 * Opens the file management component as a custom-layout modal inside ModalRefCountGuard and waits
 * for its result. If the returned data requests a go-to, the target is passed to
 * AssetUsageGotoController. The modal result is then returned to the caller.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.Assets.UI.Usage;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Assets.UI.Files.Main;

public static class AssetManagementFilesComponentHelper
{
    public static async Task<ModalResult?> ShowAssetManagementFilesComponent(this IModalService modal)
    {
        ModalResult? r = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions(){UseCustomLayout = true};
            var parameters = new ModalParameters();
            // The modal gets an empty title and no parameters.
            var reference = modal.Show<AssetManagementFilesComponent>(string.Empty, parameters, options);

            var modalResult = await reference.Result;
            return  modalResult;
        });
        
        var g = r.GetData<AssetManagementFilesComponentResult?>();
        // Navigation is skipped when the data is null or WantGoto is false.
        if (g?.WantGoto == true)
        {
            await AssetUsageGotoController.Goto(modal, new AssetUsageGotoInformation()
            {
                PageID = g.PageID,
                ArticleID = g.ArticleID,
                GotoType = g.GotoType,
                AttributeID = g.AttributeID,
                AttributeName = g.AttributeName,
            });
        }

        return r;
    }
}
