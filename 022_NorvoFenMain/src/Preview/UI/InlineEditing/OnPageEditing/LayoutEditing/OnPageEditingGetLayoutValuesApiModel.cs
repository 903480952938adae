/*
 * Request body for fetching layout values, holding a single integer field.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
    internal sealed class OnPageEditingGetLayoutValuesApiModel
    {
        public int Todo { get; set; }
    }
}
