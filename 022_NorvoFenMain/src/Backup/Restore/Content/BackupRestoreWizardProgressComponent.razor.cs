/*
 * Progress step of the restore wizard: a loading spinner whose caption starts as a fixed restore
 * message. Other code can replace the caption through SetProgressTextAsync. After the first render
 * it raises NeedUpdateUi once, and unlike the sibling steps it awaits that callback.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Backup.Restore.Content;

public sealed class BackupRestoreWizardProgressComponent : RalvenorComponentBase
{
    bool _modelFilled = false;

    [Inject]
    MainFormContext Context { get; set; }

    /// <summary>
    /// Read on every render; changed only through SetProgressTextAsync.
    /// </summary>
    string progressText = "Wiederherstellen…";

    [Parameter]
    public BackupRestoreWizardComponentModel Model { get; set; }

    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    public Task SetProgressTextAsync(string text)
    {
        progressText = text;

        // InvokeAsync runs StateHasChanged on the renderer's dispatcher, so this can be called
        // from code running off that context.
        return InvokeAsync(StateHasChanged);
    }

    bool _insideUpdateUi;

    async Task updateUi()
    {
        if (_insideUpdateUi)
        {
            return;
        }

        _insideUpdateUi = true;

        try
        {
            // Awaited here, so the flag stays set until the parent's handler completes and also
            // blocks nested calls made during its awaits.
            await NeedUpdateUi.InvokeAsync();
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
            await updateUi();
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
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");

        builder.OpenComponent<LoadingSpinner>(2);
        builder.AddComponentParameter(3, "AlternativeText", progressText);
        builder.CloseComponent();

        builder.CloseElement();
    }
}
