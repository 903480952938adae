// Stand-in part of the DevExpress Blazor grid: one shown row, a data row or a group row.

namespace DevExpress.Blazor.Grid;

public sealed class GridRow
{
    internal GridRow(int visibleIndex, object dataItem, DxGridDataColumn? groupColumn, int level, object? groupValue)
    {
        VisibleIndex = visibleIndex;
        DataItem = dataItem;
        GroupColumn = groupColumn;
        Level = level;
        GroupValue = groupValue;
    }

    public int VisibleIndex { get; }
    /// <summary>The row's data item; for a group row the first item of the group.</summary>
    public object DataItem { get; }
    public DxGridDataColumn? GroupColumn { get; }
    public bool IsGroupRow => GroupColumn != null;
    public int Level { get; }
    public object? GroupValue { get; }
}
