/*
 * Builds the placement record used when pasting containers into a column view, from the column's
 * tree items, its selected item, the area name and the page. The type of the selected entity
 * decides the context, the ID and the direction, and an empty tree falls back to the whole area.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Container.Paste;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Container
{
  internal static class ColumnViewAddContainerController
  {
    /// <summary>
    /// treeDataSource must be non-null because Any is called on it, so the paste callers pass an
    /// empty list instead of null. The entity is tested as article, container, paragraph and
    /// paragraph column, in that order, and the first match wins.
    /// </summary>
    internal static ContainerAddInformation CreateAddInformation(IList<OneColumnSingleTreeItem> treeDataSource, OneColumnSingleTreeItem treeSelectedItem, string areaName, RuntimeBusinessLogic.Webbing.Pages.WebPage page)
    {
      ContainerAddInformation addInfo = new ContainerAddInformation()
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
          // With no selection, the first tree item stands in. A paste with nothing selected is
          // then placed relative to the first entry.
          treeSelectedItem = treeDataSource.FirstOrDefault();
        }

        // An article targets the bottom of its paragraph. For example, an article with ParagraphID
        // 12 gives Context Paragraph, ContextID 12 and Direction Bottom, and it also fills in the
        // paragraph, container and column.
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
                // A column with no paragraph gets ContextID 0 but still keeps its container and
                // the column itself.
                addInfo.ContextID = paracol.Paragraph?.ID ?? 0;
                addInfo.Paragraph = paracol.Paragraph;
                addInfo.Container = paracol.Container;
                addInfo.Column = paracol;
              }
              else
              {
                // Any other entity type, or a null first item, falls back to the area with no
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
