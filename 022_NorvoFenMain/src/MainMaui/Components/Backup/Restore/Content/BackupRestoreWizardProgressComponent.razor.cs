/*
 * Wizard step shown while a restore runs, showing a status text that starts with a default and can
 * be replaced from outside. Like the other steps it raises NeedUpdateUi after its first render.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Backup.Restore.Content;

public sealed partial class BackupRestoreWizardProgressComponent : RalvenorComponentBase
{
    private string progressText = "Wiederherstellen…";
    private bool _modelFilled;
    private bool _insideUpdateUi;

    [Inject] private MainMaui.MainWindow.Context.MainFormContext Context { get; set; }

    [Parameter] public BackupRestoreWizardComponentModel Model { get; set; }

    [Parameter] public EventCallback NeedUpdateUi { get; set; }

    /// <summary>
    /// Can be called from a non-UI thread: the field is set directly and the re-render is
    /// marshalled through InvokeAsync onto the renderer's dispatcher, without waiting for it.
    /// </summary>
    public void SetProgressText(string text)
    {
        progressText = text;
        InvokeAsync(StateHasChanged);
    }

    private void updateUi()
    {
        if (_insideUpdateUi)
        {
            return;
        }

        _insideUpdateUi = true;
        try
        {
            // Not awaited, so _insideUpdateUi is reset as soon as the callback yields.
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
