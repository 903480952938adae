/*
 * Resolves what a symlink item points to. ExpandContextInfo loads the symlink container,
 * paragraph, column or article from the current project by its ID. It then loads the target
 * through the item's target ID and fills a SymlinkGotoInformation with that target and the
 * enclosing items the target exposes. MainHost.Instance and its Project are dereferenced without a
 * null check, so both must be set.
 */
using System;

namespace NorvoFen.Main.Main.ContentOperations.Symlink.Goto
{
    internal static class GotoContextInfoHelper
    {
        public static SymlinkGotoInformation ExpandContextInfo(int symlinkContextID, Main.RightAreaSection.Combined.AreaNodeType symlinkContext)
        {
            var project = AppHost.MainHost.Instance.Project;

            var actionInformation = new SymlinkGotoInformation
                {
                    SymlinkContextID = symlinkContextID,
                    SymlinkContext = symlinkContext
                };

            // Deeper node types fill more targets. A container fills only TargetContainer, a
            // paragraph adds its container, a column adds its paragraph and container, and an
            // article fills all four.
            switch (symlinkContext)
            {
                case Main.RightAreaSection.Combined.AreaNodeType.Container:
                {
                    var container = project.ContainerManager.GetContainerByID(symlinkContextID);
                    // If the symlink container isn't found, the target stays null and
                    // TargetContextID is 0. If the symlink is found but its target isn't, the
                    // target is null while TargetContextID still holds the target ID.
                    actionInformation.TargetContainer = container == null ? null : project.ContainerManager.GetContainerByID(container.TargetContainerID);
                    actionInformation.TargetContextID = container?.TargetContainerID ?? 0;
                    break;
                }
                case Main.RightAreaSection.Combined.AreaNodeType.Paragraph:
                {
                    var paragraph = project.ParagraphManager.GetParagraphByID(symlinkContextID);
                    actionInformation.TargetParagraph = paragraph == null ? null : project.ParagraphManager.GetParagraphByID(paragraph.TargetParagraphID);
                    actionInformation.TargetContainer = actionInformation.TargetParagraph?.Container;
                    // Example: paragraph symlink 12 with TargetParagraphID 40 gives
                    // TargetContextID 40, TargetParagraph set to paragraph 40, and TargetContainer
                    // set to that paragraph's container.
                    actionInformation.TargetContextID = paragraph?.TargetParagraphID ?? 0;
                    break;
                }
                case Main.RightAreaSection.Combined.AreaNodeType.Column:
                {
                    var column = project.ParagraphColumnManager.GetParagraphColumnByID(symlinkContextID);
                    actionInformation.TargetColumn = column == null ? null : project.ParagraphColumnManager.GetParagraphColumnByID(column.TargetParagraphColumnID);
                    actionInformation.TargetParagraph = actionInformation.TargetColumn?.Paragraph;
                    actionInformation.TargetContainer = actionInformation.TargetColumn?.Container;
                    actionInformation.TargetContextID = column?.TargetParagraphColumnID ?? 0;
                    break;
                }
                case Main.RightAreaSection.Combined.AreaNodeType.Article:
                {
                    var article = project.ArticleManager.GetArticleByID(symlinkContextID);
                    actionInformation.TargetArticle = article == null ? null : project.ArticleManager.GetArticleByID(article.TargetArticleID);
                    actionInformation.TargetColumn = actionInformation.TargetArticle?.ParagraphColumn;
                    actionInformation.TargetParagraph = actionInformation.TargetArticle?.Paragraph;
                    actionInformation.TargetContainer = actionInformation.TargetArticle?.Container;
                    actionInformation.TargetContextID = article?.TargetArticleID ?? 0;
                    break;
                }
                default: 
                    // Any other node type throws ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException(nameof(symlinkContext), symlinkContext, null);
            }

            return actionInformation;
        }
    }
}
