/*
 * Runs a server requirements check for the current project's publishing server inside a modal
 * popup, shows the outcome and stores it in the project's publishing settings. A small state
 * machine drives the UI: the first render starts the check in Checking, which ends in Finished
 * with a capability list or in Error with a message. The retry button runs the same check again. A
 * second popup shows exception details and can copy them to the clipboard. Every path that ends
 * the modal sets didOkOrCancel first, so the popup's Closed handler and DisposeAsync do not cancel
 * the modal again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Publishing.Configuration;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.Main.Publishing.ServerRequirements
{
	public sealed class ServerRequirementsCheckComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// The state picks both body and footer: Checking shows a spinner and a disabled button,
		/// Error shows the message and an optional details link, and Finished shows the summary and
		/// the capability list.
		/// </summary>
		private enum StateMachineState
		{
			Checking,
			Finished,
			Error
		}

		private StateMachineState currentState;
		/// <summary>
		/// Set by CloseAsync and CancelAsync before they end the modal, so OnPopupClosed and
		/// DisposeAsync, which can run as the popup goes away, see that the modal is already
		/// handled.
		/// </summary>
		private bool didOkOrCancel;
		private bool showDetailsPopup;

		/// <summary>
		/// Cleared at the start of every run and left empty when the run errors, so the list only
		/// ever shows results from the latest successful check.
		/// </summary>
		private IReadOnlyList<ConfigurePublishingCapabilityItem> capabilities = Array.Empty<ConfigurePublishingCapabilityItem>();
		/// <summary>
		/// Starts as true and is reset to true for each run, so a run that errors never carries
		/// warning styling from an earlier result.
		/// </summary>
		private bool capabilitiesSuccessful = true;
		private string errorMessage = string.Empty;
		private string errorDetails = string.Empty;
		private string detailsPopupTitle = string.Empty;
		private string detailsPopupText = string.Empty;

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal
		{
			get;
			set;
		}

		private bool IsBusy => currentState == StateMachineState.Checking;

		private bool HasCapabilities => capabilities.Count > 0;

		/// <summary>
		/// An empty list is tested before the flag, so when no capabilities are reported the text
		/// says everything is met even if capabilitiesSuccessful is false.
		/// </summary>
		private string ResultSummaryText
		{
			get
			{
				if (!HasCapabilities)
					return "Alle Anforderungen sind erfüllt.";

				if (!capabilitiesSuccessful)
					return "Mindestens eine Serveranforderung ist nicht erfüllt.";

				return "Die Serveranforderungen wurden erfüllt.";
			}
		}

		/// <summary>
		/// The check starts only after the first render, so the popup is already on screen once
		/// before the check begins; later renders do not start it again.
		/// </summary>
		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (firstRender)
				await RunCheckAsync();
		}

		private async Task RunCheckAgainAsync()
		{
			await RunCheckAsync();
		}

		private async Task RunCheckAsync()
		{
			// All result fields are reset and any details popup is closed before the first await,
			// so the spinner render shows nothing left over from a previous run.
			currentState = StateMachineState.Checking;
			capabilities = Array.Empty<ConfigurePublishingCapabilityItem>();
			capabilitiesSuccessful = true;
			errorMessage = string.Empty;
			errorDetails = string.Empty;
			CloseDetailsPopup();

			// Puts the Checking state on screen before the check itself is awaited.
			await InvokeAsync(StateHasChanged);

			try
			{
				var project = MainHost.Instance.Project;
				var settings = project.SettingsPublishing;
				var publishingServer = settings.PublishingServer;

				// A missing server, or one that cannot be checked, ends in Error with no
				// errorDetails and no stored outcome; the finally block still re-renders after
				// this return.
				if (publishingServer is null || !publishingServer.CanCheckServerRequirements())
				{
					currentState = StateMachineState.Error;
					errorMessage = "Für das aktuelle Veröffentlichungsziel können keine Serveranforderungen geprüft werden.";

					await InvokeAsync(StateHasChanged);
					return;
				}

				// The check gets the configured server and the project's WWW address; the same two
				// values feed the fingerprint stored below.
				ServerRequirementsCheckResult result = await ServerRequirementsCheckRunner.CheckAsync(
					publishingServer,
					project.SettingsGeneral.WwwAddress
				);

				capabilities = result.Capabilities;
				capabilitiesSuccessful = result.CapabilitiesSuccessful;

				// The outcome is Success when every capability passed and Warning otherwise,
				// stored with a UTC timestamp, this component as origin and a fingerprint of
				// server and address.
				project.SettingsPublishing.StoreServerRequirementsCheckResult(
					result.CapabilitiesSuccessful
						? PublishingServerRequirementsCheckOutcome.Success
						: PublishingServerRequirementsCheckOutcome.Warning,
					PublishingServerRequirementsCheckOrigin.ServerRequirementsCheckComponent,
					DateTime.UtcNow,
					PublishingStatusInfoHelper.CreateFingerprint(publishingServer, project.SettingsGeneral.WwwAddress)
				);

				currentState = StateMachineState.Finished;
			}
			catch (Exception ex)
			{
				// Any exception from reading settings, running the check or storing its result
				// ends here; the trimmed message goes into the summary and the full ToString text
				// goes into the details popup.
				currentState = StateMachineState.Error;
				errorMessage = ex.Message.Trim();
				errorDetails = ex.ToString();

				// Settings are read again because the locals of the try block are out of scope
				// here; a Failed outcome is stored only when a checkable server is configured at
				// this point.
				var project = MainHost.Instance.Project;
				var publishingServer = project.SettingsPublishing.PublishingServer;

				if (publishingServer is not null && publishingServer.CanCheckServerRequirements())
				{
					project.SettingsPublishing.StoreServerRequirementsCheckResult(
						PublishingServerRequirementsCheckOutcome.Failed,
						PublishingServerRequirementsCheckOrigin.ServerRequirementsCheckComponent,
						DateTime.UtcNow,
						PublishingStatusInfoHelper.CreateFingerprint(publishingServer, project.SettingsGeneral.WwwAddress)
					);
				}
			}
			finally
			{
				// Runs on every path, including the early return above, so the final state is
				// always rendered.
				await InvokeAsync(StateHasChanged);
			}
		}

		/// <summary>
		/// The flag is set before the modal closes, so the Closed callback that follows sees it and
		/// does not cancel.
		/// </summary>
		private async Task CloseAsync()
		{
			didOkOrCancel = true;

			await BlazoredModal.CloseAsync(ModalResult.Ok(true));
		}

		private async Task CancelAsync()
		{
			didOkOrCancel = true;

			await BlazoredModal.SafeCancelAsync();
		}

		private void OpenDetailsPopup(string title, string text)
		{
			detailsPopupTitle = title;
			// A null text becomes empty, which disables the copy button and makes
			// CopyDetailsToClipboardAsync return without doing anything.
			detailsPopupText = text?.Trim() ?? string.Empty;
			showDetailsPopup = true;
		}

		private void CloseDetailsPopup()
		{
			showDetailsPopup = false;
		}

		/// <summary>
		/// Task-returning wrapper, so the same close logic can serve as the details popup's Closed
		/// callback and as its footer button handler.
		/// </summary>
		private Task CloseDetailsPopupAsync()
		{
			CloseDetailsPopup();
			return Task.CompletedTask;
		}

		private async Task CopyDetailsToClipboardAsync()
		{
			// Matches the disabled state of the copy button, so no empty clipboard write and no
			// success toast happen for blank text.
			if (string.IsNullOrWhiteSpace(detailsPopupText))
				return;

			await Clipboard.WriteTextAsync(detailsPopupText);

			Toast.ShowSuccess("Fehlerdetails erfolgreich in Zwischenablage kopiert.");
		}

		/// <summary>
		/// Handles the main popup's Closed event, for example from its header close button; it
		/// cancels the modal unless Close or Cancel already ran or a check is still running.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel && !IsBusy)
				await CancelAsync();
		}

		/// <summary>
		/// Uses the same guard as OnPopupClosed: if the component is disposed while idle and no
		/// close or cancel has happened, the modal is cancelled.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!didOkOrCancel && !IsBusy)
				await CancelAsync();
		}

		/// <summary>
		/// The main popup is always visible and hides its close button while busy; its header, body
		/// and footer templates ignore their argument and call render methods that read the current
		/// fields on every render.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", true);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			builder.AddComponentParameter(5, "ShowCloseButton", !IsBusy);
			builder.AddComponentParameter(6, "MinWidth", "min(92vw, 860px)");
			builder.AddComponentParameter(7, "MinHeight", "min(78vh, 620px)");
			builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddComponentParameter(10, "Width", "min(94vw, 980px)");
			builder.AddComponentParameter(11, "Height", "min(82vh, 760px)");
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", false);
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
			builder.AddComponentParameter(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(0, "Serveranforderungen prüfen")));
			builder.AddComponentParameter(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => RenderCheckBody));
			builder.AddComponentParameter(19, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => RenderCheckFooter));
			builder.CloseComponent();

			// The details popup is a second, separate RalvenorDxPopup that is added to the render tree
			// only while it is open. Sequence numbers from 20 on keep it apart from the main
			// popup's.
			if (showDetailsPopup)
			{
				builder.OpenComponent<RalvenorDxPopup>(20);
				builder.AddComponentParameter(21, "Visible", true);
				builder.AddComponentParameter(22, "ShowHeader", true);
				builder.AddComponentParameter(23, "ShowFooter", true);
				builder.AddComponentParameter(24, "ShowCloseButton", true);
				builder.AddComponentParameter(25, "Width", "min(92vw, 840px)");
				builder.AddComponentParameter(26, "Height", "min(76vh, 620px)");
				builder.AddComponentParameter(27, "AllowDrag", true);
				builder.AddComponentParameter(28, "Scrollable", false);
				builder.AddComponentParameter(29, "CloseOnOutsideClick", false);
				builder.AddComponentParameter(30, "BodyCssClass", "zp-popup-body");
				builder.AddComponentParameter(31, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, CloseDetailsPopupAsync));
				builder.AddComponentParameter(32, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(0, detailsPopupTitle)));
				builder.AddComponentParameter(33, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => RenderDetailsBody));
				builder.AddComponentParameter(34, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => RenderDetailsFooter));
				builder.CloseComponent();
			}
		}

		private void RenderCheckBody(RenderTreeBuilder builder)
		{
			// Body content branches on currentState; each branch uses its own sequence numbers so
			// Blazor's diffing does not mix elements from different states.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "server-requirements-check h-100");

			if (currentState == StateMachineState.Checking)
			{
				builder.AddMarkupContent(2,
					"<div class=\"server-requirements-check__busy\">" +
					"<div class=\"spinner-border text-primary\" role=\"status\" aria-hidden=\"true\"></div> " +
					"<div class=\"server-requirements-check__busy-title\">Serveranforderungen werden geprüft</div> " +
					"<div class=\"text-muted\">Die Prüfung startet automatisch und wertet die aktuelle Veröffentlichungskonfiguration aus.</div>" +
					"</div>");
			}
			else if (currentState == StateMachineState.Error)
			{
				builder.OpenElement(3, "div");
				builder.AddAttribute(4, "class", "server-requirements-check__summary server-requirements-check__summary--error");
				builder.AddMarkupContent(5, "<i class=\"bi bi-exclamation-triangle-fill text-danger\" aria-hidden=\"true\"></i> ");
				builder.OpenElement(6, "div");
				builder.AddMarkupContent(7, "<div class=\"server-requirements-check__summary-title\">Prüfung fehlgeschlagen</div> ");
				builder.OpenElement(8, "div");
				builder.AddContent(9, errorMessage);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();

				// errorDetails is empty for the cannot-check path and holds the exception text for
				// thrown errors, so only thrown errors get a details link.
				if (!string.IsNullOrWhiteSpace(errorDetails))
				{
					builder.OpenElement(10, "div");
					builder.AddAttribute(11, "class", "server-requirements-check__toolbar");
					builder.OpenElement(12, "button");
					builder.AddAttribute(13, "class", "btn btn-link p-0");
					builder.AddAttribute(14, "type", "button");
					// The lambda reads errorDetails when it is clicked, so it shows the details of
					// the latest failed run.
					builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenDetailsPopup("Fehlerdetails", errorDetails)));
					builder.AddContent(16, "Fehlerdetails anzeigen");
					builder.CloseElement();
					builder.CloseElement();
				}
			}
			else
			{
				// Summary styling follows capabilitiesSuccessful; for example, false gives
				// summary--warning with a warning triangle, and true gives summary--success with a
				// check icon.
				builder.OpenElement(17, "div");
				builder.AddAttribute(18, "class", "server-requirements-check__summary " +
					(capabilitiesSuccessful ? "server-requirements-check__summary--success" : "server-requirements-check__summary--warning"));
				builder.OpenElement(19, "i");
				builder.AddAttribute(20, "class", "bi " +
					(capabilitiesSuccessful ? "bi-check-circle-fill text-success" : "bi-exclamation-triangle-fill text-warning"));
				builder.AddAttribute(21, "aria-hidden", "true");
				builder.CloseElement();
				builder.AddMarkupContent(22, " ");
				builder.OpenElement(23, "div");
				builder.AddMarkupContent(24, "<div class=\"server-requirements-check__summary-title\">Prüfung abgeschlossen</div> ");
				builder.OpenElement(25, "div");
				builder.AddContent(26, ResultSummaryText);
				builder.CloseElement();
				builder.CloseElement();
				builder.CloseElement();

				if (HasCapabilities)
				{
					builder.OpenElement(27, "div");
					builder.AddAttribute(28, "class", "server-requirements-check__list");

					// Every item reuses the same sequence numbers, which Blazor allows inside
					// loops; without @key, items are matched by position when the list changes.
					foreach (var capability in capabilities)
					{
						builder.OpenElement(29, "div");
						builder.AddAttribute(30, "class", "server-requirements-check__capability");

						builder.OpenElement(31, "div");
						builder.AddAttribute(32, "class", "server-requirements-check__capability-title");
						builder.OpenElement(33, "i");
						builder.AddAttribute(34, "class", "bi " +
							(capability.Success ? "bi-check-circle text-success" : "bi-exclamation-triangle text-warning"));
						builder.CloseElement();
						builder.AddMarkupContent(35, " ");
						builder.OpenElement(36, "span");
						builder.AddContent(37, capability.Name);
						builder.CloseElement();
						builder.CloseElement();

						// An empty Messages list renders no ul, so a capability with no messages
						// shows only its icon and name.
						if (capability.Messages.Count > 0)
						{
							builder.OpenElement(38, "ul");
							foreach (string message in capability.Messages)
							{
								builder.OpenElement(39, "li");
								builder.AddContent(40, message);
								builder.CloseElement();
							}
							builder.CloseElement();
						}

						builder.CloseElement();
					}

					builder.CloseElement();
				}
			}

			builder.CloseElement();
		}

		private void RenderCheckFooter(RenderTreeBuilder builder)
		{
			// While a check runs there is only a disabled placeholder, with no retry or close
			// button, so RunCheckAsync cannot be started again from here while it runs.
			if (IsBusy)
			{
				builder.AddMarkupContent(0, "<button class=\"btn btn-primary zp-btn-wizard\" type=\"button\" disabled=\"true\">Prüfung läuft…</button>");
				return;
			}

			builder.OpenElement(1, "button");
			builder.AddAttribute(2, "class", "btn btn-outline-secondary");
			builder.AddAttribute(3, "type", "button");
			// A retry repeats the whole run, including storing a new outcome in the publishing
			// settings.
			builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RunCheckAgainAsync));
			builder.AddContent(5, "Erneut prüfen");
			builder.CloseElement();
			builder.AddMarkupContent(6, " ");
			builder.OpenElement(7, "button");
			builder.AddAttribute(8, "class", "btn btn-secondary");
			builder.AddAttribute(9, "type", "button");
			builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseAsync));
			builder.AddContent(11, "Schließen");
			builder.CloseElement();
		}

		private void RenderDetailsBody(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "server-requirements-check__details");
			// A read-only textarea keeps the exception text selectable and scrollable; spellcheck
			// is turned off for stack traces.
			builder.OpenElement(2, "textarea");
			builder.AddAttribute(3, "class", "form-control server-requirements-check__details-textarea");
			builder.AddAttribute(4, "readonly", true);
			builder.AddAttribute(5, "spellcheck", "false");
			builder.AddContent(6, detailsPopupText);
			builder.CloseElement();
			builder.CloseElement();
		}

		private void RenderDetailsFooter(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "button");
			builder.AddAttribute(1, "class", "btn btn-outline-secondary");
			builder.AddAttribute(2, "type", "button");
			// Blazor leaves out a boolean attribute set to false, so the button is only disabled
			// when the text is blank.
			builder.AddAttribute(3, "disabled", string.IsNullOrWhiteSpace(detailsPopupText));
			builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CopyDetailsToClipboardAsync));
			builder.AddContent(5, "Kopieren");
			builder.CloseElement();
			builder.AddMarkupContent(6, " ");
			builder.OpenElement(7, "button");
			builder.AddAttribute(8, "class", "btn btn-secondary");
			builder.AddAttribute(9, "type", "button");
			builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDetailsPopupAsync));
			builder.AddContent(11, "Schließen");
			builder.CloseElement();
		}
	}
}
