/*
 * Request model naming the paragraph whose new-container checkbox state is wanted. The JSON key
 * "id" maps to ParagraphID.
 */
using Newtonsoft.Json;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing.LayoutEditing
{
    internal sealed class OnPageEditingGetNewContainerCheckBoxStateApiModel
    {
		[JsonProperty("id")]
		public int ParagraphID
		{
			get;
			set;
		}
	}
}
