/*
 * Describes one insertable widget entry. It carries names and UI names for the entry, its main
 * category and its category, plus the areas it may go into, an icon as Base64 text, an ordering
 * number, search keywords, and optional article-style and article-group parts.
 */
namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.GeneralPurpose
{

    internal sealed class OnPageEditingGetInsertableWidgetEntryModel
    {

        public string Name { get; set; }
        public string NameIntelligent { get; set; }
        public string UiName { get; set; }
        public string MainCategoryName { get; set; }
        public string MainCategoryUiName { get; set; }
        public string CategoryName { get; set; }
        public string CategoryUiName { get; set; }
        public string[] AllowedAreas { get; set; }
        public string IconBase64 { get; set; }
        /// <summary>
        /// A plain int with no range enforced here.
        /// </summary>
        public int OrderPosition { get; set; }
        public string FilterAndSearchKeywords { get; set; }
        public OnPageEditingGetInsertableWidgetEntryArticleStyleModel ArticleStyle { get; set; }
        public OnPageEditingGetInsertableWidgetEntryArticleGroupModel ArticleGroup { get; set; }
    }
}
