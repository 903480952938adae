/*
 * First wizard step: a DevExpress text box where the user types the name to restore under. The box
 * is bound through a wrapper property onto Model.NewFolderName. A real change to the name raises
 * NeedUpdateUi so the parent can refresh, and so does the first render. Parameters must supply
 * Model; while Model is null, the box shows empty text and edits are dropped.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Backup.Restore.Content;

public sealed class BackupRestoreWizardDestinationComponent : RalvenorComponentBase
{
    /// <summary>
    /// Set the first time parameters arrive with a non-null Model; later parameter sets return
    /// early.
    /// </summary>
    bool _modelFilled = false;

    [Inject]
    MainFormContext Context { get; set; }

    [Parameter]
    public BackupRestoreWizardComponentModel Model { get; set; }

    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    /// <summary>
    /// Reentry guard for updateUi.
    /// </summary>
    bool _insideUpdateUi;

    /// <summary>
    /// The text box binds to this wrapper. The setter ignores writes when Model is null or the text
    /// is unchanged, so a re-render that passes the same text raises no update.
    /// </summary>
    string wrappedModelNewFolderName
    {
        get => Model?.NewFolderName;
        set
        {
            if (Model != null && Model.NewFolderName != value)
            {
                Model.NewFolderName = value;

                updateUi();
            }
        }
    }

    void updateUi()
    {
        // A call made while NeedUpdateUi is already being raised returns at once, so a parent that
        // reacts by re-rendering does not loop back into another raise.
        if (_insideUpdateUi)
        {
            return;
        }

        _insideUpdateUi = true;

        try
        {
            // The task is not awaited, so the flag covers only the part of the callback that runs
            // before its first await.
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
            // Raised once after the first render, so the parent is notified that the step is on
            // screen even before any typing.
            updateUi();
        }
    }

    void checkFillModel()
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

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pb-2");
        builder.AddMarkupContent(2, "<label>Als Website-Name wiederherstellen</label>");

        builder.OpenComponent<DxTextBox>(3);
        builder.AddComponentParameter(4, nameof(DxTextBox.NullText), string.Empty);
        // OnDelayedInput makes TextChanged fire after a pause in typing rather than on every
        // keystroke.
        builder.AddComponentParameter(5, nameof(DxTextBox.BindValueMode), BindValueMode.OnDelayedInput);
        builder.AddComponentParameter(6, nameof(DxTextBox.CssClass), "w-100");
        builder.AddComponentParameter(7, nameof(DxTextBox.Text), wrappedModelNewFolderName);
        // Edits go through the wrapper's setter, which is where change detection and updateUi
        // happen.
        builder.AddComponentParameter(
            8,
            nameof(DxTextBox.TextChanged),
            EventCallback.Factory.Create<string>(this, value => wrappedModelNewFolderName = value));
        // TextExpression names the bound value, as a two-way binding would supply it.
        builder.AddComponentParameter(
            9,
            nameof(DxTextBox.TextExpression),
            (Expression<Func<string>>)(() => wrappedModelNewFolderName));
        builder.CloseComponent();

        builder.CloseElement();
    }
}
