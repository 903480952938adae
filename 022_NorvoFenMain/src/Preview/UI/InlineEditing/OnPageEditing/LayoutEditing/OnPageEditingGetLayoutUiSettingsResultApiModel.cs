/*
 * Result of the layout UI settings request, whose payload is an untyped object.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
    internal sealed class OnPageEditingGetLayoutUiSettingsResultApiModel
    {
        public object Data { get; set; }
    }
}
