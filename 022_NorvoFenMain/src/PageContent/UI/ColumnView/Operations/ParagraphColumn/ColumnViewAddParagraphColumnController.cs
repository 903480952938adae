/*
 * Builds the placement record for pasting paragraph columns from the column tree's selection.
 * Articles and paragraphs target the bottom of their paragraph, and containers target their own
 * bottom. A selected paragraph column targets its own right side, and an empty tree targets the
 * whole area. Any other selected entity throws instead of falling back to the area.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.ParagraphColumn
{

  internal static class ColumnViewAddParagraphColumnController
  {
    /// <summary>
    /// treeDataSource must be non-null. The entity checks run article, container, paragraph, then
    /// paragraph column.
    /// </summary>
    internal static ParagraphColumnAddInformation CreateAddInformation(IList<OneColumnSingleTreeItem> treeDataSource, OneColumnSingleTreeItem treeSelectedItem, string areaName, RuntimeBusinessLogic.Webbing.Pages.WebPage page)
    {
      ParagraphColumnAddInformation addInfo = new ParagraphColumnAddInformation()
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
          // With nothing selected, the first tree item is used. If that item is null, the checks
          // fall through to the exception below.
          treeSelectedItem = treeDataSource.FirstOrDefault();
        }

        // In this variant an article sets its paragraph and container but no Column, and ContextID
        // is its ParagraphID cast to int.
        if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article)
        {
          addInfo.Context = ArticleAddContext.Paragraph;
          addInfo.Direction = ArticleAddDirection.Bottom;
          addInfo.ContextID = (int)article.ParagraphID;
          addInfo.Container = article.Container;
          addInfo.Paragraph = article.Paragraph;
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
            if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph par)
            {
              addInfo.Context = ArticleAddContext.Paragraph;
              addInfo.Direction = ArticleAddDirection.Bottom;
              addInfo.ContextID = par.ID;
              addInfo.Container = par.Container;
              addInfo.Paragraph = par;
            }
            else
            {
              if (treeSelectedItem?.Entity is RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core.WebParagraphColumn paracol)
              {
                // For example, a selected column with ID 7 gives Context Column, Direction Right
                // and ContextID 7.
                addInfo.Context = ArticleAddContext.Column;
                addInfo.Direction = ArticleAddDirection.Right;
                addInfo.ContextID = (int)paracol.ID;
                addInfo.Container = paracol.Container;
                addInfo.Paragraph = paracol.Paragraph;
                addInfo.Column = paracol;
              }
              else
              {
                // This is raised for any other entity type and for a null item. It propagates out
                // of PasteParagraphColumns to the caller.
                throw new ArgumentOutOfRangeException();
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
