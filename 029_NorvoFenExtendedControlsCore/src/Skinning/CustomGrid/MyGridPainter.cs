/*
 * Grid painter that draws each row cell as the base painter does, then notifies the view if it is
 * the custom grid view.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ExtGridView = NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

public class MyGridPainter : GridPainter
{
  public MyGridPainter (GridView gridView) : base (gridView)
  {

  }

  protected override void DrawRowCell (
      GridViewDrawArgs e,
       GridCellInfo cell)
  {
    // The notification follows the finished cell drawing and passes null as its argument.
    base.DrawRowCell (e, cell);

    (View as ExtGridView)?.RaiseCustomDrawnCell (null);
  }

}
