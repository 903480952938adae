/*
 * Moves a paragraph column under another paragraph by copying that paragraph's ID, container, area
 * and page onto the column and storing it. It then gives every article of the column the same
 * placement, points each article at the column and stores it.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Move
{
    internal static class ParagraphColumnMoveController
    {
        public static void SetAndStoreNewParent(WebParagraphColumn item, WebParagraph newParent)
        {
            item.ParagraphID = newParent.ID;
            item.ContainerID = newParent.ContainerID;
            item.AreaName = newParent.AreaName;
            item.PageID = newParent.PageID;
            item.Store();
            item.GetArticles()
                .ForEach(article =>
                {
                    article.ParagraphID = newParent.ID;
                    article.ContainerID = newParent.ContainerID;
                    article.AreaName = newParent.AreaName;
                    article.ParagraphColumnID = item.ID;
                    article.PageID = newParent.PageID;
                    article.Store();
                });
        }
    }
}
