/*
 * Names a font family with its fallback text and the int id of an article.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
    internal sealed class OnPageEditingPrepareWebFontForEditorApiModel
    {

        public string Family { get; set; }
        public string WithFallbacks { get; set; }
        public int ArticleId { get; set; }
    }
}
