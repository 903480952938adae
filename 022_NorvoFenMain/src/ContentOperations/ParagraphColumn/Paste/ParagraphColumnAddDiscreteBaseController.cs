/*
 * Inserts pasted paragraph columns into a page at one of three kinds of target: beside an existing
 * column, at the top or bottom of an existing paragraph, or into an area, where a new paragraph
 * and, if needed, a new container are created. Insert stamps area and page on every incoming
 * column and then dispatches on the add context. The column and paragraph paths rebuild the full
 * column list in its new order, pass it to the order-position helper, copy parent IDs onto each
 * column and store them all, while the area path stores only the incoming columns. Every store
 * goes through doStore, which afterwards moves the column's articles to its area, page and
 * container.
 */
using MoreLinq;
using NorvoFen.Main.App;
using NorvoFen.Main.ContentOperations.Article;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;
/// <summary>
/// The paragraph column add controller. Has the responsibility to manage paragraph column adding.
/// </summary>
internal abstract class ParagraphColumnAddDiscreteBaseController
{
    /// <summary>
    /// Inserts the paragraph columns into their parent and executes the post processing actions.
    /// </summary>
    /// <param name="paragraphColumns">The paragraph columns.</param>
    /// <param name="addInformation">The add action information.</param>
    /// <returns>The target parent entity.</returns>
    protected static WebEntityBase Insert(IList<WebParagraphColumn> paragraphColumns, ParagraphColumnAddInformation addInformation)
    {
        // MoreLinq's ForEach runs over the caller's list, so the caller's column objects are
        // changed before any store happens.
        paragraphColumns.ForEach(p =>
                                 {
                                     p.AreaName = addInformation.AreaName;
                                     p.Page = addInformation.Page;
                                     // Every incoming column starts at position 0; the column and
                                     // paragraph paths later run the whole list through the order
                                     // helper, while the area path stores the columns without
                                     // setting the position again.
                                     p.OrderPosition = 0;
                                 });

        // Only the Paragraph, Column and Area contexts are handled; any other value throws
        // ArgumentOutOfRangeException before anything is stored.
        return addInformation.Context switch
        {
            ArticleAddContext.Paragraph    => insertToParagraph(paragraphColumns, addInformation),
            ArticleAddContext.Column       => insertToParagraphColumn(paragraphColumns, addInformation),
            ArticleAddContext.Area         => insertToArea(paragraphColumns, addInformation),
            _                              => throw new ArgumentOutOfRangeException(nameof(addInformation.Context), addInformation.Context, "Kontext nicht zulässig.")
        };
    }

    /// <summary>
    /// Insert the specified paragraph columns to the specified paragraph column.
    /// </summary>
    /// <param name="paragraphColumnsToInsert">The paragraph columns to insert.</param>
    /// <param name="addInformation">The add information.</param>
    /// <returns>The paragraph the columns were inserted into.</returns>
    /// <exception cref="ZpMainException">No columns were found or the add direction is not supported.</exception>
    private static WebParagraph insertToParagraphColumn(IEnumerable<WebParagraphColumn> paragraphColumnsToInsert, ParagraphColumnAddInformation addInformation)
    {
        // ContextID names the column the new ones are placed beside; if the lookup gives null,
        // addToParagraph is null as well, and the list below ends up empty, which throws.
        var addToParagraphColumn = addInformation.WebProject.ParagraphColumnManager.GetParagraphColumnByID(addInformation.ContextID);
        var            addToParagraph      = addToParagraphColumn?.Paragraph;

        // Neuzuweisung der Spaltenreihenfolge
        var columns = addToParagraph?.Columns.Where(p => paragraphColumnsToInsert.All(i => p.ID != i.ID)).ToList();
        // The filter above drops existing columns whose ID matches an incoming one, so a column
        // pasted into its own paragraph ends up there only once, at its new spot; null here means
        // the target column or its paragraph was not found.
        if (columns == null)
        {
            columns = new List<WebParagraphColumn>();
        }

        // An empty list means either that there is no target paragraph or that the paragraph holds
        // only the columns being pasted; both cases throw with page, area, context and direction
        // attached to Data.
        if (columns.Count <= 0)
        {
            throw new ZpMainException($"Keine Spalten für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
                  {
                      Data =
                      {
                          ["Page ID"]     = addInformation.Page.ID,
                          ["Area name"]   = addInformation.AreaName,
                          ["Context ID"]  = addInformation.ContextID,
                          ["Context"]     = addInformation.Context,
                          ["Direction"]   = addInformation.Direction
                      }
                  };
        }

        // The target column can be missing from the filtered list when it is itself one of the
        // pasted columns; the pasted columns then go to the end.
        var currentColumn = columns.FirstOrDefault(x => x.ID == addInformation.ContextID);
        if (currentColumn == null)
        {
            // Zeilen Element an das Ende einfügen.
            columns.AddRange(paragraphColumnsToInsert);
        }
        else
        {
            // Only Left and Right are accepted beside a column. Example: existing A, B, C with
            // target B and Right puts a single pasted X after B, giving A, B, X, C; Left gives A,
            // X, B, C.
            switch (addInformation.Direction)
            {
                case ArticleAddDirection.Right:
                    columns.InsertAfter(currentColumn, paragraphColumnsToInsert);
                    break;
                case ArticleAddDirection.Left:
                    columns.InsertBefore(currentColumn, paragraphColumnsToInsert);
                    break;
                default:
                    // Top and Bottom, which the paragraph path uses, are rejected here.
                    throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for paragraph column addition.");
            }
        }

        // The helper gets the complete list in its final order before any column is stored.
        WebArticleParagraphColumnHelper.EnsureParagraphColumnsOrderPositionForNewParagraphColumns(columns);

        columns.ForEach(
            column =>
            {
                // Existing and pasted columns alike take the target column's container and
                // paragraph IDs and are stored again.
                column.ContainerID = addToParagraphColumn?.ContainerID ?? 0;
                column.ParagraphID = addToParagraphColumn?.ParagraphID ?? 0;
                doStore(column);
            });

        // The empty check above guarantees at least one column here, so First does not throw; the
        // result is that column's paragraph.
        return columns.First().Paragraph;
    }

    /// <summary>
    /// Inserts the specified paragraph columns to the specified paragraph.
    /// </summary>
    /// <param name="paragraphColumnsToInsert">The paragraph columns.</param>
    /// <param name="addInformation">The add information.</param>
    /// <returns>The paragraph the columns were inserted into.</returns>
    /// <exception cref="ZpMainException">The paragraph was not found or the add direction is not supported.</exception>
    private static WebParagraph insertToParagraph(IEnumerable<WebParagraphColumn> paragraphColumnsToInsert, ParagraphColumnAddInformation addInformation)
    {
        // Here ContextID names a paragraph; a missing one throws with the same Data fields as the
        // column path.
        var refParagraph = addInformation.WebProject.ParagraphManager.GetParagraphByID(addInformation.ContextID);
        if (refParagraph == null)
        {
            throw new ZpMainException($"Keine Reihe mit ID „{addInformation.ContextID}“ für Seite „{addInformation.Page?.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
                  {
                      Data =
                      {
                          ["Page ID"]     = addInformation.Page?.ID,
                          ["Area name"]   = addInformation.AreaName,
                          ["Context ID"]  = addInformation.ContextID,
                          ["Context"]     = addInformation.Context,
                          ["Direction"]   = addInformation.Direction
                      }
                  };
        }

        // Neuzuweisung der Spaltenreihenfolge
        var columns = refParagraph.Columns;
        // An empty paragraph receives the pasted columns whatever the direction, so no direction
        // check happens in that case.
        if (columns.Count <= 0)
        {
            columns.AddRange(paragraphColumnsToInsert);
        }
        else
        {
            switch (addInformation.Direction)
            {
                // Top places the pasted columns before the first existing column and Bottom after
                // the last; with existing A, B and one pasted X, Top gives X, A, B and Bottom
                // gives A, B, X.
                case ArticleAddDirection.Top:
                    columns.InsertBefore(columns.First(), paragraphColumnsToInsert);
                    break;
                case ArticleAddDirection.Bottom:
                    columns.InsertAfter(columns.Last(), paragraphColumnsToInsert);
                    break;
                // Left and Right, which the column path uses, are rejected here.
                default:
                    throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for paragraphColumn addition.");
            }
        }

        WebArticleParagraphColumnHelper.EnsureParagraphColumnsOrderPositionForNewParagraphColumns(columns);

        columns.ForEach(
            column =>
            {
                // Every column, existing ones included, takes the paragraph's area, page,
                // container and ID and is stored, which also realigns its articles through
                // doStore.
                column.AreaName     = refParagraph.AreaName;
                column.PageID       = refParagraph.PageID;
                column.ContainerID  = refParagraph.ContainerID;
                column.ParagraphID  = refParagraph.ID;
                doStore(column);
            });

        return refParagraph;
    }

    /// <summary>
    /// Inserts the specified paragraph columns into the specified area.
    /// </summary>
    /// <param name="paragraphColumns">The paragraph columns.</param>
    /// <param name="addInformation">The add action information.</param>
    /// <returns>The target parent entity.</returns>
    private static WebContainer insertToArea(IList<WebParagraphColumn> paragraphColumns, ParagraphColumnAddInformation addInformation)
    {
        // A fresh paragraph is created for the area with the first column's project, so
        // paragraphColumns must not be empty or First throws.
        var para = new WebParagraph(paragraphColumns.First().WebProject)
                   {
                       AreaName = addInformation.AreaName,
                       PageID   = addInformation.Page.ID
                   };

        // Prüfen, ob ein Container angegeben wurde
        if (para.ContainerID <= 0)
        {
            // A new paragraph has no container yet, so this branch supplies one: the container
            // from the add information if given, otherwise a new one for the same area and page.
            if (addInformation.Container != null)
            {
                para.ContainerID = addInformation.Container.ID;
            }
            else
            {
                var container = new WebContainer(paragraphColumns.First().WebProject)
                                {
                                    AreaName = addInformation.AreaName,
                                    PageID   = addInformation.Page.ID
                                };
                // The container is stored before its ID is read into the paragraph.
                container.Store();
                para.ContainerID = container.ID;
            }
        }

        // The paragraph is stored before its ID is copied onto the columns below.
        para.Store();

        // Spalten speichern
        paragraphColumns.ForEach(p =>
                                 {
                                     p.ParagraphID = para.ID;
                                     p.ContainerID = para.ContainerID;
                                 });
        // Unlike the other paths, no existing columns are touched and no order helper runs; only
        // the pasted columns are stored.
        paragraphColumns.ForEach(doStore);
        // Returns the container of the new paragraph, whether it was given or newly created.
        return para.Container;
    }

    /// <summary>
    /// Stores the column, then moves its articles to the column's area, page and container, and
    /// finally runs WebArticleManager's page-extension check on each article, in that order.
    /// </summary>
    private static void doStore(WebParagraphColumn paragraphColumn)
    {
        paragraphColumn.Store();
        ensureAreasSet(paragraphColumn);
        paragraphColumn.GetArticles()
                       .ForEach(WebArticleManager.CheckChangePageExtensionToMatchItemTemplate);
    }

    /// <summary>
    /// Articles that already match the column's area, page and container are skipped; any that
    /// differ get all three values copied from the column and are stored, so only changed articles
    /// are written.
    /// </summary>
    private static void ensureAreasSet(WebParagraphColumn paragraphColumn)
    {
        // Falls für die Artikel Page-ID und AreaNAme überschrieben wurden
        paragraphColumn.GetArticles()
                       ?.ForEach(
                           a =>
                           {
                               // A match needs all three fields to be equal; a single differing
                               // field causes all three to be rewritten.
                               if (a.AreaName == paragraphColumn.AreaName && a.PageID == paragraphColumn.PageID && a.ContainerID == paragraphColumn.ContainerID)
                               {
                                   return;
                               }

                               a.AreaName     = paragraphColumn.AreaName;
                               a.PageID       = paragraphColumn.PageID;
                               a.ContainerID  = paragraphColumn.ContainerID;

                               a.Store();
                           });
    }
}
