/*
 * Shows a modal popup that runs a manual update check in two phases: first program updates, then
 * cumulative resource updates. On first render it evaluates a JavaScript message bridge and
 * registers a DotNetObjectReference, so messages posted from the update-details iframe reach
 * JsMessageReceivedFromManualUpdatingUpdatingForm. It then starts StartProcessing. The
 * currentState field decides what BuildRenderTree shows (offer buttons or a status line) and what
 * CancelProcessing does. In the offer-decision state, dismissing skips the offer and continues
 * with resource updates; in other states it cancels the shared token and waits on
 * _waitUntilCancelledHandle until the running work signals it has stopped. didOkOrCancel records
 * that the modal was already closed, so OnPopupClosed and DisposeAsync do not cancel a second
 * time.
 */
using System.ComponentModel;
using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast;
using DevExpress.Blazor;
using DevExpress.Blazor.Popup.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.ManualUpdating.Logic;
using NorvoFen.Main.Program.ProgramOptions.ProxyServer;
using NorvoFen.Main.Program.Setup;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeTaskBarBuddy;
using ZetaShortPaths;

namespace NorvoFen.Main.Program.ManualUpdating
{
	public class ManualUpdatingComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Used both as the progress text and as the label of the disabled footer button while a
		/// cancellation is pending.
		/// </summary>
		private const string CancellingProgressText = "Wird abgebrochen…";

		/// <summary>
		/// The bridge keeps its state on window and assigns the handler with ??=, so evaluating it
		/// again reuses the same handler function. A message is accepted when it comes from the
		/// page's own origin, or from an iframe with class program-update-details whose
		/// contentWindow is the sender and whose src origin equals the event origin. Only messages
		/// with the notifyHostFromAutomaticBackgroundUpdatingForm action are forwarded to .NET.
		/// Registering again first removes the earlier listener, so at most one listener is ever
		/// attached.
		/// </summary>
		private const string MessageBridgeScript =
			"""
			<script>
				(() => {
					const state = window.norvoFenManualUpdatingInterop ??= {
						didRegisterMessageEventHandler: false,
						dotNetHelper: null,
						messageEventHandler: null
					};

					const isFromKnownSender = function(event) {
						if (event?.origin === window.location.origin) {
							return true;
						}

						const frames = document.querySelectorAll('iframe.program-update-details');
						for (const frame of frames) {
							try {
								if (frame.contentWindow === event.source
									&& new URL(frame.getAttribute('src'), window.location.href).origin === event.origin) {
									return true;
								}
							} catch (e) {
							}
						}

						return false;
					}

					state.messageEventHandler ??= function(event) {
						console.log("manualUpdatingMessageEventHandler");

						if (!isFromKnownSender(event)) {
							return;
						}

						if (event?.data?.action === "notifyHostFromAutomaticBackgroundUpdatingForm") { // NICHT umbenennen
							console.log("notifyHostFromAutomaticBackgroundUpdatingForm (im manualUpdatingMessageEventHandler)");

							const message = event.data.message;
							const data = event.data.data;
							state.dotNetHelper?.invokeMethodAsync(
								'JsMessageReceivedFromManualUpdatingUpdatingForm',
								message,
								data
							);
						}
					}

					// Wird aus Blazor aufgerufen
					window.registerCallManualUpdatingMethod = function(dotNetHelper) {
						console.log("registerCallManualUpdatingMethod");

						// Falls bereits registriert, erst sauber abmelden
						if (state.didRegisterMessageEventHandler) {
							window.removeEventListener('message', state.messageEventHandler);
							state.didRegisterMessageEventHandler = false;
						}

						state.dotNetHelper = dotNetHelper;
						window.addEventListener('message', state.messageEventHandler);
						state.didRegisterMessageEventHandler = true;
					}

					window.unregisterCallManualUpdatingMethod = function() {
						if (state.didRegisterMessageEventHandler) {
							console.log("unregisterCallManualUpdatingMethod");
							window.removeEventListener('message', state.messageEventHandler);
							state.didRegisterMessageEventHandler = false;
							state.dotNetHelper = null;
						}
					}
				})();
			</script>
			""";

		/// <summary>
		/// States of the dialog flow; BuildRenderTree, OnPopupClosing, CancelProcessing and
		/// StartUpdating all branch on the current value.
		/// </summary>
		private enum StateMachineState
		{
			CheckingForProgramUpdates,
			CheckingForProgramUpdatesFinished,
			DeactivatingLicense,
			/// <summary>
			/// This is the only state in which the body shows offer buttons and the dismiss button
			/// means "skip the offer".
			/// </summary>
			ShowingProgamUpdateAvailableDecision,
			DownloadingProgramUpdateSetupExe,
			CheckingForCumulatedUpdates,
			CheckingForCumulatedUpdatesFinished,
			UserCancelled,
			ErrorOccurred
		}

		private StateMachineState currentState = StateMachineState.CheckingForProgramUpdates;
		/// <summary>
		/// Both offers are filled from GetOffers, and either or both may be null. The resource
		/// phase reads them again later to pick its final toast text.
		/// </summary>
		private ProgramUpdateOffer? maintenanceOffer;
		private ProgramUpdateOffer? majorOffer;
		/// <summary>
		/// A 0/1 flag that is flipped with Interlocked.Exchange, so the resource phase starts at
		/// most once, whether StartProcessing or a dismiss reaches it first.
		/// </summary>
		private int resourceContinuationStarted;

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = default!;

		[Inject] private MainFormContext Context { get; set; } = default!;

		// ReSharper disable StringLiteralTypo
		private string width = "var(--zp-popup-min-width)";
		private string height = "460px";
		private string titleCaption = "Prüfen auf Updates";
		private const string defaultProgressText = "Update-Prüfung läuft…";
		private string progressText = defaultProgressText;
		private const string defaultTitleCaption = "Prüfen auf Updates";
		private const string defaultCancelButtonText = "Abbrechen";
		private string cancelButtonText = defaultCancelButtonText;
		// ReSharper restore StringLiteralTypo
		private bool useSpinner = true;
		/// <summary>
		/// The maintenance offer's URL is taken first; the major offer's URL is used only when
		/// there is no maintenance offer.
		/// </summary>
		private string? updateIFrameInfoUrl;
		/// <summary>
		/// Set just before the code closes the modal itself, so the Closed handler and DisposeAsync
		/// know the flow is already over.
		/// </summary>
		private bool didOkOrCancel = false;
		/// <summary>
		/// One token shared by all three processors. Once it is cancelled, CancelProcessing returns
		/// early and the footer shows the disabled cancelling button.
		/// </summary>
		private readonly CancellationTokenSource _wantCancel = new();
		/// <summary>
		/// Set in the finally blocks when a processing run ends; CancelProcessing waits on it after
		/// cancelling. Because it is an auto-reset event, a signal that is set before anyone waits
		/// stays pending until one waiter consumes it.
		/// </summary>
		private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(initialState: false);
		private DotNetObjectReference<ManualUpdatingComponent>? _objRef;

		/// <summary>
		/// Called from the bridge script. Field changes are followed by a render through
		/// InvokeAsync, and those calls are not awaited, so the method returns to JavaScript at
		/// once.
		/// </summary>
		[JSInvokable("JsMessageReceivedFromManualUpdatingUpdatingForm")]
		public void JsMessageReceivedFromManualUpdatingUpdatingForm(string message, string? data)
		{
			if (message.EqualsNoCase("Close"))
			{
				// A "Close" request from the iframe takes the same path as pressing the dismiss
				// button.
				InvokeAsync(CancelProcessing);
				return;
			}

			if (message.EqualsNoCase("SetTitle"))
			{
				// Null or empty data keeps the current title.
				titleCaption = string.IsNullOrEmpty(data) ? titleCaption : data;
				InvokeAsync(StateHasChanged);
				return;
			}

			if (message.EqualsNoCase("SetOKButtonText"))
			{
				// Accepted with no effect, so that it is not logged as an unknown message.
				return;
			}

			if (message.EqualsNoCase("OpenUrl"))
			{
				MainHost.Instance.ShellExecute(data);
				return;
			}

			if (message.EqualsNoCase("Log"))
			{
				LogAndTraceHelper.LogInfo("[AutomaticBackgroundUpdatingComponent] [Log] " + data);
				return;
			}

			if (message.EqualsNoCase("ResizeWindow"))
			{
				// The data is JSON in the shape of WindowSize, for example
				// {"Width":"600px","Height":"500px"}. A null result, or a blank value, leaves the
				// current size unchanged.
				var sizeData = JsonConvert.DeserializeObject<WindowSize>(data ?? string.Empty);
				if (sizeData is not null)
				{
					if (!string.IsNullOrWhiteSpace(sizeData.Width))
						width = sizeData.Width;
					if (!string.IsNullOrWhiteSpace(sizeData.Height))
						height = sizeData.Height;
					InvokeAsync(StateHasChanged);
				}
				return;
			}

			LogAndTraceHelper.LogWarn($"[AutomaticBackgroundUpdatingComponent] Unknown message '{message}' received from JavaScript with data '{data}'.");
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (firstRender)
			{
				// The reference is created before registration because the script stores it and
				// calls back through it.
				_objRef = DotNetObjectReference.Create(this);
				// The script is evaluated first so that registerCallManualUpdatingMethod exists
				// before it is invoked; processing starts only after the bridge is in place.
				await JSRuntime.InvokeVoidAsync("eval",
					MessageBridgeScript.Replace("<script>", string.Empty).Replace("</script>", string.Empty));
				await JSRuntime.InvokeVoidAsync("registerCallManualUpdatingMethod", _objRef);
				await StartProcessing();
			}
		}

		/// <summary>
		/// Runs the program phase and continues with resource updates only when that phase returns
		/// true. A cancellation closes the modal with an Ok result. Any other error shows its
		/// message, and the button changes to "Beenden". The finally block signals the wait handle
		/// so that a CancelProcessing call waiting on it can resume.
		/// </summary>
		private async Task StartProcessing()
		{
			try
			{
				bool shouldContinue = await startProcessingProgramUpdates();
				if (shouldContinue == false)
					return;
				await startProcessingCumulatedUpdates();
			}
			catch (OperationCanceledException)
			{
				titleCaption = defaultTitleCaption;
				useSpinner = false;
				progressText = "Update-Prüfung abgebrochen.";
				await InvokeAsync(StateHasChanged);
				didOkOrCancel = true;
				await BlazoredModal.CloseAsync(ModalResult.Ok(true));
			}
			catch (Exception ex)
			{
				LogAndTraceHelper.LogError(ex, "Error during update check.");
				titleCaption = defaultTitleCaption;
				useSpinner = false;
				progressText = "Fehler bei der Update-Prüfung: " + ex.Message;
				currentState = StateMachineState.ErrorOccurred;
				cancelButtonText = "Beenden";
				await InvokeAsync(StateHasChanged);
			}
			finally
			{
				_waitUntilCancelledHandle.Set();
			}
		}

		/// <summary>
		/// Returns true only when a check result exists, no license deactivation is requested and
		/// no offer is available. A null check result throws InvalidDataException, which
		/// StartProcessing turns into the error screen.
		/// </summary>
		private async Task<bool> startProcessingProgramUpdates()
		{
			currentState = StateMachineState.CheckingForProgramUpdates;
			titleCaption = defaultTitleCaption;
			useSpinner = true;
			progressText = "Programm-Update-Prüfung läuft…"; ;
			cancelButtonText = defaultCancelButtonText;
			await InvokeAsync(StateHasChanged);

			// The progress callback throws when the token is cancelled, so a cancellation surfaces
			// as OperationCanceledException at the next progress report.
			var result = await new ManualProgramUpdateCheckingProcessor(Context, showConfigureProxyDialogAsync)
				.StartProcessingAsync(
					_wantCancel.Token,
					async (message, ct) =>
					{
						ct.ThrowIfCancellationRequested();
						await InvokeAsync(() =>
						{
							useSpinner = true;
							progressText = message.IfNullOrEmpty(defaultProgressText) ?? defaultProgressText;
							StateHasChanged();
						});
					});

			currentState = StateMachineState.CheckingForProgramUpdatesFinished;
			titleCaption = defaultTitleCaption;
			useSpinner = false;
			progressText = "Programm-Update-Prüfung abgeschlossen."; ;
			cancelButtonText = defaultCancelButtonText;
			await InvokeAsync(StateHasChanged);

			if (result.CheckResult != null)
			{
				// In this state the progress text is rendered as markup. After the freeware
				// license is stored, the flow stops. Pressing "Beenden" then reaches
				// CancelProcessing, which exits the application because of this state.
				if (result.CheckResult.WantDeactivateLicense())
				{
					currentState = StateMachineState.DeactivatingLicense;
					titleCaption = defaultTitleCaption;
					useSpinner = false;
					progressText =
						"""
						<div>
							Ihre Lizenz wurde vorübergehend gesperrt und auf eine Home-Lizenz herabgestuft.
						</div>
						<div>
							Bei Fragen kontaktieren Sie uns bitte unter Angabe der Lizenznummer
							<a target="_blank" href="mailto:info@vendor.example">per E-Mail</a>.
						</div>
						""";
					cancelButtonText = "Beenden";
					await InvokeAsync(StateHasChanged);

					LicensingV17.LicenseManager.Instance.CreateSetAndStoreFreewareLicense();
					await InvokeAsync(StateHasChanged);
					return false;
				}

				(maintenanceOffer, majorOffer) = result.CheckResult.GetOffers();
				// When an offer exists, the flow stops here and waits for the user to pick an
				// offer or dismiss.
				if (maintenanceOffer is not null || majorOffer is not null)
				{
					currentState = StateMachineState.ShowingProgamUpdateAvailableDecision;
					titleCaption = "Programm-Updates verfügbar";
					useSpinner = false;
					progressText = "Programm-Updates verfügbar.";
					cancelButtonText = "Überspringen";
					updateIFrameInfoUrl = maintenanceOffer?.UpdateInformationUrl ?? majorOffer?.UpdateInformationUrl;
					await InvokeAsync(StateHasChanged);
					return false;
				}
			}
			else
			{
				throw new InvalidDataException("Der Update-Server hat kein Ergebnis geliefert.");
			}

			return true;
		}

		/// <summary>
		/// Stops at once if the resource phase has already started. When it finishes, it shows a
		/// toast that matches the outcome and closes the modal with an Ok result.
		/// </summary>
		private async Task startProcessingCumulatedUpdates()
		{
			if (Interlocked.Exchange(ref resourceContinuationStarted, 1) != 0)
			{
				return;
			}

			currentState = StateMachineState.CheckingForCumulatedUpdates;
			useSpinner = true;
			progressText = "Ressourcen-Update-Prüfung läuft…";
			cancelButtonText = defaultCancelButtonText;
			await InvokeAsync(StateHasChanged);

			var result = await new ManualCumulatedUpdateCheckingProcessor(Context)
				.StartProcessingAsync(
					_wantCancel.Token,
					async (message, ct) =>
					{
						ct.ThrowIfCancellationRequested();
						await InvokeAsync(() =>
						{
							useSpinner = true;
							progressText = message.IfNullOrEmpty(defaultProgressText) ?? defaultProgressText;
							StateHasChanged();
						});
					});

			currentState = StateMachineState.CheckingForCumulatedUpdatesFinished;
			useSpinner = false;
			progressText = "Ressourcen-Update-Prüfung abgeschlossen.";
			// An empty text makes the footer render no dismiss button.
			cancelButtonText = "";
			await InvokeAsync(StateHasChanged);

			// Example: nothing was updated but a maintenance offer existed, so the "update
			// skipped" text is shown; with no update and no offer, the "everything current" text
			// is shown.
			string resultMessage = result.FinishedInfo?.DidUpdateSomething == true
				? "Updates wurden erfolgreich installiert."
				: (maintenanceOffer is not null || majorOffer is not null)
					? "Ressourcen sind aktuell. Das angebotene Programm-Update wurde übersprungen."
					: "Ihre installierte Hauptversion ist aktuell. Es sind keine Wartungs- oder Ressourcenupdates vorhanden.";
			Toast.ShowSuccess(resultMessage);
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(true));
		}

		/// <summary>
		/// The early return makes repeated clicks or close events harmless once cancellation has
		/// been requested.
		/// </summary>
		private async Task CancelProcessing()
		{
			if (_wantCancel.IsCancellationRequested)
				return;

			// Dismissing in the offer state is treated as skipping the offer, and the resource
			// check runs directly in this call.
			if (currentState == StateMachineState.ShowingProgamUpdateAvailableDecision)
			{
				LogAndTraceHelper.LogInfo("User did NOT want to download the available "
					+ $"update for client with version „{ManualProgramUpdateCheckingProcessor.GetUpdateCheckVersion()}“.");
				try
				{
					await startProcessingCumulatedUpdates();
				}
				catch (OperationCanceledException)
				{
					await HidePopupCancel();
				}
				catch (Exception ex)
				{
					LogAndTraceHelper.LogError(ex, "Error checking resource updates after dismissal.");
					currentState = StateMachineState.ErrorOccurred;
					useSpinner = false;
					progressText = "Fehler bei der Ressourcen-Update-Prüfung: " + ex.Message;
					cancelButtonText = "Beenden";
					await InvokeAsync(StateHasChanged);
				}
				finally
				{
					_waitUntilCancelledHandle.Set();
				}

				return;
			}
			else
			{
				progressText = CancellingProgressText;
				// The token is cancelled before the render so the footer switches to the disabled
				// cancelling button.
				await _wantCancel.CancelAsync();
				await InvokeAsync(StateHasChanged);

				// Waits on the wait handle. If the processing path closed the modal itself on
				// cancellation, didOkOrCancel is already true and there is nothing left to do.
				await BlazorWizardCancelCompletionHelper.WaitForSignalOrTimeoutAsync(
					_waitUntilCancelledHandle,
					nameof(ManualUpdatingComponent));

				if (didOkOrCancel == true)
					return;

				// In DeactivatingLicense, StartProcessing had already set the handle, so the wait
				// returns at once; the application then exits with forced exit marked and
				// TbbProcessHelper stopped.
				if (currentState == StateMachineState.DeactivatingLicense)
				{
					MainHost.Instance.ForcedApplicationExit = true;
					TbbProcessHelper.EnsureStopped();

					Environment.Exit(-1242);
				}
				else
				{
					// Example: in ErrorOccurred, pressing "Beenden" cancels the token, and the
					// handle is already set. didOkOrCancel is still false, so the flow ends here
					// and the modal is closed below.
					currentState = StateMachineState.UserCancelled;
					useSpinner = false;
					progressText = "Update-Prüfung abgebrochen.";
					cancelButtonText = "";
					await InvokeAsync(StateHasChanged);
				}
			}

			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(true));
		}

		/// <summary>
		/// Closes not requested by code, such as the header close button, are cancelled while a
		/// check, a decision or a download is active. They are routed through CancelProcessing so
		/// the flow finishes in order. In other states the close goes ahead, and OnPopupClosed
		/// takes over.
		/// </summary>
		private Task OnPopupClosing(PopupClosingEventArgs e)
		{
			bool wasNotClosedByUs = e.CloseReason != PopupCloseReason.CloseCalled;
			if (wasNotClosedByUs && currentState is StateMachineState.CheckingForProgramUpdates
				or StateMachineState.ShowingProgamUpdateAvailableDecision
				or StateMachineState.CheckingForCumulatedUpdates
				or StateMachineState.DownloadingProgramUpdateSetupExe)
			{
				e.Cancel = true;
				BlazorFireAndForgetTaskRunner.Run(nameof(ManualUpdatingComponent)
						+ "." + nameof(CancelProcessing),
					async (_) => await InvokeAsync(CancelProcessing));
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Valid only while offers are shown. The handle is reset first, so a cancel during the
		/// download waits for this download rather than for a signal left over from the check.
		/// </summary>
		private async Task StartUpdating(ProgramUpdateOffer selectedOffer)
		{
			if (currentState != StateMachineState.ShowingProgamUpdateAvailableDecision)
				throw new InvalidOperationException($"Unexpected state: '{currentState}'.");

			currentState = StateMachineState.DownloadingProgramUpdateSetupExe;
			useSpinner = true;
			progressText = "Update-Setup wird heruntergeladen…";
			cancelButtonText = "";
			await InvokeAsync(StateHasChanged);

			_waitUntilCancelledHandle.Reset();
			try
			{
				var result = await new ManualSetupDownloadingProcessor(Context, showConfigureProxyDialogAsync)
					.StartProcessingAsync(
						selectedOffer,
						_wantCancel.Token,
						async (message, ct) =>
						{
							ct.ThrowIfCancellationRequested();
							await InvokeAsync(() =>
							{
								useSpinner = true;
								progressText = message.IfNullOrEmpty(defaultProgressText) ?? defaultProgressText;
								StateHasChanged();
							});
						});
				// With the installer suppressed, the modal closes without exiting the application.
				if (result.InstallerSuppressedForUiTest)
				{
					didOkOrCancel = true;
					await BlazoredModal.CloseAsync(ModalResult.Ok(true));
					return;
				}

				// No installer was started, so an error message is shown and the application keeps
				// running.
				if (!result.InstallerStarted)
				{
					currentState = StateMachineState.ErrorOccurred;
					useSpinner = false;
					progressText = "Das Setup konnte nicht gestartet werden. Die Download-Seite wurde geöffnet.";
					cancelButtonText = "Beenden";
					await InvokeAsync(StateHasChanged);
					return;
				}
			}
			catch (OperationCanceledException)
			{
				useSpinner = false;
				progressText = "Update-Prüfung abgebrochen.";
				await InvokeAsync(StateHasChanged);
				didOkOrCancel = true;
				await BlazoredModal.CloseAsync(ModalResult.Ok(true));
				return;
			}
			catch (Exception ex)
			{
				LogAndTraceHelper.LogError(ex, "Error during setup update download.");
				useSpinner = false;
				progressText = "Fehler beim Download des Programm-Updates: " + ex.Message;
				currentState = StateMachineState.ErrorOccurred;
				cancelButtonText = "Beenden";
				await InvokeAsync(StateHasChanged);
				return;
			}
			finally
			{
				_waitUntilCancelledHandle.Set();
			}

			// After the installer has started, the modal is closed and the application exits.
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(true));
			MainHost.Instance.ForcedApplicationExit = true;
			TbbProcessHelper.EnsureStopped();
			Environment.Exit(-1243);
		}

		/// <summary>
		/// Shows the proxy dialog on the renderer's context and returns true only when the dialog
		/// reports that the settings were saved.
		/// </summary>
		private async Task<bool> showConfigureProxyDialogAsync()
		{
			bool result = false;
			await InvokeAsync(async () =>
			{
				var dialogResult = await ConfigureWebServiceProxyServerComponentHelper
					.ShowConfigureWebServiceProxyServerComponent(Modal);
				result = dialogResult?.Saved == true;
			});
			return result;
		}

		/// <summary>
		/// Target type for the JSON data of the ResizeWindow message.
		/// </summary>
		private sealed class WindowSize
		{
			public String? Width { get; set; }
			public String? Height { get; set; }
		}

		/// <summary>
		/// Used when the resource check after a skip is cancelled; it closes the modal with a
		/// cancel result instead of Ok.
		/// </summary>
		private async Task HidePopupCancel()
		{
			didOkOrCancel = true;
			await BlazoredModalExtensions.SafeCancelAsync(BlazoredModal);
		}

		/// <summary>
		/// A close that this component did not start is turned into a cancellation.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (didOkOrCancel == false)
				await CancelProcessing();
		}

		/// <summary>
		/// Cancels the work if the modal is still open, then unregisters the bridge. The reference
		/// is disposed only after unregistering, so the script no longer holds it.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (didOkOrCancel == false)
				await CancelProcessing();

			try
			{
				await JSRuntime.InvokeVoidAsync("unregisterCallManualUpdatingMethod");
			}
			catch
			{
				// Kann beim Zerstören rennen.
			}

			_objRef?.Dispose();
			_objRef = null;
		}

		/// <summary>
		/// The templates read the fields each time they render, so every StateHasChanged call shows
		/// the current state, texts and size.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			RenderFragment<IPopupElementInfo> headerTemplate = _ => header =>
			{
				header.AddContent(16, titleCaption);
			};

			RenderFragment<IPopupElementInfo> bodyTemplate = _ => body =>
			{
				body.OpenElement(18, "div");
				body.AddAttribute(19, "class", "manual-updating-dialog-body h-100 w-100");

				if (currentState == StateMachineState.ShowingProgamUpdateAvailableDecision)
				{
					body.OpenElement(20, "div");
					body.AddAttribute(21, "class", "p-4 h-100 overflow-auto");
					body.AddAttribute(22, "data-testid", "zp-program-update-offers");

					if (maintenanceOffer is not null)
					{
						body.OpenElement(23, "section");
						body.AddAttribute(24, "class", "pb-3");
						body.AddAttribute(25, "data-testid", "zp-update-maintenance");
						body.OpenElement(26, "h6");
						body.AddContent(27, "Wartungsupdate ");
						body.AddContent(28, maintenanceOffer.VersionNumber);
						body.CloseElement();
						body.AddMarkupContent(29, "<p>Aktualisieren Sie Ihre installierte Hauptversion.</p>");
						body.OpenElement(30, "button");
						body.AddAttribute(31, "class", "btn btn-primary");
						body.AddAttribute(32, "data-testid", "zp-update-maintenance-install");
						body.AddAttribute(33, "onclick",
							EventCallback.Factory.Create<MouseEventArgs>(this, () => StartUpdating(maintenanceOffer)));
						body.AddContent(34, "Wartungsupdate installieren");
						body.CloseElement();
						body.CloseElement();
					}
					else
					{
						body.AddMarkupContent(35,
							"<p data-testid=\"zp-update-maintenance-current\">Ihre installierte Hauptversion ist aktuell. Es ist kein Wartungsupdate verfügbar.</p>");
					}

					if (majorOffer is not null)
					{
						body.OpenElement(36, "section");
						body.AddAttribute(37, "class", "border-top pt-3");
						body.AddAttribute(38, "data-testid", "zp-update-major");
						body.OpenElement(39, "h6");
						body.AddContent(40, "Neue Hauptversion ");
						body.AddContent(41, majorOffer.VersionNumber);
						body.CloseElement();
						body.AddMarkupContent(42,
							"<p>Für diese Hauptversion benötigen Sie eine passende Lizenz. Ihre bisherige Lizenz gilt möglicherweise nicht für diese Version.</p>");
						body.OpenElement(43, "button");
						body.AddAttribute(44, "class", "btn btn-outline-secondary");
						body.AddAttribute(45, "data-testid", "zp-update-major-install");
						body.AddAttribute(46, "onclick",
							EventCallback.Factory.Create<MouseEventArgs>(this, () => StartUpdating(majorOffer)));
						body.AddContent(47, "Neue Hauptversion installieren");
						body.CloseElement();
						body.CloseElement();
					}

					// The class program-update-details must match the selector in the bridge
					// script's sender check, or messages from this iframe are ignored.
					if (!string.IsNullOrWhiteSpace(updateIFrameInfoUrl))
					{
						body.OpenElement(48, "iframe");
						body.AddAttribute(49, "class", "program-update-details mt-3 w-100 border-0");
						body.AddAttribute(50, "src", updateIFrameInfoUrl);
						body.AddAttribute(51, "title", "Weitere Informationen zum Programm-Update");
						body.CloseElement();
					}

					body.CloseElement();
				}
				else
				{
					body.OpenElement(52, "div");
					body.AddAttribute(53, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100 p-4 text-center");
					body.AddAttribute(54, "data-testid", "zp-manual-updating-status");
					// Shows whether the spinner is active as "true" or "false" in the markup.
					body.AddAttribute(55, "data-spinner-active", useSpinner.ToString().ToLowerInvariant());

					if (useSpinner)
					{
						body.OpenComponent<LoadingSpinner>(56);
						body.AddComponentParameter(57, "AlternativeText", progressText);
						body.CloseComponent();
					}
					else
					{
						body.OpenComponent<Loading>(58);
						body.AddComponentParameter(59, "AlternativeText", progressText);
						body.AddComponentParameter(60, "CssClass", "text-center");
						body.CloseComponent();
					}

					body.CloseElement();
				}

				body.CloseElement();
			};

			RenderFragment<IPopupElementInfo> footerTemplate = _ => footer =>
			{
				// While a cancellation is pending, a disabled button replaces the dismiss button
				// so it cannot be pressed again.
				if (_wantCancel.IsCancellationRequested)
				{
					footer.AddMarkupContent(62, "<button class=\"btn btn-primary\" disabled>" + CancellingProgressText + "</button>");
					return;
				}

				if (!string.IsNullOrEmpty(cancelButtonText))
				{
					footer.OpenElement(63, "button");
					footer.AddAttribute(64, "class", "btn btn-secondary");
					footer.AddAttribute(65, "data-testid", "zp-update-dismiss");
					footer.AddAttribute(66, "onclick",
						EventCallback.Factory.Create<MouseEventArgs>(this, async () => await CancelProcessing()));
					footer.AddContent(67, cancelButtonText);
					footer.CloseElement();
				}
			};

			builder.AddMarkupContent(0, MessageBridgeScript);

			builder.OpenComponent<RalvenorDxPopup>(1);
			builder.AddComponentParameter(2, "AllowResize", false);
			builder.AddComponentParameter(3, "Visible", true);
			builder.AddComponentParameter(4, "ShowHeader", true);
			builder.AddComponentParameter(5, "ShowFooter", true);
			builder.AddComponentParameter(6, "ShowCloseButton", true);
			builder.AddComponentParameter(7, "Width", width);
			builder.AddComponentParameter(8, "Height", height);
			builder.AddComponentParameter(9, "AllowDrag", true);
			builder.AddComponentParameter(10, "Scrollable", false);
			builder.AddComponentParameter(11, "BodyCssClass", "zp-popup-body");
			// Outside clicks do not close the popup, so closing goes only through the close button
			// or the code, both of which OnPopupClosing handles.
			builder.AddComponentParameter(12, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(13, "Closing",
				EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
			builder.AddComponentParameter(14, "Closed",
				EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
			builder.AddComponentParameter(15, "HeaderContentTemplate", headerTemplate);
			builder.AddComponentParameter(17, "BodyContentTemplate", bodyTemplate);
			builder.AddComponentParameter(61, "FooterContentTemplate", footerTemplate);
			builder.CloseComponent();
		}
	}
}
