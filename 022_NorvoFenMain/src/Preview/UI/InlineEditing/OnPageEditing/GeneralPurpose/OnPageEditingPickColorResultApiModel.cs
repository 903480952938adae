/*
 * Carries a success flag and a color as text.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingPickColorResultApiModel
    {
        public bool Success { get; set; }
        public string Color { get; set; }

    }
}
