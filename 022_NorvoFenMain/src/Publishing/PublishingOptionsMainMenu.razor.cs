/*
 * Shows a Blazor menu panel with the project's publishing status and offers actions to publish,
 * configure publishing, check server requirements and open the live site. checkInitialize fills
 * the status fields from the loaded project and then re-renders. It runs when the panel's
 * visibility changes, when a project-published notification arrives, and after each action's
 * dialog callback. Every action is queued on the host's idle queue. The publish actions first
 * await a confirmation flow, stop if it returns false, and otherwise route a build-and-publish
 * command with "did-notify" set to true. The publish subscription made at initialization is
 * removed again on both dispose paths.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Publishing.Notifications;
using NorvoFen.Main.Publishing.ServerRequirements;
using NorvoFen.Main.UI.Base;
using ZetaShortPaths;

namespace NorvoFen.Main.Publishing
{
	public partial class PublishingOptionsMainMenu : MainComponentRootPanelsBase, IAsyncDisposable, IDisposable
	{
		/// <summary>
		/// Set to true only at the end of a complete pass of checkInitialize, so later unforced
		/// calls return early.
		/// </summary>
		private bool didEverInitializeFully;
		/// <summary>
		/// Stays null until the first complete pass of checkInitialize.
		/// </summary>
		private bool? hasPublishServerConfigured;

		private string dateLastPublishFormatted;
		private string liveUrl;
		private bool isProducerHostingPublishing;
		private bool hasWebsiteBeenPublished;
		private bool hasValidLiveUrl;

		/// <summary>
		/// Icon shown before the first pass replaces it with the helper's result.
		/// </summary>
		private string serverRequirementsStatusIconCssClass = "bi bi-clock-history text-muted";
		private string publishingTargetSummaryText;
		private string serverRequirementsStatusText;

		protected override Task OnInitializedAsync()
		{
			// Subscribed once per instance; DisposeAsync and IDisposable.Dispose both remove it,
			// so the handler is not left attached after the component is gone.
			Context.Communication.OnProjectPublished.Add(OnProjectPublished, waitForFinishedHandlers: true);
			return base.OnInitializedAsync();
		}

		protected override async Task OnVisibilityChanged()
		{
			// Passing Visible as force means showing the panel always reloads the status, while
			// hiding it does nothing once the fields have been filled.
			await checkInitialize(Visible);
			await base.OnVisibilityChanged();
		}

		private async Task checkInitialize(bool force = false)
		{
			await JSRuntime.LogToBrowserConsoleLog($"[{nameof(PublishingOptionsMainMenu)}] checkInitialize(force: {force}).");

			// An unforced call recomputes only until the first complete pass has succeeded.
			if (!force && didEverInitializeFully)
			{
				return;
			}

			var project = MainHost.Instance.Project;
			// Returns without setting didEverInitializeFully, so the next call tries again, even
			// an unforced one.
			if (!project.IsLoaded)
			{
				return;
			}

			var publishingServer = project.SettingsPublishing.PublishingServer;

			// True only when a server is configured and its protocol is this exact type.
			isProducerHostingPublishing = publishingServer != null && publishingServer.WebPublishingProtocol == RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.RalletroCydVoyagerPublish;

			liveUrl = project.SettingsGeneral.WwwAddress;
			if (liveUrl?.StartsWithNoCase("https://") == true)
			{
				liveUrl = liveUrl.Substring("https://".Length);
			}
			if (liveUrl?.StartsWithNoCase("http://") == true)
			{
				liveUrl = liveUrl.Substring("http://".Length);
			}

			var datePublished = project.IsLoaded ? project.PublishDate : DateTime.MinValue;
			// "g" is the current culture's general short date/time pattern; an invalid date gives
			// null.
			dateLastPublishFormatted = RuntimeBase.Sys.DateTimeHelper.IsDateValid(datePublished) ? datePublished.ToString("g") : null;

			// Was the website already published at least once?
			hasWebsiteBeenPublished = project.WasEverPublished || RuntimeBase.Sys.DateTimeHelper.IsDateValid(datePublished);

			// Does the project have a valid Live URL?
			hasValidLiveUrl = RuntimeBusinessLogic.Webbing.Projects.Settings.WebProjectSettingsGeneral.IsValidWwwAddress(project.SettingsGeneral.WwwAddress)
				&& !string.IsNullOrWhiteSpace(project.SettingsGeneral.WwwAddressWithProtocol);

			// Has the user configured his/her own publish server in the past?
			hasPublishServerConfigured = NorvoFen.Main.BuildPublish.UserInformation.PublishNotifyBeforeController.DidEverConfigureOwnPublish;

			publishingTargetSummaryText = PublishingStatusInfoHelper.BuildTargetSummary(publishingServer);

			var serverRequirementsStatusPresentation = PublishingStatusInfoHelper.BuildRequirementsStatusPresentation(project);
			serverRequirementsStatusText = serverRequirementsStatusPresentation.Text;
			serverRequirementsStatusIconCssClass = serverRequirementsStatusPresentation.IconCssClass;

			// The flag is set only after every field is assigned. InvokeAsync runs StateHasChanged
			// on the renderer's dispatcher, because callers include the idle queue and event
			// callbacks.
			didEverInitializeFully = true;
			await this.InvokeAsync(this.StateHasChanged);
		}

		// These are the option in the UI:
		[Parameter] public EventCallback WantCloseMe { get; set; }

		// Event callers:
		private void OnProjectPublished(object sender, EventArgs eventArgs)
		{
			// The event handler is synchronous, so the refresh task is started without awaiting
			// it; the refresh is forced only while the panel is visible.
			checkInitialize(Visible); // not async
		}

		// Actions:
		private async Task CloseMe()
		{
			await WantCloseMe.InvokeAsync();
		}

		private void ExecutePublishWebsite()
		{
			// The confirmation flow runs in "simple" mode, and its callback forces a status
			// refresh. The command is routed only when the flow returns true, and only if the
			// command is currently enabled.
			MainHost.Instance.IdleQueueProcessor.AddAsync("Publishing website.", async () =>
			{
				var continueExecution = await ProducerHostingPublishNoticeFlowHelper.ConfirmPublishFromMenuAsync(
					Modal,
					Context.MainForm,
					"simple",
					async () =>
					{
						await this.InvokeAsync(() => checkInitialize(true));
					});

				if (!continueExecution)
				{
					return;
				}

				NorvoFen.Main.CommandRouting.Core.UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
					NorvoFen.Main.CommandRouting.AppCommandTypes.BuildAndPublishWebsiteSimple,
					new NorvoFen.Main.CommandRouting.Core.UICommandArgs().SetValue("did-notify", true));
			});
		}

		private void ExecutePublishWebsiteAll()
		{
			// Same flow as ExecutePublishWebsite, but in "complete" mode and routing the complete
			// build-and-publish command.
			MainHost.Instance.IdleQueueProcessor.AddAsync("Publishing website complete.", async () =>
			{
				var continueExecution = await ProducerHostingPublishNoticeFlowHelper.ConfirmPublishFromMenuAsync(
					Modal,
					Context.MainForm,
					"complete",
					async () =>
					{
						await this.InvokeAsync(() => checkInitialize(true));
					});

				if (!continueExecution)
				{
					return;
				}

				NorvoFen.Main.CommandRouting.Core.UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
					NorvoFen.Main.CommandRouting.AppCommandTypes.BuildAndPublishWebsiteComplete,
					new NorvoFen.Main.CommandRouting.Core.UICommandArgs().SetValue("did-notify", true));
			});
		}

		/// <summary>
		/// Method to execute the "publish" command online in the browser.
		/// </summary>
		private void ExecuteOnlineCommandNoWebserverYet()
		{
			ExecuteOnlineCommand("publish-nowebserveryet");
		}

		/// <summary>
		/// Method to execute the "publish" command online in the browser.
		/// </summary>
		private void ExecuteOnlineCommandManual()
		{
			ExecuteOnlineCommand("publish-onlinemanual");
		}

		/// <summary>
		/// Method to execute the given command online in the browser.
		/// </summary>
		/// <param name="command">The command to execute.</param>
		private void ExecuteOnlineCommand(string command)
		{
			// Queued synchronously; the command string is passed on unchanged with a null second
			// argument.
			MainHost.Instance.IdleQueueProcessor.Add("Execute online command '" + command + "'.", () =>
			{
				MainHost.Instance.ExecuteOnlineCommand(command, null);
			});
		}

		private void ExecutePublishWebsiteToTestServer()
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Publishing website to test server.", async () =>
			{
				// This confirmation flow also receives Swal. Afterwards the simple publish command
				// is routed with ExecuteCommand rather than ExecuteCommandIfEnabled.
				var continueExecution = await ProducerHostingPublishNoticeFlowHelper.ConfirmPublishToTestServerFromMenuAsync(
					Modal,
					Swal,
					Context.MainForm,
					async () =>
					{
						await this.InvokeAsync(() => checkInitialize(true));
					});

				if (!continueExecution)
				{
					return;
				}

				NorvoFen.Main.CommandRouting.Core.UICommandRoutingEngine.Current.ExecuteCommand(
					NorvoFen.Main.CommandRouting.AppCommandTypes.BuildAndPublishWebsiteSimple,
					new NorvoFen.Main.CommandRouting.Core.UICommandArgs().SetValue("did-notify", true));
			});
		}

		private void ExecutePublishWebsiteConfigurable()
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Publishing website configurable.", async () =>
			{
				// Same flow in "configurable" mode; afterwards the toggled page sections are
				// hidden through JavaScript.
				var continueExecution = await ProducerHostingPublishNoticeFlowHelper.ConfirmPublishFromMenuAsync(
					Modal,
					Context.MainForm,
					"configurable",
					async () =>
					{
						await this.InvokeAsync(() => checkInitialize(true));
					});

				if (!continueExecution)
				{
					return;
				}

				NorvoFen.Main.CommandRouting.Core.UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
					NorvoFen.Main.CommandRouting.AppCommandTypes.BuildAndPublishWebsiteConfigurable,
					new NorvoFen.Main.CommandRouting.Core.UICommandArgs().SetValue("did-notify", true));

				await HideToogleDiv();
			});
		}

		private void OpenLiveWebsite()
		{
			// Queued so that the preview command runs through the idle queue like the other
			// actions.
			MainHost.Instance.IdleQueueProcessor.Add("Live-Website anzeigen.", () =>
			{
				NorvoFen.Main.CommandRouting.Core.UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(NorvoFen.Main.CommandRouting.AppCommandTypes.ShowWebsiteServerPreview);
			});
		}

		private void ExecuteConfigurePublishing()
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Configure Publishing.", async () =>
			{
				// The edit component seems to work only using a (re)new object all the time.
				var editController = new NorvoFen.Main.Project.EditProject.EditProjectController(Context.MainForm, Modal);
				// The callback forces a refresh so the new publishing settings appear in the
				// summary.
				await editController.ConfigurePublishing(async () =>
				{
					await this.InvokeAsync(() => checkInitialize(true));
				});
			});
		}

		private void CheckServerCapabilities()
		{
			MainHost.Instance.IdleQueueProcessor.AddAsync("Checking webserver capabilities.", async () =>
			{
				// The order is: await the requirements dialog, force a refresh so the new status
				// is shown, then hide the toggled sections.
				await ServerRequirementsCheckComponentHelper.ShowServerRequirementsCheckComponent(Modal);
				await this.InvokeAsync(() => checkInitialize(true));
				await HideToogleDiv();
			});
		}

		public async ValueTask DisposeAsync()
		{
			try
			{
				// The handler is removed before the JavaScript call, so it stays removed even if
				// interop throws. Any exception is only logged as a warning.
				Context.Communication.OnProjectPublished.Remove(OnProjectPublished);
				await JSRuntime.InvokeVoidAsync("pubOptRemoveListeners");
			}
			catch (Exception e)
			{
				CommonInterfaces.LogAndTraceHelper.LogWarn(e, "Error in DisposeAsync.");
			}
		}

		void IDisposable.Dispose()
		{
			// The synchronous path removes only the event handler; the JavaScript listeners are
			// removed only in DisposeAsync.
			Context.Communication.OnProjectPublished.Remove(OnProjectPublished);
		}

		#region JavaScript
		private async ValueTask HideToogleDiv()
		{
			// Calls the page-level JavaScript function pubOptHideDivs with no arguments.
			await JSRuntime.InvokeVoidAsync("pubOptHideDivs");
		}
		#endregion
	}
}
