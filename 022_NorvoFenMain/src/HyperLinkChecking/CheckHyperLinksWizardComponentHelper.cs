/*
 * Opens the hyperlink-checking wizard as a modal and, if the wizard asks to go to a found item,
 * moves the main tree to that article. Show awaits the private extension, which shows the wizard
 * with a custom layout inside ModalRefCountGuard.GuardCallAsync and returns the ModalResult once
 * the dialog closes. Show then reads a CheckHyperLinksWizardComponentResult from that result.
 */
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.HyperLinkChecking;

internal static class CheckHyperLinksWizardComponentHelper
{
    private static async Task<ModalResult> ShowCheckHyperLinkWizardComponent(this IModalService modal)
    {
        var modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions
            {
                UseCustomLayout = true
            };

            ModalParameters parameters = new ModalParameters();
            var reference = modal.Show<CheckHyperLinksWizardComponent>(string.Empty, parameters, options);
            var result = await reference.Result;

            return result;
        });
        return modalResult;
    }

    public static async Task Show(IModalService modal)
    {
        var result = await modal.ShowCheckHyperLinkWizardComponent();
        var data = result.GetData<CheckHyperLinksWizardComponentResult>();
        // Null data or a false WantGoto ends without navigation, so a cancelled or plainly closed
        // wizard changes nothing.
        if (data?.WantGoto == true)
        {
            var info = new NorvoFen.Main.PageContent.UI.ColumnView.GotoSelectInfo
            {
                PageID = data.PageID,
                ID = data.ArticleID,
                Type = AreaNodeType.Article,
            };
            MainTreeGotoController.Goto(info);
        }
    }
}
