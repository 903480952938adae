namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
    /// <summary>
    /// Arguments model for setting layout values from the on-page editor.
    /// </summary>
    internal sealed class OnPageEditingSetLayoutValuesApiModel
    {
        public int Todo { get; set; }
    }
}
