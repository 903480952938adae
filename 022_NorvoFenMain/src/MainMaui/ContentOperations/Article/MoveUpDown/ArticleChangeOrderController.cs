/*
 * Applies a drag reorder of articles. If the moved article changed area, column or paragraph, it
 * is reassigned and stored first. Then the destination articles get order positions in the order
 * of the given IDs. The starting column is deleted if it became empty, and the starting paragraph
 * if it has no columns left. Finally, symlinks for the destination column are refreshed. The
 * return value comes only from the order-position step.
 */
using ZetaAsync;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.MoveUpDown;

internal sealed class ArticleChangeOrderController
{
    private readonly IUpdateUI _owner;

    public ArticleChangeOrderController(IUpdateUI owner)
    {
        _owner = owner;
    }

    public bool ReorderArticles(
        ArticlesReorderInformation reorderInformation)
    {
        var webProject = MainHost.Instance.Project;

        bool retVal;
        WebArticle? webArticle;

        // Any one of the three location values differing counts as a move to another place.
        if (reorderInformation.DestinationAreaName != reorderInformation.StartAreaName ||
            reorderInformation.DestinationParagraphColumnID != reorderInformation.StartParagraphColumnID || reorderInformation.DestinationParagraphID != reorderInformation.StartParagraphID)
        {
            // me moved in another spalte -> change spalte first
            var movedArticle = webProject.ArticleManager.GetArticleByID(reorderInformation.MovedArticleID);
            movedArticle.AreaName = reorderInformation.DestinationAreaName;
            movedArticle.ParagraphColumnID = reorderInformation.DestinationParagraphColumnID;
            movedArticle.ParagraphID = reorderInformation.DestinationParagraphID;
            movedArticle.Store();
        }

        webArticle = null;
        // With null or only one destination ID, no order positions are written, the result is
        // false and the symlink refresh below is skipped.
        if (reorderInformation.DestinationArticleIDs != null && reorderInformation.DestinationArticleIDs.Length > 1)
        {
            // reorder only when more than one in destionation
            var webArticles = webProject.ArticleManager.GetArticlesByIDs(reorderInformation.DestinationArticleIDs);
            // The join keeps the order of DestinationArticleIDs and drops IDs that were not
            // loaded: [7,3,5] yields the articles 7, 3, 5.
            var ordered = from i in reorderInformation.DestinationArticleIDs
                          join o in webArticles on i equals o.ID
                          select o;

            // Runs synchronously, so positions are stored before the clean-up below counts
            // articles.
            retVal = OrderPositionHelper.EnsureOrderPositionsSet(ordered!, new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Synchronous, StoreInformation = StoreInformation.All });
            // The first loaded article is used only to find the destination column for the symlink
            // refresh.
            webArticle = webArticles.FirstOrDefault();
        }
        else
        {
            retVal = false;
        }

        // cleanup old places from column/paragraph if empty

        // check column
        var oldCount = webProject.ParagraphColumnManager.CountArticlesForParagraphColumn(reorderInformation.StartParagraphColumnID, ArticleActiveMode.IgnoreActiveFlag);
        // The count ignores the active flag, so a column that still holds inactive articles is
        // kept.
        if (oldCount <= 0)
        {
            // delete our column
            webProject.ParagraphColumnManager.GetParagraphColumnByID(reorderInformation.StartParagraphColumnID).Delete();
        }

        // check container
        var paraColCount = webProject.ParagraphColumnManager.CountParagraphColumns(reorderInformation.StartParagraphID);
        // Columns are counted after the possible column deletion above, so removing the last
        // column also removes its paragraph.
        if (paraColCount <= 0)
        {
            // delete our paragraph
            webProject.ParagraphManager.GetParagraphByID(reorderInformation.StartParagraphID).Delete();
        }

        // regenerate symlinks
        if (webArticle != null)
        {
            // A clone is passed so the shared StoreInformation.All instance is not handed to the
            // ensurer.
            var storeInfo = StoreInformation.All.Clone();
            new EntitySymlinkUpToDateEnsurer(webProject).EnsurePossibleSymlinksUpToDate(storeInfo, webArticle.ParagraphColumn, ThreadPoolUsage.CurrentThread, true);
        }

        return retVal;
    }
}
