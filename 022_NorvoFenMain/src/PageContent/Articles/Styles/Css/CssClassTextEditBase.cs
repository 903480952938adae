using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.Main.PageContent.Articles.Styles.Css
{
	/// <summary>
	/// Shares the single-line input designer with InlineCssTextEditBase and adds no behaviour of
	/// its own.
	/// </summary>
	[Designer(typeof(MySingleLineInputCustomerDesigner))]
	public class CssClassTextEditBase : MyTextEdit
	{
	}
}
