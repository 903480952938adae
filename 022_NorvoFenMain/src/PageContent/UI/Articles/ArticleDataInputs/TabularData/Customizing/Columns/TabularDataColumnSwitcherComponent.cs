/*
 * Renders the editor component that matches a column's real type and relays events between that
 * editor and its own parent. The column goes down with a ColumnChanged callback that writes back
 * through this component's Column setter, which in turn raises its own ColumnChanged. NeedUpdateUi
 * from the editor is forwarded unchanged. FillFor lets code holding a reference swap the column
 * and request a re-render. While Column is null, nothing is rendered.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Columns;

public sealed class TabularDataColumnSwitcherComponent : RalvenorComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; } = null!;

    [Parameter]
    public TabularDataColumnModel? Column
    {
        get;
        set
        {
            // Because equality is JSON-based, an editor echoing back an equal model leaves the
            // instance in place and raises nothing.
            if (NorvoFenJsonHelper.EqualsAsJson(field, value)) return;
            field = value;
            ColumnChanged.InvokeAsync(field);
        }
    }

    [Parameter]
    public EventCallback<TabularDataColumnModel> ColumnChanged { get; set; }
    [Parameter]
    public EventCallback<TabularDataColumnComponentNeedUpdateUiEventArgs> NeedUpdateUi { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    public void SaveChanges()
    {
    }

    public void FillFor(TabularDataColumnModel item)
    {
        // Same comparison as the setter; returning early also skips the re-render request.
        if (NorvoFenJsonHelper.EqualsAsJson(Column, item)) return;
        Column = item;
        // InvokeAsync runs StateHasChanged on the component's dispatcher, so FillFor can be called
        // from outside its own event handling.
        InvokeAsync(StateHasChanged);
    }

    private async Task OnNeedUpdateUi(TabularDataColumnComponentNeedUpdateUiEventArgs arg)
    {
        await NeedUpdateUi.InvokeAsync(arg);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Column is null) return;

        // Any type value outside the five cases below throws.
        switch (Column.GetRealType())
        {
            case TabularDataColumnType.Text:
                // Bases are four apart because each editor uses its base plus three more: Text
                // takes 0 to 3, Numeric 4 to 7, and so on, so no two branches share a number.
                RenderColumnEditor<EditTextColumnComponent>(builder, 0);
                return;
            case TabularDataColumnType.Numeric:
                RenderColumnEditor<EditNumericColumnComponent>(builder, 4);
                return;
            case TabularDataColumnType.List:
                RenderColumnEditor<EditListColumnComponent>(builder, 8);
                return;
            case TabularDataColumnType.Date:
                RenderColumnEditor<EditDateColumnComponent>(builder, 12);
                return;
            case TabularDataColumnType.Wysiwyg:
                RenderColumnEditor<EditWysiwygColumnComponent>(builder, 16);
                return;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// The three parameters are passed by name, so each editor must declare matching parameter
    /// properties; otherwise Blazor throws when the component is rendered.
    /// </summary>
    private void RenderColumnEditor<TEditor>(RenderTreeBuilder builder, int sequence) where TEditor : IComponent
    {
        builder.OpenComponent<TEditor>(sequence);
        builder.AddComponentParameter(sequence + 1, "NeedUpdateUi",
            EventCallback.Factory.Create<TabularDataColumnComponentNeedUpdateUiEventArgs>(this, OnNeedUpdateUi));
        builder.AddComponentParameter(sequence + 2, "Column", Column);
        builder.AddComponentParameter(sequence + 3, "ColumnChanged",
            EventCallback.Factory.Create<TabularDataColumnModel>(this, value => Column = value));
        builder.CloseComponent();
    }
}
