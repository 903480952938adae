using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Large;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard.LargeControls;

public class MyWizardLargeTextEdit : MyLargeTextEdit
{
	public MyWizardLargeTextEdit()
	{
	}
}
