using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned.Content;

/// <summary>
/// Displays the final success state of the CheckOrphanedImageAssetsWizardComponent dialog.
/// </summary>
public sealed class CheckOrphanedImageAssetsWizardFinishedSuccessComponent : RalvenorComponentBase
{
    /*
     * Fields.
     */

    private bool _modelFilled;
    private bool _insideUpdateUi;

    /*
     * Properties.
     */

    /// <summary>
    /// Gets or sets the injected MainFormContext.
    /// </summary>
    [Inject]
    private MainFormContext Context { get; set; }

    /// <summary>
    /// Gets or sets the model of this component.
    /// </summary>
    [Parameter]
    public CheckOrphanedImageAssetsWizardComponentModel Model { get; set; }

    /// <summary>
    /// Gets or sets the callback to invoke when the component's UI state changes and needs to be refreshed.
    /// </summary>
    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    /*
     * Private methods.
     */

    /// <summary>
    /// Updates the UI and invokes the NeedUpdateUi callback if needed.
    /// </summary>
    private void updateUi()
    {
        // Re-entry guard, the same pattern as in the other finished-state components.
        if (_insideUpdateUi)
        {
            return;
        }

        _insideUpdateUi = true;
        try
        {
            // The callback is not awaited; it only asks the parent dialog to refresh.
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

        //If you need to collect data when parameters are set, do it here.
        checkFillModel();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        //If you need to initialize JavaScript components or do something after rendering, do it here.

        if (firstRender)
        {
            // The parent is notified once, after the first render of the success screen.
            updateUi();
        }
    }

    /// <summary>
    /// Fills the model with all necessary data.
    /// </summary>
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

    /// <summary>
    /// Renders the message that all images are in use.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Static markup with no model data; it is shown when the scan found no unused images.
        builder.AddMarkupContent(0,
            "<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100\">" +
            "<i class=\"display-1 text-success bi bi-check-circle\"></i>\r\n\t" +
            "<h3>Es gibt keine unreferenzierten Bilder. Alle Bilder sind in Verwendung.</h3></div>");
    }
}
