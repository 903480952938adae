/*
 * Renders the wizard's busy page: a centred loading spinner whose alternative text starts as
 * "Überprüfen…" and can be replaced through SetProgressTextAsync while work runs. Unlike the
 * sibling pages, updateUi awaits NeedUpdateUi, so the re-entry flag stays set until the parent's
 * handler has completed. After the first render it notifies the parent once. checkFillModel
 * records the first non-null Model.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

// ReSharper disable ArrangeNamespaceBody

namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage.Content;

public sealed class ShowImageAssetUsageWizardProgressComponent : RalvenorComponentBase
{
    private bool _modelFilled;
    private bool _insideUpdateUi;

    [Parameter] public ShowImageAssetUsageWizardComponentModel? Model { get; set; }
    [Parameter] public EventCallback NeedUpdateUi { get; set; }
    private string progressText = "Überprüfen…";

    [Inject] private MainFormContext? Context { get; set; }

    /// <summary>
    /// Safe to call from outside the render context: InvokeAsync runs StateHasChanged on the
    /// component's dispatcher, and the returned task completes once that is done.
    /// </summary>
    public Task SetProgressTextAsync(string text)
    {
        progressText = text;

        return InvokeAsync(StateHasChanged);
    }

    private async Task updateUi()
    {
        if (_insideUpdateUi)
        {
            return;
        }

        _insideUpdateUi = true;

        try
        {
            // Awaited here, so a second updateUi call made while the handler runs returns early.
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
            // OnAfterRenderAsync completes only after the parent has handled the first
            // notification.
            await updateUi();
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

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");
        builder.OpenComponent<LoadingSpinner>(2);
        // Rebuilt on each render with the latest text set by SetProgressTextAsync.
        builder.AddComponentParameter(3, "AlternativeText", progressText);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
