/*
 * Carries a paragraph ID and a checked flag, which Json.NET serialises under the names "id" and
 * "checked".
 */
using Newtonsoft.Json;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
  internal sealed class OnPageEditingSetNewContainerCheckBoxStateApiModel
  {
    [JsonProperty("id")]
    public int ParagraphID { get; set; }

    [JsonProperty("checked")]
    public bool IsChecked { get; set; }
  }
}
