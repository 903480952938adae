/*
 * Base user control whose component container is created in InitializeComponent and disposed with
 * the control when disposing is true.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.Main.Main.RightAreaSection.Combined;

public class FocusHandlingUserControlBase : DevExpressXtraUserControlBase
{
	private IContainer components;

	public FocusHandlingUserControlBase()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if ((disposing) && (components is not null))
			components.Dispose();

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
	}
}
