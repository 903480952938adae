/*
 * Builds the placement record used when pasting paragraphs into a column view, from the tree
 * items, the selected item, the area name and the page. Articles, paragraphs and paragraph columns
 * target the bottom of their paragraph, and containers target their own bottom. Any other entity,
 * or an empty tree, targets the area.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Paragraph
{
  internal static class ColumnViewAddParagraphController
  {
    /// <summary>
    /// treeDataSource must be non-null because Any is called on it. The entity checks run article,
    /// container, paragraph, then paragraph column, and only the first match applies.
    /// </summary>
    static internal ParagraphAddInformation CreateAddInformation(IList<OneColumnSingleTreeItem> treeDataSource, OneColumnSingleTreeItem treeSelectedItem, string areaName, RuntimeBusinessLogic.Webbing.Pages.WebPage page)
    {
      ParagraphAddInformation addInfo = new ParagraphAddInformation()
      {
        AreaName = areaName,
        Page = page,
        RawParameters = new StringStringDictionary(),
      };

      if (treeDataSource.Any())
      {
        // Nothing selected
        if (treeSelectedItem == null)
        {
          // When nothing is selected, the first tree item is used, so the paste is placed relative
          // to the first entry.
          treeSelectedItem = treeDataSource.FirstOrDefault();
        }

        // For example, an article whose ParagraphID is 5 yields Context Paragraph, ContextID 5 and
        // Direction Bottom, along with its paragraph, container and column.
        if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article)
        {
          addInfo.Context = ArticleAddContext.Paragraph;
          addInfo.Direction = ArticleAddDirection.Bottom;
          addInfo.ContextID = article.ParagraphID;
          addInfo.Paragraph = article.Paragraph;
          addInfo.Container = article.Container;
          addInfo.Column = article.ParagraphColumn;
        }
        else
        {
          // A container becomes the context itself, and its own ID is used, not a paragraph's ID.
          if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.Containers.Core.WebContainer container)
          {
            addInfo.Context = ArticleAddContext.Container;
            addInfo.Direction = ArticleAddDirection.Bottom;
            addInfo.ContextID = container.ID;
            addInfo.Container = container;
          }
          else
          {
            if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph paragraph)
            {
              addInfo.Context = ArticleAddContext.Paragraph;
              addInfo.Direction = ArticleAddDirection.Bottom;
              addInfo.ContextID = paragraph.ID;
              addInfo.Paragraph = paragraph;
              addInfo.Container = paragraph.Container;
            }
            else
            {
              if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core.WebParagraphColumn paracol)
              {
                addInfo.Context = ArticleAddContext.Paragraph;
                addInfo.Direction = ArticleAddDirection.Bottom;
                // When the column has no parent paragraph, ContextID becomes 0 while the column
                // and container are still set.
                addInfo.ContextID = paracol.Paragraph?.ID ?? 0;
                addInfo.Paragraph = paracol.Paragraph;
                addInfo.Container = paracol.Container;
                addInfo.Column = paracol;
              }
              else
              {
                // An unmatched entity type, or a null first item, gives the area context with no
                // direction.
                addInfo.Context = ArticleAddContext.Area;
                addInfo.Direction = ArticleAddDirection.None;
                addInfo.ContextID = 0;
              }
            }
          }
        }
      }
      else
      {
        addInfo.Context = ArticleAddContext.Area;
        addInfo.Direction = ArticleAddDirection.None;
        addInfo.ContextID = 0;
      }
      return addInfo;
    }
  }


}
