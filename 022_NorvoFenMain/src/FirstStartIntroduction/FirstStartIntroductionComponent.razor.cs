/*
 * Hosts the first-start introduction page inside a Blazored modal and lets the page's JavaScript
 * drive it. The URL is fetched during initialisation. After the first render, a
 * DotNetObjectReference is registered with JavaScript together with the URL's origin. JavaScript
 * then calls back to close the modal, retitle or resize it, open a URL or log a line. The helper
 * class decides when the component is shown and builds its URL.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using Blazored.Modal;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Dashboard;
using Blazored.Modal.Services;
using Zeta.VoyagerLibrary.Core.Diagnostics;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using ZetaShortPaths;
using NorvoFen.RuntimeApp.AppHost;

namespace NorvoFen.Main.FirstStartIntroduction;

public sealed partial class FirstStartIntroductionComponent : RalvenorComponentBase, IAsyncDisposable
{
#pragma warning disable ASP0006
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Inject]
	private MainFormContext Context { get; set; } = null!;

#pragma warning restore ASP0006

	private string title = "Einführung";
	private string width = "702px";
	private string height = "684px";

	/// <summary>
	/// Set before the modal is cancelled, so OnPopupClosed and DisposeAsync never cancel it a
	/// second time.
	/// </summary>
	private bool didOkOrCancel;

	private DotNetObjectReference<FirstStartIntroductionComponent>? _objRef;

	private string? url;

	private sealed class WindowSize
	{
		public string? Width { get; set; }
		public string? Height { get; set; }
	}

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		url = FirstStartIntroductionComponentHelper.GetUrl();
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			_objRef = DotNetObjectReference.Create(this);
			// Registration waits for the first render, and the reference stays alive until
			// DisposeAsync releases it.
			await JSRuntime.InvokeVoidAsync("registerCallFirstStartIntroductionMethod", _objRef, getUrlOrigin(url));
		}
	}

	private static string? getUrlOrigin(string? value)
	{
		// Keeps only scheme, host and port, dropping path and query; a null or relative URL gives
		// null.
		return Uri.TryCreate(value, UriKind.Absolute, out var uri) ? uri.GetLeftPart(UriPartial.Authority) : null;
	}

	[JSInvokable]
	public void JsMessageReceivedFromFirstStartIntroduction(string message, string data)
	{
		if (message.EqualsNoCase("Close"))
		{
			_ = HidePopupCancel();
		}
		else if (message.EqualsNoCase("SetTitle"))
		{
			title = data ?? "Einführung";
			// A null title falls back to the default. StateHasChanged goes through InvokeAsync
			// because JavaScript callbacks may not run on the renderer's dispatcher.
			_ = InvokeAsync(StateHasChanged);
		}
		else if (message.EqualsNoCase("OpenUrl"))
		{
			MainHost.Instance.ShellExecute(data);
		}
		else if (message.EqualsNoCase("Log"))
		{
			LogAndTraceHelper.LogInfo("[FirstStartIntroductionForm] [Log] " + data);
		}
		else if (message.EqualsNoCase("ResizeWindow"))
		{
			// Data such as {"Width":"900px"} changes only the width and keeps the current height.
			// Null data becomes an empty string, which deserialises to null, so nothing changes.
			var windowSize = JsonConvert.DeserializeObject<WindowSize>(data ?? string.Empty);
			if (windowSize is not null)
			{
				if (!string.IsNullOrWhiteSpace(windowSize.Width))
				{
					width = windowSize.Width;
				}

				if (!string.IsNullOrWhiteSpace(windowSize.Height))
				{
					height = windowSize.Height;
				}

				_ = InvokeAsync(StateHasChanged);
			}
		}
		else
		{
			LogAndTraceHelper.LogWarn($"[FirstStartIntroductionComponent] Unknown message '{message}' received from JavaScript with data '{data}'.");
		}
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}

		try
		{
			// Any failure of the unregister call is swallowed, so the object reference below is
			// still released.
			await JSRuntime.InvokeVoidAsync("unregisterCallFirstStartIntroductionMethod");
		}
		catch
		{
			// ignored
		}

		_objRef?.Dispose();
		_objRef = null;
	}
}

public static class FirstStartIntroductionComponentHelper
{
	/// <summary>
	/// Read from persisted storage on every access; a stored true shows the introduction even when
	/// it is not the first start.
	/// </summary>
	private static bool alwaysShowFirstStartNotificationBar => ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("alwaysShowFirstStartNotificationBar"));

	public static void CheckShowFirstStartIntroductionComponent(this IModalService modal)
	{
		if (SeoReleatedStatistics.Instance.IsFirstStart || alwaysShowFirstStartNotificationBar)
		{
			// Skipped when the GUI is non-blocking or InternetConnectionChecker reports the web
			// server unavailable.
			if (!MainHost.Instance.IsNonblockingGui && InternetConnectionChecker.IsZetaWebServerAvailable(false, false))
			{
				ShowFirstStartIntroductionComponent(modal);
			}
		}
	}

	public static void ShowFirstStartIntroductionComponent(this IModalService modal)
	{
		ModalRefCountGuard.GuardCall(() =>
		{
			var modalOptions = new ModalOptions { UseCustomLayout = true };
			var parameters = new ModalParameters();
			modal.Show<FirstStartIntroductionComponent>(string.Empty, parameters, modalOptions);
		});
	}

	public static string? GetUrl()
	{
		var url = RuntimeAppBaseHost.GetOnlineCommandUrl("help-firststart-introduction-url-mainform");
		url = MainHost.Instance.ExpandCommonUrlParameters(url);
		return url;
	}
}
