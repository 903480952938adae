/*
 * Reparents an article onto a paragraph column by copying the column's ID and its paragraph, area
 * and page values onto the article, then persisting it with Store.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;


namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Move;


internal static class ArticleMoveController
{
    #region Static methods

    public static void SetAndStoreNewParent(WebArticle item, WebParagraphColumn newParent)
    {
        item.ParagraphColumnID = newParent.ID;
        item.ParagraphID = newParent.ParagraphID;
        item.AreaName = newParent.AreaName;
        item.PageID = newParent.PageID;
        item.Store();
    }

    #endregion
}
