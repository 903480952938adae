using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.ContentOperations.ParagraphColumn.Move
    {
    /// <summary>
    /// Enthält den Code für das Verschieben der Absatzspalten.
    /// </summary>
    internal static class ParagraphColumnMoveController
        {
        /// <summary>
        /// Weist den Ziel-<see cref="WebParagraph"/> auf die SPalte zu und speichert das.
        /// </summary>
        public static void SetAndStoreNewParent(WebParagraphColumn item, WebParagraph newParent)
            {
            // The paragraph, container, area and page are taken together from the new parent so the
            // column stays consistent with it.
            item.ParagraphID = newParent.ID;
            item.ContainerID = newParent.ContainerID;
            item.AreaName = newParent.AreaName;
            item.PageID = newParent.PageID;
            item.Store();

            // Archived articles are skipped and keep their old paragraph and page.
            item.GetArticles(ArticleActiveMode.IgnoreArchived).ForEach(article =>
                {
                article.ParagraphID = newParent.ID;
                article.ContainerID = newParent.ContainerID;
                article.AreaName = newParent.AreaName;
                // Set again because each article's column ID must match this column after the
                // move.
                article.ParagraphColumnID = item.ID;
                article.PageID = newParent.PageID;
                article.Store();
                });
            }
        }
    }
