/*
 * Tree painter whose only change is handing out a MyMainFormTreeListPaintHelper as its paint
 * helper.
 */
using DevExpress.XtraTreeList.Painter;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;

public class MyMainFormTreeListPainter : TreeListPainter
{
	public override ITreeListPaintHelper CreatePaintHelper()
	{
		return new MyMainFormTreeListPaintHelper();
	}
}
