/*
 * Inserts a web article into a page's layout tree of containers, paragraphs, paragraph columns and
 * articles, as directed by the context, context IDs and direction in ArticleAddInformation.
 * InsertArticle sets the target page and area, then hands off to one private routine per context
 * level. Each routine either places the article (or a new column, paragraph or container) next to
 * a context item in an existing ordered list, or builds the missing parent objects and stores them
 * parent before child. Where a list is reordered, a pass renumbers OrderPosition from zero and
 * persists only entries whose position changed, with siblings written asynchronously. Each path
 * ends in doStore, which stores the article with the symlink dependency check flag set and then
 * calls WebArticleManager.CheckChangePageExtensionToMatchItemTemplate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using ZetaAsync;
using NorvoFen.Main.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.ContentOperations.Article.Add;

/// <summary>
/// Base for article-add controllers; every helper is static and shares no state, so all input comes
/// through the WebArticle and ArticleAddInformation arguments.
/// </summary>
internal abstract class ArticleAddDiscreteBaseController
{
  /// <summary>
  /// Page and AreaName are assigned before dispatching so that the article and every object a
  /// branch creates take the same page and area; a context outside the five handled values throws
  /// ArgumentOutOfRangeException.
  /// </summary>
  protected static void InsertArticle(WebArticle article, ArticleAddInformation addInformation)
  {
    article.Page = addInformation.Page;
    article.AreaName = addInformation.AreaName;
    switch (addInformation.Context)
    {
      case ArticleAddContext.Article:
        insertArticleToArticle(article, addInformation);
        break;
      case ArticleAddContext.Column:
        insertArticleToColumn(article, addInformation);
        break;
      case ArticleAddContext.Paragraph:
        insertArticleToParagraph(article, addInformation);
        break;
      case ArticleAddContext.Container:
        insertArticleToContainer(article, addInformation);
        break;
      case ArticleAddContext.Area:
        insertArticleToArea(article, addInformation);
        break;
      default:
        throw new ArgumentOutOfRangeException();
    }
  }

  private static void insertArticleToArticle(WebArticle article, ArticleAddInformation addInformation)
  {
    // If the project, the context article or its paragraph column is missing, an empty list stands
    // in, so the article is simply appended and all three parent IDs set below fall back to 0.
    var contextArticle = addInformation.WebProject?.ArticleManager.GetArticleByID(addInformation.ContextID);
    var articleCollection = contextArticle?.ParagraphColumn?.GetArticles() ?? new();
    // The context article is searched for in its own column's list; when it is not found there,
    // the new article goes to the end.
    var contextArticleTarget = articleCollection.FirstOrDefault(x => x.ID == addInformation.ContextID);
    if (contextArticleTarget == null)
    {
      articleCollection.Add(article);
    }
    else
    {
      // Top inserts directly before the context article and Bottom directly after it; Left, Right
      // and None throw here.
      switch (addInformation.Direction)
      {
        case ArticleAddDirection.Top:
          articleCollection.InsertBefore(contextArticleTarget, article);
          break;
        case ArticleAddDirection.Bottom:
          articleCollection.InsertAfter(contextArticleTarget, article);
          break;
        default:
          throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for article addition.");
      }
    }
    // The new article takes over the parent IDs of the context article so it belongs to the same
    // container, paragraph and column.
    article.ContainerID = contextArticle?.ContainerID ?? 0;
    article.ParagraphID = contextArticle?.ParagraphID ?? 0;
    article.ParagraphColumnID = contextArticle?.ParagraphColumnID ?? 0;
    // Renumbering example: with A at 0 and B at 1 and the new article (position 0) inserted before
    // B, A stays 0, the new article becomes 1 and B becomes 2, so only the new article and B are
    // written.
    int position = 0;
    articleCollection.ForEach(x =>
    {
      if (x.OrderPosition != position)
      {
        x.OrderPosition = position;
        // When its position changes, the new article gets a full store, while siblings only have
        // their position written asynchronously.
        if (x.ID == article.ID)
        {
          doStore(article);
        }
        else
        {
          x.StoreOrderPosition(new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Asynchronous });
        }
      }
      position++;
    });
    // This final store, with symlink dependency checking enabled, runs whether or not the loop
    // above already stored the article.
    doStore(article, true);
  }

  private static void insertArticleToColumn(WebArticle article, ArticleAddInformation addInformation)
  {
    // Top and Bottom place the article inside the context column; Right and Left instead create a
    // new sibling column in the same paragraph.
    switch (addInformation.Direction)
    {
      case ArticleAddDirection.Top:
      case ArticleAddDirection.Bottom:
      {
        var webProject = addInformation.WebProject;
        var contextParagraphColumn = webProject?.ParagraphColumnManager.GetParagraphColumnByID(addInformation.ContextID);
        var columnCollection = contextParagraphColumn?.GetArticles();
        switch (addInformation.Direction)
        {
          case ArticleAddDirection.Top:
            // With ContextArticleID zero or negative the predicate matches every article, so Top
            // targets the first article in the column; otherwise it targets the article with that
            // ID.
            columnCollection?.InsertBefore(
              columnCollection?.FirstOrDefault(pi =>
              {
                return addInformation.ContextArticleID <= 0 || addInformation.ContextArticleID == pi.ID;
              }), article);

            break;
          case ArticleAddDirection.Bottom:
            // Likewise Bottom targets the last article when no context article is given, or the
            // last one matching ContextArticleID.
            columnCollection.InsertAfter(
              columnCollection?.LastOrDefault(pi =>
              {
                return addInformation.ContextArticleID <= 0 || addInformation.ContextArticleID == pi.ID;
              }), article);
            break;
          default:
            throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for column addition.");
        }

        // The parent IDs come from the context column itself; if the column lookup returned null,
        // all three become 0.
        article.ContainerID = contextParagraphColumn?.ContainerID ?? 0;
        article.ParagraphID = contextParagraphColumn?.ParagraphID ?? 0;
        article.ParagraphColumnID = contextParagraphColumn?.ID ?? 0;
        // Same renumbering pass as for article context: positions become 0, 1, 2 in list order and
        // only changed entries are stored.
        int position = 0;
        columnCollection?.ForEach(x =>
        {
          if (x.OrderPosition != position)
          {
            x.OrderPosition = position;
            if (x.ID == article.ID)
            {
              doStore(article);
            }
            else
            {
              x.StoreOrderPosition(new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Asynchronous });
            }
          }
          position++;
        });
        doStore(article, true);
        break;
      }
      case ArticleAddDirection.Right:
      case ArticleAddDirection.Left:
      {
        var webProject = addInformation.WebProject;
        // For Left and Right the list that gets the new column is the column list of the context
        // column's paragraph, with an empty list when the paragraph is missing.
        var contextParagraphColumn = webProject.ParagraphColumnManager.GetParagraphColumnByID(addInformation.ContextID);
        var contextParagraph = contextParagraphColumn?.Paragraph;
        var columnCollection = contextParagraphColumn?.Paragraph?.Columns ?? new();
        doInsertToColumnLeftOrRight(article, addInformation, contextParagraph, columnCollection);
        break;
      }
      default:
        throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for column addition.");
    }
  }

  /// <summary>
  /// Takes the articles before and after ContextArticleID in its column, as
  /// WebArticleParagraphHelper returns them, and moves each non-empty group into a newly created
  /// paragraph with a single column, placed before or after the given paragraph.
  /// </summary>
  private static void doSplitOneColumnArticlesIntoParagraphs(ArticleAddInformation addInformation, WebParagraph paragraph)
  {
    var webProject = addInformation.WebProject;
    var insertArticle = webProject?.ArticleManager.GetArticleByID(addInformation.ContextArticleID);
    List<WebArticle> articlesBefore = new();
    List<WebArticle> articlesAfter = new();
    WebArticleParagraphColumnHelper.GetArticlesBeforeAndAfterInColumn(insertArticle, ref articlesBefore, ref articlesAfter);
    if (articlesBefore.Count > 0)
    {
      // The paragraph list of the context article's container is where the new paragraph is
      // inserted and renumbered.
      var paragraphCollection = insertArticle?.Container?.Paragraphs!;
      var beforeInsert = new WebParagraph(addInformation.WebProject)
      {
        AreaName = addInformation?.AreaName
        ,
        OrderPosition = 0
        ,
        Page = addInformation?.Page
        ,
        ContainerID = articlesBefore.First().ContainerID
        ,
        EditingMode = articlesBefore.First().EditingMode
      };
      paragraphCollection?.InsertBefore(paragraph, beforeInsert);

      // This call with StoreInformation.All comes before beforeColumn and the moved articles read
      // beforeInsert and its ID; the paragraph is not stored by any other call here.
      WebArticleParagraphHelper.EnsureParagraphsOrderPositionForNewParagraph(StoreInformation.All, paragraphCollection, beforeInsert);

      var beforeColumn = new WebParagraphColumn(
        addInformation?.WebProject)
      {
        AreaName = addInformation?.AreaName
        ,
        OrderPosition = 0
        ,
        Page = addInformation?.Page
        ,
        ContainerID = beforeInsert.ContainerID
        ,
        Paragraph = beforeInsert
        ,
        EditingMode = beforeInsert.EditingMode
      };
      // The column is stored before the loop because each moved article copies beforeColumn.ID.
      beforeColumn.Store();

      // Each article in the earlier group is repointed at the new paragraph and column and stored
      // individually.
      foreach (var action in articlesBefore)
      {
        action.ContainerID = beforeInsert.ContainerID;
        action.ParagraphID = beforeInsert.ID;
        action.ParagraphColumnID = beforeColumn.ID;

        action.Store();
      }
    }
    if (articlesAfter.Count > 0)
    {
      var paragraphCollection = insertArticle?.Container?.Paragraphs!;
      var afterInsert = new WebParagraph(addInformation?.WebProject)
      {
        AreaName = addInformation?.AreaName
        ,
        OrderPosition = 0
        ,
        Page = addInformation?.Page
        ,
        ContainerID = articlesAfter.First().ContainerID
        ,
        EditingMode = articlesAfter.First().EditingMode
      };
      // The second group goes into a paragraph inserted directly after the given paragraph,
      // mirroring the handling above.
      paragraphCollection?.InsertAfter(paragraph, afterInsert);

      WebArticleParagraphHelper.EnsureParagraphsOrderPositionForNewParagraph(StoreInformation.All, paragraphCollection, afterInsert);

      var afterColumn = new WebParagraphColumn(addInformation?.WebProject)
      {
        AreaName = addInformation.AreaName
        ,
        OrderPosition = 0
        ,
        Page = addInformation.Page
        ,
        ContainerID = afterInsert.ContainerID
        ,
        Paragraph = afterInsert
        ,
        EditingMode = afterInsert.EditingMode
      };
      afterColumn.Store();

      foreach (var action in articlesAfter)
      {
        action.ContainerID = afterInsert.ContainerID;
        action.ParagraphID = afterInsert.ID;
        action.ParagraphColumnID = afterColumn.ID;
        action.Store();
      }
    }
  }

  /// <summary>
  /// Creates a new column in the given paragraph, places it right of (after) or left of (before)
  /// the context column, renumbers the paragraph's columns, and attaches the article to the new
  /// column.
  /// </summary>
  private static void doInsertToColumnLeftOrRight(
    WebArticle article,
    ArticleAddInformation addInformation,
    WebParagraph? paragraph,
    List<WebParagraphColumn> columns)
  {
    // First requires a column whose ID equals ContextID in the list and throws
    // InvalidOperationException otherwise.
    var contextColumn = columns.First(x => x.ID == addInformation.ContextID);
    var newColumn = new WebParagraphColumn(addInformation.WebProject)
    {
      AreaName = addInformation.AreaName
      ,
      OrderPosition = 0
      ,
      Page = addInformation.Page
      ,
      ContainerID = paragraph!.ContainerID
      ,
      Paragraph = paragraph
      ,
      EditingMode = article.EditingMode
    };
    // Only non-empty CSS values from the request override the new column's inline style and class.
    if (!string.IsNullOrEmpty(addInformation.ColumnInlineCss))
    {
      newColumn.InlineCss = addInformation.ColumnInlineCss;
    }

    if (!string.IsNullOrEmpty(addInformation.ColumnCssClass))
    {
      newColumn.CssClass = addInformation.ColumnCssClass;
    }

    if (contextColumn == null)
    {
      columns.Add(newColumn);
    }
    else
    {
      switch (addInformation.Direction)
      {
        case ArticleAddDirection.Right:
          columns.InsertAfter(contextColumn, newColumn);
          break;
        case ArticleAddDirection.Left:
          columns.InsertBefore(contextColumn, newColumn);
          break;
        default:
          throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for column addition.");
      }
    }

    bool selfStored = false;
    int position = 0;
    columns.ForEach(x =>
    {
      if (x.OrderPosition != position)
      {
        x.OrderPosition = position;
        if (x.ID == newColumn.ID)
        {
          selfStored = true;
          newColumn.Store();
        }
        else
        {
          x.StoreOrderPosition(new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Asynchronous });
        }
      }
      position++;
    });

    if (!selfStored)
    {
      newColumn.Store();
    }

    // The article references the paragraph and new column objects directly rather than copying
    // their IDs.
    article.ContainerID = paragraph.ContainerID;
    article.Paragraph = paragraph;
    article.ParagraphColumn = newColumn;
    doStore(article, true);
  }

  /// <summary>
  /// Adds a new container above or below the context container in the page area, with one new
  /// paragraph and one new column inside it, and places the article in that column.
  /// </summary>
  private static void insertArticleToContainer(WebArticle article, ArticleAddInformation addInformation)
  {
    var webProject = addInformation.WebProject;
    var containerCollection = webProject.ContainerManager.GetContainersForPageAndArea(
      addInformation.Page.ID,
      addInformation.AreaName);
    // An area without containers is rejected, and the exception carries page, area and context
    // values in its Data dictionary.
    if (containerCollection.Count <= 0)
    {
      var ex = new ZpMainException($"Keine Container für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.");
      ex.Data.Add("Page ID", addInformation.Page.ID);
      ex.Data.Add("Area name", addInformation.AreaName);
      ex.Data.Add("Context article ID", addInformation.ContextArticleID);
      ex.Data.Add("Context ID", addInformation.ContextID);
      ex.Data.Add("Context", addInformation.Context);
      throw ex;
    }

    // First throws when no container in the page area has the ID ContextID.
    var contextContainer = containerCollection.First(x => x.ID == addInformation.ContextID);
    WebContainer refContainer = new WebContainer(addInformation.WebProject)
    {
      AreaName = addInformation.AreaName
      ,
      OrderPosition = 0
      ,
      Page = addInformation.Page
      ,
      EditingMode = article.EditingMode
    };

    if (contextContainer == null)
    {
      containerCollection.Add(refContainer);
    }
    else
    {
      switch (addInformation.Direction)
      {
        case ArticleAddDirection.Top:
          containerCollection.InsertBefore(contextContainer, refContainer);
          break;
        case ArticleAddDirection.Bottom:
          containerCollection.InsertAfter(contextContainer, refContainer);
          break;
        default:
          throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for container addition.");
      }
    }

    // Renumbers the area's containers after the new container is placed; the paragraph below reads
    // refContainer.ID, which is set only after this call.
    WebArticleContainerHelper.EnsureContainersOrderPositionForNewContainer(StoreInformation.All, containerCollection, refContainer);

    var paragraph = new WebParagraph(addInformation.WebProject)
    {
      AreaName = addInformation.AreaName
      ,
      OrderPosition = 0
      ,
      Page = addInformation.Page
      ,
      ContainerID = refContainer.ID
      ,
      EditingMode = article.EditingMode
    };
    // The request's column CSS values are applied to the new paragraph here as well as to the new
    // column below.
    if (!string.IsNullOrEmpty(addInformation.ColumnInlineCss))
    {
      paragraph.InlineCss = addInformation.ColumnInlineCss;
    }

    if (!string.IsNullOrEmpty(addInformation.ColumnCssClass))
    {
      paragraph.CssClass = addInformation.ColumnCssClass;
    }
    // Paragraph, then column, then article are stored in that order, so each child is stored after
    // its parent.
    paragraph.Store();

    var column = new WebParagraphColumn(addInformation.WebProject)
    {
      AreaName = addInformation.AreaName
      ,
      OrderPosition = 0
      ,
      Page = addInformation.Page
      ,
      Paragraph = paragraph
      ,
      ContainerID = paragraph.ContainerID
      ,
      EditingMode = article.EditingMode
    };
    if (!string.IsNullOrEmpty(addInformation.ColumnInlineCss))
    {
      column.InlineCss = addInformation.ColumnInlineCss;
    }

    if (!string.IsNullOrEmpty(addInformation.ColumnCssClass))
    {
      column.CssClass = addInformation.ColumnCssClass;
    }
    column.Store();

    article.Container = refContainer;
    article.Paragraph = paragraph;
    article.ParagraphColumn = column;
    doStore(article, true);
  }

  private static void insertArticleToParagraph(WebArticle article, ArticleAddInformation addInformation)
  {
    // Rejects any other context when called directly, not only through the InsertArticle switch.
    if (addInformation.Context != ArticleAddContext.Paragraph)
    {
      throw new ArgumentOutOfRangeException(nameof(addInformation.Context), addInformation.Context, null);
    }

    // The context paragraph is looked up through the article's own WebProject, and its container's
    // paragraph list is the one that gets the new paragraph.
    var cp = article.WebProject.ParagraphManager.GetParagraphByID(addInformation.ContextID);
    var paragraphCollection = cp?.Container?.Paragraphs;
    if (paragraphCollection == null || paragraphCollection.Count <= 0)
    {
      var ex = new ZpMainException($"Keine Reihen für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.");
      ex.Data.Add("Page ID", addInformation.Page.ID);
      ex.Data.Add("Area name", addInformation.AreaName);
      ex.Data.Add("Context article ID", addInformation.ContextArticleID);
      ex.Data.Add("Context ID", addInformation.ContextID);
      ex.Data.Add("Context", addInformation.Context);
      throw ex;
    }

    var contextParagraph = paragraphCollection.First(x => x.ID == addInformation.ContextID);
    WebParagraph refParagraph = new WebParagraph(addInformation.WebProject)
    {
      AreaName = addInformation.AreaName
      ,
      OrderPosition = 0
      ,
      Page = addInformation.Page
      ,
      Container = cp?.Container
      ,
      EditingMode = article.EditingMode
    };

    // Without a matching context paragraph, the new paragraph is appended and takes the container
    // ID of the list's first paragraph; otherwise it takes the context paragraph's container ID.
    if (contextParagraph == null)
    {
      paragraphCollection.Add(refParagraph);
      refParagraph.ContainerID = paragraphCollection.First().ContainerID;
    }
    else
    {
      refParagraph.ContainerID = contextParagraph.ContainerID;
      switch (addInformation.Direction)
      {
        case ArticleAddDirection.Top:
          paragraphCollection.InsertBefore(contextParagraph, refParagraph);
          break;
        case ArticleAddDirection.Bottom:
          paragraphCollection.InsertAfter(contextParagraph, refParagraph);
          break;
        default:
          throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for paragraph addition.");
      }
    }

    // Renumbers the container's paragraphs before the new column copies refParagraph.ContainerID
    // and links to refParagraph.
    WebArticleParagraphHelper.EnsureParagraphsOrderPositionForNewParagraph(StoreInformation.All, paragraphCollection, refParagraph);

    var column = new WebParagraphColumn(addInformation.WebProject)
    {
      AreaName = addInformation.AreaName
      ,
      OrderPosition = 0
      ,
      Page = addInformation.Page
      ,
      Paragraph = refParagraph
      ,
      ContainerID = refParagraph.ContainerID
      ,
      EditingMode = article.EditingMode
    };
    if (!string.IsNullOrEmpty(addInformation.ColumnInlineCss))
    {
      column.InlineCss = addInformation.ColumnInlineCss;
    }

    if (!string.IsNullOrEmpty(addInformation.ColumnCssClass))
    {
      column.CssClass = addInformation.ColumnCssClass;
    }
    column.Store();

    article.ContainerID = refParagraph.ContainerID;
    article.Paragraph = refParagraph;
    article.ParagraphColumn = column;
    doStore(article, true);
  }

  /// <summary>
  /// Starts a new container, paragraph and column in the page area and places the article in them;
  /// no existing items are renumbered here.
  /// </summary>
  private static void insertArticleToArea(WebArticle article, ArticleAddInformation addInformation)
  {
    // Only Bottom computes a position after the last container: existing positions 0, 2 and 5 give
    // 6, and an empty area gives 0 + 1 = 1 through DefaultIfEmpty's null element. Every other
    // direction uses 0.
    int orderPosition = addInformation.Direction switch
    {
      ArticleAddDirection.None => 0,
      ArticleAddDirection.Top => 0,
      ArticleAddDirection.Right => 0,
      ArticleAddDirection.Bottom => addInformation.Page.GetContainers(addInformation.AreaName).DefaultIfEmpty().Max(c => c?.OrderPosition ?? 0) + 1,
      ArticleAddDirection.Left => 0,
      _ => throw new ArgumentOutOfRangeException(nameof(addInformation.Direction), addInformation.Direction, null),
    };

    var container = new WebContainer(addInformation.WebProject)
    {
      AreaName = addInformation.AreaName
      ,
      OrderPosition = orderPosition
      ,
      Page = addInformation.Page
      ,
      EditingMode = article.EditingMode
    };
    // The container is stored first so the paragraph and column created next can refer to it.
    container.Store();

    var paragraph = new WebParagraph(addInformation.WebProject)
    {
      AreaName = addInformation.AreaName
      ,
      OrderPosition = 0
      ,
      Page = addInformation.Page
      ,
      Container = container
      ,
      EditingMode = article.EditingMode
    };
    paragraph.Store();

    var column = new WebParagraphColumn(addInformation.WebProject)
    {
      AreaName = addInformation.AreaName
      ,
      OrderPosition = 0
      ,
      Page = addInformation.Page
      ,
      Container = container
      ,
      Paragraph = paragraph
      ,
      EditingMode = article.EditingMode
    };
    if (!string.IsNullOrEmpty(addInformation.ColumnInlineCss))
    {
      column.InlineCss = addInformation.ColumnInlineCss;
    }

    if (!string.IsNullOrEmpty(addInformation.ColumnCssClass))
    {
      column.CssClass = addInformation.ColumnCssClass;
    }
    column.Store();

    article.Container = container;
    article.Paragraph = paragraph;
    article.ParagraphColumn = column;
    doStore(article, true);
  }

  /// <summary>
  /// Stores the article with a copy of StoreInformation.All, overriding the symlink dependency flag
  /// only when a value is passed; a null argument keeps the copy's flag as it came from
  /// StoreInformation.All.
  /// </summary>
  private static void doStore(WebArticle article, bool? wantTriggerSymlinkDependencyChecking = default)
  {
    StoreInformation lsi = StoreInformation.All.Clone();
    if (wantTriggerSymlinkDependencyChecking.HasValue)
    {
      lsi.SymlinkRelated.WantTriggerSymlinkDependencyChecking = wantTriggerSymlinkDependencyChecking.GetValueOrDefault();
    }
    article.Store(lsi);
    // Runs after the store so that CheckChangePageExtensionToMatchItemTemplate sees the article as
    // just saved.
    WebArticleManager.CheckChangePageExtensionToMatchItemTemplate(article);
  }
}
