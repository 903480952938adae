/*
 * Tells the inline layout editor in the preview iframe that a container was started or removed. It
 * serializes the IDs to JSON and posts them as a "layoutUIContainerChanged" message through the
 * main form.
 */
using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.MainMaui.Components.Display.Editors;

public static class MauiPreviewingHelper
{
	public static void CoreNotifyContainerOnOffChangedToLayoutInlineEditing(bool isNewContainerStart, WebContainer container, WebParagraph paragraph, WebContainer justDeletedContainer)
	{
		int containerId = container?.ID ?? 0;
		int justDeletedContainerId = justDeletedContainer?.ID ?? 0;
		// When there is no live container (null or ID of 0 or less), the deleted container's ID is
		// used instead. For example, a null container and deleted ID 42 give ContainerId 42 and
		// JustDeletedContainerId 42.
		if (containerId <= 0 && justDeletedContainerId > 0)
		{
			containerId = justDeletedContainerId;
		}
		var data = new
		{
			Msg = isNewContainerStart == true ? "startContainer" : "removeContainer",
			ContainerId = containerId,
			JustDeletedContainerId = justDeletedContainerId,
			ParagraphId = paragraph?.ID
		};
		string json = JsonConvert.SerializeObject(data, Formatting.Indented);
		// Nothing is sent when the application context or main form is null. ParagraphId is
		// serialized as null when no paragraph is given.
		AppHost.MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame("layoutUIContainerChanged", json, true);
	}
}
