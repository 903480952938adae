/*
 * Shows the wizard's opening step as fixed markup asking where the file is used and telling the
 * user to press Next to start. After the first render it asks the parent once to refresh through
 * NeedUpdateUi.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage.Content;

public sealed class ShowFileAssetUsageWizardWelcomeComponent : RalvenorComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; } = default!;

    private bool _modelFilled = false;
    private bool _insideUpdateUi = false;

    [Parameter]
    public ShowFileAssetUsageWizardComponentModel Model { get; set; } = default!;

    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    private void updateUi()
    {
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
        // Records that a non-null model has arrived; later parameter updates return early, and the
        // flag is never reset.
        _modelFilled = true;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0,
            "<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100\">" +
            "<h3>Wo wird die Datei verwendet?</h3>\r\n    " +
            "<p>Klicken Sie zum Starten auf die „Weiter“-Schaltfläche.</p></div>");
    }
}
