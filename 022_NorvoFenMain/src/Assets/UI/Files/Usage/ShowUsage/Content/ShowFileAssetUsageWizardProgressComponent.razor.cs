/*
 * Shows a loading spinner with a changeable caption while the usage check runs. Callers change the
 * caption through SetProgressTextAsync, which stores the text and schedules a re-render. Unlike
 * the other steps, this one awaits the parent's NeedUpdateUi callback after the first render.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage.Content;

public sealed class ShowFileAssetUsageWizardProgressComponent : RalvenorComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; }

    private bool _modelFilled = false;
    private bool _insideUpdateUi = false;

    [Parameter]
    public ShowFileAssetUsageWizardComponentModel Model { get; set; }

    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }
    
    private string progressText = "Überprüfen…";
    public Task SetProgressTextAsync(string text)
    {
        progressText = text;
        // InvokeAsync runs StateHasChanged on the component's dispatcher, so this method can be
        // called from work running outside the render context.
        return InvokeAsync(StateHasChanged);
    }

    private async Task updateUi()
    {
        // The callback is awaited, so the flag stays set until the parent finishes, and any call
        // arriving in the meantime is skipped.
        if (_insideUpdateUi) return;

        _insideUpdateUi = true;
        try
        {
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
            await updateUi();
    }

    private void checkFillModel()
    {
        if (Model == null) return;
        if (_modelFilled) return;
        _modelFilled = true;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class",
            "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");
        builder.OpenComponent<LoadingSpinner>(2);
        builder.AddComponentParameter(3, "AlternativeText", progressText);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
