// Stand-in for the DevExpress Blazor grid's interface, template contexts and event arguments.

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public interface IGrid
{
    object? Data { get; }
    string? SearchText { get; }
    object? SelectedDataItem { get; set; }

    object? GetDataItem(int visibleIndex);
    object? GetFocusedDataItem();
    int GetFocusedRowIndex();
    int GetVisibleRowCount();
    Task SetFocusedDataItemAsync(object? dataItem);
    void SetFocusedRowIndex(int visibleIndex);
    void SelectDataItems(IEnumerable<object> dataItems, bool selected);
    object? GetFilterCriteria();
    Task WaitForDataLoadAsync();
    void Reload();
    void BeginUpdate();
    void EndUpdate();
}

public interface IGridColumn
{
    bool Visible { get; }
    string? Width { get; }
    int MinWidth { get; }
}

public class GridToolbarTemplateContext
{
    internal GridToolbarTemplateContext(IGrid grid) => Grid = grid;
    public IGrid Grid { get; }
}

public class GridEmptyDataAreaTemplateContext
{
    internal GridEmptyDataAreaTemplateContext(IGrid grid) => Grid = grid;
    public IGrid Grid { get; }
}

public class GridDataColumnCellDisplayTemplateContext
{
    internal GridDataColumnCellDisplayTemplateContext(IGrid grid, DxGridDataColumn column, int visibleIndex, object dataItem, object? value, string displayText)
    {
        Grid = grid;
        DataColumn = column;
        VisibleIndex = visibleIndex;
        DataItem = dataItem;
        Value = value;
        DisplayText = displayText;
    }

    public IGrid Grid { get; }
    public DxGridDataColumn DataColumn { get; }
    public int VisibleIndex { get; }
    public object DataItem { get; }
    public object? Value { get; }
    public string DisplayText { get; }

    /// <summary>The display text with each match of the grid's search text marked (as the grid's own cells show it).</summary>
    public RenderFragment HighlightedDisplayText => builder =>
    {
        var search = Grid.SearchText;
        var text = DisplayText ?? string.Empty;
        var start = 0;
        while (!string.IsNullOrEmpty(search))
        {
            var at = text.IndexOf(search, start, StringComparison.CurrentCultureIgnoreCase);
            if (at < 0) break;
            builder.AddContent(0, text.Substring(start, at - start));
            builder.OpenElement(1, "mark");
            builder.AddAttribute(2, "class", "dxbl-text-highlighted");
            builder.AddContent(3, text.Substring(at, search.Length));
            builder.CloseElement();
            start = at + search.Length;
        }
        builder.AddContent(4, text.Substring(start));
    };
}

public class GridDataColumnGroupRowTemplateContext
{
    internal GridDataColumnGroupRowTemplateContext(IGrid grid, DxGridDataColumn column, int visibleIndex, object? groupValue, string displayText, object dataItem)
    {
        Grid = grid;
        DataColumn = column;
        VisibleIndex = visibleIndex;
        GroupValue = groupValue;
        GroupValueDisplayText = displayText;
        DataItem = dataItem;
    }

    public IGrid Grid { get; }
    public DxGridDataColumn DataColumn { get; }
    public int VisibleIndex { get; }
    public object? GroupValue { get; }
    public string GroupValueDisplayText { get; }
    /// <summary>The first data item of the group.</summary>
    public object DataItem { get; }
}

public class GridFocusedRowChangedEventArgs : EventArgs
{
    internal GridFocusedRowChangedEventArgs(IGrid grid, int visibleIndex, object? dataItem)
    {
        Grid = grid;
        VisibleIndex = visibleIndex;
        DataItem = dataItem;
    }

    public IGrid Grid { get; }
    public int VisibleIndex { get; }
    public object? DataItem { get; }
}

public class GridRowClickEventArgs : EventArgs
{
    internal GridRowClickEventArgs(IGrid grid, int visibleIndex, MouseEventArgs mouseEventArgs)
    {
        Grid = grid;
        VisibleIndex = visibleIndex;
        MouseEventArgs = mouseEventArgs;
    }

    public IGrid Grid { get; }
    public int VisibleIndex { get; }
    public MouseEventArgs MouseEventArgs { get; }
    public object? DataItem => Grid.GetDataItem(VisibleIndex);
}

public class GridCustomizeElementEventArgs : EventArgs
{
    internal GridCustomizeElementEventArgs(IGrid grid, GridElementType elementType, int visibleIndex)
    {
        Grid = grid;
        ElementType = elementType;
        VisibleIndex = visibleIndex;
    }

    public IGrid Grid { get; }
    public GridElementType ElementType { get; }
    public int VisibleIndex { get; }
    public string? CssClass { get; set; }
    public string? Style { get; set; }
    public IDictionary<string, object> Attributes { get; } = new Dictionary<string, object>();
}

public class GridCustomizeGroupValueDisplayTextEventArgs : EventArgs
{
    internal GridCustomizeGroupValueDisplayTextEventArgs(IGrid grid, string fieldName, object? value, string displayText)
    {
        Grid = grid;
        FieldName = fieldName;
        Value = value;
        DisplayText = displayText;
    }

    public IGrid Grid { get; }
    public string FieldName { get; }
    public object? Value { get; }
    public string DisplayText { get; set; }
}

public class GridItemsDroppedEventArgs : EventArgs
{
    private readonly int _targetDataSourceIndex;

    internal GridItemsDroppedEventArgs(IGrid sourceGrid, IGrid targetGrid, IReadOnlyList<object> droppedItems, object? targetItem, int targetDataSourceIndex)
    {
        SourceGrid = sourceGrid;
        TargetGrid = targetGrid;
        DroppedItems = droppedItems;
        TargetItem = targetItem;
        _targetDataSourceIndex = targetDataSourceIndex;
    }

    public IGrid SourceGrid { get; }
    public IGrid TargetGrid { get; }
    public IReadOnlyList<object> DroppedItems { get; }
    public object? TargetItem { get; }

    /// <summary>The index in the target's data where the dropped items go.</summary>
    public Task<int> GetTargetDataSourceIndexAsync() => Task.FromResult(_targetDataSourceIndex);
}
