using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;

/// <summary>
/// Registers "MyGridView" with a grid: the skinned view, its view info and painter.
/// </summary>
public class MyGridInfoRegistrator : GridInfoRegistrator
{
  public override string ViewName => "MyGridView";

  public override BaseView CreateView (GridControl grid) => new MyGridView(grid);

  public override BaseViewInfo CreateViewInfo (BaseView view) => new MyGridViewInfo((GridView)view);

  public override BaseViewPainter CreatePainter (BaseView view) => new MyGridPainter((GridView)view);
}
