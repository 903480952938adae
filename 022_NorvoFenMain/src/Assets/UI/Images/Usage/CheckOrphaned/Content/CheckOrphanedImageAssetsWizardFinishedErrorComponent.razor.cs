using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Assets.UI.Images.Usage.CheckOrphaned.Content;

/// <summary>
/// Displays the final error state of the CheckOrphanedImageAssetsWizardComponent dialog.
/// </summary>
public sealed class CheckOrphanedImageAssetsWizardFinishedErrorComponent : RalvenorComponentBase
{
    /*
     * Fields.
     */

    private bool _modelFilled;
    /// <summary>
    /// Guards against re-entry when the NeedUpdateUi callback leads back into updateUi.
    /// </summary>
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
        if (_insideUpdateUi)
        {
            return;
        }

        _insideUpdateUi = true;
        try
        {
            // Fire-and-forget: the returned task is not awaited, so the flag resets before the
            // callback's async work ends.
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
            // Runs only after the first render, so the parent refreshes once this screen is shown.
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

        // Filling happens only once even though OnParametersSetAsync runs on every parameter
        // update.
        if (_modelFilled)
        {
            return;
        }

        _modelFilled = true;
    }

    /// <summary>
    /// Renders the shared error state with the model's error information.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<WizardFinishedErrorState>(0);
        // Model can be null here, so each value is read null-safely; DefaultTitle is used when
        // Title is empty.
        builder.AddComponentParameter(1, "Title", Model?.ErrorTitle);
        builder.AddComponentParameter(2, "DefaultTitle", "Überprüfung fehlgeschlagen");
        builder.AddComponentParameter(3, "Message", Model?.ErrorText);
        // The full exception text, including the stack trace, goes to the details area.
        builder.AddComponentParameter(4, "Details", Model?.ProcessingException?.ToString());
        builder.CloseComponent();
    }
}
