/*
 * Runs a modal wizard that takes the user from template selection (WelcomePage) through name entry
 * (NamePage) to a background website creation (Processing), and closes the modal with an Ok or
 * Cancel result. Model.CurrentState is the single source of truth, and changeStateMachineTo is the
 * transition point: it refreshes the button flags through updateUi, starts the background run when
 * entering Processing, closes on FinishedSuccess and clears error fields when leaving
 * FinishedError. The creation runs on a pool thread with one shared CancellationTokenSource. The
 * cancel button, the popup closing and disposal all set _isCancelling, cancel the token, wait on
 * _cancelledTcs and then move to UserCancelled, which closes the modal. didOkOrCancel records that
 * the modal was closed, so later paths skip a second close or final-state transition.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.Creation;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Startup;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Websites.UI.Creation.BusinessLogic;
using NorvoFen.Main.Websites.UI.Creation.Content;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

namespace NorvoFen.Main.Websites.UI.Creation;

/// <summary>
/// Assistent, mit dem eine neue Website erstellt wird.
/// </summary>
public sealed partial class WebsiteCreateWizardComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Shown both as the progress text on the processing page and as the disabled cancel button's
	/// label while a cancellation is pending.
	/// </summary>
	private const string CancellingProgressText = "Wird abgebrochen…";

	private const string formId = "WebsiteCreateForm";

	/// <summary>
	/// Soll das Projekt geladen werden?
	/// </summary>
	[Parameter]
	public HighLevelLoadMethod LoadProject
	{
		get;
		set;
	}

	/// <summary>
	/// Used only by coreClose to end the modal with a result, so the component must be hosted
	/// inside a Blazored modal.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal
	{
		get;
		set;
	}

	/// <summary>
	/// Model.
	/// </summary>
	private WebsiteCreateWizardComponentModel Model
	{
		get;
	} = new();

	/// <summary>
	/// Pool of 24 names; getDefaultName picks one at random on the first parameter set.
	/// </summary>
	private static readonly string[] DefaultWebsiteNames =
	{
		"Meine Website",
		"Meine Homepage",
		"Neue Website",
		"Meine eigene Website",
		"Neue Homepage",
		"Meine neue Website",
		"Meine neue Homepage",
		"Eigene Website",
		"Neue Internetseite",
		"Eigener Webauftritt",
		"Mein Webauftritt",
		"Neue Online-Seite",
		"Projekt-Website",
		"Mein Business online",
		"Portfolio-Website",
		"Firmenvorstellung",
		"Meine Leistungen",
		"Unternehmensseite",
		"Dienstleistungsseite",
		"Info-Website",
		"Digitale Visitenkarte",
		"Firmenhomepage",
		"Produktvorstellung",
		"Business-Webseite"
	};

	/// <summary>
	/// Hat die Schaltfläche OK oder Abbrechen gedrückt.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Read once from the main form in OnInitializedAsync and passed to CreateWebsite, so the
	/// background task only receives the numeric handle.
	/// </summary>
	private nint ownerHandle;

	[Inject]
	private MainFormContext Context
	{
		get;
		set;
	}
	/// <summary>
	/// Ensures the random default name is assigned only once, so later parameter updates do not
	/// overwrite a name the user typed.
	/// </summary>
	private bool _everSetDefault;

	#region Bindung
	/// <summary>
	/// Created once over Model in OnParametersSetAsync; while it is still null,
	/// ValidateCurrentStateAsync treats every input as valid.
	/// </summary>
	private EditContext editContext;
	private ValidationMessageStore messageStore;
	#endregion

	#region Wizard-Seiten
	/// <summary>
	/// Page references may be null before they are rendered, so every use below is
	/// null-conditional.
	/// </summary>
	private WebsiteCreateWizardWelcomeComponent welcomePage;
	private WebsiteCreateWizardNameComponent namePage;
	private WebsiteCreateWizardProcessingComponent processingPage;
	private WebsiteCreateWizardFinishedSuccessComponent finishedSuccessPage;
	private WebsiteCreateWizardFinishedErrorComponent finishedErrorPage;
	#endregion

	#region Wizard-Buttons
	/// <summary>
	/// Recomputed on every updateUi call: resetWizardButtons restores the defaults, then the
	/// current state overrides them.
	/// </summary>
	private bool previousButtonVisible;
	private bool nextButtonVisible;
	private bool cancelButtonVisible;
	private bool previousButtonEnabled;
	private bool nextButtonEnabled;
	private bool cancelButtonEnabled;
	private string nextButtonText = "Weiter";
	private string cancelButtonText = "Abbrechen";
	#endregion

	/// <summary>
	/// Reentrancy guard: updateUi can reach WizardCancel and, through it, changeStateMachineTo and
	/// updateUi again; a nested call returns at once.
	/// </summary>
	private bool _insideUpdateUi;
	/// <summary>
	/// Until fillData has run, updateUi does nothing. The call in OnInitializedAsync is therefore a
	/// no-op, because OnParametersSetAsync runs after it.
	/// </summary>
	private bool _dataFilled;

	/// <summary>
	/// True while WizardCancel or OnPopupClosing is running; finishCancelledProcessingAsync checks
	/// it so it does not make its own UserCancelled transition while a closing path is active.
	/// </summary>
	private bool _insideClosingHandler;

	/// <summary>
	/// Keine neue geplante Lizenzwarnung oeffnen, solange das modale Hinweisfenster bereits angezeigt wird.
	/// </summary>
	private bool _isShowingLicenseNotification;

	/// <summary>
	/// Signalisiert, dass der Benutzer das Abbrechen angefordert hat.
	/// Solange das Flag gesetzt ist, dürfen die Hintergrundtasks keine neuen
	/// Fortschrittsmeldungen mehr posten.
	/// </summary>
	private bool _isCancelling;

	/// <summary>
	/// Abbruchsignal für die eigentliche Erstellung.
	/// </summary>
	private readonly CancellationTokenSource _wantCancel = new();
	private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(false);

	/// <summary>
	/// Task, der nach Beendigung der Hintergrundverarbeitung abgeschlossen wird.
	/// </summary>
	private TaskCompletionSource<bool> _cancelledTcs;

	/// <summary>
	/// Prüft, ob der angegebene Zustand der aktuelle ist.
	/// </summary>
	/// <param name="s">State.</param>
	/// <returns></returns>
	private bool IsCurrent(WebsiteCreateWizardComponentStateMachineState s)
	{
		return Model.CurrentState == s;
	}

	/// <summary>
	/// Aktualisiert alle Zustände nicht nur des Strings.
	/// </summary>
	private void resetWizardButtons()
	{
		// Defaults for every state; each case in updateUi changes only what differs.
		previousButtonEnabled = true;
		previousButtonVisible = true;
		nextButtonEnabled = true;
		nextButtonVisible = true;
		nextButtonText = "Weiter";
		cancelButtonEnabled = true;
		cancelButtonVisible = true;
		cancelButtonText = "Abbrechen";
	}

	/// <summary>
	/// Aktualisert alle Zustände nicht nur des Strings.
	/// </summary>
	/// <returns></returns>
	private async Task updateUi()
	{
		if (!_dataFilled)
		{
			return;
		}

		// A nested call returns before touching any flags, so the outer call's values stand.
		if (_insideUpdateUi)
		{
			return;
		}

		_insideUpdateUi = true;

		try
		{
			resetWizardButtons();

			switch (Model.CurrentState)
			{
				case WebsiteCreateWizardComponentStateMachineState.WelcomePage:
					previousButtonVisible = false;
					// Next stays disabled until a template is selected; a welcome page that is not
					// rendered yet counts as having no selection.
					nextButtonEnabled = welcomePage?.HasProjectTemplateSelected ?? false;
					break;
				case WebsiteCreateWizardComponentStateMachineState.NamePage:
					nextButtonText = "Erstellen";
					// Create is enabled when the page validates or the name is non-blank, so the
					// random default name enables it right away. Passing null gives CheckIsValid
					// no message store.
					nextButtonEnabled = (namePage?.CheckIsValid(null) ?? false) || !string.IsNullOrWhiteSpace(Model.NewWebsiteName);
					break;
				case WebsiteCreateWizardComponentStateMachineState.Processing:
					nextButtonVisible = false;
					previousButtonVisible = false;
					cancelButtonVisible = true;
					// Once cancellation is requested, the button is disabled and relabelled, so a
					// second click cannot start another cancel.
					cancelButtonEnabled = !_isCancelling;
					cancelButtonText = _isCancelling ? CancellingProgressText : "Abbrechen";
					break;
				case WebsiteCreateWizardComponentStateMachineState.FinishedSuccess:
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonText = "Schließen";
					break;
				case WebsiteCreateWizardComponentStateMachineState.FinishedError:
					previousButtonVisible = true;
					nextButtonVisible = false;
					cancelButtonVisible = true;
					cancelButtonText = "Abbrechen";
					break;
				case WebsiteCreateWizardComponentStateMachineState.UserCancelled:
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonVisible = false;
					// Reaching UserCancelled closes the modal from here, because WizardCancel goes
					// straight to coreClose in any state other than Processing.
					await WizardCancel();
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

		}
		finally
		{
			// Reset in finally so that an exception in a state handler does not block all later
			// updates.
			_insideUpdateUi = false;
		}
	}

	/// <inheritdoc />
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		ownerHandle = Context.MainForm.Handle;

		await updateUi();
	}

	/// <inheritdoc />
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// Runs before the EditContext is built, so the model already holds the default name when
		// validation is first wired up.
		fillData();

		// Built only once, so the validation handler is attached only once across repeated
		// parameter sets.
		if (editContext is null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}

		await updateUi();
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Called by editContext.Validate(). Only the welcome page validates into the store and writes
	/// its choices back to the model. Any exception is reported and turned into a model-level
	/// message, so Validate() returns false.
	/// </summary>
	private void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();
			welcomePage?.CheckIsValid(messageStore);
			welcomePage?.SaveChanges();
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => Model, ex.Message);
		}
	}

	/// <summary>
	/// Mirrors WizardGotoNext for the two input states; submits in any other state are ignored.
	/// </summary>
	private async Task OnValidSubmit()
	{
		switch (Model.CurrentState)
		{
			case WebsiteCreateWizardComponentStateMachineState.WelcomePage:
				{
					bool proceed = await ValidateCurrentStateAsync();
					if (proceed)
					{
						await changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState.NamePage);
					}

					break;
				}
			case WebsiteCreateWizardComponentStateMachineState.NamePage:
				{
					bool proceed = await ValidateCurrentStateAsync();
					if (proceed)
					{
						await changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState.Processing);
					}

					break;
				}
		}
	}

	/// <summary>
	/// Füllt die Daten, die nur beim ersten Aufruf gesetzt sein dürfen.
	/// </summary>
	private void fillData()
	{
		if (!_everSetDefault)
		{
			_everSetDefault = true;
			Model.NewWebsiteName = getDefaultName();
		}

		if (_dataFilled)
		{
			return;
		}

		_dataFilled = true;
	}

	private static string getDefaultName()
	{
		// Next uses an exclusive upper bound, so with 24 names the index is 0..23 and always
		// valid.
		int x = Random.Shared.Next(0, DefaultWebsiteNames.Length);
		return DefaultWebsiteNames[x];
	}

	/// <inheritdoc />
	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			// Set on the first render, when the page references exist; updateUi then enables Next
			// from the welcome page's selection.
			Model.CurrentState = WebsiteCreateWizardComponentStateMachineState.WelcomePage;
			await updateUi();
		}
	}

	/// <summary>
	/// Assigns the state and re-renders first, so the processing page is visible before the long
	/// run starts.
	/// </summary>
	private async Task changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState newState)
	{
		var oldState = Model.CurrentState;
		Model.CurrentState = newState;
		await updateUi();
		await InvokeAsync(StateHasChanged);

		// Start der Verarbeitung startet den Aufruf.
		if ((newState != oldState) && (newState == WebsiteCreateWizardComponentStateMachineState.Processing))
		{
			// Awaited until the background run ends. On normal completion this includes the nested
			// transition to FinishedSuccess or FinishedError, so the following refresh reflects
			// the final state.
			await startProcessing();
			await updateUi();
			await InvokeAsync(StateHasChanged);
		}

		if ((newState != oldState) && (newState == WebsiteCreateWizardComponentStateMachineState.FinishedSuccess))
		{
			// A successful run closes the modal at once; coreClose sends Ok unless ProcessingError
			// is set.
			await coreClose(newState);
		}

		// Zurücksetzen des Fehlerzustandes
		if ((newState != oldState) && (oldState == WebsiteCreateWizardComponentStateMachineState.FinishedError))
		{
			// Leaving the error page, for example through Previous back to WelcomePage, clears the
			// error data so a new attempt starts without it.
			Model.ProcessingError = false;
			Model.ProcessingErrorException = null;
			Model.ProcessingErrorText = null;
			Model.ProcessingErrorTitle = null;
		}
	}

	/// <summary>
	/// Hier wird die Hintergrundverarbeitung gestartet. Beim Ende der Hintergrundtask gibt es
	/// automatisch den finalen Status.
	/// </summary>
	private async Task startProcessing()
	{
		// The token comes from a source created once per component, so after one cancellation
		// every later token starts already cancelled.
		_isCancelling = false;
		var ct = _wantCancel.Token;
		// RunContinuationsAsynchronously keeps waiters' continuations off the background thread
		// that completes this source in its finally block.
		_cancelledTcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

		try
		{
			// Throws OperationCanceledException if the token was cancelled before the work started
			// or if the work rethrows a cancellation.
			await Task.Run(() => startProcessingInternal(ct), ct);
		}
		catch (OperationCanceledException) when (_wantCancel.IsCancellationRequested)
		{
			// Wird vom anderen Pfad abgearbeitet, sofern dieser nicht mehr wartet.
			await finishCancelledProcessingAsync();
			return;
		}

		// Wenn abgebrochen wurde, wird der finale Zustand beim Abbruch gesetzt. Sonst gelangen
		// wir hier her bei OK. didOkOrCancel gibt Aufschluss darüber, ob es einen "OK"-Black geben soll.
		if (_wantCancel.IsCancellationRequested || didOkOrCancel)
		{
			// After a cancel, or if the modal was already closed, the final states are skipped;
			// finishCancelledProcessingAsync decides whether UserCancelled is still needed.
			await finishCancelledProcessingAsync();
			return;
		}

		// Im Fehlerfall sicherstellen, dass die Exception im Log landet
		// (unabhaengig davon, ob UI-Benachrichtigungen laufen oder nicht).
		if (Model.ProcessingErrorException != null)
		{
			LogAndTraceHelper.LogError(Model.ProcessingErrorException, "Fehler beim Neue-Website-Erstellen.");
		}

		// ProcessingError is set only by the error branch of startProcessingInternal; a cancelled
		// run leaves it false.
		var targetState = Model.ProcessingError
			? WebsiteCreateWizardComponentStateMachineState.FinishedError
			: WebsiteCreateWizardComponentStateMachineState.FinishedSuccess;

		// Marshalled to the renderer's context because the awaited run may resume elsewhere;
		// entering FinishedSuccess also closes the modal.
		await InvokeAsync(async () => { await changeStateMachineTo(targetState); });
	}

	/// <summary>
	/// Setzt nach einem Abbruch den Endzustand, wenn kein Abbruchpfad mehr darauf wartet.
	/// </summary>
	private async Task finishCancelledProcessingAsync()
	{
		// Acts only when the modal is still open, no closing handler is running, a cancel really
		// happened and the state is still Processing; UserCancelled then closes through updateUi.
		if (!didOkOrCancel && !_insideClosingHandler && _wantCancel.IsCancellationRequested
			&& Model.CurrentState == WebsiteCreateWizardComponentStateMachineState.Processing)
		{
			await InvokeAsync(async () => { await changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState.UserCancelled); });
		}
	}

	/// <summary>
	/// Eigentliche Erstellung der Website.
	/// </summary>
	/// <param name="ct">ct</param>
	/// <returns></returns>
	private async Task startProcessingInternal(CancellationToken ct)
	{
		// Ich wechsle in einem Hintergrundthread, dort ist eine neue Culture nicht gesetzt.
		MainHost.Instance.ApplyCulture();

		try
		{
			// Stops before any work if cancellation was requested while the task was being
			// scheduled.
			ct.ThrowIfCancellationRequested();

			// Clears any footer text left over from an earlier run.
			setProgressText(string.Empty);

			var manager = new WebsiteCreateHighLevelManager();
			// A null name is passed as an empty string. The progress callback throws on
			// cancellation, so the next progress report after a cancel ends the run instead of
			// posting more text.
			Model.CreateResult = await manager.CreateWebsite(Model.NewWebsiteName ?? string.Empty, Model.ProjectTemplate, ownerHandle, s =>
			{
				ct.ThrowIfCancellationRequested();
				setProgressText(s.FooterText);
			}, ct);

			// Copies only the outcome value into the result object that coreClose hands back
			// through the modal.
			Model.Result.Result = Model.CreateResult.Result;
		}
		catch (OperationCanceledException) when (ct.IsCancellationRequested)
		{
			// Rethrown so startProcessing's catch sees it and the error branch below is skipped.
			throw;
		}
		catch (Exception ex)
		{
			// Fallback chain for the message shown: GetMessageIntelligent, then Message, then the
			// exception type's full name, then a fixed text.
			LogAndTraceHelper.LogError(ex, "Fehler beim Neue-Website-Erstellen.");
			Model.ProcessingErrorException = ex;
			Model.ProcessingError = true;

			Model.ProcessingErrorText = ex.GetMessageIntelligent();
			if (string.IsNullOrWhiteSpace(Model.ProcessingErrorText))
			{
				Model.ProcessingErrorText = ex.Message;
			}
			if (string.IsNullOrWhiteSpace(Model.ProcessingErrorText))
			{
				Model.ProcessingErrorText = ex.GetType().FullName ?? "Unbekannter Fehler";
			}
		}
		finally
		{
			// Task mit Wartenden beenden.
			_cancelledTcs?.TrySetResult(true);
		}

		await Task.CompletedTask;
	}

	/// <summary>
	/// Setzt den aktuellen Fortschritt.
	/// </summary>
	/// <param name="footerText"></param>
	private void setProgressText(string footerText)
	{
		// Deliberately not awaited, so the background thread never blocks on rendering; text is
		// dropped while processingPage is null.
		InvokeAsync(async () =>
		{
			if (processingPage != null)
			{
				await processingPage.SetFooterTextAsync(footerText);
			}
		});
	}

	/// <summary>
	/// Popup wurde geschlossen.
	/// </summary>
	/// <returns>Task.</returns>
	private async Task OnPopupClosed()
	{
		// Closing the popup another way is treated as Cancel unless coreClose has already run.
		if (!didOkOrCancel)
		{
			await WizardCancel();
		}
	}

	/// <summary>
	/// Zurück zum vorhergehenden Tab.
	/// </summary>
	/// <returns>Task.</returns>
	private async Task WizardGotoPrev()
	{
		// Previous is hidden in Processing, FinishedSuccess and UserCancelled, so those cases
		// throw; from FinishedError it returns to WelcomePage, which clears the error data.
		switch (Model.CurrentState)
		{
			case WebsiteCreateWizardComponentStateMachineState.WelcomePage:
				break;
			case WebsiteCreateWizardComponentStateMachineState.NamePage:
				await changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState.WelcomePage);
				break;
			case WebsiteCreateWizardComponentStateMachineState.Processing:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			case WebsiteCreateWizardComponentStateMachineState.FinishedSuccess:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			case WebsiteCreateWizardComponentStateMachineState.FinishedError:
				await changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState.WelcomePage);
				break;
			case WebsiteCreateWizardComponentStateMachineState.UserCancelled:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// Prüft den Zustand.
	/// </summary>
	/// <returns>true, falls die Eingabe korrekt ist.</returns>
	private async Task<bool> ValidateCurrentStateAsync()
	{
		if (editContext is null)
		{
			return true;
		}

		// Only the two input states are validated; every other state passes.
		if (Model.CurrentState != WebsiteCreateWizardComponentStateMachineState.WelcomePage
			&& Model.CurrentState != WebsiteCreateWizardComponentStateMachineState.NamePage)
		{
			return true;
		}

		// Triggers HandleValidationRequested, which fills messageStore; any message makes the
		// result false.
		var isValid = editContext.Validate();
		if (!isValid)
		{
			// Re-renders so the validation messages appear before a possible license dialog.
			await InvokeAsync(StateHasChanged);

			await showLicenseNotificationIfNeeded();
		}

		return isValid;
	}

	private async Task showLicenseNotificationIfNeeded()
	{
		// Runs only on the welcome page, and never while a notification is already open.
		if (_isShowingLicenseNotification || Model.CurrentState != WebsiteCreateWizardComponentStateMachineState.WelcomePage)
		{
			return;
		}

		// Proceeds only when the welcome page reports a missing license and supplies a value.
		if (welcomePage?.TryGetMissingLicense(out MinimumLayoutLicense? missingLicense) != true || missingLicense is null)
		{
			return;
		}

		// Reset in finally so a failing dialog does not suppress all later notifications.
		_isShowingLicenseNotification = true;
		try
		{
			await LicenseNotifyHelper.NotifyLicenseAsync(
				Modal,
				Swal,
				LicenseNotifyHelper.InfoMode.Design,
				missingLicense.Value);
		}
		finally
		{
			_isShowingLicenseNotification = false;
		}
	}

	/// <summary>
	/// Nächster Tab.
	/// </summary>
	/// <returns>Task.</returns>
	private async Task WizardGotoNext()
	{
		// From FinishedError this restarts at WelcomePage; in UserCancelled the modal is already
		// closing, so Next does nothing.
		switch (Model.CurrentState)
		{
			case WebsiteCreateWizardComponentStateMachineState.WelcomePage:
				{
					bool proceed = await ValidateCurrentStateAsync();
					if (!proceed)
					{
						return;
					}

					await changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState.NamePage);
					break;
				}

			case WebsiteCreateWizardComponentStateMachineState.NamePage:
				{
					bool proceed = await ValidateCurrentStateAsync();
					if (!proceed)
					{
						return;
					}

					await changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState.Processing);

					break;
				}
			case WebsiteCreateWizardComponentStateMachineState.Processing:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			case WebsiteCreateWizardComponentStateMachineState.FinishedSuccess:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
			case WebsiteCreateWizardComponentStateMachineState.FinishedError:
				await changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState.WelcomePage);
				break;
			case WebsiteCreateWizardComponentStateMachineState.UserCancelled:
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// Abbrechen.
	/// </summary>
	/// <returns>Task.</returns>
	private async Task WizardCancel()
	{
		// Makes finishCancelledProcessingAsync stand aside while this method controls the
		// transition and the close.
		_insideClosingHandler = true;

		try
		{
			// Outside Processing nothing runs in the background, so the modal closes at once.
			// coreClose returns Ok only for FinishedSuccess without an error.
			if (Model.CurrentState != WebsiteCreateWizardComponentStateMachineState.Processing)
			{
				await coreClose(Model.CurrentState);
				return;
			}

			// Wenn wir aktuell in der Verarbeitung sind und doch abgebrochen werden soll,
			// dann wird dort auch nur auf _waitUntilCancelledHandle gewartet. Alle Hintergrundprozesse, die gerade versuchen
			// abzubrechen werden mit dieser Aktion auch beendet.
			switch (Model.CurrentState)
			{
				case WebsiteCreateWizardComponentStateMachineState.WelcomePage:
					_waitUntilCancelledHandle.Set();
					goto case WebsiteCreateWizardComponentStateMachineState.Processing;
				case WebsiteCreateWizardComponentStateMachineState.NamePage:
					_waitUntilCancelledHandle.Set();
					goto case WebsiteCreateWizardComponentStateMachineState.Processing;
				case WebsiteCreateWizardComponentStateMachineState.FinishedSuccess:
					_waitUntilCancelledHandle.Set();
					goto case WebsiteCreateWizardComponentStateMachineState.Processing;
				case WebsiteCreateWizardComponentStateMachineState.FinishedError:
					_waitUntilCancelledHandle.Set();
					goto case WebsiteCreateWizardComponentStateMachineState.Processing;
				case WebsiteCreateWizardComponentStateMachineState.UserCancelled:
					_waitUntilCancelledHandle.Set();
					goto case WebsiteCreateWizardComponentStateMachineState.Processing;

				case WebsiteCreateWizardComponentStateMachineState.Processing:
					// Cancels the token and disables the button, then waits for the background run
					// to signal _cancelledTcs or for the helper's timeout.
					await showCancellationRequestedAsync();
					// The run may have finished and moved to a final state before the token was
					// cancelled; in that case there is nothing to wait for.
					if (Model.CurrentState == WebsiteCreateWizardComponentStateMachineState.Processing)
					{
						await BlazorWizardCancelCompletionHelper.WaitForCompletionOrTimeoutAsync(
							_cancelledTcs,
							owner: nameof(WebsiteCreateWizardComponent));
					}

					// Captured before the switch to UserCancelled so the close result reflects
					// what the run reached; a run still in Processing gives Cancel.
					WebsiteCreateWizardComponentStateMachineState prevState = Model.CurrentState;
					if (Model.CurrentState != WebsiteCreateWizardComponentStateMachineState.UserCancelled)
					{
						// Zustand als Fehler ansehen, denn der Benutzer hat ja abgebrochen.
						await changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState.UserCancelled);
						await InvokeAsync(StateHasChanged);
					}

					await coreClose(prevState);

					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
		finally
		{
			_insideClosingHandler = false;
		}
	}

	/// <summary>
	/// Popup jetzt wirklich schließen.
	/// </summary>
	/// <param name="state">Zustand.</param>
	/// <returns>Task.</returns>
	private async Task coreClose(WebsiteCreateWizardComponentStateMachineState state)
	{
		// Set before closing, so OnPopupClosed, DisposeAsync and finishCancelledProcessingAsync
		// skip their own close or transition.
		didOkOrCancel = true;

		try
		{
			// Example: coreClose(FinishedSuccess) with ProcessingError false gives
			// Ok(Model.Result); coreClose(Processing) or any error gives Cancel(Model.Result).
			await BlazoredModal.CloseAsync(state != WebsiteCreateWizardComponentStateMachineState.FinishedSuccess || Model.ProcessingError ? ModalResult.Cancel(Model.Result) : ModalResult.Ok(Model.Result));
		}
		catch (Exception ex)
		{
			// Failures are only logged, so a broken modal cannot stop the closing paths that call
			// this.
			LogAndTraceHelper.LogError(ex, "Fehler beim Schließen des Modals. Kann beim Hard-Reload der gesamten HTML-Seite passieren.");
		}
	}

	/// <summary>
	/// Wir wurden aufgefordert zum nächsten Schritt zu gehen.
	/// </summary>
	/// <returns></returns>
	private async Task OnWantGotoNext()
	{
		// Refreshes the flags first, so nextButtonEnabled reflects the page's current data before
		// advancing.
		await updateUi();
		if (nextButtonEnabled)
		{
			await WizardGotoNext();
		}
	}

	/// <summary>
	/// Wir wollen das UI aktualisiert haben.
	/// </summary>
	/// <returns></returns>
	private async Task OnNeedUpdateUi()
	{
		await updateUi();
	}

	/// <summary>
	/// Prüft, ob wir keine Hintergrundverarbeitung anhalten können.
	/// </summary>
	/// <returns></returns>
	private async Task checkStopActivationBackgroundWorker()
	{
		// Only a running creation needs stopping; in any other state closing is left alone.
		if (Model.CurrentState != WebsiteCreateWizardComponentStateMachineState.Processing)
		{
			return;
		}

		// Wir stoppen die Hintergrundverarbeitung und hoffen ... dass sie wirklich sofort das Ende einleitet.
		await showCancellationRequestedAsync();
		// On timeout the wizard stays in Processing with the cancel button disabled. On completion
		// it moves to UserCancelled, which closes the modal through updateUi.
		bool completed = await BlazorWizardCancelCompletionHelper.WaitForCompletionOrTimeoutAsync(
			_cancelledTcs,
			owner: nameof(WebsiteCreateWizardComponent));

		if (completed)
		{
			// Wir gehen in den Zustand UserCancelled
			await InvokeAsync(async () => { await changeStateMachineTo(WebsiteCreateWizardComponentStateMachineState.UserCancelled); });
		}
	}

	private async Task showCancellationRequestedAsync()
	{
		// Set before anything is rendered, so the updateUi below shows the disabled cancel button
		// and the background stops posting progress.
		_isCancelling = true;
		if (processingPage is not null)
		{
			await processingPage.SetProgressTextAsync(CancellingProgressText);
		}

		// The progress callback in startProcessingInternal throws on its next call once the token
		// is cancelled.
		await _wantCancel.CancelAsync();

		await InvokeAsync(async () =>
		{
			await updateUi();
			StateHasChanged();
		});
	}

	/// <summary>
	/// OnPopupClosing event handler.
	/// </summary>
	/// <param name="e">Closing event args.</param>
	/// <returns>Task.</returns>
	private async Task OnPopupClosing(PopupClosingEventArgs e)
	{
		LogAndTraceHelper.LogInfo("WebsiteCreateWizardComponent.OnPopupClosing");

		_insideClosingHandler = true;
		try
		{
			// BUG - KEIN Abbruch bei PopupCloseReason.Close & weiter Processing möglich
			if (e.CloseReason != PopupCloseReason.None && Model.CurrentState == WebsiteCreateWizardComponentStateMachineState.Processing)
			{
				// Keeps the popup open while creation runs. The cancel-and-wait runs detached, and
				// _insideClosingHandler is reset before it runs, so it does not block
				// finishCancelledProcessingAsync.
				e.Cancel = true;
				BlazorFireAndForgetTaskRunner.Run($"{nameof(WebsiteCreateWizardComponent)}.{nameof(checkStopActivationBackgroundWorker)}", _ =>
				{
					return checkStopActivationBackgroundWorker();
				});
			}
		}
		finally
		{
			_insideClosingHandler = false;
		}
	}

	/// <inheritdoc />
	public async ValueTask DisposeAsync()
	{
		// Completes the source so any wait in a cancel path ends instead of hanging after
		// disposal.
		if (_cancelledTcs != null)
		{
			_cancelledTcs.TrySetResult(true);
			_cancelledTcs = null;
		}

		if (!didOkOrCancel)
		{
			// A wizard disposed without an explicit close still ends the modal, as Cancel.
			await coreClose(WebsiteCreateWizardComponentStateMachineState.UserCancelled);
		}
	}
}
