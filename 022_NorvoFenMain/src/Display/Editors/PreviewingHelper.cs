/*
 * Builds a JSON message describing a container start or removal and posts it to the main form's
 * inner iframe as "layoutUIContainerChanged".
 */
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using Newtonsoft.Json;

namespace NorvoFen.Main.Display.Editors;

public static class PreviewingHelper
{
	public static void CoreNotifyContainerOnOffChangedToLayoutInlineEditing(bool isNewContainerStart, WebContainer? container,
		WebParagraph? paragraph, WebContainer? justDeletedContainer)
	{
		var containerId = container?.ID ?? 0;
		var deletedContainerId = justDeletedContainer?.ID ?? 0;
		// Example: container is null and the deleted container has ID 7, so both containerId and
		// deletedContainerId are sent as 7.
		if (containerId <= 0 && deletedContainerId > 0)
		{
			containerId = deletedContainerId;
		}

		var dynamicData = new
		{
			eventType = isNewContainerStart ? "startContainer" : "removeContainer",
			containerId,
			deletedContainerId,
			paragraphId = paragraph?.ID,
		};

		var dynamicDataJson = JsonConvert.SerializeObject(dynamicData, Formatting.Indented);
		// If ApplicationContext or MainForm is null, nothing is posted.
		MainHost.Instance.ApplicationContext?.MainForm?.PostMessageToInnerIFrame("layoutUIContainerChanged", dynamicDataJson, true);
	}
}
