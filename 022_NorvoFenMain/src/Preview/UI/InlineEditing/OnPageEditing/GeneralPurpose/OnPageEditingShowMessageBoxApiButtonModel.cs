/*
 * Holds one button's type and caption.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
    internal sealed class OnPageEditingShowMessageBoxApiButtonModel
    {
        public string Type { get; set; }
        public string Caption { get; set; }
    }
}
