/*
 * Carries a deletion outcome back to the caller. The IDs and GotoType are set only for WantGoto,
 * and GotoType defaults to Article.
 */
using NorvoFen.Main.PageContent.UI.ColumnView;

namespace NorvoFen.Main.ContentOperations.Article.Delete
{
    internal sealed class ArticleDeleteResultInformation
    {
        public ArticleDeleteResult DeleteResult { get; set; }

        public int PageID { get; set; }
        public int ArticleID { get; set; }
        public AreaNodeType GotoType { get; set; } = AreaNodeType.Article;
    }
}
