/*
 * Builds the project-folder edit form directly with a RenderTreeBuilder, with two text boxes for
 * name and description and a combo box for language, each bound two-way to Model.ProjectFolder.
 * Name edits go through the projectFolderName property, which updates the model and raises
 * NeedRebuildOthers so the owner hears of the change. Description and language edits write to the
 * model directly and raise nothing. The info icon beside the language queues an online command on
 * the host's idle queue. Nothing renders until Model and its ProjectFolder are set.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

#nullable enable

namespace NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing.Content;

public sealed class ProjectFolderEditPageComponent : RalvenorComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; } = default!;

    [Parameter]
    public int ProjectFolderId { get; set; }

    [Parameter]
    public ProjectFolderEditComponentModel Model { get; set; } = default!;

    [Parameter]
    public EventCallback NeedRebuildOthers { get; set; }

    /// <summary>
    /// Suggestions for the language combo box. Because AllowUserInput is true, the user can also
    /// type a value that is not in this list.
    /// </summary>
    private List<string> dataFolderName = ["de", "en"];

    /// <summary>
    /// Getter returns null when Model or ProjectFolder is missing. The setter writes only when the
    /// value differs, so writing the same text back raises no notification. The callback's task is
    /// discarded, so the setter returns without waiting for the parent's handler.
    /// </summary>
    private string? projectFolderName
    {
        get => Model?.ProjectFolder?.Name;
        set
        {
            if (Model?.ProjectFolder is not null && Model.ProjectFolder.Name != value)
            {
                Model.ProjectFolder.Name = value;
                _ = NeedRebuildOthers.InvokeAsync();
            }
        }
    }

    private void updateUi()
    {
    }

    /// <summary>
    /// Blazor calls this after initialization and again on every parameter update, so initiallyFill
    /// must guard itself.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        initiallyFill();
        updateUi();
    }

    /// <summary>
    /// Once set, this stays true for the life of the component instance, so initiallyFill's body
    /// runs only on the first parameter pass.
    /// </summary>
    private bool _didInitiallyFill = false;
    private void initiallyFill()
    {
        if (_didInitiallyFill)
        {
            return;
        }
        _didInitiallyFill = true;
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    private sealed class GenericDataModel
    {
        public string Name { get; set; } = default!;

        public string Value { get; set; } = default!;
    }

    public void CheckIsValid(ValidationMessageStore validationMessages)
    {
    }

    public void SaveChanges()
    {
    }

    private void ShowFurtherProjectFolderInformation()
    {
        // The label and lambda are handed to the idle queue, so the click handler only enqueues
        // the command and does not run it inline.
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Projectfolder-Language'.", () =>
        {
            MainHost.Instance.ExecuteOnlineCommand("Projectfolder-Language");
        });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Returning early also keeps the binding lambdas below from dereferencing a null
        // ProjectFolder.
        if (Model?.ProjectFolder is null)
        {
            return;
        }

        // Name.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "pb-3");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "zp-form-control");
        // Sequence numbers are fixed per source position and increase through the method, which
        // lets the diff match frames across renders. Gaps such as 10, 22 and 36 do no harm.
        builder.OpenComponent<DxTextBox>(4);
        builder.AddComponentParameter(5, "NullText", "");
        builder.AddComponentParameter(6, "CssClass", "w-100");
        builder.AddComponentParameter(7, "Text", projectFolderName);
        // The handler goes through projectFolderName, not the model, so a name change also raises
        // NeedRebuildOthers.
        builder.AddComponentParameter(8, "TextChanged",
            EventCallback.Factory.Create<string>(this, value => projectFolderName = value));
        // TextExpression tells the component which field it is bound to, so form validation
        // messages can be matched to it.
        builder.AddComponentParameter(9, "TextExpression",
            (Expression<Func<string>>)(() => projectFolderName));
        builder.CloseComponent();
        builder.AddMarkupContent(11, "<label>Name des Projektordner</label>");
        builder.CloseElement();
        builder.CloseElement();

        // Description.
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "pb-3");
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "zp-form-control");
        builder.OpenComponent<DxTextBox>(16);
        builder.AddComponentParameter(17, "NullText", "");
        builder.AddComponentParameter(18, "CssClass", "w-100");
        builder.AddComponentParameter(19, "Text", Model.ProjectFolder.Description);
        builder.AddComponentParameter(20, "TextChanged",
            EventCallback.Factory.Create<string>(this, value => Model.ProjectFolder.Description = value));
        builder.AddComponentParameter(21, "TextExpression",
            (Expression<Func<string>>)(() => Model.ProjectFolder.Description));
        builder.CloseComponent();
        builder.AddMarkupContent(23, "<label>Beschreibung</label>");
        builder.CloseElement();
        builder.CloseElement();

        // Language.
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "pb-3");
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "d-flex align-items-center zp-form-control");
        // Both the item type and the value type are string, so the list entries and typed text
        // feed Language2 unchanged.
        builder.OpenComponent<DxComboBox<string, string>>(28);
        builder.AddComponentParameter(29, "Data", (IEnumerable<string>)dataFolderName);
        builder.AddComponentParameter(30, "AllowUserInput", true);
        builder.AddComponentParameter(31, "NullText", "");
        builder.AddComponentParameter(32, "CssClass", "w-25");
        builder.AddComponentParameter(33, "Text", Model.ProjectFolder.Language2);
        builder.AddComponentParameter(34, "TextChanged",
            EventCallback.Factory.Create<string>(this, value => Model.ProjectFolder.Language2 = value));
        builder.AddComponentParameter(35, "TextExpression",
            (Expression<Func<string>>)(() => Model.ProjectFolder.Language2));
        builder.CloseComponent();
        builder.OpenElement(37, "i");
        builder.AddAttribute(38, "class", "ms-1 text-info bi bi-info-circle zp-info-icon");
        builder.AddAttribute(39, "title", "Weitere Informationen");
        // Wrapping the handler in an EventCallback lets Blazor re-render the component after the
        // click is handled.
        builder.AddAttribute(40, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, ShowFurtherProjectFolderInformation));
        builder.CloseElement();
        builder.AddMarkupContent(42, "<label>Sprache</label>");
        builder.CloseElement();
        builder.CloseElement();
    }
}
