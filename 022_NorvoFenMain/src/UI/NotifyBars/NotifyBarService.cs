/*
 * Forwards show, hide and text-change requests to the handlers assigned to OnShow, OnHide and
 * OnChangeText. It logs each request and rejects a null or empty UniqueID with ArgumentException
 * before invoking. The service keeps no list of bars itself; the NotifyBars component assigns the
 * callbacks when it initializes. Because the service is registered as scoped, components in the
 * same scope share one instance.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.CommonInterfaces;

using ZetaShortPaths;

namespace NorvoFen.Main.UI.NotifyBars;

public sealed class NotifyBarService : INotifyBarService
{
	public EventCallback<NotifyBarShowInfo> OnShow { get; set; }

	public EventCallback<string> OnHide { get; set; }

	public EventCallback<Tuple<string, string>> OnChangeText { get; set; }

	public async Task ShowNotifyBar(NotifyBarShowInfo info)
	{
		LogAndTraceHelper.LogInfo($"Blende NotifyBar '{info.UniqueID}' ein.");

		CheckThrowValidateNotifyBarInfo(info);

		// Invoking an unassigned EventCallback does nothing, so requests made before the handlers
		// are assigned are lost.
		await OnShow.InvokeAsync(info);
	}

	public async Task HideNotifyBar(string uniqueID)
	{
		LogAndTraceHelper.LogInfo($"Blende NotifyBar '{uniqueID}' aus.");

		CheckThrowValidateNotifyBarInfo(uniqueID);
		await OnHide.InvokeAsync(uniqueID);
	}

	public async Task ChangeNotifyBarText(string uniqueID, string newText)
	{
		LogAndTraceHelper.LogInfo($"Ändere Text der NotifyBar '{uniqueID}' auf '{newText}'.");

		CheckThrowValidateNotifyBarInfo(uniqueID);

		await OnChangeText.InvokeAsync(Tuple.Create(uniqueID, newText));
	}

	public static void CheckThrowValidateNotifyBarInfo(NotifyBarShowInfo info)
	{
		if (string.IsNullOrEmpty(info.UniqueID))
		{
			throw new ArgumentException($"{nameof(info.UniqueID)} must not be null or empty.", nameof(info.UniqueID));
		}
	}

	public static void CheckThrowValidateNotifyBarInfo(string uniqueID)
	{
		if (string.IsNullOrEmpty(uniqueID))
		{
			throw new ArgumentException("UniqueID must not be null or empty.", nameof(uniqueID));
		}
	}
}
