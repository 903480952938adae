/*
 * Renders the wizard's first page, a static prompt asking where the image is used that tells the
 * user to press the "Weiter" button to start. After the first render it fires NeedUpdateUi once so
 * the parent can refresh. A flag blocks nested calls while the callback is being started.
 * checkFillModel marks when the first non-null Model arrives.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

// ReSharper disable ArrangeNamespaceBody

namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage.Content;

// ReSharper disable once InconsistentNaming
public sealed class ShowImageAssetUsageWizardWelcomeComponent : RalvenorComponentBase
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
            // Not awaited; the flag is cleared as soon as this call returns.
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

        // Only this flag changes; the welcome page reads nothing from the model.
        _modelFilled = true;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Fixed markup with no bindings, so it renders the same whatever the model holds.
        builder.AddMarkupContent(0,
            "<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100\"><h3>Wo wird das Bild verwendet?</h3>\r\n    <p>Klicken Sie zum Starten auf die „Weiter“-Schaltfläche.</p></div>");
    }
}
