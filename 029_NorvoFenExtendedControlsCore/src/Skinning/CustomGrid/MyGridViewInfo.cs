/*
 * Subclass of GridViewInfo that only passes the view to the base constructor.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public class MyGridViewInfo : GridViewInfo
{
    public MyGridViewInfo(GridView gridView) : base(gridView) { }
}
