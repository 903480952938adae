/*
 * Decides whether a paragraph is the first paragraph of a given container by comparing IDs. A null
 * argument, a paragraph from another container, or a container with no paragraphs all give false.
 */
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBase.Collections;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing.LayoutEditing;

public static class ContainerUIExtensions
{
	public static bool IsNewContainerStart(WebContainer? container, WebParagraph? paragraph)
	{
		if (container == null || paragraph == null || paragraph.ContainerID != container.ID)
		{
			return false;
		}

		var paragraphsInContainer = container.Paragraphs;
		if (paragraphsInContainer.None())
		{
			return false;
		}

		// The order of container.Paragraphs decides which paragraph is the start. For paragraphs
		// with IDs 7 then 9, only 7 returns true.
		WebParagraph firstParagraph = paragraphsInContainer.First();
		return firstParagraph.ID == paragraph.ID;
	}
}
