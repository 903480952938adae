/*
 * Moves a paragraph to a new container, copying the container's area name and page ID, then stores
 * it. Nothing changes if the paragraph has no container or is already in the target.
 */
namespace NorvoFen.Main.Main.ContentOperations.Paragraph.Move;

using Base;
using PageContent.Containers.Core;
using PageContent.Paragraphs.Core;

internal static class ParagraphMoveController
{
	public static void SetAndStoreNewParent(WebParagraph item, WebContainer newParent)
	{
		if (item.Container != null && item.Container.ID != newParent.ID)
		{
			item.Container = newParent;
			item.AreaName = newParent.AreaName;
			item.PageID = newParent.PageID;

			item.Store();
		}
	}
}
