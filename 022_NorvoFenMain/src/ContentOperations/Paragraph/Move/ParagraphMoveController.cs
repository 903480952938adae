/*
 * Moves a paragraph under another container by copying that container's area name and page ID onto
 * it and storing the paragraph.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;


namespace NorvoFen.Main.ContentOperations.Paragraph.Move
{
    internal static class ParagraphMoveController
    {
        public static void SetAndStoreNewParent(WebParagraph item, WebContainer newParent)
        {
            // Nothing happens when the paragraph has no container or is already in the target,
            // since the comparison uses IDs, so no store is made.
            if (item.Container != null && item.Container.ID != newParent.ID)
            {
                item.Container = newParent;
                item.AreaName = newParent.AreaName;
                item.PageID = newParent.PageID;
                item.Store();
            }
        }
    }
}
