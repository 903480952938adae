/*
 * Holds the would-be parent container, paragraph and paragraph column of an article in the edit
 * form. IsInsideSymlinkParent reports whether any of those parents takes part in a symlink, either
 * explicitly through IsSymlink or IsTarget, or implicitly through IsImplicitSymlink or
 * IsImplicitTarget. A null info object or one with no parent set yields false.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

namespace NorvoFen.Main.PageContent.Articles.Helper
{
    public sealed class ArticleEditFormContextInformation
    {
        public WebContainer FutureParentContainer { get; set; }

        public WebParagraph FutureParentParagraph { get; set; }

        public WebParagraphColumn FutureParentParagraphColumn { get; set; }
    }

    public static class ArticleEditFormContextInformationExtensions
    {
        /// <summary>
        /// Checks container, then paragraph, then column, and returns true at the first hit. A null
        /// parent is skipped, so one set parent is enough. Example: container null and paragraph
        /// with IsTarget true gives true.
        /// </summary>
        public static bool IsInsideSymlinkParent(this ArticleEditFormContextInformation info)
        {
            if (info == null)
                return false;

            if (info.FutureParentContainer == null &&
                info.FutureParentParagraph == null &&
                info.FutureParentParagraphColumn == null)
            {
                return false;
            }

            if (info.FutureParentContainer != null)
            {
                // Explicit flags and implicit checks count alike, so a container that only
                // inherits symlink status also returns true.
                if (info.FutureParentContainer.IsSymlink ||
                    info.FutureParentContainer.IsTarget ||
                    info.FutureParentContainer.IsImplicitSymlink() ||
                    info.FutureParentContainer.IsImplicitTarget())
                {
                    return true;
                }
            }

            if (info.FutureParentParagraph != null)
            {
                if (info.FutureParentParagraph.IsSymlink ||
                    info.FutureParentParagraph.IsTarget ||
                    info.FutureParentParagraph.IsImplicitSymlink() ||
                    info.FutureParentParagraph.IsImplicitTarget())
                {
                    return true;
                }
            }

            if (info.FutureParentParagraphColumn != null)
            {
                // The column tests IsTarget before IsSymlink; because the tests are joined with
                // OR, the order does not change the result.
                if (info.FutureParentParagraphColumn.IsTarget ||
                    info.FutureParentParagraphColumn.IsSymlink ||
                    info.FutureParentParagraphColumn.IsImplicitSymlink() ||
                    info.FutureParentParagraphColumn.IsImplicitTarget())
                {
                    return true;
                }
            }

            return false;
        }
    }
}
