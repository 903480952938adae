/*
 * Lists the places where a file is used in a grid with one focusable name column and a toolbar
 * button for jumping to the selected place. Focusing a row writes the item to the shared model's
 * SelectedItem, recomputes whether the button is enabled and re-renders. The button only raises
 * WantGoTo and leaves navigation to the parent. After the first render the parent is asked once to
 * refresh through NeedUpdateUi.
 */
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Assets.UI.Files.Usage.ShowUsage.Content;

public sealed class ShowFileAssetUsageWizardFinishedResultsComponent : RalvenorComponentBase
{
    [Inject]
    private MainFormContext Context { get; set; }

    private bool _modelFilled = false;
    private bool _insideUpdateUi = false;

    [Parameter]
    public ShowFileAssetUsageWizardComponentModel Model { get; set; }

    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    [Parameter]
    public EventCallback WantGoTo { get; set; }

    /// <summary>
    /// Last row reported by the grid's focus event; null until a row is focused, or when the
    /// reported item has another type.
    /// </summary>
    private ShowFileAssetUsageResultItemViewModel focusedRowDataItem;
    private DxGrid? grid;

    /// <summary>
    /// Derives canGoto from the focused row before notifying the parent, so the next render enables
    /// or disables the button. The re-entry flag covers only the synchronous start of the discarded
    /// callback task.
    /// </summary>
    private void updateUi()
    {
        if (_insideUpdateUi) return;

        _insideUpdateUi = true;
        try
        {
            canGoto = focusedRowDataItem?.CanGoto ?? false;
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

    private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
    {
        // The as cast gives null for a missing or foreign item, which turns canGoto off and clears
        // the model's selection.
        focusedRowDataItem = e.DataItem as ShowFileAssetUsageResultItemViewModel;
        if (Model != null) Model.SelectedItem = focusedRowDataItem;
        updateUi();
        // Queues a re-render so the toolbar button's Enabled parameter picks up the new canGoto
        // value.
        InvokeAsync(StateHasChanged);
    }

    private void Goto_Click()
    {
        _ = WantGoTo.InvokeAsync();
    }

    /// <summary>
    /// Read only while the toolbar is built, so a change takes effect on the next render.
    /// </summary>
    private bool canGoto = false;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Each nested fragment gets its own builder, and its sequence numbers continue the outer
        // numbering, so every position keeps a distinct number that does not change between
        // renders.
        RenderFragment<GridToolbarTemplateContext> toolbarTemplate = toolbarContext => toolbarBuilder =>
        {
            toolbarBuilder.OpenComponent<DxToolbar>(16);
            toolbarBuilder.AddComponentParameter(17, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
            RenderFragment toolbarItems = itemsBuilder =>
            {
                itemsBuilder.OpenComponent<DxToolbarItem>(19);
                itemsBuilder.AddComponentParameter(20, "Text", "Gehe zu");
                itemsBuilder.AddComponentParameter(21, "Click",
                    EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, Goto_Click));
                itemsBuilder.AddComponentParameter(22, "IconCssClass", "bi bi-arrow-right");
                itemsBuilder.AddComponentParameter(23, "Enabled", canGoto);
                itemsBuilder.CloseComponent();
            };
            toolbarBuilder.AddAttribute(18, "ChildContent", toolbarItems);
            toolbarBuilder.CloseComponent();
        };

        RenderFragment columns = columnsBuilder =>
        {
            columnsBuilder.OpenComponent<DxGridDataColumn>(25);
            columnsBuilder.AddComponentParameter(26, "FieldName", "UIName");
            columnsBuilder.AddComponentParameter(27, "Caption", "Name");
            columnsBuilder.AddComponentParameter(28, "Width", "100%");
            columnsBuilder.AddComponentParameter(29, "AllowGroup", (bool?)true);
            columnsBuilder.CloseComponent();
        };

        RenderFragment<GridEmptyDataAreaTemplateContext> emptyDataAreaTemplate = emptyContext => emptyBuilder =>
        {
            emptyBuilder.OpenElement(31, "span");
            emptyBuilder.AddContent(32,
                DxGridHelper.GetEmptyDataAreaMessage<ShowFileAssetUsageResultItemViewModel>(emptyContext.Grid));
            emptyBuilder.CloseElement();
        };

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "h-100");
        builder.OpenComponent<DxGrid>(2);
        builder.AddComponentParameter(3, "CssClass", "h-100");
        builder.AddComponentParameter(4, "VirtualScrollingEnabled", true);
        // Model is dereferenced with no null check, so the component must receive a model before
        // it renders.
        builder.AddComponentParameter(5, "Data", Model.FoundItems);
        builder.AddComponentParameter(6, "FocusedRowEnabled", true);
        builder.AddComponentParameter(7, "FocusedRowChanged",
            EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, FocusedRowChanged));
        builder.AddComponentParameter(8, "ShowSearchBox", false);
        builder.AddComponentParameter(9, "AllowGroup", true);
        builder.AddComponentParameter(10, "ShowGroupPanel", false);
        builder.AddComponentParameter(11, "PageSize", 20);
        builder.AddComponentParameter(12, "AutoExpandAllGroupRows", true);
        // Rows are keyed by page, article and attribute together: page 3, article 12 and attribute
        // 7 give the key "3_12_7".
        builder.AddComponentParameter(13, "KeyFieldName", "ArtificialKey");
        builder.AddComponentParameter(14, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
        builder.AddAttribute(15, "ToolbarTemplate", toolbarTemplate);
        builder.AddAttribute(24, "Columns", columns);
        builder.AddAttribute(30, "EmptyDataAreaTemplate", emptyDataAreaTemplate);
        builder.AddComponentReferenceCapture(33, value => grid = (DxGrid)value);
        builder.CloseComponent();
        builder.CloseElement();
    }
}
