/*
 * Renders the wizard's failure step by passing the model's error title, message and exception text
 * to a shared error-state component, with a fixed German fallback title. After its first render it
 * asks the parent once to refresh through NeedUpdateUi.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage.Content;

public sealed class ShowFileAssetUsageWizardFinishedErrorComponent : RalvenorComponentBase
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
        // Blocks re-entry only while the callback starts: its task is discarded, so the flag
        // clears as soon as InvokeAsync returns, not when the callback ends.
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
        builder.OpenComponent<WizardFinishedErrorState>(0);
        // With a null Model every passed value is null, so only the default title shows; Details
        // receives the exception's full ToString text, including its stack trace.
        builder.AddComponentParameter(1, "Title", Model?.ErrorTitle);
        builder.AddComponentParameter(2, "DefaultTitle", "Überprüfung fehlgeschlagen");
        builder.AddComponentParameter(3, "Message", Model?.ErrorText);
        builder.AddComponentParameter(4, "Details", Model?.ProcessingException?.ToString());
        builder.CloseComponent();
    }
}
