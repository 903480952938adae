/*
 * Renders the wizard's closing page for the case where no usage was found: fixed markup with a
 * green check icon and a German message saying the image is not used in the website. Like the
 * other step pages, it raises NeedUpdateUi once after the first render, guarded against re-entry.
 * It also records when a non-null model first arrives.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

// ReSharper disable ArrangeNamespaceBody


namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage.Content;

public sealed class ShowImageAssetUsageWizardFinishedSuccessComponent : RalvenorComponentBase
{
    private bool _modelFilled;
    private bool _insideUpdateUi;

    [Parameter] public ShowImageAssetUsageWizardComponentModel? Model { get; set; }
    [Parameter] public EventCallback NeedUpdateUi { get; set; }

    [Inject] private MainFormContext? Context { get; set; }

    private void updateUi()
    {
        if (_insideUpdateUi)
        {
            return;
        }

        _insideUpdateUi = true;

        try
        {
            // Not awaited, so the guard covers only the synchronous start of the callback.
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

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Static markup with no bindings, so Model is never read while rendering.
        builder.AddMarkupContent(0,
            "<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100\"><i class=\"display-1 text-success bi bi-check-circle\"></i>\r\n\t<h3>Das Bild wird in Ihrer Website nicht verwendet.</h3></div>");
    }
}
