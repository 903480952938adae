/*
 * Holds a name and a FastInserts flag, used as ArticleStyle of a widget entry.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingGetInsertableWidgetEntryArticleStyleModel
    {

        public string Name { get; set; }
        public bool FastInserts { get; set; }
    }
}
