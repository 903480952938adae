/*
 * Carries a screen position and the current color as text.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingSelectColorSimpleApiModel
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public string CurrentColor { get; set; }
    }
}
