/*
 * Holds a name and a FastInserts flag, used as ArticleGroup of a widget entry.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingGetInsertableWidgetEntryArticleGroupModel
    {

        public string Name { get; set; }
        public bool FastInserts { get; set; }
    }
}
