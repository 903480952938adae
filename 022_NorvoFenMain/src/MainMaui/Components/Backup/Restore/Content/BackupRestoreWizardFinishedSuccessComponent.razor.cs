/*
 * Wizard step for a successful restore, receiving the shared model from its parent and raising
 * NeedUpdateUi after its first render. ShowWarnings lists the model's warnings in a modal alert
 * that offers only a close button.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Backup.Restore.Content;

public sealed partial class BackupRestoreWizardFinishedSuccessComponent : RalvenorComponentBase
{
    [Inject] private MainMaui.MainWindow.Context.MainFormContext Context { get; set; }

    [Parameter] public BackupRestoreWizardComponentModel Model { get; set; }
    private bool _modelFilled;
    private bool _insideUpdateUi;

    /// <summary>
    /// Same reentrancy guard as the other wizard steps; the callback's task is not awaited.
    /// </summary>
    private void updateUi()
    {
        if (_insideUpdateUi)
        {
            return;
        }

        _insideUpdateUi = true;
        try
        {
            NeedUpdateUi.InvokeAsync();
        }
        finally
        {
            _insideUpdateUi = false;
        }
    }

    [Parameter] public EventCallback NeedUpdateUi { get; set; }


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

    private void checkFillModel()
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

    private async Task ShowWarnings()
    {
        // Each warning is HTML-encoded before joining, so markup in it shows as text; e.g. ["a<b",
        // "c"] gives <ul><li>a&lt;b</li><li>c</li></ul>, and a null model or list yields one empty
        // item.
        string msg = "<ul><li>" + string.Join("</li><li>",
            this.Model?.Warnings?.Select(System.Net.WebUtility.HtmlEncode).ToArray() ?? []) + "</li></ul>";
        // The dialog call goes through ModalRefCountGuard; its result is passed back to the guard
        // and not read here.
        await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var r = await Swal.FireAsync(new CurrieTechnologies.Razor.SweetAlert2.SweetAlertOptions
            {
                Title = "Es gibt Warnungen",
                Html = msg,
                Icon = CurrieTechnologies.Razor.SweetAlert2.SweetAlertIcon.Warning,
                CancelButtonText = "Schließen",
                ShowConfirmButton = false,
                ShowCancelButton = true,
                FocusCancel = true
            });
            return r;
        });
    }
}
