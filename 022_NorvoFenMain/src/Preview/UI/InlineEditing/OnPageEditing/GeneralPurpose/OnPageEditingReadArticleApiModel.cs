/*
 * Holds an article id and a mode string.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{
    internal sealed class OnPageEditingReadArticleApiModel
    {
        public int Id { get; set; }
        public string Mode { get; set; }
    }
}
