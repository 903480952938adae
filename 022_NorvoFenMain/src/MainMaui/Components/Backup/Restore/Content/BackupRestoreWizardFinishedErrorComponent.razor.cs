/*
 * Wizard step for a restore that ended in error, taking the shared model from its parent. After
 * the first render it raises NeedUpdateUi once so the parent can update, and checkFillModel only
 * marks the model as seen the first time a non-null model arrives.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Backup.Restore.Content;

public sealed partial class BackupRestoreWizardFinishedErrorComponent : RalvenorComponentBase
{
    [Inject] private MainMaui.MainWindow.Context.MainFormContext Context { get; set; }

    [Parameter] public BackupRestoreWizardComponentModel Model { get; set; }
    private bool _modelFilled;
    private bool _insideUpdateUi;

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

    /// <summary>
    /// Runs on every parameter set but acts once: later calls return early after _modelFilled is
    /// set, and a null Model leaves the flag unset for a later try.
    /// </summary>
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
}
