/*
 * Success page of the restore wizard: a check icon and a heading, plus a link to a warning dialog
 * when Model.Warnings has entries. Clicking the link runs ShowWarnings, which builds an HTML list
 * from the warnings. It shows that list in a SweetAlert2 popup mounted into this component's own
 * div, found by its element id. As on the other steps, NeedUpdateUi is raised once after the first
 * render.
 */
using System.Threading.Tasks;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Backup.Restore.Content;

public sealed class BackupRestoreWizardFinishedSuccessComponent : RalvenorComponentBase
{
    /// <summary>
    /// Turns true with the first non-null Model; later parameter sets return early.
    /// </summary>
    bool _modelFilled = false;

    [Inject]
    MainFormContext Context { get; set; }

    [Parameter]
    public BackupRestoreWizardComponentModel Model { get; set; }

    bool _insideUpdateUi;

    void updateUi()
    {
        if (_insideUpdateUi)
        {
            return;
        }

        _insideUpdateUi = true;

        try
        {
            // Not awaited, so the reentry flag is cleared as soon as InvokeAsync hands back its
            // task.
            NeedUpdateUi.InvokeAsync();
        }
        finally
        {
            _insideUpdateUi = false;
        }
    }

    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        checkFillModel();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            updateUi();
        }
    }

    void checkFillModel()
    {
        if (Model == null)
        {
            return;
        }

        if (_modelFilled)
        {
            return;
        }

        _modelFilled = true;
    }

    async Task ShowWarnings()
    {
        // Each warning becomes a list item. With null warnings this still gives one empty list
        // item, though the link is only shown when warnings exist. Each text is HTML-encoded
        // before it goes into the markup.
        var msg = $"<ul><li>{string.Join("</li><li>", Model?.Warnings?.Select(w => System.Net.WebUtility.HtmlEncode($"{w}")).ToArray() ?? [])}</li></ul>";

        // The popup runs inside ModalRefCountGuard.GuardCallAsync, the same way the wizard modal
        // itself is opened.
        await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            // Only a close button is shown, and it gets focus, so the dialog is for reading only.
            // Target selects the div whose id is set in BuildRenderTree, so the popup is placed
            // inside this component.
            var r = await Swal.FireAsync(new SweetAlertOptions
            {
                Title = "Es gibt Warnungen",
                Html = msg,
                Icon = SweetAlertIcon.Warning,

                CancelButtonText = "Schließen",
                ShowConfirmButton = false,
                ShowCancelButton = true,
                FocusCancel = true,

                Target = "#BackupRestoreWizardFinishedSuccessComponent",
            });
            return r;
        });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100");
        // ShowWarnings' Target selector points at this id; renaming one means renaming the other.
        builder.AddAttribute(2, "id", "BackupRestoreWizardFinishedSuccessComponent");
        builder.AddMarkupContent(3, "<i class=\"display-1 text-success bi bi-check-circle\"></i>");
        builder.AddMarkupContent(4, "<h3>Wiederherstellung erfolgreich</h3>");

        // True only for a non-null list with at least one item; a null Model or null Warnings
        // shows no link.
        if (Model?.Warnings?.Any() == true)
        {
            // The conditional block keeps fixed sequence numbers 5 to 8, so Blazor diffs the
            // output the same way with and without the link.
            builder.OpenElement(5, "a");
            // The callback is created with this component as its receiver, so Blazor re-renders
            // the component after the handler completes.
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowWarnings));
            builder.AddAttribute(7, "class", "text-decoration-none text-primary");
            builder.AddContent(8, "Es gibt Warnungen. Warnungen anzeigen");
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
