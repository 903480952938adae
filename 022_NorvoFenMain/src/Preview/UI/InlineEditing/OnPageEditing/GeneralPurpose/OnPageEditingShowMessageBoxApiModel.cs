/*
 * Carries message text, an icon name, the buttons, and the index of the default button.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingShowMessageBoxApiModel
    {
        public string Text { get; set; }
        public string Icon { get; set; }
        public OnPageEditingShowMessageBoxApiButtonModel[] Buttons { get; set; }
        public int DefaultButtonIndex { get; set; }
    }
}
