/*
 * Reports success, whether fonts exist, a CSS URL, a version, and an error message.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingWebFontsCssApiModel
    {

        public bool Success { get; set; }
        public bool HasFonts { get; set; }
        public string CssUrl { get; set; }
        public string Version { get; set; }
        public string ErrorMessage { get; set; }
    }
}
