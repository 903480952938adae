/*
 * Shows the wizard's success step as fixed markup saying that the file is not used on the website;
 * the model is accepted but not displayed. After the first render it asks the parent once to
 * refresh through NeedUpdateUi.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage.Content;

public sealed class ShowFileAssetUsageWizardFinishedSuccessComponent : RalvenorComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; }

    private bool _modelFilled = false;
    private bool _insideUpdateUi = false;

    [Parameter]
    public ShowFileAssetUsageWizardComponentModel Model { get; set; }

    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    private void updateUi()
    {
        // Blocks re-entry only until InvokeAsync returns, because the callback's task is discarded
        // and not awaited.
        if (_insideUpdateUi) return;

        _insideUpdateUi = true;
        try
        {
            _ = NeedUpdateUi.InvokeAsync();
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
            updateUi();
    }

    private void checkFillModel()
    {
        if (Model == null) return;
        if (_modelFilled) return;
        _modelFilled = true;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // AddMarkupContent inserts the string as raw HTML in a single frame, so any edit here must
        // remain valid markup.
        builder.AddMarkupContent(0,
            "<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100\">" +
            "<i class=\"display-1 text-success bi bi-check-circle\"></i>\r\n\t" +
            "<h3>Die Datei wird in Ihrer Website nicht verwendet.</h3></div>");
    }
}
