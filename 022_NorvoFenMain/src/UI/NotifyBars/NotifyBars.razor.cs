/*
 * Keeps the list of bars being shown and handles the notify bar service's three callbacks, which
 * it claims in OnInitialized. Bars are matched by UniqueID ignoring case. Each change to the list
 * or to a bar's text triggers a re-render through InvokeAsync(StateHasChanged), and removed bars
 * have CurrentlyVisible cleared.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;

using ZetaShortPaths;

namespace NorvoFen.Main.UI.NotifyBars;

public partial class NotifyBars : ComponentBase
{
	private readonly List<NotifyBarShowInfo> notifications = [];

	[Inject]
	private IJSRuntime JSRuntime { get; set; }

	[Inject]
	private INotifyBarService NotifyBarService { get; set; }

	protected override void OnInitialized()
	{
		NotifyBarService.OnShow = EventCallback.Factory.Create<NotifyBarShowInfo>(this, NotifyBarService_OnShow);
		NotifyBarService.OnHide = EventCallback.Factory.Create<string>(this, NotifyBarServic_OnHide);
		NotifyBarService.OnChangeText = EventCallback.Factory.Create<Tuple<string, string>>(this, NotifyBarServic_OnChangeText);
	}

	private async Task NotifyBarService_OnShow(NotifyBarShowInfo info)
	{
		NotifyBarShowInfo alreadyShown = notifications.FirstOrDefault(n => n.UniqueID.EqualsNoCase(info.UniqueID));
		// For a duplicate ID, FailIfAlreadyPresent throws. Otherwise HideSimilarBefore removes the
		// existing bars with that ID before adding the new one, and without it the request is
		// ignored. For example, showing ID "x" twice with only HideSimilarBefore set leaves one
		// bar, holding the second info.
		if (alreadyShown is not null)
		{
			if (info.FailIfAlreadyPresent)
			{
				throw new InvalidOperationException($"Notification with unique ID '{info.UniqueID}' is already present.");
			}

			if (info.HideSimilarBefore)
			{
				List<NotifyBarShowInfo> removeTargets = notifications.Where(n => n.UniqueID.EqualsNoCase(info.UniqueID)).ToList();

				LogAndTraceHelper.LogInfo($"Notification with unique ID '{info.UniqueID}' is already present, hiding all {removeTargets.Count} simimlar ones before showing again.");

				foreach (NotifyBarShowInfo target in removeTargets)
				{
					target.CurrentlyVisible = false;
					notifications.Remove(target);
				}

				await InvokeAsync(StateHasChanged);
			}
			else
			{
				LogAndTraceHelper.LogInfo($"Notification with unique ID '{info.UniqueID}' is already present, not showing again.");
				return;
			}
		}

		notifications.Add(info);

		await InvokeAsync(StateHasChanged);
	}

	private async Task NotifyBarServic_OnHide(string uniqueID)
	{
		if (string.IsNullOrEmpty(uniqueID))
		{
			return;
		}

		// SingleOrDefault throws if several bars share the ID. The show handler adds a bar only
		// after no bar with its ID remains, so the list holds each ID at most once.
		NotifyBarShowInfo toHide = notifications.SingleOrDefault(n => n.UniqueID.EqualsNoCase(uniqueID));

		if (toHide is not null)
		{
			toHide.CurrentlyVisible = false;
			notifications.Remove(toHide);

			await InvokeAsync(StateHasChanged);
		}
	}

	private async Task NotifyBarServic_OnChangeText(Tuple<string, string> tuple)
	{
		// Any exception here is passed to the host's notifier instead of propagating to the
		// service caller.
		try
		{
			(string uniqueID, string newText) = tuple;

			NotifyBarShowInfo toChange = notifications.SingleOrDefault(n => n.UniqueID.EqualsNoCase(uniqueID));
			if (toChange is not null)
			{
				toChange.Text = newText;

				await InvokeAsync(StateHasChanged);
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}
}
