// Stand-in for the DevExpress Blazor grid (DxGrid): a plain HTML table of the data's rows and the
// registered columns, searched, sorted and grouped by the columns' settings, with focused and
// selected rows, row (double) clicks, templates, element customizing and row drag and drop.

using System.Globalization;
using DevExpress.Blazor.Base;
using DevExpress.Blazor.Grid;
using DevExpress.Blazor.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public class DxGrid : DxComponentBase, IGrid
{
    private readonly List<DxGridColumnBase> _columns = new();
    private List<GridRow> _rows = new();
    private int _focusedIndex = -1;
    private int _updateLevel;
    private string? _searchText;
    private object? _draggedItem;

    [Parameter] public object? Data { get; set; }
    [Parameter] public string? KeyFieldName { get; set; }
    [Parameter] public RenderFragment? Columns { get; set; }
    [Parameter] public RenderFragment<GridToolbarTemplateContext>? ToolbarTemplate { get; set; }
    [Parameter] public RenderFragment<GridEmptyDataAreaTemplateContext>? EmptyDataAreaTemplate { get; set; }
    [Parameter] public RenderFragment<GridDataColumnGroupRowTemplateContext>? DataColumnGroupRowTemplate { get; set; }

    [Parameter] public bool ShowSearchBox { get; set; }
    [Parameter] public string? SearchBoxNullText { get; set; }
    [Parameter] public GridSearchTextParseMode SearchTextParseMode { get; set; }
    [Parameter] public string? SearchText { get => _searchText; set => _searchText = value; }
    [Parameter] public EventCallback<string> SearchTextChanged { get; set; }

    [Parameter] public bool AllowGroup { get; set; } = true;
    [Parameter] public bool ShowGroupPanel { get; set; }
    [Parameter] public bool AutoExpandAllGroupRows { get; set; }
    [Parameter] public bool AllowSort { get; set; } = true;
    [Parameter] public bool AllowColumnReorder { get; set; } = true;
    [Parameter] public GridColumnResizeMode ColumnResizeMode { get; set; }
    [Parameter] public bool TextWrapEnabled { get; set; } = true;
    [Parameter] public bool HighlightRowOnHover { get; set; }
    [Parameter] public bool VirtualScrollingEnabled { get; set; }
    [Parameter] public int PageSize { get; set; } = 10;

    [Parameter] public bool FocusedRowEnabled { get; set; }
    [Parameter] public EventCallback<GridFocusedRowChangedEventArgs> FocusedRowChanged { get; set; }
    [Parameter] public EventCallback<GridRowClickEventArgs> RowClick { get; set; }
    [Parameter] public EventCallback<GridRowClickEventArgs> RowDoubleClick { get; set; }

    [Parameter] public GridSelectionMode SelectionMode { get; set; } = GridSelectionMode.Multiple;
    [Parameter] public bool AllowSelectRowByClick { get; set; }
    [Parameter] public GridSelectAllCheckboxMode SelectAllCheckboxMode { get; set; }
    [Parameter] public object? SelectedDataItem { get; set; }
    [Parameter] public EventCallback<object> SelectedDataItemChanged { get; set; }
    [Parameter] public IReadOnlyList<object>? SelectedDataItems { get; set; }
    [Parameter] public EventCallback<IReadOnlyList<object>> SelectedDataItemsChanged { get; set; }

    [Parameter] public bool AllowDragRows { get; set; }
    [Parameter] public GridAllowedDropTarget AllowedDropTarget { get; set; }
    [Parameter] public EventCallback<GridItemsDroppedEventArgs> ItemsDropped { get; set; }

    [Parameter] public Action<GridCustomizeElementEventArgs>? CustomizeElement { get; set; }
    [Parameter] public Action<GridCustomizeGroupValueDisplayTextEventArgs>? CustomizeGroupValueDisplayText { get; set; }

    /// <summary>
    /// The columns register while the grid renders them; the rows are then built again with their
    /// sorting and grouping. Later changes of a column's parameters show with the grid's next render.
    /// </summary>
    internal void AddColumn(DxGridColumnBase column)
    {
        _columns.Add(column);
        Reload();
    }

    internal void RemoveColumn(DxGridColumnBase column)
    {
        if (_columns.Remove(column))
        {
            Reload();
        }
    }

    private IEnumerable<DxGridDataColumn> DataColumns => _columns.OfType<DxGridDataColumn>();

    protected override bool ShouldRender() => _updateLevel == 0;

    protected override void OnParametersSet() => _rows = buildRows();

    private List<GridRow> buildRows()
    {
        IEnumerable<object> items = DataItemHelper.ToList(Data);

        if (!string.IsNullOrWhiteSpace(_searchText))
        {
            items = items.Where(matchesSearch);
        }

        var groupColumns = AllowGroup
            ? DataColumns.Where(c => c.GroupIndex >= 0 && c.AllowGroup != false).OrderBy(c => c.GroupIndex).ToList()
            : new List<DxGridDataColumn>();
        var sortColumns = groupColumns.Concat(DataColumns
            .Where(c => c.GroupIndex < 0 && c.SortIndex >= 0 && c.AllowSort != false && AllowSort)
            .OrderBy(c => c.SortIndex)).ToList();

        IOrderedEnumerable<object>? ordered = null;
        foreach (var column in sortColumns)
        {
            Func<object, object?> key = item => DataItemHelper.GetValue(item, column.FieldName);
            var descending = column.SortOrder == GridColumnSortOrder.Descending;
            ordered = ordered == null
                ? descending ? items.OrderByDescending(key, Comparer<object?>.Default) : items.OrderBy(key, Comparer<object?>.Default)
                : descending ? ordered.ThenByDescending(key, Comparer<object?>.Default) : ordered.ThenBy(key, Comparer<object?>.Default);
        }

        var rows = new List<GridRow>();
        object?[]? previousGroup = null;
        foreach (var item in ordered ?? items)
        {
            var group = groupColumns.Select(c => DataItemHelper.GetValue(item, c.FieldName)).ToArray();
            for (var level = 0; level < groupColumns.Count; level++)
            {
                if (previousGroup == null || !Equals(previousGroup[level], group[level]))
                {
                    rows.Add(new GridRow(rows.Count, item, groupColumns[level], level, group[level]));
                    previousGroup = null;
                }
            }

            previousGroup = group;
            rows.Add(new GridRow(rows.Count, item, null, groupColumns.Count, null));
        }

        return rows;
    }

    private bool matchesSearch(object item)
    {
        var texts = DataColumns.Where(c => c.Visible).Select(c => DataItemHelper.GetText(item, c.FieldName)).ToList();
        var words = SearchTextParseMode == GridSearchTextParseMode.ExactMatch
            ? new[] { _searchText!.Trim() }
            : _searchText!.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool contains(string word) => texts.Any(t => t.Contains(word, StringComparison.CurrentCultureIgnoreCase));
        return SearchTextParseMode == GridSearchTextParseMode.GroupWordsByOr ? words.Any(contains) : words.All(contains);
    }

    // --- IGrid

    string? IGrid.SearchText => _searchText;

    public object? GetDataItem(int visibleIndex) =>
        visibleIndex >= 0 && visibleIndex < _rows.Count && !_rows[visibleIndex].IsGroupRow ? _rows[visibleIndex].DataItem : null;

    public object? GetFocusedDataItem() => GetDataItem(_focusedIndex);

    public int GetFocusedRowIndex() => _focusedIndex;

    public int GetVisibleRowCount() => _rows.Count;

    public Task SetFocusedDataItemAsync(object? dataItem)
    {
        var row = _rows.FirstOrDefault(r => !r.IsGroupRow && Equals(r.DataItem, dataItem));
        return setFocusedIndexAsync(row?.VisibleIndex ?? -1);
    }

    public void SetFocusedRowIndex(int visibleIndex) => _ = setFocusedIndexAsync(visibleIndex);

    public void SelectDataItems(IEnumerable<object> dataItems, bool selected)
    {
        var selection = (SelectedDataItems ?? Array.Empty<object>()).ToList();
        foreach (var item in dataItems)
        {
            selection.Remove(item);
            if (selected)
            {
                selection.Add(item);
            }
        }

        _ = setSelectionAsync(selection);
    }

    /// <summary>The stand-in has no filter row: only the search text filters.</summary>
    public object? GetFilterCriteria() => null;

    public Task WaitForDataLoadAsync() => Task.CompletedTask;

    public void Reload()
    {
        _rows = buildRows();
        _ = InvokeStateChangedAsync();
    }

    public void BeginUpdate() => _updateLevel++;

    public void EndUpdate()
    {
        if (_updateLevel > 0 && --_updateLevel == 0)
        {
            Reload();
        }
    }

    private async Task setFocusedIndexAsync(int visibleIndex)
    {
        if (visibleIndex >= _rows.Count)
        {
            visibleIndex = _rows.Count - 1;
        }

        _focusedIndex = visibleIndex;
        await FocusedRowChanged.InvokeAsync(new GridFocusedRowChangedEventArgs(this, visibleIndex, GetDataItem(visibleIndex)));
        await InvokeStateChangedAsync();
    }

    private async Task setSelectionAsync(List<object> selection)
    {
        SelectedDataItems = selection;
        SelectedDataItem = selection.LastOrDefault();
        await SelectedDataItemsChanged.InvokeAsync(selection);
        await SelectedDataItemChanged.InvokeAsync(SelectedDataItem);
        await InvokeStateChangedAsync();
    }

    private bool isSelected(object item) =>
        SelectedDataItems?.Contains(item) == true || (SelectionMode == GridSelectionMode.Single && Equals(SelectedDataItem, item) && SelectedDataItem != null);

    private async Task onRowClickAsync(GridRow row, MouseEventArgs e)
    {
        if (FocusedRowEnabled)
        {
            await setFocusedIndexAsync(row.VisibleIndex);
        }

        if (AllowSelectRowByClick && !row.IsGroupRow)
        {
            await toggleSelectionAsync(row.DataItem, e.CtrlKey || SelectionMode == GridSelectionMode.Single ? null : true);
        }

        await RowClick.InvokeAsync(new GridRowClickEventArgs(this, row.VisibleIndex, e));
    }

    private async Task toggleSelectionAsync(object item, bool? add)
    {
        if (SelectionMode == GridSelectionMode.Single)
        {
            await setSelectionAsync(new List<object> { item });
            return;
        }

        var selection = (SelectedDataItems ?? Array.Empty<object>()).ToList();
        if (selection.Remove(item) && add != true)
        {
            await setSelectionAsync(selection);
            return;
        }

        selection.Add(item);
        await setSelectionAsync(selection);
    }

    private async Task onSearchAsync(ChangeEventArgs e)
    {
        _searchText = e.Value as string;
        await SearchTextChanged.InvokeAsync(_searchText ?? string.Empty);
        Reload();
    }

    private async Task onDropAsync(GridRow target)
    {
        if (_draggedItem == null || AllowedDropTarget == GridAllowedDropTarget.None)
        {
            return;
        }

        var data = DataItemHelper.ToList(Data);
        var targetIndex = target.IsGroupRow ? data.Count : data.IndexOf(target.DataItem);
        var dropped = new[] { _draggedItem };
        _draggedItem = null;
        await ItemsDropped.InvokeAsync(new GridItemsDroppedEventArgs(this, this, dropped, target.DataItem, targetIndex));
    }

    private string groupDisplayText(GridRow row)
    {
        var text = Convert.ToString(row.GroupValue, CultureInfo.CurrentCulture) ?? string.Empty;
        if (CustomizeGroupValueDisplayText != null)
        {
            var args = new GridCustomizeGroupValueDisplayTextEventArgs(this, row.GroupColumn!.FieldName ?? string.Empty, row.GroupValue, text);
            CustomizeGroupValueDisplayText(args);
            text = args.DisplayText;
        }

        return text;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var visibleColumns = _columns.Where(c => c.Visible &&
            !(c is DxGridDataColumn d && d.GroupIndex >= 0 && AllowGroup && d.AllowGroup != false)).ToList();

        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "class", ClassNames("dxbl-grid", TextWrapEnabled ? null : "dxbl-grid-nowrap"));

        builder.OpenComponent<CascadingValue<DxGrid>>(4);
        builder.AddComponentParameter(5, "Value", this);
        builder.AddComponentParameter(6, "IsFixed", true);
        builder.AddComponentParameter(7, "ChildContent", Columns);
        builder.CloseComponent();

        if (ToolbarTemplate != null)
        {
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "dxbl-grid-toolbar");
            builder.AddContent(10, ToolbarTemplate(new GridToolbarTemplateContext(this)));
            builder.CloseElement();
        }

        if (ShowSearchBox)
        {
            builder.OpenElement(11, "input");
            builder.AddAttribute(12, "type", "search");
            builder.AddAttribute(13, "class", "dxbl-grid-search-box");
            builder.AddAttribute(14, "placeholder", SearchBoxNullText);
            builder.AddAttribute(15, "value", _searchText);
            builder.AddAttribute(16, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, onSearchAsync));
            builder.CloseElement();
        }

        builder.OpenElement(17, "table");
        builder.AddAttribute(18, "class", HighlightRowOnHover ? "dxbl-grid-table dxbl-grid-highlight" : "dxbl-grid-table");

        builder.OpenElement(19, "thead");
        builder.OpenElement(20, "tr");
        foreach (var column in visibleColumns)
        {
            builder.OpenElement(21, "th");
            builder.AddAttribute(22, "style", columnStyle(column, (column as DxGridDataColumn)?.CaptionAlignment));
            if (column is DxGridDataColumn dataColumn)
            {
                builder.AddContent(23, dataColumn.Caption ?? dataColumn.FieldName);
            }
            else if (column is DxGridSelectionColumn { AllowSelectAll: true } && SelectionMode == GridSelectionMode.Multiple)
            {
                builder.OpenElement(24, "input");
                builder.AddAttribute(25, "type", "checkbox");
                builder.AddAttribute(26, "checked", _rows.Count > 0 && _rows.Where(r => !r.IsGroupRow).All(r => isSelected(r.DataItem)));
                builder.AddAttribute(27, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e =>
                    setSelectionAsync(e.Value is true ? _rows.Where(r => !r.IsGroupRow).Select(r => r.DataItem).ToList() : new List<object>())));
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(28, "tbody");
        if (_rows.Count == 0)
        {
            builder.OpenElement(29, "tr");
            builder.OpenElement(30, "td");
            builder.AddAttribute(31, "colspan", Math.Max(1, visibleColumns.Count));
            builder.AddAttribute(32, "class", "dxbl-grid-empty-data-area");
            if (EmptyDataAreaTemplate != null)
            {
                builder.AddContent(33, EmptyDataAreaTemplate(new GridEmptyDataAreaTemplateContext(this)));
            }
            else
            {
                builder.AddContent(33, DevExpress.Utils.Localization.XtraLocalizer.GetString(DevExpress.Blazor.Localization.DxBlazorStringId.DataGridEmpty, "No data to display"));
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        foreach (var row in _rows)
        {
            builder.OpenElement(34, "tr");
            builder.SetKey(row);
            var rowClasses = new List<string> { row.IsGroupRow ? "dxbl-grid-group-row" : "dxbl-grid-data-row" };
            if (row.VisibleIndex == _focusedIndex && FocusedRowEnabled)
            {
                rowClasses.Add("dxbl-grid-focused-row");
            }

            if (!row.IsGroupRow && isSelected(row.DataItem))
            {
                rowClasses.Add("dxbl-grid-selected-row");
            }

            if (!row.IsGroupRow && CustomizeElement != null)
            {
                var args = new GridCustomizeElementEventArgs(this, GridElementType.DataRow, row.VisibleIndex);
                CustomizeElement(args);
                if (!string.IsNullOrWhiteSpace(args.CssClass))
                {
                    rowClasses.Add(args.CssClass);
                }

                builder.AddMultipleAttributes(35, args.Attributes);
                builder.AddAttribute(36, "style", args.Style);
            }

            builder.AddAttribute(37, "class", string.Join(" ", rowClasses));
            builder.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => onRowClickAsync(row, e)));
            builder.AddAttribute(39, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                e => RowDoubleClick.InvokeAsync(new GridRowClickEventArgs(this, row.VisibleIndex, e))));
            if (AllowDragRows && !row.IsGroupRow)
            {
                builder.AddAttribute(40, "draggable", "true");
                builder.AddAttribute(41, "ondragstart", EventCallback.Factory.Create<DragEventArgs>(this, () => _draggedItem = row.DataItem));
            }

            if (AllowedDropTarget != GridAllowedDropTarget.None)
            {
                builder.AddEventPreventDefaultAttribute(42, "ondragover", true);
                builder.AddAttribute(43, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, () => onDropAsync(row)));
            }

            if (row.IsGroupRow)
            {
                builder.OpenElement(44, "td");
                builder.AddAttribute(45, "colspan", Math.Max(1, visibleColumns.Count));
                builder.AddAttribute(46, "style", $"padding-left:{row.Level}em");
                var text = groupDisplayText(row);
                if (DataColumnGroupRowTemplate != null)
                {
                    builder.AddContent(47, DataColumnGroupRowTemplate(new GridDataColumnGroupRowTemplateContext(
                        this, row.GroupColumn!, row.VisibleIndex, row.GroupValue, text, row.DataItem)));
                }
                else
                {
                    builder.AddContent(48, $"{row.GroupColumn!.Caption ?? row.GroupColumn.FieldName}: {text}");
                }

                builder.CloseElement();
            }
            else
            {
                foreach (var column in visibleColumns)
                {
                    builder.OpenElement(49, "td");
                    builder.AddAttribute(50, "style", columnStyle(column, (column as DxGridDataColumn)?.TextAlignment));
                    if (column is DxGridDataColumn dataColumn)
                    {
                        var value = DataItemHelper.GetValue(row.DataItem, dataColumn.FieldName);
                        var displayText = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
                        if (dataColumn.CellDisplayTemplate != null)
                        {
                            builder.AddContent(51, dataColumn.CellDisplayTemplate(new GridDataColumnCellDisplayTemplateContext(
                                this, dataColumn, row.VisibleIndex, row.DataItem, value, displayText)));
                        }
                        else
                        {
                            builder.AddContent(52, displayText);
                        }
                    }
                    else
                    {
                        var item = row.DataItem;
                        builder.OpenElement(53, "input");
                        builder.AddAttribute(54, "type", SelectionMode == GridSelectionMode.Single ? "radio" : "checkbox");
                        builder.AddAttribute(55, "checked", isSelected(item));
                        builder.AddEventStopPropagationAttribute(56, "onclick", true);
                        builder.AddAttribute(57, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => toggleSelectionAsync(item, null)));
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                }
            }

            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private static string columnStyle(IGridColumn column, GridTextAlignment? alignment)
    {
        var style = string.Empty;
        if (!string.IsNullOrEmpty(column.Width))
        {
            style += $"width:{cssSize(column.Width)};";
        }

        if (column.MinWidth > 0)
        {
            style += $"min-width:{column.MinWidth}px;";
        }

        if (alignment is GridTextAlignment.Left or GridTextAlignment.Center or GridTextAlignment.Right)
        {
            style += $"text-align:{alignment.ToString()!.ToLowerInvariant()};";
        }

        return style;
    }

    internal static string cssSize(string size) => size.All(char.IsDigit) ? size + "px" : size;
}
