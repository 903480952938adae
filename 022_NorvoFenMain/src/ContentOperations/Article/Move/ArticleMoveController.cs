using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.ContentOperations.Article.Move
{
    internal static class ArticleMoveController
    {
        /// <summary>
        /// All parent keys are copied from the new column so page, container, paragraph, area and
        /// column stay consistent, then stored at once.
        /// </summary>
        public static void SetAndStoreNewParent(WebArticle item, WebParagraphColumn newParent)
        {
            item.ParagraphColumnID = newParent.ID;
            item.ParagraphID = newParent.ParagraphID;
            item.ContainerID = newParent.ContainerID;
            item.AreaName = newParent.AreaName;
            item.PageID = newParent.PageID;
            item.Store();
        }
    }
}
