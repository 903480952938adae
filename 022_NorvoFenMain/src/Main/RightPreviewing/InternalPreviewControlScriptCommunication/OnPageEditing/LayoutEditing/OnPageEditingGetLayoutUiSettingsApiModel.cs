using Newtonsoft.Json;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing.LayoutEditing
{
	internal sealed class OnPageEditingGetLayoutUiSettingsApiModel
	{
		/// <summary>
		/// Placeholder request shape for layout UI settings; it carries no real input yet.
		/// </summary>
		public int Todo
		{
			get;
			set;
		}
	}
}
