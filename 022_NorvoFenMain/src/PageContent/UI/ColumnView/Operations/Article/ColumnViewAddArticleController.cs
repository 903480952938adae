using NorvoFen.CommonInterfaces;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Article.Devices;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Article;

/// <summary>
/// An <see cref="ArticleAddController"/> wrapper for the page content column view.
/// </summary>
internal sealed class ColumnViewAddArticleController
{
    /// <summary>
    /// Creates a new instance of the article add controller.
    /// </summary>
    /// <param name="columnInfo">The <see cref="PageContentOneColumnComponentModel"/> instance</param>
    /// <param name="model">The <see cref="PageContentColumnViewComponentModel"/> which hosts 
    /// the given column information or null if there is no model.</param>
    public ColumnViewAddArticleController(PageContentOneColumnComponentModel? columnInfo, PageContentColumnViewComponentModel model)
    {
        // nothing
    }

    /// <summary>
    /// Creates an add information from the current column view state.
    /// </summary>
    /// <param name="treeDataSource">The tree data source</param>
    /// <param name="treeSelectedItem">The tree selected item</param>
    /// <param name="areaName">The current area name</param>
    /// <param name="page">The current page</param>
    internal static ArticleAddInformation CreateAddInformation(IList<OneColumnSingleTreeItem> treeDataSource, OneColumnSingleTreeItem? treeSelectedItem, string areaName, WebPage page)
    {
        ArticleAddInformation ret = new ArticleAddInformation
        {
            AreaName = areaName,
            Page = page,
            IgnoreMarked = false,
            RawParameters = new StringStringDictionary()
        };

        // An empty tree means the area has no content yet, so the add targets the area itself.
        if (treeDataSource.Any())
        {
            // Without an explicit selection, the first tree item stands in as the anchor.
            treeSelectedItem ??= treeDataSource.FirstOrDefault();

            // The type checks run from article down to column; the first match decides the
            // context, and every branch appends at the bottom of the matched entity.
            if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article)
            {
                ret.Context = ArticleAddContext.Article;
                ret.Direction = ArticleAddDirection.Bottom;
                ret.ContextID = article.ID;
                // An article context carries its paragraph, container and column, so the new
                // article lands in the same place.
                ret.Paragraph = article.Paragraph;
                ret.Container = article.Container;
                ret.Column = article.ParagraphColumn;
            }
            else if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.Containers.Core.WebContainer container)
            {
                ret.Context = ArticleAddContext.Container;
                ret.Direction = ArticleAddDirection.Bottom;
                ret.ContextID = container.ID;
                ret.Container = container;
            }
            else if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph paragraph)
            {
                ret.Context = ArticleAddContext.Paragraph;
                ret.Direction = ArticleAddDirection.Bottom;
                ret.ContextID = paragraph.ID;
                // A paragraph context leaves Column unset.
                ret.Paragraph = paragraph;
                ret.Container = paragraph.Container;
            }
            else if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core.WebParagraphColumn column)
            {
                ret.Context = ArticleAddContext.Column;
                ret.Direction = ArticleAddDirection.Bottom;
                ret.ContextID = column.ID;
                ret.Paragraph = column.Paragraph;
                ret.Container = column.Container;
                ret.Column = column;
            }
            else
            {
                // Any other entity type in the tree is rejected rather than given a guessed
                // context.
                throw new ArgumentOutOfRangeException();
            }
        }
        else
        {
            // The area context has no anchor entity, so the ID is zero and there is no direction.
            ret.Context = ArticleAddContext.Area;
            ret.Direction = ArticleAddDirection.None;
            ret.ContextID = 0;
        }

        return ret;
    }
    
}
