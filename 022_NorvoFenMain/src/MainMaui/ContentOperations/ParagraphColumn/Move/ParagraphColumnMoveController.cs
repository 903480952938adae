using JetBrains.Annotations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Move;

internal static class ParagraphColumnMoveController
{
    /// <summary>
    /// Moves a column under another paragraph and stores it, then copies the new paragraph, container,
    /// area and page onto its articles so they stay consistent with the column.
    /// </summary>
    public static void SetAndStoreNewParent([NotNull] WebParagraphColumn item, [NotNull] WebParagraph newParent)
    {
        item.ParagraphID = newParent.ID;
        item.ContainerID = newParent.ContainerID;
        item.AreaName = newParent.AreaName;
        item.PageID = newParent.PageID;
        item.Store();

        // Self-deactivated articles are moved too, so they do not stay linked to the old
        // paragraph.
        item.GetArticles(ArticleActiveMode.ActiveAndSelfDeactivated).ForEach(article =>
            {
                article.ParagraphID = newParent.ID;
                article.ContainerID = newParent.ContainerID;
                article.AreaName = newParent.AreaName;
                article.ParagraphColumnID = item.ID;
                article.PageID = newParent.PageID;
                article.Store();
            }
        );
    }
}
