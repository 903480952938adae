/*
 * Opens the image usage wizard as a modal and turns its outcome into navigation. The public
 * extension shows the wizard and reads a ShowImageAssetUsageWizardComponentResult from the modal's
 * data. Unless the caller handles navigation itself, it builds an AssetUsageGotoInformation from
 * that result when WantGoto is set and passes it to AssetUsageGotoController.Goto. The private
 * helper passes the asset id as a component parameter, uses a custom layout, and wraps the whole
 * show-and-wait in ModalRefCountGuard.GuardCallAsync.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.Assets.UI.Usage;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

// ReSharper disable ArrangeNamespaceBody

namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage;

public static class ShowImageAssetUsageWizardComponentHelper
{
    public static async Task<ShowImageAssetUsageWizardComponentResult?> ShowShowImageAssetUsageWizardComponentIntelli(
        this IModalService modal,
        int imageAssetId,
        bool gotoIsHandledByCaller)
    {
        var r = await modal.ShowShowImageAssetUsageWizardComponent(imageAssetId);

        // The null-conditional checks below handle a null result: WantGoto then counts as false,
        // and null is returned.
        var rr = r.GetData<ShowImageAssetUsageWizardComponentResult>();

        // When the caller passes true, the result is only returned and the caller must navigate.
        if (!gotoIsHandledByCaller)
        {
            if (rr?.WantGoto ?? false)
            {
                var tainfo = new AssetUsageGotoInformation
                {
                    PageID = rr.PageID,
                    ArticleID = rr.ArticleID,
                    GotoType = rr.ArticleID > 0
                        ? AreaNodeType.Article
                        : AreaNodeType.None,
                    AttributeID = rr.AttributeID,
                    AttributeName = rr.AttributeName
                };

                await AssetUsageGotoController.Goto(modal, tainfo);
            }
        }

        // Returned even after navigation, so callers can still inspect the choice.
        return rr;
    }

    private static async Task<ModalResult> ShowShowImageAssetUsageWizardComponent(
        this IModalService modal, int imageAssetId)
    {
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var optionsWizard = new ModalOptions
            {
                UseCustomLayout = true
            };

            var paramsWizard = new ModalParameters
            {
                { nameof(ShowImageAssetUsageWizardComponent.ImageAssetId), imageAssetId }
            };

            // The empty title leaves captions to the wizard's own custom layout.
            var wizardRef =
                modal.Show<ShowImageAssetUsageWizardComponent>(string.Empty, paramsWizard, optionsWizard);

            // Waits until the modal closes; the guard wraps this entire wait.
            var resultWizard = await wizardRef.Result;

            return resultWizard;
        });
    }
}
