/*
 * Turns the JSON of a page selection into selection information. It reads the item ids, maps the
 * scope text to a scope, picks the selected kind from the first positive id, and then looks the
 * objects up in the current project. A missing parent id is taken from the child that was found.
 */
using System;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;

internal static class InlineEditingSelectionInformationHelper
{
  public static InlineEditingSelectionInformation Parse(JObject o)
  {
    var articleId = o["itemArticleId"].ValueLazy(0);
    var columnId = o["columnId"].ValueLazy(0);
    var rowId = o["rowId"].ValueLazy(0);
    var containerId = o["containerId"].ValueLazy(0);
    var pageId = o["pageId"].ValueLazy(0);

    var result = new InlineEditingSelectionInformation();
    var scopeRaw = o["zpLeScope"].ValueLazy<string>(null)
                   ?? o["context"].ValueLazy<string>(null);
    // The value of "zpLeScope" wins, and "context" is the fallback. "article" maps to the column
    // scope, not to an article scope. A missing or unknown value throws
    // ArgumentOutOfRangeException.
    result.Scope = scopeRaw switch
    {
      "article"    => ScopeType.Column,
      "column"     => ScopeType.Column,
      "row"        => ScopeType.Paragraph,
      "container"  => ScopeType.Container,
      "page"       => ScopeType.Page,
      _            => throw new ArgumentOutOfRangeException(nameof(scopeRaw), scopeRaw, null)
    };
    
    // The order of the checks sets priority: an article id above 0 wins even when other ids are
    // also set. If every id is 0 or less, PrimaryType keeps its default value.
    if (articleId > 0)
    {
      result.PrimaryType = SelectionType.Article;
    }
    else if (columnId > 0)
    {
      result.PrimaryType = SelectionType.Column;
    }
    else if (rowId > 0)
    {
      result.PrimaryType = SelectionType.Paragraph;
    }
    else if (containerId > 0)
    {
      result.PrimaryType = SelectionType.Container;
    }
    else if (pageId > 0)
    {
      result.PrimaryType = SelectionType.Page;
    }

    var project = AppHost.MainHost.Instance.Project;
    // The lookups run downward in a chain. For example, for articleId 7 and columnId 0, the
    // article's ParagraphColumnID (say 3) becomes columnId, then the column's ParagraphID fills
    // rowId, and so on. If a lookup returns null, the next id stays 0, so that level is skipped.
    if (articleId > 0)
    {
      result.Article = project.ArticleManager.GetArticleByID(articleId);
      if (columnId <= 0)
        columnId = result.Article?.ParagraphColumnID ?? 0;
    }

    if (columnId > 0)
    {
      result.Column = project.ParagraphColumnManager.GetParagraphColumnByID(columnId);
      if (rowId <= 0)
         rowId = result.Column?.ParagraphID ?? 0;
    }

    if (rowId > 0)
    {
      result.Paragraph = project.ParagraphManager.GetParagraphByID(rowId);
      if (containerId <= 0)
        containerId = result.Paragraph?.ContainerID ?? 0;
    }

    if (containerId > 0)
    {
      result.Container = project.ContainerManager.GetContainerByID(containerId);
    }

    // The page is only loaded from an explicit pageId. No child object supplies it.
    if (pageId > 0)
    {
      result.Page = project.PageManager.GetPageByID(pageId);
    }

    return result;
  }
}
