/*
 * Result model for layout UI settings, holding them as an untyped object that Newtonsoft
 * serialises by its runtime type.
 */
using Newtonsoft.Json;
using NorvoFen.RuntimeBase.Prefs.UiSettings;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing.LayoutEditing
{
	internal sealed class OnPageEditingGetLayoutUiSettingsResultApiModel
	{
		public object Data
		{
			get;
			set;
		}
	}
}
