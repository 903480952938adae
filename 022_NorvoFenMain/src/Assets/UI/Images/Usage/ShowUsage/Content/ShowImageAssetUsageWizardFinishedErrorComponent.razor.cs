/*
 * Renders the usage wizard's error page by passing the shared model's error title, error text and
 * exception string to a common error-state component, with a fixed German fallback title. After
 * the first render it raises NeedUpdateUi once so the parent can refresh. A flag blocks nested
 * calls while that callback is being started. checkFillModel only records that a non-null model
 * has arrived.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

// ReSharper disable ArrangeNamespaceBody


namespace NorvoFen.Main.Assets.UI.Images.Usage.ShowUsage.Content;

public sealed class ShowImageAssetUsageWizardFinishedErrorComponent : RalvenorComponentBase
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
            // Not awaited, so the flag is cleared as soon as the call returns, not when the
            // parent's handler finishes.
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

        // Set the first time a non-null Model is seen; later parameter sets return early.
        _modelFilled = true;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<WizardFinishedErrorState>(0);
        builder.AddComponentParameter(1, "Title", Model?.ErrorTitle);
        builder.AddComponentParameter(2, "DefaultTitle", "Überprüfung fehlgeschlagen");
        builder.AddComponentParameter(3, "Message", Model?.ErrorText);
        // Passes null when no exception was recorded.
        builder.AddComponentParameter(4, "Details", Model?.ProcessingException?.ToString());
        builder.CloseComponent();
    }
}
