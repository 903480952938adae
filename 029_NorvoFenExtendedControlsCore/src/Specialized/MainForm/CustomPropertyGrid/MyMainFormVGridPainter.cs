/*
 * The vertical grid painter that MyMainFormPropertyGridControl creates; it adds nothing to the
 * base VGridPainter.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraVerticalGrid.Painters;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomPropertyGrid;

public class MyMainFormVGridPainter : VGridPainter
{
    public MyMainFormVGridPainter(PaintEventHelper paintEventHelper)
        : base(paintEventHelper)
    { }
}
