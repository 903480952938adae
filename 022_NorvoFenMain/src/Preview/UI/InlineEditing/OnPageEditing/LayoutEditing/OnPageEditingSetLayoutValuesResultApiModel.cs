namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
  /// <summary>
  /// Result model returned after layout values were set from the editor.
  /// </summary>
  internal sealed class OnPageEditingSetLayoutValuesResultApiModel
  {
    public int Todo { get; set; }
  }
}
