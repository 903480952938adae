// Stand-in for the DevExpress Blazor grid's columns: each registers with the grid it stands in.

using DevExpress.Blazor.Base;
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor;

public abstract class DxGridColumnBase : DxComponentBase, IGridColumn, IDisposable
{
    [CascadingParameter] internal DxGrid? Grid { get; set; }

    [Parameter] public bool Visible { get; set; } = true;
    [Parameter] public string? Width { get; set; }
    [Parameter] public int MinWidth { get; set; }
    [Parameter] public bool? AllowReorder { get; set; }

    protected override void OnInitialized() => Grid?.AddColumn(this);

    public void Dispose() => Grid?.RemoveColumn(this);
}

public class DxGridDataColumn : DxGridColumnBase
{
    [Parameter] public string? FieldName { get; set; }
    [Parameter] public string? Caption { get; set; }
    [Parameter] public GridTextAlignment? CaptionAlignment { get; set; }
    [Parameter] public GridTextAlignment TextAlignment { get; set; }
    [Parameter] public bool? AllowGroup { get; set; }
    [Parameter] public bool? AllowSort { get; set; }
    [Parameter] public int GroupIndex { get; set; } = -1;
    [Parameter] public int SortIndex { get; set; } = -1;
    [Parameter] public GridColumnSortOrder SortOrder { get; set; }
    [Parameter] public RenderFragment<GridDataColumnCellDisplayTemplateContext>? CellDisplayTemplate { get; set; }
}

public class DxGridSelectionColumn : DxGridColumnBase
{
    [Parameter] public bool AllowSelectAll { get; set; } = true;
}
