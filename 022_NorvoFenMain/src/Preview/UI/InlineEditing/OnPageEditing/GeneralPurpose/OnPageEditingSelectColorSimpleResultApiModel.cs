/*
 * Carries a success flag and the selected color as text.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingSelectColorSimpleResultApiModel
    {
        public bool Success { get; set; }
        public string Color { get; set; }
    }
}
