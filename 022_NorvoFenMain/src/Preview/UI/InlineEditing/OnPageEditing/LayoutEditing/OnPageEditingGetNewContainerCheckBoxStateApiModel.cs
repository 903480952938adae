/*
 * Request naming the paragraph whose new-container checkbox state is wanted, serialized under the
 * JSON key "id".
 */
using Newtonsoft.Json;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
    internal sealed class OnPageEditingGetNewContainerCheckBoxStateApiModel
    {
        [JsonProperty("id")]
        public int ParagraphID { get; set; }
    }
}
