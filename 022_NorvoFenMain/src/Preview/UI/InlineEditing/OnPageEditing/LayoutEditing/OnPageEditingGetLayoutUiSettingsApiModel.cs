/*
 * Request body for fetching layout UI settings, holding a single integer field.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
    internal sealed class OnPageEditingGetLayoutUiSettingsApiModel
    {
        public int Todo { get; set; }
    }
}
