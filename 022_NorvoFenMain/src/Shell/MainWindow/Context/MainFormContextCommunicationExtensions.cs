/*
 * Extension methods that bind and use callbacks on the main form's communication context. Each
 * CheckBind method installs one handler per slot, either as a Blazor EventCallback created for a
 * receiver or as a plain delegate. A second binding usually logs a warning and replaces the first,
 * but two slots throw instead. WaitUntilBlazorComponentIsInitialized polls the
 * OnMessageFromWinForms slot, so its caller waits until CheckBindMessageFromWinForms has run. The
 * two Notify methods raise events with a null sender and empty arguments.
 */
#nullable enable

using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;

namespace NorvoFen.Main.Shell.MainWindow.Context;

public static class MainFormContextCommunicationExtensions
{
	public static void NotifyProjectClosed(this MainFormContextCommunication context)
	{
		// Raise is called with a null sender and EventArgs.Empty, and NotifyLicenseChanged does
		// the same for its event.
		context.OnProjectClosed.Raise(null, EventArgs.Empty);
	}

	public static void NotifyLicenseChanged(this MainFormContextCommunication context)
	{
		context.OnLicenseChanged.Raise(null, EventArgs.Empty);
	}

	/// <summary>
	/// Returns at once when a handler is bound. Otherwise it polls until one is bound and throws
	/// InvalidOperationException once more than 10 seconds have passed. The limit is skipped while
	/// a debugger is attached, so stepping through code does not trip it.
	/// </summary>
	public static async Task WaitUntilBlazorComponentIsInitialized(this MainFormContext context)
	{
		if (context.Communication.OnMessageFromWinForms.HasDelegate)
		{
			return;
		}

		var start = DateTime.Now;

		// Background threads sleep 1 second between checks. Any other thread pumps Windows Forms
		// messages with DoEvents and checks every 100 ms, so the form keeps processing messages
		// while it waits.
		if (Thread.CurrentThread.IsBackground)
		{
			while (!context.Communication.OnMessageFromWinForms.HasDelegate)
			{
				await Task.Delay(1000);

				// Elapsed time is checked after each delay, so with 1-second steps the throw comes
				// on the check at about 11 seconds, when the difference first exceeds 10.
				if (!Debugger.IsAttached && DateTime.Now - start > TimeSpan.FromSeconds(10))
				{
					throw new InvalidOperationException($"Blazor not initialized after {10} seconds.");
				}
			}
		}
		else
		{
			while (!context.Communication.OnMessageFromWinForms.HasDelegate)
			{
				System.Windows.Forms.Application.DoEvents();

				await Task.Delay(100);

				if (!Debugger.IsAttached && DateTime.Now - start > TimeSpan.FromSeconds(10))
				{
					throw new InvalidOperationException($"Blazor not initialized after {10} seconds.");
				}
			}
		}
	}

	public static void CheckBindMessageFromWinForms(this MainFormContextCommunication c, object receiver, Func<MessageFromWinFormsModel, Task> cb)
	{
		if (c.OnMessageFromWinForms.HasDelegate)
		{
			LogAndTraceHelper.LogWarn("OnMessageFromWinForms wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}

		// Assigning replaces the earlier callback rather than adding to it.
		// EventCallback.Factory.Create ties cb to receiver, which Blazor uses to dispatch the call
		// and, for a receiver that handles events such as a component, to re-render afterwards.
		c.OnMessageFromWinForms = EventCallback.Factory.Create(receiver, cb);
	}

	public static void CheckBindActionMessageFromWinForms(this MainFormContextCommunication c, object receiver, Func<ActionMessageFromWinFormsModel, Task> cb)
	{
		if (c.OnActionMessageFromWinForms.HasDelegate)
		{
			LogAndTraceHelper.LogWarn("OnActionMessageFromWinForms wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}

		c.OnActionMessageFromWinForms = EventCallback.Factory.Create(receiver, cb);
	}

	/// <summary>
	/// The only binder that uses the generic Create&lt;string&gt; form, which types the callback
	/// argument as the string cb receives.
	/// </summary>
	public static void CheckBindShowLoadingPanel(this MainFormContextCommunication c, object receiver, Func<string, Task> cb)
	{
		if (c.OnShowLoadingPanel.HasDelegate)
		{
			LogAndTraceHelper.LogWarn("OnShowLoadingPanel wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}

		c.OnShowLoadingPanel = EventCallback.Factory.Create<string>(receiver, cb);
	}

	public static void CheckBindShowLoadingPanelRequest(this MainFormContextCommunication c, object receiver, Func<LoadingPanelShowRequest, Task> cb)
	{
		if (c.OnShowLoadingPanelRequest.HasDelegate)
		{
			LogAndTraceHelper.LogWarn("OnShowLoadingPanelRequest wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}

		c.OnShowLoadingPanelRequest = EventCallback.Factory.Create(receiver, cb);
	}

	public static void CheckBindHideLoadingPanel(this MainFormContextCommunication c, object receiver, Func<Task> cb)
	{
		if (c.OnHideLoadingPanel.HasDelegate)
		{
			LogAndTraceHelper.LogWarn("OnHideLoadingPanel wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}

		c.OnHideLoadingPanel = EventCallback.Factory.Create(receiver, cb);
	}

	public static void CheckBindAsyncActionMessageFromWinForms(this MainFormContextCommunication c, object receiver, Func<AsyncActionMessageFromWinFormsModel, Task> cb)
	{
		if (c.OnAsyncActionMessageFromWinForms.HasDelegate)
		{
			LogAndTraceHelper.LogWarn("OnAsyncActionMessageFromWinForms wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}

		c.OnAsyncActionMessageFromWinForms = EventCallback.Factory.Create(receiver, cb);
	}

	public static void CheckBindMessageFromBlazor(this MainFormContextCommunication c, object receiver, Func<MessageFromBlazorModel, Task> cb)
	{
		if (c.OnMessageFromBlazor.HasDelegate)
		{
			// Unlike the other EventCallback binders, a second binding here is an error rather
			// than a logged rebind.
			throw new InvalidOperationException("OnMessageFromBlazor wurde bereits gebunden.");
		}

		c.OnMessageFromBlazor = EventCallback.Factory.Create(receiver, cb);
	}

	public static void CheckBindMessageFromJavaScript(this MainFormContextCommunication c, object receiver, Func<MessageFromJavaScriptModel, Task> cb)
	{
		if (c.OnMessageFromJavaScript.HasDelegate)
		{
			LogAndTraceHelper.LogWarn("OnMessageFromJavaScript wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}
		c.OnMessageFromJavaScript = EventCallback.Factory.Create(receiver, cb);
	}

	public static void CheckBindNonVisualCommunicationWebApiCall(this MainFormContextCommunication c, Func<string, object?, AlternativeNotifyInlineEditingScriptDelegate?, Task<object?>> cb)
	{
		// These delegate slots are tested against null instead of HasDelegate. This one throws on
		// a second binding, while the ones below warn and replace.
		if (c.OnNonVisualCommunicationWebApiCall != null)
		{
			throw new InvalidOperationException("OnNonVisualCommunicationWebApiCall wurde bereits gebunden.");
		}

		c.OnNonVisualCommunicationWebApiCall = cb;
	}

	public static void CheckBindNotifyBlazorWebApiCall(this MainFormContextCommunication c, Func<string, object?, AlternativeNotifyInlineEditingScriptDelegate?, Task> cb)
	{
		if (c.OnNotifyBlazorWebApiCall != null)
		{
			LogAndTraceHelper.LogWarn("OnNotifyBlazorWebApiCall wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}

		c.OnNotifyBlazorWebApiCall = cb;
	}

	public static void CheckBindGetPageTreeSelectedPageID(this MainFormContextCommunication c, Func<int?> cb)
	{
		if (c.OnGetPageTreeSelectedPageID != null)
		{
			LogAndTraceHelper.LogWarn("OnGetPageTreeSelectedPageID wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}

		c.OnGetPageTreeSelectedPageID = cb;
	}

	public static void CheckBindGetPageTreeSelectedProjectFolderID(this MainFormContextCommunication c, Func<int?> cb)
	{
		if (c.OnGetPageTreeSelectedProjectFolderID != null)
		{
			LogAndTraceHelper.LogWarn("OnGetPageTreeSelectedProjectFolderID wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}

		c.OnGetPageTreeSelectedProjectFolderID = cb;
	}

	public static void CheckBindGetModalService(this MainFormContextCommunication c, Func<IModalService> cb)
	{
		if (c.OnGetModalService != null)
		{
			LogAndTraceHelper.LogWarn("OnGetModalService wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
		}

		c.OnGetModalService = cb;
	}
}
