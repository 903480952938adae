/*
 * Lists the project's pages whose preview or output build state is BuildAndActive in a DevExpress
 * grid, with toolbar actions that hand the focused page, or all pages, to the dependency manager's
 * SetPagesBuilt or SetAllPagesBuilt and drop the rows locally. The row list is built once, on the
 * first parameter pass with a non-null Model, and later parameter passes do not refresh it. Focus
 * changes and both actions recompute canRemove and canRemoveAll through updateUi, and the toolbar
 * reads these flags on the next render. The grid is captured by reference during rendering so the
 * actions can call Reload after changing the list in place.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Project.UI.InternalLists.Content;

public sealed class InternalListsPagesContentComponent : RalvenorComponentBase
{
	/// <summary>
	/// One grid row per page; Output and Preview hold "Ja" or an empty string, and FormattedDate is
	/// precomputed so the cell templates only print strings.
	/// </summary>
	private sealed class PagesItemViewModel
	{
        public required WebPage Page { get; init; }
        /// <summary>
        /// Used as the grid's KeyFieldName, so it identifies rows.
        /// </summary>
        public required long Id { get; init; }
        public required string Output { get; init; }
        public required string Preview { get; init; }
        public required string Path { get; init; }
        public required string FormattedDate { get; init; }
        /// <summary>
        /// The Date column's FieldName points here, so grid data operations on that column use this
        /// DateTime while the cell shows FormattedDate; a missing modify date is stored as
        /// DateTime.MinValue.
        /// </summary>
        public required DateTime Date { get; set; }
    }

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    [Parameter]
    public InternalListsAndQueuesComponentModel Model { get; set; } = null!;

    /// <summary>
    /// Set on the first fill so that repeated OnParametersSetAsync calls do not rebuild the list
    /// and discard removals already made.
    /// </summary>
    private bool _modelFilled;
    private PagesItemViewModel? focusedRowDataItem;
    private List<PagesItemViewModel>? items;
    /// <summary>
    /// Assigned by the reference capture in BuildRenderTree, so it is only usable after the first
    /// render; the click handlers run after that.
    /// </summary>
    private DxGrid grid = null!;

    private bool canRemove;
    private bool canRemoveAll;

    /// <summary>
    /// Example: no focused row and three items gives canRemove false and canRemoveAll true; a null
    /// or empty list gives canRemoveAll false.
    /// </summary>
    private void updateUi()
    {
        this.canRemove = focusedRowDataItem is not null;
        this.canRemoveAll = items is { Count: > 0 };
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        this.checkFillModel();
    }

    /// <summary>
    /// The flags start false, so the first render shows both toolbar items disabled; on that first
    /// pass they are computed from the already filled list and a second render enables them.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);
        if (firstRender)
        {
            this.updateUi();
            this.StateHasChanged();
        }
    }

    /// <summary>
    /// Returns early while Model is null, so a later parameter pass with a Model still performs the
    /// one-time fill.
    /// </summary>
    private void checkFillModel()
    {
        if (this.Model is null)
        {
            return;
        }

        if (this._modelFilled)
        {
            return;
        }

        this._modelFilled = true;

        // Einträge holen
        IEnumerable<WebPage> pages = MainHost.Instance.Project.PageManager.GetAllPagesDeep(PageActiveMode.All, PageDirtyMode.All, StoreInformation.All);

        // Nach Bedingung
        pages = pages
        .Where(p => p is not null)
        .Select(p => p!)
        .Where(p => p.PreviewBuildState == PageBuildState.BuildAndActive || p.OutputBuildState == PageBuildState.BuildAndActive);

        // Listen-Items erstellen
        var newItems = new List<PagesItemViewModel>();
        foreach (var page in pages)
        {
            if (page is null)
            {
                continue;
            }

            // Example: a page with preview BuildAndActive and any other output state gets Preview
            // "Ja" and Output empty. A null ModifyDate becomes MinValue and an empty
            // FormattedDate; otherwise "g" gives the current culture's short date and short time.
            var item = new PagesItemViewModel
            {
                Page = page,

                Id = page.ID,
                Output = page.OutputBuildState == PageBuildState.BuildAndActive ? "Ja" : string.Empty,
                Preview = page.PreviewBuildState == PageBuildState.BuildAndActive ? "Ja" : string.Empty,
                Path = page.TreePath,
                Date = page.ModifyDate ?? DateTime.MinValue,
                FormattedDate = (page.ModifyDate ?? DateTime.MinValue) <= DateTime.MinValue ? string.Empty : page.ModifyDate!.Value.ToString("g")
            };
            newItems.Add(item);
        }

        this.items = newItems;
    }

    /// <summary>
    /// DataItem is cast with as, so focus on no row, or on an item of another type, leaves
    /// focusedRowDataItem null and disables the remove item.
    /// </summary>
    private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
    {
        this.focusedRowDataItem = e.DataItem as PagesItemViewModel;
        this.updateUi();

        InvokeAsync(this.StateHasChanged);
    }

    /// <summary>
    /// The dependency manager is called first with the single page ID and a reason text. The row is
    /// then removed from the same list instance the grid holds, which is why Reload is called.
    /// Focus is cleared before updateUi so the remove item is disabled again.
    /// </summary>
    private async Task RemoveClick()
    {
        if (this.focusedRowDataItem is null)
        {
            return;
        }

        MainHost.Instance.Project.DependencyManager.SetPagesBuilt([this.focusedRowDataItem.Page.ID], StoreInformation.All, "Benutzer hat explizit in Listen-Dialogfenster geklickt.");
        this.items?.Remove(this.focusedRowDataItem);
        this.grid.Reload();
        this.focusedRowDataItem = null;
        this.updateUi();
        await InvokeAsync(this.StateHasChanged);
    }

    /// <summary>
    /// SetAllPagesBuilt receives no page IDs, only a reason text. The list is cleared in place and
    /// reloaded like in RemoveClick, and then canRemoveAll is false.
    /// </summary>
    private async Task RemoveAllClick()
    {
        if (this.items is null || this.items.Count == 0)
        {
            return;
        }

        MainHost.Instance.Project.DependencyManager.SetAllPagesBuilt("Manuell durch Benutzer in Listen-Dialogfenster ausgelöst.");
        this.items.Clear();
        this.grid.Reload();
        this.focusedRowDataItem = null;
        this.updateUi();
        await InvokeAsync(this.StateHasChanged);
    }

    /// <summary>
    /// Sequence numbers are fixed constants so the renderer can match elements between renders; the
    /// toolbar's Enabled values are read from the flags each time this runs.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "InternalListsPagesContentComponent");

        builder.OpenComponent<DxGrid>(2);
        builder.AddAttribute(3, "CssClass", "h-100");
        builder.AddAttribute(4, "VirtualScrollingEnabled", true);
        builder.AddAttribute(5, "Data", (object?)this.items);
        builder.AddAttribute(6, "FocusedRowEnabled", true);
        builder.AddAttribute(7, "FocusedRowChanged",
            EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, this.FocusedRowChanged));
        builder.AddAttribute(8, "ShowSearchBox", true);
        builder.AddAttribute(9, "ShowGroupPanel", false);
        builder.AddAttribute(10, "AutoExpandAllGroupRows", true);
        builder.AddAttribute(11, "KeyFieldName", "Id");
        builder.AddAttribute(12, "SearchBoxNullText", "Filtertext eingeben");
        builder.AddAttribute(13, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);

        // The toolbar template is re-evaluated on render, so updated canRemove and canRemoveAll
        // reach the items after StateHasChanged.
        builder.AddAttribute(14, "ToolbarTemplate", (RenderFragment<GridToolbarTemplateContext>)(toolbarContext => toolbarBuilder =>
        {
            toolbarBuilder.OpenComponent<DxToolbar>(15);
            toolbarBuilder.AddAttribute(16, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
            toolbarBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(itemsBuilder =>
            {
                itemsBuilder.OpenComponent<DxToolbarItem>(18);
                itemsBuilder.AddAttribute(19, "Text", "Entfernen");
                itemsBuilder.AddAttribute(20, "Click",
                    EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, new Func<Task>(this.RemoveClick)));
                itemsBuilder.AddAttribute(21, "Enabled", this.canRemove);
                itemsBuilder.CloseComponent();

                itemsBuilder.OpenComponent<DxToolbarItem>(22);
                itemsBuilder.AddAttribute(23, "Text", "Alle entfernen");
                itemsBuilder.AddAttribute(24, "Click",
                    EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, new Func<Task>(this.RemoveAllClick)));
                itemsBuilder.AddAttribute(25, "Enabled", this.canRemoveAll);
                itemsBuilder.CloseComponent();
            }));
            toolbarBuilder.CloseComponent();
        }));

        builder.AddAttribute(26, "Columns", (RenderFragment)(columnsBuilder =>
        {
            columnsBuilder.OpenComponent<DxGridDataColumn>(27);
            columnsBuilder.AddAttribute(28, "FieldName", "Id");
            columnsBuilder.AddAttribute(29, "Caption", "ID");
            columnsBuilder.AddAttribute(30, "Width", "80");
            columnsBuilder.AddAttribute(31, "MinWidth", 80);
            // The hard cast works because Data only holds PagesItemViewModel instances; the same
            // cast is used in every column template.
            columnsBuilder.AddAttribute(32, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder =>
            {
                var row = (PagesItemViewModel)cellContext.DataItem;
                cellBuilder.OpenElement(33, "span");
                cellBuilder.AddContent(34, row.Id);
                cellBuilder.CloseElement();
            }));
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<DxGridDataColumn>(35);
            columnsBuilder.AddAttribute(36, "FieldName", "Date");
            columnsBuilder.AddAttribute(37, "Caption", "Datum");
            columnsBuilder.AddAttribute(38, "Width", "140");
            columnsBuilder.AddAttribute(39, "MinWidth", 140);
            // The cell prints the precomputed text, so rows without a modify date show an empty
            // cell instead of MinValue.
            columnsBuilder.AddAttribute(40, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder =>
            {
                var row = (PagesItemViewModel)cellContext.DataItem;
                cellBuilder.OpenElement(41, "span");
                cellBuilder.AddContent(42, row.FormattedDate);
                cellBuilder.CloseElement();
            }));
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<DxGridDataColumn>(43);
            columnsBuilder.AddAttribute(44, "FieldName", "Output");
            columnsBuilder.AddAttribute(45, "Caption", "Ausgabe");
            columnsBuilder.AddAttribute(46, "Width", "80");
            columnsBuilder.AddAttribute(47, "MinWidth", 80);
            columnsBuilder.AddAttribute(48, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder =>
            {
                var row = (PagesItemViewModel)cellContext.DataItem;
                cellBuilder.OpenElement(49, "span");
                cellBuilder.AddContent(50, row.Output);
                cellBuilder.CloseElement();
            }));
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<DxGridDataColumn>(51);
            columnsBuilder.AddAttribute(52, "FieldName", "Preview");
            columnsBuilder.AddAttribute(53, "Caption", "Vorschau");
            columnsBuilder.AddAttribute(54, "Width", "80");
            columnsBuilder.AddAttribute(55, "MinWidth", 80);
            columnsBuilder.AddAttribute(56, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder =>
            {
                var row = (PagesItemViewModel)cellContext.DataItem;
                cellBuilder.OpenElement(57, "span");
                cellBuilder.AddContent(58, row.Preview);
                cellBuilder.CloseElement();
            }));
            columnsBuilder.CloseComponent();

            columnsBuilder.OpenComponent<DxGridDataColumn>(59);
            columnsBuilder.AddAttribute(60, "FieldName", "Path");
            columnsBuilder.AddAttribute(61, "Caption", "Pfad");
            // A width of "100%" lets the path column take the space left by the fixed-width
            // columns.
            columnsBuilder.AddAttribute(62, "Width", "100%");
            columnsBuilder.AddAttribute(63, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder =>
            {
                var row = (PagesItemViewModel)cellContext.DataItem;
                cellBuilder.OpenElement(64, "span");
                cellBuilder.AddContent(65, row.Path);
                cellBuilder.CloseElement();
            }));
            columnsBuilder.CloseComponent();
        }));

        builder.AddAttribute(66, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => emptyBuilder =>
        {
            emptyBuilder.OpenElement(67, "span");
            // The text for an empty grid comes from DxGridHelper, which is given the grid
            // instance.
            emptyBuilder.AddContent(68, DxGridHelper.GetEmptyDataAreaMessage<PagesItemViewModel>(emptyContext.Grid));
            emptyBuilder.CloseElement();
        }));

        // Stores the rendered grid instance for the Reload calls in the click handlers.
        builder.AddComponentReferenceCapture(69, value => this.grid = (DxGrid)value);
        builder.CloseComponent();

        builder.CloseElement();
    }
}
