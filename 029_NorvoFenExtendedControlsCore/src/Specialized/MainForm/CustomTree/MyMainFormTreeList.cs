/*
 * Main-page tree list that uses MyMainFormTreeListPainter at runtime while the designer keeps the
 * base painter. The container constructor registers the control with the container before
 * initializing, and Dispose releases the components container the initializer creates.
 */
using System.ComponentModel;

using DevExpress.XtraTreeList.Painter;

using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;

public class MyMainFormTreeList : MyTreeList
{
	private IContainer components;

	public MyMainFormTreeList()
	{
		InitializeComponent();
	}

	public MyMainFormTreeList(IContainer container)
	{
		container.Add(this);
		InitializeComponent();
	}

	protected override TreeListPainter CreatePainter()
	{
		if (!DesignModeHelper.IsDesignMode)
		{
			return new MyMainFormTreeListPainter();
		}
		return base.CreatePainter();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
	}
}
