/*
 * Applies an article reorder described by an ArticlesReorderInformation. First the moved article
 * is given its new area, column and paragraph if any of them changed. Then the destination
 * articles get order positions that follow the given id sequence. Afterwards the start column and
 * start paragraph are deleted if they are left empty, and the symlinks of the destination column
 * are refreshed.
 */
using System.Linq;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.ContentOperations.Article.MoveUpDown;

internal sealed class ArticleChangeOrderController
{
    private readonly IUpdateUI _owner;

    public ArticleChangeOrderController(IUpdateUI owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// Returns true only when order positions were changed; moving the article to another area,
    /// column or paragraph does not by itself make it true.
    /// </summary>
    public bool ReorderArticles(ArticlesReorderInformation reorderInformation)
    {
        var project = MainHost.Instance.Project;

        #region Area

        // A difference in any one of the three location values counts as a move. The article is
        // loaded by id, given the destination location, and takes its ContainerID from the
        // destination paragraph before being stored.
        if (reorderInformation.DestinationAreaName != reorderInformation.StartAreaName ||
            reorderInformation.DestinationParagraphColumnID != reorderInformation.StartParagraphColumnID ||
            reorderInformation.DestinationParagraphID != reorderInformation.StartParagraphID)
        {
            var storedArticle = project.ArticleManager.GetArticleByID(reorderInformation.MovedArticleID);
            storedArticle.AreaName = reorderInformation.DestinationAreaName;
            storedArticle.ParagraphColumnID = reorderInformation.DestinationParagraphColumnID;
            storedArticle.ParagraphID = reorderInformation.DestinationParagraphID;
            storedArticle.ContainerID = project.ParagraphManager.GetParagraphByID(reorderInformation.DestinationParagraphID).ContainerID;
            storedArticle.Store();
        }

        #endregion

        #region Order

        var updated = false;
        WebArticle firstDestinationArticle = null;
        // Ordering runs only for two or more destination ids; with one, none or null there is
        // nothing to order, so updated stays false and the symlink step below is skipped.
        if ((reorderInformation.DestinationArticleIDs != null)
            && (reorderInformation.DestinationArticleIDs.Length > 1))
        {
            var destinationArticles = project.ArticleManager.GetArticlesByIDs(reorderInformation.DestinationArticleIDs);
            // The join walks the id array in its given order, so the result follows
            // DestinationArticleIDs rather than the order the manager returned; ids with no stored
            // article are dropped.
            var reorderedArticles = from i in reorderInformation.DestinationArticleIDs
                join o in destinationArticles on i equals o.ID
                select o;

            updated = OrderPositionHelper.EnsureOrderPositionsSet(reorderedArticles, new(){ StoreInformation = StoreInformation.All});
            // Taken from the fetched collection and used only to reach the destination column in
            // the symlink step.
            firstDestinationArticle = destinationArticles.FirstOrDefault();
        }

        #endregion

        #region Old Column

        // Articles of both active modes are counted, so a column that holds only inactive articles
        // is kept; a count of zero leads to the start column being deleted.
        var previousColumnArticles =
            project.ParagraphColumnManager.CountArticlesForParagraphColumn(reorderInformation.StartParagraphColumnID,
                ArticleActiveMode.Both);
        if (previousColumnArticles <= 0)
        {
            project.ParagraphColumnManager.GetParagraphColumnByID(reorderInformation.StartParagraphColumnID).Delete();
        }

        #endregion

        #region Old Paragraph

        // Counted after the column deletion above, so a paragraph whose last column was just
        // removed is deleted as well.
        var previousParagraphColumns =
            project.ParagraphColumnManager.CountParagraphColumns(reorderInformation.StartParagraphID);
        if (previousParagraphColumns <= 0)
        {
            project.ParagraphManager.GetParagraphByID(reorderInformation.StartParagraphID).Delete();
        }

        #endregion

        #region Symlinks            

        if (firstDestinationArticle != null)
        {
            // The symlink ensurer gets a clone of StoreInformation.All rather than the shared
            // instance.
            var si = StoreInformation.All.Clone();
            new EntitySymlinkUpToDateEnsurer(project).EnsurePossibleSymlinksUpToDate(si, firstDestinationArticle.ParagraphColumn);
        }        

        #endregion

        return updated;
    }
}
