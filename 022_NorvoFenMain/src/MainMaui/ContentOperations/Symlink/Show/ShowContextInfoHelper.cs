/*
 * Builds a SymlinkShowInformation for one element, identified by its ID and node type. The element
 * is loaded through the matching project manager, and its page and enclosing column, paragraph or
 * container are copied from it. The helper also records the original element, which is the link's
 * target when the element is a link and the element itself otherwise, together with that
 * original's page. Missing elements leave the references null and the IDs 0. Unsupported node
 * types throw.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

using System;

namespace NorvoFen.Main.MainMaui.ContentOperations.Symlink.Show;

static class ShowContextInfoHelper
{
  /// <summary>
  /// The project is read once from MainHost.Instance and also stored on the result, so consumers do
  /// not need to fetch it again.
  /// </summary>
  public static SymlinkShowInformation ExpandContextInfo(
    int symlinkContextID, AreaNodeType symlinkContext)
  {
    WebProject project = MainHost.Instance.Project;
    SymlinkShowInformation sli =
      new SymlinkShowInformation()
      {
        Project = project,
        ContextID = symlinkContextID,
        Context = symlinkContext,
      };
    switch (symlinkContext)
    {
      case AreaNodeType.Container:
        sli.Container = project.ContainerManager.GetContainerByID(symlinkContextID);
        sli.Page = sli.Container?.Page;
        sli.ContextID = symlinkContextID;
        sli.OriginalElementType = SymlinkElementType.Container;
        // Entity always points at the element loaded for the chosen level, or null if it was not
        // found.
        sli.Entity = sli.Container;
        // Example: container 12 is a link with TargetContainerID 40, and container 40 sits on page
        // 7. The result is OriginalElementID 40 and OriginalPageID 7. If the target no longer
        // exists, the ID stays 40 and the page becomes 0.
        if (sli.Container?.IsSymlink ?? false)
        {
          sli.OriginalElementID = sli.Container.TargetContainerID;
          var container = project.ContainerManager.GetContainerByID(
            sli.Container.TargetContainerID);
          sli.OriginalPageID = container?.PageID ?? 0;
        }
        else
        {
          // For a non-link element the original is the element itself, so its own ID and PageID
          // are used. When the lookup failed, both fall back to 0.
          sli.OriginalElementID = sli.Container?.ID ?? 0;
          sli.OriginalPageID = sli.Container?.PageID ?? 0;
        }
        break;
      case AreaNodeType.Paragraph:
        sli.Paragraph = project.ParagraphManager.GetParagraphByID(symlinkContextID);
        // Container and page come from the loaded paragraph, not from a separate lookup.
        sli.Container = sli.Paragraph?.Container;
        sli.Page = sli.Paragraph?.Page;
        sli.ContextID = symlinkContextID;
        sli.OriginalElementType = SymlinkElementType.Paragraph;
        sli.Entity = sli.Paragraph;
        if (sli.Paragraph?.IsSymlink ?? false)
        {
          sli.OriginalElementID = sli.Paragraph.TargetParagraphID;
          var paragraph = project.ParagraphManager.GetParagraphByID(
            sli.Paragraph.TargetParagraphID);
          sli.OriginalPageID = paragraph?.PageID ?? 0;
        }
        else
        {
          sli.OriginalElementID = sli.Paragraph?.ID ?? 0;
          sli.OriginalPageID = sli.Paragraph?.PageID ?? 0;
        }
        break;
      case AreaNodeType.Column:
        sli.Column = project.ParagraphColumnManager.GetParagraphColumnByID(symlinkContextID);
        sli.Paragraph = sli.Column?.Paragraph;
        sli.Container = sli.Column?.Container;
        sli.Page = sli.Column?.Page;
        sli.ContextID = symlinkContextID;
        sli.OriginalElementType = SymlinkElementType.ParagraphColumn;
        sli.Entity = sli.Column;
        if (sli.Column?.IsSymlink ?? false)
        {
          sli.OriginalElementID = sli.Column.TargetParagraphColumnID;
          var column = project.ParagraphColumnManager.GetParagraphColumnByID(
            sli.Column.TargetParagraphColumnID);
          sli.OriginalPageID = column?.PageID ?? 0;
        }
        else
        {
          sli.OriginalElementID = sli.Column?.ID ?? 0;
          sli.OriginalPageID = sli.Column?.PageID ?? 0;
        }
        break;
      case AreaNodeType.Article:
        sli.Article = project.ArticleManager.GetArticleByID(symlinkContextID);
        // For an article, the whole hierarchy up to the page is taken from the article's own
        // navigation properties.
        sli.Column = sli.Article?.ParagraphColumn;
        sli.Paragraph = sli.Article?.Paragraph;
        sli.Container = sli.Article?.Container;
        sli.Page = sli.Article?.Page;
        sli.ContextID = symlinkContextID;
        sli.OriginalElementType = SymlinkElementType.Article;
        sli.Entity = sli.Article;
        if (sli.Article?.IsSymlink ?? false)
        {
          sli.OriginalElementID = sli.Article.TargetArticleID;
          var article = project.ArticleManager.GetArticleByID(
            sli.Article.TargetArticleID);
          sli.OriginalPageID = article?.PageID ?? 0;
        }
        else
        {
          sli.OriginalElementID = sli.Article?.ID ?? 0;
          sli.OriginalPageID = sli.Article?.PageID ?? 0;
        }
        break;
      default:
        // Only the four content node types are handled; anything else throws
        // ArgumentOutOfRangeException.
        throw new ArgumentOutOfRangeException(nameof(symlinkContext), symlinkContext, null);
    }

    return sli;
  }
}
