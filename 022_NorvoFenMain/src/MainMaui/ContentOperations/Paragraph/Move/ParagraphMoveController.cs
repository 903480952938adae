/*
 * Moves a paragraph into another container and stores it, keeping its area and page in step with
 * the new container.
 */
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Move
{
	internal static class ParagraphMoveController
	{
		public static void SetAndStoreNewParent(WebParagraph item, WebContainer newParent)
		{
			// Nothing happens when the paragraph has no container or is already in newParent by
			// ID, so no store runs in those cases.
			if (item.Container != null && item.Container.ID != newParent.ID)
			{
				// The paragraph takes the new container with its area and page before storing.
				item.Container = newParent;
				item.AreaName = newParent.AreaName;
				item.PageID = newParent.PageID;
				item.Store((StoreInformation)null);
			}
		}
	}
}
