/*
 * Modal editor for link-check exclusion wildcards, shown as one memo with one wildcard per line.
 * The incoming Wildcards are normalized and joined with newlines once, and the memo gets focus on
 * first render. OK splits the edited text back into a normalized array and returns it through
 * ModalResult.Ok. Cancel, closing the popup, or disposal before OK or Cancel all cancel the modal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.HyperLinkChecking.Content;

public sealed partial class CheckHyperLinksExclusionsEditComponent : RalvenorComponentBase, IAsyncDisposable
{
    private const string memoId = "CheckHyperLinksExclusionsMemo";

    /// <summary>
    /// Set before closing, so the popup-closed handler and DisposeAsync don't cancel a modal that
    /// OK or Cancel has already closed.
    /// </summary>
    private bool didOkOrCancel;
    private bool initiallyFilled;
    private DxMemo memo;
    private string wildcardsText = string.Empty;

    [Parameter]
    public string[] Wildcards { get; set; } = [];

    [CascadingParameter]
    BlazoredModalInstance BlazoredModal { get; set; } = default!;

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Fills the text only on the first parameter set, so later renders that pass Wildcards
        // again don't overwrite the user's edits.
        if (!this.initiallyFilled)
        {
            this.initiallyFilled = true;
            this.wildcardsText = string.Join(Environment.NewLine, NormalizeWildcards(this.Wildcards));
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender && memo != null)
        {
            await memo.FocusAsync();
        }
    }

    /// <summary>
    /// Splits each entry on CRLF, CR, LF or semicolon, trims, drops blanks and removes duplicates
    /// ignoring case, keeping the first; e.g. ["*.pdf; *.PDF", "a"] gives ["*.pdf", "a"].
    /// </summary>
    private static string[] NormalizeWildcards(IEnumerable<string> wildcards)
        => wildcards
            .SelectMany(w => (w ?? string.Empty)
                .Split(["\r\n", "\r", "\n", ";"], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            .Where(w => !string.IsNullOrWhiteSpace(w))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToArray();

    void Clear()
    {
        this.wildcardsText = string.Empty;
    }

    private async Task HidePopupOK()
    {
        this.didOkOrCancel = true;
        var data = new CheckHyperLinksExclusionsEditComponentResult
        {
            Wildcards = NormalizeWildcards([this.wildcardsText])
        };
        await BlazoredModal.CloseAsync(ModalResult.Ok(data));
    }

    private async Task HidePopupCancel()
    {
        this.didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    private async Task OnPopupClosed()
    {
        if (this.didOkOrCancel == false)
        {
            await this.HidePopupCancel();
        }
    }

    public async ValueTask DisposeAsync()
    {
        if (this.didOkOrCancel == false)
        {
            await this.HidePopupCancel();
        }
    }
}
