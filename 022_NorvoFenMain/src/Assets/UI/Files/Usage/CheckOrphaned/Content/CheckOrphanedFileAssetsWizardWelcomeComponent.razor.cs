/*
 * A Blazor wizard welcome step that renders a fixed heading and a prompt to press the Next button.
 * After the first render it raises NeedUpdateUi once, so the parent can refresh its state. Each
 * time parameters are set, it records the first arrival of a non-null Model.
 */
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Assets.UI.Files.Usage.CheckOrphaned.Content;

public sealed class CheckOrphanedFileAssetsWizardWelcomeComponent : RalvenorComponentBase
{
    /// <summary>
    ///     Model
    /// </summary>
    [Parameter]
    public CheckOrphanedFileAssetsWizardComponentModel Model { get; set; }

    /// <summary>
    ///     Event needs update ui
    /// </summary>
    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    private bool _modelFilled;
    private bool _insideUpdateUi;

    /// <summary>
    ///     Updates the UI.
    /// </summary>
    private void updateUi()
    {
        // This flag blocks a nested call only during the synchronous part of the callback. The
        // returned task is not awaited, so the flag clears before any later asynchronous work in
        // the parent runs.
        if (_insideUpdateUi)
            return;

        _insideUpdateUi = true;
        try
        {
            // update ui / send back local refresh state
            NeedUpdateUi.InvokeAsync();
        }
        finally
        {
            _insideUpdateUi = false;
        }
    }

    /// <inheritdoc />
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // This runs on every parameter update but changes state only once.
        checkFillModel();
    }

    /// <inheritdoc />
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // initialize component
        if (firstRender) updateUi();
    }

    private void checkFillModel()
    {
        if (Model is null)
            return;

        // A null Model leaves the flag false, so a later non-null Model still counts. After that,
        // Model changes are ignored.
        if (_modelFilled)
            return;

        _modelFilled = true;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.AddMarkupContent(0, "<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100\"><h3>Nicht verwendete Dateien suchen</h3>\r\n    <p>Klicken Sie zum Starten auf die „Weiter“-Schaltfläche.</p></div>");
    }

#pragma warning disable BL0006
    // ReSharper disable NotAccessedField.Local
    // ReSharper disable UnassignedField.Local
    [Inject] private MainFormContext Context { get; set; }
    // ReSharper restore NotAccessedField.Local
    // ReSharper restore UnassignedField.Local
#pragma warning restore BL0006
}
