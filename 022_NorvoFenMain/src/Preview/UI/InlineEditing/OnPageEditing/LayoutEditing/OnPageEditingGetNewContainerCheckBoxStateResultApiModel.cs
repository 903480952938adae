/*
 * Reply giving whether the new-container checkbox is checked and whether it is enabled.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing
{
    internal sealed class OnPageEditingGetNewContainerCheckBoxStateResultApiModel
    {
        public bool IsChecked { get; set; }
        public bool IsEnabled { get; set; }
    }
}
