/*
 * Wizard step where the user enters a name for the new destination folder, writing it straight
 * into the shared model. Each change to the name, and the first render, raise NeedUpdateUi so the
 * parent can re-evaluate the wizard.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Backup.Restore.Content;

public sealed partial class BackupRestoreWizardDestinationComponent : RalvenorComponentBase
{
    private bool _modelFilled;
    private bool _insideUpdateUi;

    [Inject] private MainMaui.MainWindow.Context.MainFormContext Context { get; set; }

    [Parameter] public BackupRestoreWizardComponentModel Model { get; set; }

    [Parameter] public EventCallback NeedUpdateUi { get; set; }

    /// <summary>
    /// Bound from markup; only a real change with a non-null Model is stored and reported, so
    /// repeated identical values raise no callback.
    /// </summary>
    private string wrappedModelNewFolderName
    {
        get { return Model?.NewFolderName; }
        set
        {
            if (Model != null)
            {
                if (Model.NewFolderName != value)
                {
                    Model.NewFolderName = value;
                    updateUi();
                }
            }
        }
    }


    private void updateUi()
    {
        // Reentrancy guard: a callback that synchronously leads back here is ignored; as the task
        // is not awaited, the flag covers only the synchronous part of the callback.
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
}
