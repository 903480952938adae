/*
 * Opens the file usage wizard as a custom-layout modal for one file asset and reads its result.
 * The modal call runs inside ModalRefCountGuard.GuardCallAsync and passes the id as the
 * FileAssetId parameter. When the caller does not handle navigation and the user asked to go to a
 * usage, the helper performs the goto itself before returning the result.
 */
#region

using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.Assets.UI.Usage;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

#endregion

namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage;

public static class ShowFileAssetUsageWizardComponentHelper
{
    public static async Task<ShowFileAssetUsageWizardComponentResult>
        ShowShowFileAssetUsageWizardComponentIntelli(this IModalService modal, int fileAssetId,
            bool gotoIsHandledByCaller)
    {
        var r = await ShowShowFileAssetUsageWizardComponent(modal, fileAssetId);

        // The ?. check lets a missing result skip navigation; the value, possibly null, is
        // returned unchanged.
        var rr = r.GetData<ShowFileAssetUsageWizardComponentResult>();

        if (gotoIsHandledByCaller == false)
        {
            if (rr?.WantGoto == true)
            {
                await AssetUsageGotoController.Goto(modal, new AssetUsageGotoInformation()
                {
                    PageID = rr.PageID,
                    ArticleID = rr.ArticleID,
                    GotoType = rr.ArticleID > 0
                        ? AreaNodeType.Article
                        : AreaNodeType.None,
                    AttributeID = rr.AttributeID,
                    AttributeName = rr.AttributeName
                });
            }
        }

        return rr;
    }

    private static async Task<ModalResult> ShowShowFileAssetUsageWizardComponent(this IModalService modal,
        int fileAssetId)
    {
        var r1 = await ModalRefCountGuard.GuardCallAsync<ModalResult>(async () =>
        {
            var opts = new ModalOptions()
            {
                UseCustomLayout = true
            };

            var mp = new ModalParameters();
            mp.Add("FileAssetId", fileAssetId);

            var pic = modal.Show<ShowFileAssetUsageWizardComponent>(string.Empty, mp, opts);
            var res1 = await pic.Result;
            return res1;
        });

        return r1;
    }
}
