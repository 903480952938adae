/*
 * Result of the layout values request, holding a single integer field.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
    internal sealed class OnPageEditingGetLayoutValuesResultApiModel
    {
        public int Todo { get; set; }
    }
}
