using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorvoFen.ExtendedControls.Core
{
	public static class DevExpressHelper
	{
		/// <summary>Turns on the text box's own auto completion inside the editor; a custom source is
		/// filled by the caller through MaskBox.AutoCompleteCustomSource.</summary>
		public static void MakeAutoComplete(this TextEdit edit, AutoCompleteMode mode, AutoCompleteSource source)
		{
			edit.MaskBox.AutoCompleteSource = source;
			edit.MaskBox.AutoCompleteMode = mode;
		}
	}
}
