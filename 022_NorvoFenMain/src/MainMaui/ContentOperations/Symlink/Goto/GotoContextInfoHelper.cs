/*
 * Resolves a link element, given by its ID and node type, to the element it points at and fills in
 * that target's enclosing hierarchy for navigation. Each branch loads the link element through the
 * matching project manager and reads its target ID. It then loads the target and copies the
 * target's parent column, paragraph or container, depending on the level. A missing element yields
 * null targets and a TargetContextID of 0. An unsupported node type throws.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

using System;

namespace NorvoFen.Main.MainMaui.ContentOperations.Symlink.Goto;

static class GotoContextInfoHelper
{
  public static SymlinkGotoInformation ExpandContextInfo(
    int symlinkContextID, AreaNodeType symlinkContext)
  {
    WebProject project = MainHost.Instance.Project;
    SymlinkGotoInformation sli =
      new SymlinkGotoInformation()
      {
        SymlinkContextID = symlinkContextID,
        SymlinkContext = symlinkContext,
      };
    switch (symlinkContext)
    {
      case AreaNodeType.Container:
        // The variable holds the link element itself, not its target. For example, if container 12
        // has TargetContainerID 40, then TargetContainer becomes container 40 and TargetContextID
        // becomes 40.
        WebContainer targetContainer = project.ContainerManager.GetContainerByID(symlinkContextID);
        sli.TargetContainer = (targetContainer == null) ? null : project.ContainerManager.
          GetContainerByID(targetContainer.TargetContainerID);
        sli.TargetContextID =
          targetContainer?.TargetContainerID ?? 0;
        break;
      case AreaNodeType.Paragraph:
        WebParagraph targetParagraph = project.ParagraphManager.GetParagraphByID(symlinkContextID);
        sli.TargetParagraph = (targetParagraph == null) ? null : project.ParagraphManager.
          GetParagraphByID(targetParagraph.TargetParagraphID);
        // The parents are taken from the resolved target, not from the link. If the target lookup
        // fails they stay null, while TargetContextID still holds the stored target ID.
        sli.TargetContainer = sli.TargetParagraph?.Container;
        sli.TargetContextID =
          targetParagraph?.TargetParagraphID ?? 0;
        break;
      case AreaNodeType.Column:
        WebParagraphColumn targetColumn = project.ParagraphColumnManager.
          GetParagraphColumnByID(symlinkContextID);
        sli.TargetColumn = (targetColumn == null) ? null : project.ParagraphColumnManager.
          GetParagraphColumnByID(targetColumn.TargetParagraphColumnID);
        sli.TargetParagraph = sli.TargetColumn?.Paragraph;
        sli.TargetContainer = sli.TargetColumn?.Container;
        sli.TargetContextID =
          targetColumn?.TargetParagraphColumnID ?? 0;
        break;
      case AreaNodeType.Article:
        WebArticle targetArticle = project.ArticleManager.GetArticleByID(symlinkContextID);
        sli.TargetArticle = (targetArticle == null) ? null : project.ArticleManager.
          GetArticleByID(targetArticle.TargetArticleID);
        // Articles fill the whole chain: column, paragraph and container, all read from the target
        // article.
        sli.TargetColumn = sli.TargetArticle?.ParagraphColumn;
        sli.TargetParagraph = sli.TargetArticle?.Paragraph;
        sli.TargetContainer = sli.TargetArticle?.Container;
        sli.TargetContextID =
          targetArticle?.TargetArticleID ?? 0;
        break;
      // Only the four content levels are supported. Any other AreaNodeType throws instead of
      // returning a partly filled object.
      default: throw new ArgumentOutOfRangeException(nameof(symlinkContext), symlinkContext, null);
    }

    return sli;
  }
}
