using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned.Content;

// <summary>
// Begrüßungs-Seite des Wizards "Nicht verwendete Bilder suchen" (als Content der komplexen Wizard-Seite).
// </summary>
public sealed class CheckOrphanedImageAssetsWizardWelcomeComponent : RalvenorComponentBase
{
    #region private --- field

    // <summary>
    // Vermerkt, ob mindestens ein Durchgang der OnParametersSetAsync-Methode bereits abgeschlossen wurde.
    // </summary>
    private bool _modelFilled;

    // <summary>
    // Flag to protect against re-entrancy.
    // </summary>
    private bool _insideUpdateUi;

    #endregion

    #region protected-properties

    [Inject] private MainFormContext Context { get; set; }

    #endregion

    #region public-properties

    // <summary>
    // The model bag with all necessary values and callbacks for the "Check Orphaned Image Assets" wizard.
    // </summary>
    [Parameter]
    public CheckOrphanedImageAssetsWizardComponentModel Model { get; set; }

    // <summary>
    // Callback, which is invoked when the dialog needs to update its UI after data has been loaded asynchronously.
    // </summary>
    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    #endregion

    #region protected-methods

    private void updateUi()
    {
        if (_insideUpdateUi)
        {
            // Avoid infinite recursion.
            return;
        }
        // Set before invoking so a nested call made during the callback returns early.
        _insideUpdateUi = true;

        try
        {
            // The returned task is not awaited, so the flag is cleared as soon as the callback has
            // been started.
            NeedUpdateUi.InvokeAsync();
        }
        finally
        {
            // Reset in finally so a throwing callback does not block later updates.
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
            // Asks the host to update only after the first render, once the welcome text is in
            // place.
            updateUi();
        }
    }

    #endregion

    #region private-methods

    // <summary>
    // Checks, if the view model has been filled completely.
    // </summary>
    private void checkFillModel()
    {
        // Prerequisite.
        if (Model == null)
        {
            return;
        }

        if (_modelFilled)
        {
            return;
        }

        // Marks the model as seen once; without a model the flag stays unset and a later pass
        // tries again.
        _modelFilled = true;
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Static markup whose text does not depend on the model.
        __builder.AddMarkupContent(0, "<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100\"><h3>Nicht verwendete Bilder suchen</h3>\r\n    <p>Klicken Sie zum Starten auf die „Weiter“-Schaltfläche.</p></div>");
    }

    #endregion
}
