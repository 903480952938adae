/*
 * Runs a modal wizard that imports a website into a project. A state machine held in
 * Model.CurrentState moves from the welcome page through Processing to a success, error or
 * user-cancelled end, and updateUi rebuilds the footer buttons' text, visibility and enabled flags
 * for each state. Submitting the form on the welcome page enters Processing, which runs the import
 * on a thread-pool task while a one-second timer pushes elapsed time and stage text to the
 * processing page. One CancellationTokenSource carries cancellation into the import, and a
 * TaskCompletionSource lets cancel handlers wait for the worker to end. Exits go through
 * coreClose, which closes the Blazored modal with an Ok or Cancel result carrying Model.Result.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.Import;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Websites.UI.Importing.BusinessLogic;
using NorvoFen.Main.Websites.UI.Importing.Content;

namespace NorvoFen.Main.Websites.UI.Importing
{
	public sealed partial class WebsiteImportWizardComponent : RalvenorComponentBase, IAsyncDisposable
	{
		#region Parameters

		[Parameter]
		public Startup.HighLevelLoadMethod? LoadProject { get; set; }

		/// <summary>
		/// Modal instance that coreClose uses to close the dialog and hand Model.Result back to the
		/// caller.
		/// </summary>
		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = null!;

		#endregion

		/// <summary>
		/// MainForm is cast to a WinForms Control to read its window handle and is also passed to
		/// the importer.
		/// </summary>
		[Inject]
		private MainFormContext Context { get; set; } = null!;

		private WebsiteImportWizardComponentModel Model { get; } = new WebsiteImportWizardComponentModel();

		/// <summary>
		/// Footer button state, reset by resetWizardButtons and then overridden per state in
		/// updateUi.
		/// </summary>
		private string nextButtonText = "Weiter";
		private string cancelButtonText = "Abbrechen";
		private bool previousButtonVisible = false;
		private bool nextButtonVisible = false;
		private bool cancelButtonVisible = false;
		private bool previousButtonEnabled = false;
		private bool nextButtonEnabled = false;
		private bool cancelButtonEnabled = false;

		/// <summary>
		/// Reentrancy guard: updateUi can await WizardCancel, which leads back into
		/// changeStateMachineTo and updateUi, and the nested call then returns at once.
		/// </summary>
		private bool _insideUpdateUi = false;

		/// <summary>
		/// updateUi does nothing until fillData sets this in OnParametersSetAsync, so the call in
		/// OnInitializedAsync, which runs first, returns early.
		/// </summary>
		private bool _dataFilled = false;
		private bool _insideClosingHandler = false;
		/// <summary>
		/// Set by showCancellationRequestedAsync and cleared at each import start; while true the
		/// cancel button is disabled and shows CancellingProgressText.
		/// </summary>
		private bool _isCancelling = false;

		/// <summary>
		/// Created per import in startProcessingInternal and disposed in its finally block and in
		/// DisposeAsync.
		/// </summary>
		private System.Threading.Timer timer1 = null;
		/// <summary>
		/// Never replaced, so once cancelled the token stays cancelled for the rest of the
		/// component's life.
		/// </summary>
		private readonly System.Threading.CancellationTokenSource _wantCancel = new CancellationTokenSource();
		private readonly System.Threading.EventWaitHandle _waitUntilCancelledHandle = new System.Threading.AutoResetEvent(false);

		/// <summary>
		/// Written by the progress callback on the worker thread and read by timer1_Tick to build
		/// the progress line.
		/// </summary>
		private string _footerText = null!;
		private string _stageText = null!;
		private string _stageOf = null!;
		private DateTime _startedTime;

		private nint ownerHandle;
		/// <summary>
		/// Completed when the import task ends, so cancel paths can wait for it; it is recreated
		/// for each import.
		/// </summary>
		private TaskCompletionSource<bool>? _cancelledTcs;

		/// <summary>
		/// These page references can still be null before the first render, so every use checks for
		/// null.
		/// </summary>
		private WebsiteImportWizardWelcomeComponent welcomePage = null!;
		private WebsiteImportWizardProcessingComponent processingPage = null!;
		private WebsiteImportWizardFinishedSuccessComponent finishedSuccessPage = null!;
		private WebsiteImportWizardFinishedErrorComponent finishedErrorPage = null!;

		private EditContext? editContext = null;
		private ValidationMessageStore? messageStore = null;

		private const string formId = "WebsiteImportForm";

		/// <summary>
		/// Baseline for every state: all buttons visible and enabled with default texts, which
		/// updateUi then narrows.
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

		private async Task updateUi()
		{
			if (!_dataFilled)
			{
				return;
			}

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
					case WebsiteImportWizardComponentStateMachineState.WelcomePage:
						this.previousButtonVisible = false;
						// Validates without a message store, so it only decides the button state;
						// a missing page gives false.
						nextButtonEnabled = welcomePage?.CheckIsValid(null) ?? false;
						this.nextButtonText = "Importieren";

						break;
					case WebsiteImportWizardComponentStateMachineState.Processing:
						nextButtonVisible = false;
						previousButtonVisible = false;
						cancelButtonVisible = true;
						cancelButtonEnabled = !_isCancelling;
						this.cancelButtonText = _isCancelling ? CancellingProgressText : "Abbrechen";
						break;
					case WebsiteImportWizardComponentStateMachineState.FinishedSuccess:
						previousButtonVisible = false;
						nextButtonVisible = false;
						cancelButtonText = "Schließen";
						break;
					case WebsiteImportWizardComponentStateMachineState.FinishedError:
						// Lets the user go back to the welcome page via WizardGotoPrev and retry.
						this.previousButtonVisible = true;
						nextButtonVisible = false;
						cancelButtonVisible = true;
						cancelButtonText = "Abbrechen";

						break;
					case WebsiteImportWizardComponentStateMachineState.UserCancelled:
						this.previousButtonVisible = false;
						nextButtonVisible = false;
						this.cancelButtonVisible = false;

						// WizardCancel sees a state other than Processing here and closes the
						// modal through coreClose.
						await WizardCancel();

						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			finally
			{
				// Cleared in finally so an exception does not leave updateUi permanently blocked.
				_insideUpdateUi = false;
			}
		}

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();

			// Captured once on initialisation and passed to the importer as the owner window
			// handle.
			ownerHandle = ((System.Windows.Forms.Control)this.Context.MainForm).Handle;

			await updateUi();
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			fillData();

			// The EditContext and its message store are built only once, although parameters can
			// be set many times.
			if (editContext == null)
			{
				this.editContext = new EditContext(this.Model);
				editContext.OnValidationRequested += HandleValidationRequested;
				this.messageStore = new ValidationMessageStore(editContext);
			}

			await updateUi();

			await InvokeAsync(this.StateHasChanged);
		}

		/// <summary>
		/// Runs on each form validation. The welcome page fills the message store and then saves
		/// its input. Any exception is reported and added as a model-level message, which makes
		/// EditContext.Validate fail so OnValidSubmit is not reached.
		/// </summary>
		private void HandleValidationRequested(Object? sender, ValidationRequestedEventArgs args)
		{
			try
			{
				messageStore?.Clear();
				welcomePage?.CheckIsValid(this.messageStore);

				welcomePage?.SaveChanges();
			}
			catch (Exception exc)
			{
				MainHost.Instance.NotifyAboutException(exc);

				messageStore?.Add(() => Model, exc.Message);
			}
		}

		private async Task OnValidSubmit()
		{
			try
			{
				// Submit only has an effect on the welcome page; in other states it does nothing.
				if (Model.CurrentState == WebsiteImportWizardComponentStateMachineState.WelcomePage)
				{
					await changeStateMachineTo(WebsiteImportWizardComponentStateMachineState.Processing);
				}
			}
			catch (Exception exc)
			{
				MainHost.Instance.NotifyAboutException(exc);

				messageStore?.Add(() => Model, exc.Message);
			}

			await Task.CompletedTask;
		}

		private void fillData()
		{
			if (_dataFilled)
			{
				return;
			}

			_dataFilled = true;
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			// Page references are bound after the first render, so only now can CheckIsValid see
			// the welcome page.
			if (firstRender)
			{
				Model.CurrentState = WebsiteImportWizardComponentStateMachineState.WelcomePage;
				await updateUi();
			}
		}

		/// <summary>
		/// Sets the state, refreshes buttons and re-renders before starting work, so the processing
		/// page is visible while the import runs. Entering Processing awaits the whole import, and
		/// startProcessing itself calls back in here to reach FinishedSuccess or FinishedError, so
		/// these calls nest.
		/// </summary>
		private async Task changeStateMachineTo(WebsiteImportWizardComponentStateMachineState newState)
		{
			WebsiteImportWizardComponentStateMachineState oldState = Model.CurrentState;
			Model.CurrentState = newState;

			await updateUi();

			await InvokeAsync(this.StateHasChanged);

			if (newState != oldState)
			{
				if (newState == WebsiteImportWizardComponentStateMachineState.Processing)
				{
					await startProcessing();

					await updateUi();
					await InvokeAsync(this.StateHasChanged);
				}

				if (newState == WebsiteImportWizardComponentStateMachineState.FinishedSuccess)
				{
					// Den Palaver nicht anzeigen, sondern importieren und das Projekt gleich öffnen.
					// Wer das nicht will, kann das Projekt immer noch schließen.
					await this.coreClose(newState);
				}
			}

			// Leaving FinishedError, for example back to the welcome page, clears the error fields
			// so a retry starts clean.
			if (newState != oldState)
			{
				if (oldState == WebsiteImportWizardComponentStateMachineState.FinishedError)
				{
					Model.ProcessingError = false;
					Model.ProcessingErrorException = null;
					Model.ProcessingErrorText = null;
					Model.ProcessingErrorTitle = null;
				}
			}
		}

		private async Task startProcessing()
		{
			_isCancelling = false;

			var ct = _wantCancel.Token;
			_cancelledTcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

			// Task.Run unwraps the async lambda, so this await lasts until the import, including
			// its finally block, is over.
			await Task.Run(() => this.startProcessingInternal(ct), ct);

			// The cancel path inside startProcessingInternal already closed the modal through
			// coreClose, so no end state is chosen here.
			if (_wantCancel.IsCancellationRequested || didOkOrCancel)
			{
				return;
			}

			if (Model.ProcessingErrorException is not null)
			{
				LogAndTraceHelper.LogError(Model.ProcessingErrorException, "Fehler beim Import.");
			}

			await updateUi();
			// ProcessingError picks FinishedError; otherwise FinishedSuccess, which closes the
			// modal with Ok.
			await changeStateMachineTo(Model.ProcessingError ? WebsiteImportWizardComponentStateMachineState.FinishedError : WebsiteImportWizardComponentStateMachineState.FinishedSuccess);
		}

		private async Task startProcessingInternal(CancellationToken ct)
		{
			// Runs on a thread-pool thread, so the application culture is applied here for
			// resource lookups.
			MainHost.Instance.ApplyCulture();

			try
			{
				ct.ThrowIfCancellationRequested();

				_footerText = string.Empty;
				_stageText = string.Empty;
				_startedTime = DateTime.Now;
				// The timer fires immediately and then every 1000 ms until the finally block
				// disposes it.
				timer1 = new System.Threading.Timer(this.timer1_Tick, state: null, dueTime: 0, period: 1000);

				// Den tatsächlichen Import machen wir richtig.
				var webImportManager = new WebsiteImportHighLevelManager();
				this.Model.ImportResult = await webImportManager.ImportWebsite(
					Model.UrlToImportFrom ?? string.Empty,
					this.Context.MainForm,
					this.ownerHandle,
					this,
					(s) =>
					{
						// Each progress report checks the token.
						ct.ThrowIfCancellationRequested();

						// Stage and "x of y" text change only when a report has stage text; the
						// footer text is overwritten on every report, even with an empty one.
						if (!string.IsNullOrEmpty(s.StageText))
						{
							_stageText = s.StageText;
							_stageOf = string.Format(Properties.Resources.XOfY, s.Stage, s.OfStage);
						}

						_footerText = s.FooterText;
					},
					ct);

				// Copies the import outcome into Model.Result, which is the value coreClose
				// returns.
				Model.Result!.Result = Model.ImportResult!.Result;
				Model.Result.WantOpen = Model.ImportResult.WantOpen;
			}
			catch (OperationCanceledException)
			{
				// Cancellation yields a null result, then closes as UserCancelled, which coreClose
				// maps to ModalResult.Cancel.
				Model.Result!.Result = null;
				Model.Result.WantOpen = true;

				await this.coreClose(WebsiteImportWizardComponentStateMachineState.UserCancelled);
			}
			catch (Exception exc)
			{
				LogAndTraceHelper.LogError(exc, "Fehler beim Import.");

				Model.ProcessingErrorException = exc;
				Model.ProcessingError = true;
				// If no readable message can be derived, the exception is rethrown and surfaces at
				// the await in startProcessing.
				Model.ProcessingErrorText = exc.GetMessageIntelligent();

				if (Model.ProcessingErrorText is null)
				{
					throw;
				}
			}
			finally
			{
				// Releases anyone waiting on cancellation; TrySetResult is used because
				// DisposeAsync may have completed it already.
				_cancelledTcs?.TrySetResult(true);

				if (timer1 != null)
				{
					await timer1.DisposeAsync();
				}
			}

			await Task.CompletedTask;
		}

		/// <summary>
		/// Timer callback on a thread-pool thread; as an async void method nothing can observe its
		/// exceptions, so everything is caught and reported.
		/// </summary>
		private async void timer1_Tick(object? state)
		{
			try
			{
				if (Model.CurrentState != WebsiteImportWizardComponentStateMachineState.Processing)
				{
					return;
				}

				var delta = DateTime.Now - _startedTime;
				// Nothing is shown during the first second. Later, with stage text "Download" and
				// _stageOf "2/5", the line is "<elapsed> – Download (2/5)"; with empty stage text
				// it is null and only the footer text is shown.
				if (delta.TotalSeconds > 1.0)
				{
					var running = WebProjectImportController.formatDelta(delta);
					string? combined = string.IsNullOrEmpty(_stageText)
						? null
						: (string.IsNullOrEmpty(_stageOf) ? $"{running} – {_stageText}" : $"{running} – {_stageText} ({_stageOf})");
					if (this.processingPage != null)
					{
						await this.processingPage.SetProgressTextAsync(combined, _footerText);
					}
				}
			}
			catch (Exception exc)
			{
				MainHost.Instance.NotifyAboutException(exc);
			}
		}

		/// <summary>
		/// A popup closed by any route other than coreClose is treated as a cancel.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (this.didOkOrCancel == false)
			{
				await this.WizardCancel();
			}
		}

		/// <summary>
		/// Only FinishedError can go back, to the welcome page; Processing, FinishedSuccess and
		/// UserCancelled throw because no back button is offered there.
		/// </summary>
		private async Task WizardGotoPrev()
		{
			switch (Model.CurrentState)
			{
				case WebsiteImportWizardComponentStateMachineState.WelcomePage:
					// Nix.
					break;
				case WebsiteImportWizardComponentStateMachineState.Processing:
					throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
				case WebsiteImportWizardComponentStateMachineState.FinishedSuccess:
					throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
				case WebsiteImportWizardComponentStateMachineState.FinishedError:
					await this.changeStateMachineTo(WebsiteImportWizardComponentStateMachineState.WelcomePage);
					break;
				case WebsiteImportWizardComponentStateMachineState.UserCancelled:
					throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Next starts the import from the welcome page or returns from FinishedError to it.
		/// </summary>
		private async Task WizardGotoNext()
		{
			switch (Model.CurrentState)
			{
				case WebsiteImportWizardComponentStateMachineState.WelcomePage:
					await this.changeStateMachineTo(WebsiteImportWizardComponentStateMachineState.Processing);
					break;
				case WebsiteImportWizardComponentStateMachineState.Processing:
					throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
				case WebsiteImportWizardComponentStateMachineState.FinishedSuccess:
					throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");
				case WebsiteImportWizardComponentStateMachineState.FinishedError:
					await this.changeStateMachineTo(WebsiteImportWizardComponentStateMachineState.WelcomePage);
					break;
				case WebsiteImportWizardComponentStateMachineState.UserCancelled:
					// Nix.
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Outside Processing this just closes with the current state. During Processing it
		/// requests cancellation, waits through the helper for the worker's completion source,
		/// switches to UserCancelled and then closes with the state seen before that switch.
		/// </summary>
		private async Task WizardCancel()
		{
			this._insideClosingHandler = true;

			try
			{
				if (Model.CurrentState != WebsiteImportWizardComponentStateMachineState.Processing)
				{
					await coreClose(Model.CurrentState);
				}
				else
				{
					switch (Model.CurrentState)
					{
						case WebsiteImportWizardComponentStateMachineState.WelcomePage:
							this._waitUntilCancelledHandle.Set();
							goto case WebsiteImportWizardComponentStateMachineState.Processing;
						case WebsiteImportWizardComponentStateMachineState.FinishedSuccess:
							this._waitUntilCancelledHandle.Set();
							goto case WebsiteImportWizardComponentStateMachineState.Processing;
						case WebsiteImportWizardComponentStateMachineState.FinishedError:
							this._waitUntilCancelledHandle.Set();
							goto case WebsiteImportWizardComponentStateMachineState.Processing;
						case WebsiteImportWizardComponentStateMachineState.UserCancelled:
							this._waitUntilCancelledHandle.Set();
							goto case WebsiteImportWizardComponentStateMachineState.Processing;
						case WebsiteImportWizardComponentStateMachineState.Processing:
							await showCancellationRequestedAsync();

							// The state is rechecked because it may have changed while
							// cancellation was being requested.
							if (Model.CurrentState == WebsiteImportWizardComponentStateMachineState.Processing)
							{
								await BlazorWizardCancelCompletionHelper.WaitForCompletionOrTimeoutAsync(
									_cancelledTcs,
									nameof(WebsiteImportWizardComponent),
									null);
							}

							var prevState = Model.CurrentState;
							if (Model.CurrentState != WebsiteImportWizardComponentStateMachineState.UserCancelled)
							{
								// Entering UserCancelled runs updateUi, which awaits WizardCancel
								// again; that call now sees a non-Processing state and calls
								// coreClose.
								await this.changeStateMachineTo(WebsiteImportWizardComponentStateMachineState.UserCancelled);

								await this.InvokeAsync(this.StateHasChanged);
							}

							// prevState is normally Processing, which coreClose maps to
							// ModalResult.Cancel.
							await coreClose(prevState);
							break;
						default:
							throw new ArgumentOutOfRangeException();
					}
				}
			}
			finally
			{
				this._insideClosingHandler = false;
			}
		}

		/// <summary>
		/// Public entry that marshals the cancel request onto the renderer's context without
		/// awaiting it.
		/// </summary>
		public void NotifyWantCancel()
		{
			_ = InvokeAsync(async () =>
			{
				await showCancellationRequestedAsync();
			});
		}

		/// <summary>
		/// Set by coreClose; OnPopupClosed, startProcessing and DisposeAsync read it so they do not
		/// start a second close.
		/// </summary>
		private bool didOkOrCancel = false;
		private const string CancellingProgressText = "Wird abgebrochen…";

		/// <summary>
		/// Result mapping: Ok only when the state is FinishedSuccess and ProcessingError is false;
		/// every other combination, for example Processing or UserCancelled, returns Cancel, always
		/// with Model.Result.
		/// </summary>
		private async Task coreClose(WebsiteImportWizardComponentStateMachineState state)
		{
			this.didOkOrCancel = true;

			await InvokeAsync(async () =>
			{
				try
				{
					await this.BlazoredModal.CloseAsync(
						state == WebsiteImportWizardComponentStateMachineState.FinishedSuccess
							? this.Model.ProcessingError ? ModalResult.Cancel(this.Model.Result!) : ModalResult.Ok(this.Model.Result!)
							: ModalResult.Cancel(this.Model.Result!));
				}
				catch (Exception exc)
				{
					LogAndTraceHelper.LogError(exc, "Fehler beim Schließen des Modals. Kann beim Hard-Reload der gesamten HTML-Seite passieren.");
				}
			});
		}

		/// <summary>
		/// Forwards a UI refresh request to updateUi.
		/// </summary>
		private async Task OnNeedUpdateUi()
		{
			await this.updateUi();
		}

		/// <summary>
		/// Bricht den "Hintergrund-Arbeiter" ab.
		/// </summary>
		private async Task checkStopActivationBackgroundWorker()
		{
            // Only acts while the import runs. After requesting cancellation it waits for the
            // worker, and if the helper reports true it moves to UserCancelled, whose updateUi
            // path closes the modal.
            if (Model.CurrentState != WebsiteImportWizardComponentStateMachineState.Processing)
            {
                return;
            }

            await showCancellationRequestedAsync();

            var result = await BlazorWizardCancelCompletionHelper.WaitForCompletionOrTimeoutAsync(
                _cancelledTcs,
                nameof(WebsiteImportWizardComponent),
                null);

            if (result)
            {
                await InvokeAsync(async () =>
                {
                    await changeStateMachineTo(WebsiteImportWizardComponentStateMachineState.UserCancelled);
                });
            }
		}

		/// <summary>
		/// Marks the cancel first so updateUi disables the cancel button, shows the cancelling
		/// text, signals the token that the import and its progress callback check, and then
		/// re-renders on the renderer's context.
		/// </summary>
		private async Task showCancellationRequestedAsync()
		{
			_isCancelling = true;
			if (this.processingPage != null)
			{
				await this.processingPage.SetProgressTextAsync(CancellingProgressText, null);
			}
			await _wantCancel.CancelAsync();
			await InvokeAsync(async () =>
			{
				await this.updateUi();
				this.StateHasChanged();
			});
		}

		/// <summary>
		/// A close that is not an API call, such as by the user, is refused while processing;
		/// cancellation then runs in the background, and the popup stays open until the worker ends
		/// and the state machine closes it.
		/// </summary>
		private Task OnPopupClosing(PopupClosingEventArgs e)
		{
			LogAndTraceHelper.LogInfo("WebsiteImportWizardComponent.OnPopupClosing");
			_insideClosingHandler = true;

			try
			{
				if (e.CloseReason != PopupCloseReason.ApiCall)
				{
					if (Model.CurrentState == WebsiteImportWizardComponentStateMachineState.Processing)
					{
						((System.ComponentModel.CancelEventArgs)e).Cancel = true;

						BlazorFireAndForgetTaskRunner.Run(
							"WebsiteImportWizardComponent.checkStopActivationBackgroundWorker",
							async (_) =>
							{
								await this.checkStopActivationBackgroundWorker();
							});
					}
				}
			}
			finally
			{
				_insideClosingHandler = false;
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Stops the timer, releases any cancel waiter and, if no close happened yet, closes the
		/// modal as user-cancelled.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (timer1 != null)
			{
				await timer1.DisposeAsync();
				timer1 = null;
			}

			_cancelledTcs?.TrySetResult(true);
			_cancelledTcs = null;

			if (this.didOkOrCancel == false)
			{
				await this.coreClose(WebsiteImportWizardComponentStateMachineState.UserCancelled);
			}
		}
	}
}
