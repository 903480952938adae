using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned.Content;

// <summary>
// Schritt 1 des Wizards "Nicht verwendete Bilder suchen": zeigt die laufende Überprüfung an.
// </summary>
public sealed class CheckOrphanedImageAssetsWizardProgressComponent : RalvenorComponentBase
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

    // <summary>
    // Text, der während der Überprüfung unterhalb des Lade-Spinners angezeigt wird. Wird vor dem Start
    // bzw. zwischen den einzelnen Phasen von der Seite gesetzt.
    // </summary>
    private string progressText = "Überprüfen…";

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

    #region public-methods

    // <summary>
    // Setzt den Text, der während der Überprüfung unterhalb des Lade-Spinners angezeigt wird (z. B.
    // bei Phasenwechsel oder während der Überprüfung der Bilder).
    // </summary>
    public Task SetProgressTextAsync(string text)
    {
        progressText = text;
        // Goes through InvokeAsync so callers off the renderer's synchronization context, such as
        // a running check, can change the text safely.
        return InvokeAsync(StateHasChanged);
    }

    #endregion

    #region protected-methods

    private async Task updateUi()
    {
        if (_insideUpdateUi)
        {
            // Avoid infinite recursion.
            return;
        }
        // Set before the await so a nested call made while the host's callback is still running
        // returns early instead of recursing.
        _insideUpdateUi = true;

        try
        {
            await NeedUpdateUi.InvokeAsync();
        }
        finally
        {
            // Reset in finally so a throwing callback does not block every later UI update.
            _insideUpdateUi = false;
        }
    }

    /// <summary>
    /// Runs on every parameter set, but checkFillModel acts only once per component instance.
    /// </summary>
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
            // Asks the host to update once after the first render, so the page's own layout is in
            // place when the dialog re-renders.
            await updateUi();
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
            // Without a model the flag stays unset and the next parameter pass tries again.
            return;
        }

        if (_modelFilled)
        {
            return;
        }

        // Marks the model as seen once; later parameter passes stop at the check above.
        _modelFilled = true;
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");
        __builder.OpenComponent<LoadingSpinner>(2);
        // Reads the field at render time, so each SetProgressTextAsync call shows up on the next
        // render.
        __builder.AddComponentParameter(3, "AlternativeText", progressText);
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    #endregion
}
