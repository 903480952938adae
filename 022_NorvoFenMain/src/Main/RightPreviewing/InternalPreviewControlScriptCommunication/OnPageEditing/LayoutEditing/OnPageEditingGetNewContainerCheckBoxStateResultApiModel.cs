/*
 * Result model reporting two separate flags for the new-container checkbox: whether it is checked
 * and whether it is enabled.
 */
using Newtonsoft.Json;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing.LayoutEditing
{
	internal sealed class OnPageEditingGetNewContainerCheckBoxStateResultApiModel
	{
		public bool IsChecked
		{
			get;
			set;
		}

		public bool IsEnabled
		{
			get;
			set;
		}
	}
}
