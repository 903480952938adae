using Newtonsoft.Json;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing.LayoutEditing
{
	internal sealed class OnPageEditingGetLayoutValuesApiModel
	{
		/// <summary>
		/// Placeholder request for layout values; the preview page sends no real input yet.
		/// </summary>
		public int Todo
		{
			get;
			set;
		}
	}
}
