/*
 * Error page shown at the end of the restore wizard. It passes the Model's error title, message
 * and exception text to WizardFinishedErrorState, along with a fixed default title. Like the other
 * steps, it raises NeedUpdateUi once after its first render.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Backup.Restore.Content;

public sealed class BackupRestoreWizardFinishedErrorComponent : RalvenorComponentBase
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

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<WizardFinishedErrorState>(0);
        // All Model reads use ?., so a render before Model is set passes nulls instead of
        // throwing.
        builder.AddComponentParameter(1, "Title", Model?.ErrorTitle);
        builder.AddComponentParameter(2, "DefaultTitle", "Fehler");
        builder.AddComponentParameter(3, "Message", Model?.ErrorText);
        // Exception.ToString gives the full exception text, including the stack trace when there
        // is one; with no exception or no Model, this passes null.
        builder.AddComponentParameter(4, "Details", Model?.ProcessingException?.ToString());
        builder.CloseComponent();
    }
}
