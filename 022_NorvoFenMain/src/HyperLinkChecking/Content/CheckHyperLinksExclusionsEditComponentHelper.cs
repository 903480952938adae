/*
 * Opens the exclusions editor as a modal with a given wildcard list and returns either the edited
 * wildcards or null on cancel. The public method awaits the private one. That method copies the
 * wildcards into an array parameter, shows the component with a custom layout inside
 * ModalRefCountGuard.GuardCallAsync, and returns the ModalResult when the dialog closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.HyperLinkChecking.Content;

public static class CheckHyperLinksExclusionsEditComponentHelper
{
    public static async Task<CheckHyperLinksExclusionsEditComponentResult> ShowCheckHyperLinksExclusionsEditComponentIntelli(this IModalService modal, IEnumerable<string> wildcards)
    {
        var res = await modal.ShowCheckHyperLinksExclusionsEditComponent(wildcards);
        // Null marks a cancel, which differs from an empty array, the result of OK with an empty
        // memo.
        return res.Cancelled
            ? null
            : res.GetData<CheckHyperLinksExclusionsEditComponentResult>();
    }

    private static async Task<ModalResult> ShowCheckHyperLinksExclusionsEditComponent(this IModalService modal, IEnumerable<string> wildcards)
    {
        var modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var options = new ModalOptions
            {
                UseCustomLayout = true
            };

            var parameters = new ModalParameters();
            parameters.Add(nameof(CheckHyperLinksExclusionsEditComponent.Wildcards), wildcards.ToArray());

            var reference = modal.Show<CheckHyperLinksExclusionsEditComponent>(string.Empty, parameters, options);
            var result = await reference.Result;

            return result;
        });
        return modalResult;
    }
}
