/*
 * Runs a modal wizard that takes an e-mail address, asks for confirmation if the shop was enabled
 * before, then fills the shop on a thread-pool thread and shows a success or error page.
 * Model.CurrentState drives everything: changeStateMachineTo sets it, updateUi turns it into
 * footer button flags, and buildPage picks the child page from it. Entering Processing runs
 * startProcessing inline, which then moves the state on to UserCancelled, FinishedError or
 * FinishedSuccess. Cancelling during processing goes through WizardCancel, which cancels a token,
 * and coreClose closes the modal at most once, with Ok only for a successful activation.
 */
#nullable enable
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Blazor;
using Blazored.Modal;
using Blazored.Modal.Services;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Properties;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shop.Filling;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.Shop.UI.Filling.Content;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

namespace NorvoFen.Main.Shop.UI.Filling;

/// <summary>
/// Blazor-Dialog zum Einrichten und Befüllen eines Shops.
/// </summary>
public sealed class ShopActivateAndFillWizardComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Shown as the disabled cancel button's text and as the progress page's text once cancellation
	/// is confirmed.
	/// </summary>
	private const string CancellingProgressText = "Wird abgebrochen…";

	/// <summary>
	/// Guards coreClose so the modal closes at most once, whether the close comes from a button,
	/// the UserCancelled state, OnPopupClosed or DisposeAsync.
	/// </summary>
	private bool didOkOrCancel;
	/// <summary>
	/// Re-entrancy guard, because updateUi can await coreClose in the UserCancelled case and the
	/// button logic must not run again during that await.
	/// </summary>
	private bool _insideUpdateUi;
	/// <summary>
	/// Stops a second WizardCancel from opening another confirmation box while the first one is
	/// still awaiting.
	/// </summary>
	private bool _insideClosingHandler;
	/// <summary>
	/// Set once by fillData. Until then updateUi returns at once, so the call in OnInitializedAsync
	/// does nothing because Blazor runs OnParametersSetAsync after it.
	/// </summary>
	private bool _dataFilled;
	/// <summary>
	/// True once the user confirmed cancelling or the background run ended with
	/// OperationCanceledException. It disables the cancel button and makes doHandleAfterProcessing
	/// choose UserCancelled.
	/// </summary>
	private bool _closeOnCancel;
	private EditContext? editContext;
	private ValidationMessageStore? messageStore;
	/// <summary>
	/// Replaced for each run in startProcessing, and cancelled by WizardCancel and DisposeAsync.
	/// </summary>
	private CancellationTokenSource? _processingCts;
	/// <summary>
	/// Completed when each run ends and on dispose. RunContinuationsAsynchronously keeps awaiting
	/// continuations from running inline inside TrySetResult.
	/// </summary>
	private TaskCompletionSource<bool>? _processingFinishedTcs;
	/// <summary>
	/// Set by the reference capture in buildPage. It stays null until the welcome page has
	/// rendered, and in that case updateUi disables Next.
	/// </summary>
	private ShopActivateAndFillWizardWelcomeComponent? welcomePage;
	private ShopActivateAndFillWizardProgressComponent? progressPage;
	private bool previousButtonVisible;
	private bool nextButtonVisible;
	private bool cancelButtonVisible;
	private bool previousButtonEnabled;
	private bool nextButtonEnabled;
	private bool cancelButtonEnabled;

	private const string formId = "ShopActivateAndFillForm";



	#region Injection properties

	/// <summary>
	/// Supplied by the Blazored modal host. coreClose uses it to close the dialog with a result.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Inject]
	private IModalService Modal { get; set; } = null!;

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Shared with every child page, which reads and writes it directly. It holds the state, the
	/// e-mail, the results and the error details.
	/// </summary>
	private ShopActivateAndFillWizardComponentModel Model { get; } = new();
	private string nextButtonText = "Weiter";
	private string cancelButtonText = "Abbrechen";

	#endregion



	/// <summary>
	/// Baseline for each updateUi pass: all buttons visible and enabled with default texts, and
	/// each state case then turns off what it does not need.
	/// </summary>
	private void resetWizardButtons()
	{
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
	/// Only recomputes the button fields and does not render, so callers follow it with
	/// StateHasChanged. In the UserCancelled state it also closes the dialog.
	/// </summary>
	private async Task updateUi()
	{
		if (!_dataFilled)
			return;

		if (_insideUpdateUi)
			return;

		_insideUpdateUi = true;

		try
		{
			resetWizardButtons();

			switch (Model.CurrentState)
			{

				case ShopActivateAndFillWizardComponentStateMachineState.WelcomePage:
					previousButtonVisible = false;
					nextButtonText = "Start";
					// CheckIsValid(null) checks validity without writing messages. Next stays
					// disabled while the welcome page has not yet been captured.
					nextButtonEnabled = welcomePage?.CheckIsValid(null) ?? false;
					break;

				case ShopActivateAndFillWizardComponentStateMachineState.Processing:
					previousButtonVisible = false;
					nextButtonVisible = false;
					// After a confirmed cancel the button stays visible but disabled and shows the
					// cancelling text until the background run ends.
					cancelButtonEnabled = !_closeOnCancel;
					cancelButtonText = _closeOnCancel
						? CancellingProgressText
						: "Abbrechen";
					break;

				// Previous stays visible to go back to the welcome page, Next is disabled, and
				// Cancel closes the dialog.
				case ShopActivateAndFillWizardComponentStateMachineState.FinishedError:
					nextButtonEnabled = false;
					break;

				case ShopActivateAndFillWizardComponentStateMachineState.FinishedSuccess:
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonText = NorvoFen.Main.Properties.Resources.SR_WebProjectCreateWizardForm_Close;
					break;

				case ShopActivateAndFillWizardComponentStateMachineState.UserCancelled:
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonVisible = false;
					// Reached through doHandleAfterProcessing after a cancelled run. coreClose
					// gives a Cancel result here because the state is not FinishedSuccess.
					await coreClose(Model.CurrentState);
					break;

				default:
					// Any new enum value needs a case here and in WizardGotoPrev, WizardGotoNext
					// and buildPage.
					throw new ArgumentOutOfRangeException();
			}
		}
		finally
		{
			_insideUpdateUi = false;
		}
	}



	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		await updateUi();
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// Runs on every parameter update but takes effect only once because of _dataFilled.
		fillData();

		// The EditContext is created once and kept, so the handler is not attached twice and
		// validation state survives parameter updates.
		if (editContext is null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}

		await updateUi();
		await InvokeAsync(StateHasChanged);
	}

	private void fillData()
	{
		if (_dataFilled)
			return;

		_dataFilled = true;

		Model.EMailAddress = PersistanceHelper.RestoreValue("shop-activate-email", Model.EMailAddress)?.ToString()?.Trim()
			?? string.Empty;

		if (!StringHelper.IsValidEMailAddress(Model.EMailAddress.Trim()))
			Model.EMailAddress = string.Empty;
	}

	/// <summary>
	/// Called by editContext.Validate(). The welcome page writes its messages into the store. An
	/// exception is reported and attached to the e-mail field, so Validate returns false instead of
	/// throwing.
	/// </summary>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();
			welcomePage?.CheckIsValid(messageStore);
		}
		catch (Exception exception)
		{
			MainHost.Instance.NotifyAboutException(exception);
			messageStore?.Add(() => Model.EMailAddress, exception.Message);
		}
	}

	/// <summary>
	/// Only the welcome page is validated, and other states or a missing context count as valid.
	/// After a failure the component re-renders so the ValidationSummary shows the messages.
	/// </summary>
	private async Task<bool> ValidateCurrentStateAsync()
	{
		if (editContext is null)
			return true;

		if (Model.CurrentState != ShopActivateAndFillWizardComponentStateMachineState.WelcomePage)
			return true;

		bool isValid = editContext.Validate();

		if (!isValid)
			await InvokeAsync(StateHasChanged);

		return isValid;
	}

	private async Task OnNeedUpdateUi()
	{
		await updateUi();
		await InvokeAsync(StateHasChanged);
	}



	/// <summary>
	/// Leaving FinishedError clears the old error, so a retry from the welcome page starts clean.
	/// </summary>
	private async Task changeStateMachineTo(ShopActivateAndFillWizardComponentStateMachineState newState)
	{
		ShopActivateAndFillWizardComponentStateMachineState oldState = Model.CurrentState;
		Model.CurrentState = newState;

		if (oldState == ShopActivateAndFillWizardComponentStateMachineState.FinishedError &&
			newState != ShopActivateAndFillWizardComponentStateMachineState.FinishedError)
			clearProcessingError();

		await updateUi();
		await InvokeAsync(StateHasChanged);

		// The whole filling run is awaited here. A nested call from doHandleAfterProcessing moves
		// the state to its final value, so the updateUi that follows reflects that final state.
		// While the run is awaited, the dispatcher can still handle clicks such as Cancel.
		if (newState != oldState &&
			newState == ShopActivateAndFillWizardComponentStateMachineState.Processing)
		{
			await startProcessing();
			await updateUi();
			await InvokeAsync(StateHasChanged);
		}
	}

	/// <summary>
	/// Resets the results of any earlier run before starting a new one.
	/// </summary>
	private async Task startProcessing()
	{
		_closeOnCancel = false;
		Model.Result.Activated = false;
		Model.FillingResult = null;

		// Each run gets a fresh token, so a cancellation from an earlier run does not carry over.
		_processingCts?.Dispose();
		_processingCts = new CancellationTokenSource();
		_processingFinishedTcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

		CancellationToken ct = _processingCts.Token;

		try
		{
			// If the token is already cancelled, Task.Run does not start the delegate. Both that
			// case and a cancellation thrown inside the delegate surface here as
			// OperationCanceledException.
			await Task.Run(() => startProcessingInternal(ct), ct);
		}
		catch (OperationCanceledException)
		{
			// This flag makes doHandleAfterProcessing go to UserCancelled.
			_closeOnCancel = true;
		}
		finally
		{
			_processingFinishedTcs.TrySetResult(true);
		}

		// Runs after the finally block, so the completion source is already set before the state
		// changes.
		await doHandleAfterProcessing(ct);
	}

	private void startProcessingInternal(CancellationToken ct)
	{
		MainHost.Instance.ApplyCulture();

		try
		{
			// The token is checked before and after Fill and is also passed into Fill as a
			// cancelable. A cancel that arrives after Fill returns throws at the second check, so
			// the result is never stored in Model.
			ct.ThrowIfCancellationRequested();

			ShopFillingInformation fillingInformation = new()
			{
				Context = MainHost.Instance.ShopContext,
				EMail = Model.EMailAddress.Trim(),
				Cancelable = CancelHelper.ToCancelable(ct)
			};

			ShopFillingResult result = ShopFillingController.Fill(fillingInformation);

			ct.ThrowIfCancellationRequested();

			Model.FillingResult = result;
			Model.Result.Activated = true;
			string successMessage = result.Message;

			if (string.IsNullOrWhiteSpace(successMessage))
				successMessage = "Shop erfolgreich eingerichtet";

			Model.SuccessMessage = successMessage;
		}
		catch (OperationCanceledException)
		{
			// Rethrown so that startProcessing sees the cancellation. Otherwise the general catch
			// below would record it as a processing error.
			throw;
		}
		catch (Exception exception)
		{
			// Errors become Model state rather than exceptions, and doHandleAfterProcessing picks
			// FinishedError from ProcessingError.
			LogAndTraceHelper.LogError(exception, "Fehler beim Einrichten des Shops.");

			Model.ProcessingError = true;
			Model.ProcessingErrorException = exception;
			// Fallback chain for the shown text: the intelligent message, then Message, then the
			// type's full name, then a fixed text. For example, if both message texts are blank
			// for an InvalidOperationException, the text becomes
			// "System.InvalidOperationException".
			Model.ProcessingErrorText = exception.GetMessageIntelligent();
			Model.ProcessingErrorDetails = exception.ToString();

			if (string.IsNullOrWhiteSpace(Model.ProcessingErrorText))
				Model.ProcessingErrorText = exception.Message;

			if (string.IsNullOrWhiteSpace(Model.ProcessingErrorText))
				Model.ProcessingErrorText = exception.GetType().FullName ?? "Unbekannter Fehler";
		}
	}

	/// <summary>
	/// DisposeAsync cancels the token without setting _closeOnCancel, so the token is checked as
	/// well. A cancelled run goes to UserCancelled even if a result was already stored.
	/// </summary>
	private async Task doHandleAfterProcessing(CancellationToken ct)
	{
		if (_closeOnCancel || ct.IsCancellationRequested)
		{
			await changeStateMachineTo(ShopActivateAndFillWizardComponentStateMachineState.UserCancelled);
			return;
		}

		await changeStateMachineTo(
			Model.ProcessingError
				? ShopActivateAndFillWizardComponentStateMachineState.FinishedError
				: ShopActivateAndFillWizardComponentStateMachineState.FinishedSuccess);
	}

	/// <summary>
	/// From a finished state, Previous goes back to the welcome page, and on the welcome page it
	/// does nothing. Processing and UserCancelled throw because the button is hidden in those
	/// states.
	/// </summary>
	private async Task WizardGotoPrev()
	{
		switch (Model.CurrentState)
		{
			case ShopActivateAndFillWizardComponentStateMachineState.Processing:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");

			case ShopActivateAndFillWizardComponentStateMachineState.WelcomePage:
				break;

			case ShopActivateAndFillWizardComponentStateMachineState.FinishedError:
				await changeStateMachineTo(ShopActivateAndFillWizardComponentStateMachineState.WelcomePage);
				break;

			case ShopActivateAndFillWizardComponentStateMachineState.FinishedSuccess:
				await changeStateMachineTo(ShopActivateAndFillWizardComponentStateMachineState.WelcomePage);
				break;

			case ShopActivateAndFillWizardComponentStateMachineState.UserCancelled:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");

			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// On the welcome page, Next validates, asks for confirmation, saves the e-mail and then awaits
	/// the whole processing run. On the success page it closes the dialog.
	/// </summary>
	private async Task WizardGotoNext()
	{
		switch (Model.CurrentState)
		{
			case ShopActivateAndFillWizardComponentStateMachineState.WelcomePage:
				{
					bool isValid = await ValidateCurrentStateAsync();

					if (!isValid)
						return;

					bool doIt = await confirmCanStart();

					if (!doIt)
						return;

					// Saved only after confirmation, so fillData offers this address next time.
					PersistanceHelper.SaveValue("shop-activate-email", Model.EMailAddress.Trim());

					await changeStateMachineTo(ShopActivateAndFillWizardComponentStateMachineState.Processing);
				}
				break;

			case ShopActivateAndFillWizardComponentStateMachineState.Processing:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

			case ShopActivateAndFillWizardComponentStateMachineState.FinishedError:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

			case ShopActivateAndFillWizardComponentStateMachineState.FinishedSuccess:
				await coreClose(Model.CurrentState);
				break;

			case ShopActivateAndFillWizardComponentStateMachineState.UserCancelled:
				break;

			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// The confirmation appears only if the shop was ever enabled, and a first activation starts
	/// directly. The No button is the default.
	/// </summary>
	private async Task<bool> confirmCanStart()
	{
		ShopSettingsController controller = new(MainHost.Instance.ShopContext);

		if (!controller.WasEverEnabled)
			return true;

		MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, new MessageBoxComponentInformation
		{
			Text = "Der Shop ist bereits einmal aktiviert worden\r\n\r\nWenn Sie ihn jetzt erneut aktivieren, werden die vorherigen Shop-Daten überschrieben.\r\n\r\nMöchten Sie den Shop wirklich aktivieren?",
			Caption = RuntimeBaseConfiguration.ApplicationTitle,
			Buttons = MessageBoxButtons.YesNo,
			Icon = MessageBoxIcon.Question,
			DefaultButton = MessageBoxDefaultButton.Button2
		}
		.SetButtonText(DialogResult.Yes, "Shop aktivieren")
		.SetButtonText(DialogResult.No, NorvoFen.Main.Properties.Resources.SR_Cancel));

		// Any answer other than Yes counts as declining.
		return result.Result == DialogResult.Yes;
	}



	/// <summary>
	/// Outside Processing this closes at once. During processing it asks for confirmation, shows
	/// the cancelling state and then cancels the token. The dialog closes later, when the run ends
	/// and the state becomes UserCancelled.
	/// </summary>
	private async Task WizardCancel()
	{
		if (_insideClosingHandler)
			return;

		_insideClosingHandler = true;

		try
		{
			if (Model.CurrentState != ShopActivateAndFillWizardComponentStateMachineState.Processing)
			{
				await coreClose(Model.CurrentState);
				return;
			}

			if (_closeOnCancel)
				return;

			MessageBoxComponentResult result = await MessageBoxComponentHelper.ShowMessageBox(Modal, Swal, new MessageBoxComponentInformation
			{
				Text = NorvoFen.Main.Properties.Resources.ConfirmCancel,
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.YesNo,
				Icon = MessageBoxIcon.Question,
				DefaultButton = MessageBoxDefaultButton.Button2
			});

			if (result.Result != DialogResult.Yes)
				return;

			_closeOnCancel = true;

			await showCancellationRequestedAsync();
			await updateUi();
			await InvokeAsync(StateHasChanged);

			// The cancelling state is rendered before the token is cancelled, so the user sees
			// feedback while the run winds down.
			if (_processingCts is not null)
				await _processingCts.CancelAsync();
		}
		finally
		{
			_insideClosingHandler = false;
		}
	}

	private async Task showCancellationRequestedAsync()
	{
		_closeOnCancel = true;

		// Stays null if the progress page was never rendered, and then only the flag changes.
		if (progressPage is not null)
			await progressPage.SetProgressTextAsync(CancellingProgressText);
	}

	/// <summary>
	/// Gives an Ok result only for FinishedSuccess with Activated set and no error, and every other
	/// case gives Cancel. Both carry Model.Result. For example, UserCancelled after a completed
	/// Fill gives Cancel with Activated true.
	/// </summary>
	private async Task coreClose(ShopActivateAndFillWizardComponentStateMachineState state)
	{
		if (didOkOrCancel)
			return;

		didOkOrCancel = true;

		await BlazoredModal.CloseAsync(
			state == ShopActivateAndFillWizardComponentStateMachineState.FinishedSuccess &&
			Model.Result.Activated &&
			!Model.ProcessingError
				? ModalResult.Ok(Model.Result)
				: ModalResult.Cancel(Model.Result));
	}

	/// <summary>
	/// Recomputes the flags first so that the check uses the current validity, and proceeds only
	/// when Next would be enabled.
	/// </summary>
	private async Task OnWantGotoNext()
	{
		await updateUi();

		if (nextButtonEnabled)
			await WizardGotoNext();
	}

	/// <summary>
	/// During processing, a close with any reason other than None is vetoed. WizardCancel is
	/// started fire-and-forget through InvokeAsync so this handler returns at once. In other states
	/// the close goes ahead and OnPopupClosed handles it.
	/// </summary>
	private async Task OnPopupClosing(PopupClosingEventArgs e)
	{
		LogAndTraceHelper.LogInfo($"{nameof(ShopActivateAndFillWizardComponent)}.{nameof(OnPopupClosing)}");

		if (e.CloseReason != PopupCloseReason.None &&
			Model.CurrentState == ShopActivateAndFillWizardComponentStateMachineState.Processing)
		{
			e.Cancel = true;

			BlazorFireAndForgetTaskRunner.Run(
				$"{nameof(ShopActivateAndFillWizardComponent)}.{nameof(WizardCancel)}",
				async _ => await InvokeAsync(WizardCancel));
		}

		await Task.CompletedTask;
	}

	/// <summary>
	/// A close that did not pass through coreClose takes the cancel path, which outside Processing
	/// closes the modal with a Cancel result.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
			await WizardCancel();
	}

	private void clearProcessingError()
	{
		Model.ProcessingError = false;
		Model.ProcessingErrorException = null;
		Model.ProcessingErrorText = null;
		Model.ProcessingErrorTitle = null;
		Model.ProcessingErrorDetails = null;
	}

	/// <summary>
	/// Cancels any running job, completes the completion source and closes the modal with Cancel if
	/// it is still open.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (_processingCts is not null)
		{
			await _processingCts.CancelAsync();
			_processingCts.Dispose();
			_processingCts = null;
		}

		_processingFinishedTcs?.TrySetResult(true);

		if (!didOkOrCancel)
			await coreClose(ShopActivateAndFillWizardComponentStateMachineState.UserCancelled);
	}



	/// <summary>
	/// Builds the popup by hand. The close button is hidden during processing, and clicking outside
	/// does not close the popup.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton",
			Model.CurrentState != ShopActivateAndFillWizardComponentStateMachineState.Processing);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(16, "Closing",
			EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
		builder.AddComponentParameter(17, "Closed",
			EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddComponentParameter(18, "HeaderContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => header => header.AddMarkupContent(0, "Shop einrichten")));
		// The body and footer are built from the fields at render time, so calling StateHasChanged
		// after updateUi refreshes the page and the buttons.
		builder.AddComponentParameter(19, "BodyContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => buildBody));
		builder.AddComponentParameter(20, "FooterContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => buildFooter));
		builder.CloseComponent();
	}

	private void buildBody(RenderTreeBuilder builder)
	{
		builder.OpenComponent<ShopLimitedInfoBar>(0);
		builder.AddComponentParameter(1, "ChildContent", (RenderFragment)buildForm);
		builder.CloseComponent();
	}

	private void buildForm(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "h-100 p-4");
		builder.AddAttribute(2, "data-testid", "zp-dialog-shop-activate");

		builder.OpenComponent<EditForm>(3);
		builder.AddComponentParameter(4, "id", formId);
		builder.AddComponentParameter(5, "EditContext", editContext);
		builder.AddComponentParameter(6, "class", "h-100");
		builder.AddComponentParameter(7, "data-testid", "zp-dialog-shop-activate-form");
		builder.AddComponentParameter(8, "ChildContent", (RenderFragment<EditContext>)(_ => buildPage));
		builder.CloseComponent();

		builder.CloseElement();
	}

	/// <summary>
	/// ValidationSummary shows what HandleValidationRequested wrote. The page is chosen by state,
	/// and UserCancelled renders nothing while the modal closes. The reference captures keep
	/// welcomePage and progressPage pointing at the latest instances.
	/// </summary>
	private void buildPage(RenderTreeBuilder builder)
	{
		builder.OpenComponent<ValidationSummary>(0);
		builder.CloseComponent();

		switch (Model.CurrentState)
		{
			case ShopActivateAndFillWizardComponentStateMachineState.WelcomePage:
				builder.OpenComponent<ShopActivateAndFillWizardWelcomeComponent>(1);
				builder.AddComponentParameter(2, "Model", Model);
				builder.AddComponentParameter(3, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				builder.AddComponentParameter(4, "WantGotoNext", EventCallback.Factory.Create(this, OnWantGotoNext));
				builder.AddComponentReferenceCapture(5,
					value => welcomePage = (ShopActivateAndFillWizardWelcomeComponent)value);
				builder.CloseComponent();
				break;

			case ShopActivateAndFillWizardComponentStateMachineState.Processing:
				builder.OpenComponent<ShopActivateAndFillWizardProgressComponent>(6);
				builder.AddComponentParameter(7, "Model", Model);
				builder.AddComponentParameter(8, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
				builder.AddComponentReferenceCapture(9,
					value => progressPage = (ShopActivateAndFillWizardProgressComponent)value);
				builder.CloseComponent();
				break;

			case ShopActivateAndFillWizardComponentStateMachineState.FinishedSuccess:
				builder.OpenComponent<ShopActivateAndFillWizardSuccessComponent>(10);
				builder.AddComponentParameter(11, "Model", Model);
				builder.CloseComponent();
				break;

			case ShopActivateAndFillWizardComponentStateMachineState.FinishedError:
				builder.OpenComponent<ShopActivateAndFillWizardErrorComponent>(12);
				builder.AddComponentParameter(13, "Model", Model);
				builder.CloseComponent();
				break;

			case ShopActivateAndFillWizardComponentStateMachineState.UserCancelled:
				break;

			default:
				throw new Exception($"Unknown wizard state: '{Model.CurrentState}'.");
		}
	}

	/// <summary>
	/// The buttons render in a fixed order, Previous, Next, Cancel. Each button is left out when
	/// hidden and disabled from the flags that updateUi set.
	/// </summary>
	private void buildFooter(RenderTreeBuilder builder)
	{
		if (previousButtonVisible)
		{
			builder.OpenElement(0, "button");
			builder.AddAttribute(1, "type", "button");
			builder.AddAttribute(2, "class", "btn btn-primary zp-btn-wizard");
			builder.AddAttribute(3, "disabled", !previousButtonEnabled);
			builder.AddAttribute(4, "data-testid", "zp-dialog-shop-activate-previous");
			builder.AddAttribute(5, "onclick",
				EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, WizardGotoPrev));
			builder.AddMarkupContent(6, "<i class=\"bi bi-chevron-left\"></i> Zurück");
			builder.CloseElement();
		}

		if (nextButtonVisible)
		{
			builder.OpenElement(7, "button");
			builder.AddAttribute(8, "type", "button");
			builder.AddAttribute(9, "class", "btn btn-primary zp-btn-wizard");
			builder.AddAttribute(10, "disabled", !nextButtonEnabled);
			builder.AddAttribute(11, "data-testid", "zp-dialog-shop-activate-next");
			builder.AddAttribute(12, "onclick",
				EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, WizardGotoNext));
			builder.AddContent(13, nextButtonText);
			builder.AddMarkupContent(14, " <i class=\"bi bi-chevron-right\"></i>");
			builder.CloseElement();
		}

		if (cancelButtonVisible)
		{
			builder.OpenElement(15, "button");
			builder.AddAttribute(16, "type", "button");
			builder.AddAttribute(17, "class", "btn btn-secondary");
			builder.AddAttribute(18, "disabled", !cancelButtonEnabled);
			builder.AddAttribute(19, "data-testid", "zp-dialog-shop-activate-cancel");
			builder.AddAttribute(20, "onclick",
				EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, WizardCancel));
			builder.AddContent(21, cancelButtonText);
			builder.CloseElement();
		}
	}
}
