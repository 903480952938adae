/*
 * Runs a modal wizard that moves the open project's database either to SQL Server or to SQL CE,
 * with the current page held in Model.CurrentState. After startup fills the model, updateUi works
 * out every footer button from that state, and the Back, Next and Cancel buttons switch pages
 * through changeStateMachineTo. Entering Processing runs startProcessing, which closes the
 * project, runs ProjectMover.Move on a worker task, reopens the project and ends in
 * FinishedSuccess, FinishedError or UserCancelled. The whole dialog shares the _wantCancel token,
 * and _cancelledTcs lets WizardCancel wait until processing has stopped before it reopens the
 * project and closes the modal.
 */
namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal;
using CommonInterfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using AppHost;
using CommandRouting.Core;
using Content;
using DevExpress.Blazor;
using LicensingV17;
using RuntimeBusinessLogic.Webbing.ProjectStorage;
using RuntimeBusinessLogic.Webbing.Projects.Moving;
using UI.Base;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using LicenseManager = NorvoFen.LicensingV17.LicenseManager;

public sealed class SqlServerProjectMoveWizardComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Each child page gets this same instance as its "Model" parameter, so page edits are what
	/// updateUi and the move read here.
	/// </summary>
	private SqlServerProjectMoveWizardComponentModel Model { get; } = new();
	/// <summary>
	/// One source serves the whole dialog life: server lookup, database listing, database creation
	/// and the move all take its token, and DisposeAsync disposes it last.
	/// </summary>
	private readonly CancellationTokenSource _wantCancel = new();
	private string nextButtonText = "Weiter";
	private string cancelButtonText = "Abbrechen";
	/// <summary>
	/// Used both as the disabled cancel button's caption and as the progress text once the user has
	/// confirmed cancelling.
	/// </summary>
	private const string CancellingProgressText = "Wird abgebrochen…";

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;
	/// <summary>
	/// Set by coreClose, so OnPopupClosed and DisposeAsync only close the modal themselves when no
	/// close has happened yet.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Reentry guard: updateUi can reach WizardCancel, which calls changeStateMachineTo and so
	/// updateUi again; the nested call returns at once.
	/// </summary>
	private bool _insideUpdateUi;
	/// <summary>
	/// fillData sets this once; updateUi does nothing until then.
	/// </summary>
	private bool _dataFilled;
	/// <summary>
	/// WizardCancel is reached from the button, from both popup close events and from updateUi;
	/// this flag makes every call made while one is running return without effect.
	/// </summary>
	private bool _insideClosingHandler;

	/// <summary>
	/// Makes the project reopen happen at most once per processing run; startProcessing resets it.
	/// </summary>
	private bool _projectReopened;
	/// <summary>
	/// Non-null from its creation in startProcessing until the project is reopened; null means
	/// there is nothing to reopen.
	/// </summary>
	private ProjectMover? _mover;

	/// <summary>
	/// Completed in startProcessing's finally block, whatever the outcome; WizardCancel awaits it
	/// so it never continues while Move still runs.
	/// </summary>
	private TaskCompletionSource<bool>? _cancelledTcs;

	/// <summary>
	/// These six flags are written only by resetWizardButtons and updateUi, and the footer template
	/// just reads them.
	/// </summary>
	private bool previousButtonVisible;
	private bool nextButtonVisible;
	private bool cancelButtonVisible;
	private bool previousButtonEnabled;
	private bool nextButtonEnabled;
	private bool cancelButtonEnabled;

	/// <summary>
	/// fillData must come first, because updateUi returns early until _dataFilled is set.
	/// </summary>
	protected override async Task OnInitializedAsync()
		{
		await base.OnInitializedAsync();
		fillData();
		await updateUi();
		}

	/// <summary>
	/// Chooses the default target as the opposite of the source: a SQL Server source gives SQL CE.
	/// Any other source, including none, gives SQL Server, but only with the SQL Server license
	/// feature. Example: a SQL CE source without that feature ends on SqlCe. The SQL Server
	/// provider name is passed to the connection string only for a SQL Server source.
	/// RestoreSettings runs last, after the target has been set.
	/// </summary>
	private void fillData()
		{
		if (_dataFilled)
			return;

		_dataFilled = true;

		var project = MainHost.Instance.Project;

		Model.SourceDatabaseType = project.DatabaseInformation?.DatabaseType;
		// With no DatabaseInformation both source type and connection string stay null.
		Model.SourceConnectionString = project.DatabaseInformation?.ConnectionString is { } sourceConnectionString
			? new NorvoFen.Data.SmartConnectionString(sourceConnectionString, Model.SourceDatabaseType == WebDatabaseType.SqlServer ? NorvoFen.RuntimeBusinessLogic.Webbing.Publishing.SqlServerProjectDatabaseInformation.ProviderName : null)
			: null;
		Model.AllowSqlServer = LicenseManager.Instance.HasFeature(FeatureTypes.FeatureSqlServeProjects);

		Model.TargetType = Model.SourceDatabaseType == WebDatabaseType.SqlServer
			? SqlServerProjectMoveTargetType.SqlCe
			: SqlServerProjectMoveTargetType.SqlServer;

		if (Model.TargetType == SqlServerProjectMoveTargetType.SqlServer && !Model.AllowSqlServer)
			Model.TargetType = SqlServerProjectMoveTargetType.SqlCe;

		Model.RestoreSettings();
		}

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
	/// Starts from the defaults in resetWizardButtons and then overrides them per state, so a case
	/// only states what differs.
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
				case SqlServerProjectMoveWizardComponentStateMachineState.WelcomePage:
					previousButtonVisible = false;
					nextButtonEnabled = Model.CanGoNextFromWelcome;

					// For a SQL CE target, Next leads straight into Processing, so the button
					// reads "Start".
					if (Model.TargetType == SqlServerProjectMoveTargetType.SqlCe)
						nextButtonText = "Start";

					break;

				case SqlServerProjectMoveWizardComponentStateMachineState.Connection:
					nextButtonText = "Start";
					// Next stays disabled while server or database lists load, so the move never
					// starts from a half-filled form.
					nextButtonEnabled = Model.CanStartSqlServerMove && !Model.IsLoadingDatabases && !Model.IsLoadingServers;
					break;

				case SqlServerProjectMoveWizardComponentStateMachineState.NewDatabase:
					nextButtonText = "OK";
					// All three buttons are locked while the database is being created. The name
					// is checked against the loaded names with the same rule that
					// createDatabaseAndReturnAsync applies.
					nextButtonEnabled = !Model.IsCreatingDatabase
						&& SqlServerProjectMoveService.IsAllowedNewDatabaseName(Model.NewDatabaseName, Model.DatabaseNames);
					cancelButtonEnabled = !Model.IsCreatingDatabase;
					previousButtonEnabled = !Model.IsCreatingDatabase;
					break;

				case SqlServerProjectMoveWizardComponentStateMachineState.Processing:
					nextButtonVisible = false;
					previousButtonVisible = false;
					cancelButtonVisible = true;
					// Once cancellation is requested the button becomes a disabled "Wird
					// abgebrochen…" label, so the confirmation cannot be asked twice.
					cancelButtonEnabled = !_wantCancel.IsCancellationRequested;
					cancelButtonText = _wantCancel.IsCancellationRequested
						? CancellingProgressText
						: "Abbrechen";
					break;

				case SqlServerProjectMoveWizardComponentStateMachineState.FinishedSuccess:
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonText = "Schließen";
					break;

				case SqlServerProjectMoveWizardComponentStateMachineState.FinishedError:
					nextButtonVisible = false;
					// Back stays visible so the user can return to the page the failed step
					// started from and try again.
					previousButtonVisible = true;
					cancelButtonText = "Abbrechen";
					break;

				case SqlServerProjectMoveWizardComponentStateMachineState.UserCancelled:
					previousButtonVisible = false;
					nextButtonVisible = false;
					cancelButtonVisible = false;
					// Closes the dialog. When this runs inside WizardCancel or startProcessing's
					// cancel path, the _insideClosingHandler guard may make this call return
					// without doing anything.
					await WizardCancel();
					break;

				default:
					throw new ArgumentOutOfRangeException();
				}
			}
		finally
			{
			_insideUpdateUi = false;
			}
		}

	private async Task changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState newState)
		{
		var oldState = Model.CurrentState;
		// Leaving FinishedError clears its texts, so an old error is not shown again after Back
		// and a retry.
		Model.CurrentState = newState;

		if (newState != oldState)
			if (oldState == SqlServerProjectMoveWizardComponentStateMachineState.FinishedError)
				{
				Model.ProcessingException = null;
				Model.ErrorTitle = null;
				Model.ErrorText = null;
				Model.ErrorDetails = null;
				}

		await updateUi();
		// InvokeAsync puts the re-render on the renderer's context, because after awaits this code
		// may continue elsewhere.
		await InvokeAsync(StateHasChanged);

		// Processing only starts on a real transition into it. startProcessing changes state again
		// itself, and the later updateUi and render reflect the final state.
		if (newState != oldState && newState == SqlServerProjectMoveWizardComponentStateMachineState.Processing)
			{
			await startProcessing();
			await updateUi();
			await InvokeAsync(StateHasChanged);
			}
		}

	private async Task WizardGotoPrev()
		{
		switch (Model.CurrentState)
			{
			case SqlServerProjectMoveWizardComponentStateMachineState.Connection:
				await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.WelcomePage);
				break;

			case SqlServerProjectMoveWizardComponentStateMachineState.NewDatabase:
				await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.Connection);
				break;

			case SqlServerProjectMoveWizardComponentStateMachineState.FinishedError:
				// Returns to the page that launched the failed step: Connection for SQL Server,
				// Welcome for SQL CE.
				await changeStateMachineTo(
					Model.TargetType == SqlServerProjectMoveTargetType.SqlServer
						? SqlServerProjectMoveWizardComponentStateMachineState.Connection
						: SqlServerProjectMoveWizardComponentStateMachineState.WelcomePage);
				break;

			case SqlServerProjectMoveWizardComponentStateMachineState.Processing:
			case SqlServerProjectMoveWizardComponentStateMachineState.FinishedSuccess:
			case SqlServerProjectMoveWizardComponentStateMachineState.UserCancelled:
				// Back is hidden in these states, so reaching here means the buttons and state
				// disagree.
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Zurückgehen.");

			case SqlServerProjectMoveWizardComponentStateMachineState.WelcomePage:
				break;

			default:
				throw new ArgumentOutOfRangeException();
			}
		}

	private async Task WizardGotoNext()
		{
		switch (Model.CurrentState)
			{
			case SqlServerProjectMoveWizardComponentStateMachineState.WelcomePage:
				// SQL CE needs no connection page, so Next goes straight to Processing.
				await changeStateMachineTo(
					Model.TargetType == SqlServerProjectMoveTargetType.SqlServer
						? SqlServerProjectMoveWizardComponentStateMachineState.Connection
						: SqlServerProjectMoveWizardComponentStateMachineState.Processing);
				break;

			case SqlServerProjectMoveWizardComponentStateMachineState.Connection:
				// Settings are saved before the move starts, so the chosen connection is kept even
				// if the move fails.
				Model.SaveSettings();
				await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.Processing);
				break;

			case SqlServerProjectMoveWizardComponentStateMachineState.NewDatabase:
				// Stays on NewDatabase; that method itself returns to Connection when it succeeds.
				await createDatabaseAndReturnAsync();
				break;

			case SqlServerProjectMoveWizardComponentStateMachineState.Processing:
			case SqlServerProjectMoveWizardComponentStateMachineState.FinishedSuccess:
			case SqlServerProjectMoveWizardComponentStateMachineState.UserCancelled:
				throw new Exception($"Unerwarteter State-Machine-Status '{Model.CurrentState}' beim Weitergehen.");

			case SqlServerProjectMoveWizardComponentStateMachineState.FinishedError:
				break;

			default:
				throw new ArgumentOutOfRangeException();
			}
		}

	private async Task WizardCancel()
		{
		if (_insideClosingHandler)
			return;

		_insideClosingHandler = true;

		try
			{
			// Outside Processing nothing is running, so the dialog reopens any closed project and
			// closes. The result is Ok only when the state is FinishedSuccess.
			if (Model.CurrentState != SqlServerProjectMoveWizardComponentStateMachineState.Processing)
				{
				await reopenProjectIfNeededAsync();
				await coreClose(Model.CurrentState);
				return;
				}

			var result = await MessageBoxComponentHelper.ShowMessageBox(
				Modal,
				Swal,
				new MessageBoxComponentInformation
					{
					Caption = RuntimeBaseConfiguration.ApplicationTitle,
					Text = Properties.Resources.ConfirmCancel,
					Buttons = MessageBoxButtons.YesNo,
					Icon = MessageBoxIcon.Question,
					DefaultButton = MessageBoxDefaultButton.Button2
					});

			// Any answer other than Yes leaves the move running untouched.
			if (result.Result != DialogResult.Yes)
				return;

			Model.ProgressText = CancellingProgressText;

			// The token is seen by the mover's progress callback and by Task.Run; updateUi then
			// disables the cancel button.
			await _wantCancel.CancelAsync();

			await updateUi();
			await InvokeAsync(StateHasChanged);

			// If no move has started there is nothing to wait for. Otherwise the wait lasts until
			// the mover has stopped, so the project is never reopened while the move still runs.
			var cancelWaitTask = _cancelledTcs == null
				? Task.CompletedTask
				: _cancelledTcs.Task;

			await cancelWaitTask;

			// Whatever state processing ended in, the dialog now moves to UserCancelled and closes
			// with a Cancel result; the reopen call returns early if startProcessing already
			// reopened.
			await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.UserCancelled);
			await reopenProjectIfNeededAsync();
			await coreClose(SqlServerProjectMoveWizardComponentStateMachineState.UserCancelled);
			}
		finally
			{
			// Released even after a declined confirmation, so the user can cancel again later.
			_insideClosingHandler = false;
			}
		}

	private async Task startProcessing()
		{
		// RunContinuationsAsynchronously keeps WizardCancel's continuation from running inline
		// inside TrySetResult in the finally block below.
		_cancelledTcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

		Model.ProgressText = "Bitte warten Sie";
		Model.ProcessingException = null;
		Model.ErrorTitle = null;
		Model.ErrorText = null;
		Model.ErrorDetails = null;
		// Clears state left by an earlier failed attempt, so this run's mover can be reopened.
		_projectReopened = false;
		await InvokeAsync(StateHasChanged);

		try
			{
			// Throws before the project is closed, so a rejected target ends in FinishedError with
			// nothing to reopen.
			ensureAllowedDestinationDatabase();

			var destinationConfiguration = createDestinationConfiguration();
			_mover = new ProjectMover(
				MainHost.Instance.Project,
				destinationConfiguration);

			using (new UICommandRoutingIdlePauser())
				{
				_mover.CloseProject();

				var cancellationToken = _wantCancel.Token;
				// Move blocks, so it runs on the thread pool. If the token is already cancelled,
				// the await throws OperationCanceledException and Move never starts.
				await Task.Run(() => moveProject(cancellationToken), cancellationToken);

				// auf jeden fall wieder das projekt öffnen
				await reopenProjectIfNeededAsync();

				await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.FinishedSuccess);
				}
			}
		catch (OperationCanceledException)
			{
			await tryReopenProjectIfNeededAsync();
			await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.UserCancelled);
			await coreClose(SqlServerProjectMoveWizardComponentStateMachineState.UserCancelled);
			}
		catch (Exception ex)
			{
			LogAndTraceHelper.LogError(ex, "Fehler beim Verschieben der Datenbank.");
			Model.ProcessingException = ex;
			Model.ErrorTitle = "Datenbank verschieben fehlgeschlagen";
			// Falls back to the raw exception message when GetMessageIntelligent gives blank text.
			Model.ErrorText = ex.GetMessageIntelligent();

			if (string.IsNullOrWhiteSpace(Model.ErrorText))
				Model.ErrorText = ex.Message;

			Model.ErrorDetails = ex.ToString();

			var reopenException = await tryReopenProjectIfNeededAsync();

			// A reopen failure is appended to the move error. Example: ErrorText "X" becomes "X",
			// a newline and the "Zusätzlich…" sentence, and the details get both exception texts
			// separated by a blank line.
			if (reopenException != null)
				{
				Model.ErrorText = string.IsNullOrWhiteSpace(Model.ErrorText)
					? $"Die Datenbank konnte nicht verschoben und das Projekt anschließend nicht erneut geöffnet werden."
					: $"{Model.ErrorText}{Environment.NewLine}Zusätzlich konnte das Projekt anschließend nicht erneut geöffnet werden.";

				Model.ErrorDetails =
					$"{Model.ErrorDetails}" +
					$"{Environment.NewLine}" +
					$"{Environment.NewLine}" +
					$"Fehler beim erneuten Öffnen:" +
					$"{Environment.NewLine}" +
					$"{reopenException}";
				}

			await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.FinishedError);
			}
		finally
			{
			// Completing here releases a waiting WizardCancel on every path: success, cancellation
			// or error.
			_cancelledTcs?.TrySetResult(true);
			UICommandRoutingEngine.Current.NotifyStateDirty();
			}
		}

	private void ensureAllowedDestinationDatabase()
		{
		if (Model.IsTargetSameAsSourceSqlServerDatabase)
			{
			// Prefers the model's own validation text and falls back to a generic message.
			throw new InvalidOperationException(
				Model.TargetDatabaseValidationText
				?? $"Die Ziel-Datenbank darf nicht identisch mit der aktuellen Quell-Datenbank sein.");
			}
		}

	private IMoveConfiguration createDestinationConfiguration()
		{
		// SQL Server settings come from the model. SQL CE settings come from the current project's
		// config file path, which is null when the project has no DatabaseInformation.
		return Model.TargetType switch
			{
			SqlServerProjectMoveTargetType.SqlServer => Model.CreateSqlServerMoveConfiguration(),

			SqlServerProjectMoveTargetType.SqlCe =>
					new ProjectMoveDatabaseHelper(
							MainHost
								.Instance
								.Project
								.DatabaseInformation?
								.ConfigurationFileSettings
								.ConfigFilePath)
						.MakeSqlCeMoveConfiguration(false),

			_ => throw new ArgumentOutOfRangeException()
			};
		}

	private void moveProject(CancellationToken cancellationToken)
		{
		// Runs on the worker thread started by startProcessing, before any move work.
		MainHost.Instance.ApplyCulture();

		// startProcessing assigns _mover before starting this task, so null here means the call
		// order was broken.
		if (_mover == null)
			throw new InvalidOperationException("ProjectMover wurde nicht initialisiert.");

		_mover.Action = message =>
			{
			// Cancellation is only seen here, between progress messages. A long step inside Move
			// that reports nothing cannot be interrupted, so WizardCancel waits until the move
			// has stopped.
			cancellationToken.ThrowIfCancellationRequested();

			// Blank messages are skipped. The update is posted to the renderer and not awaited, so
			// the worker never waits for a render.
			if (!string.IsNullOrWhiteSpace(message))
				_ = InvokeAsync(
					() =>
						{
						Model.ProgressText = message;
						StateHasChanged();
						});
			};

		_mover.Move();
		}

	/// <summary>
	/// Sets the flag before reopening, so a failing ReopenProject is not retried and leaves _mover
	/// set. ReopenProject runs on the renderer's context through InvokeAsync.
	/// </summary>
	private async Task reopenProjectIfNeededAsync()
		{
		if (_projectReopened)
			return;

		if (_mover == null)
			return;

		_projectReopened = true;

		await InvokeAsync(
			() =>
				{
				_mover.ReopenProject();
				_mover = null;
				});
		}

	/// <summary>
	/// Returns the reopen failure instead of throwing it, so startProcessing can report it next to
	/// the original error.
	/// </summary>
	private async Task<Exception?> tryReopenProjectIfNeededAsync()
		{
		try
			{
			await reopenProjectIfNeededAsync();
			return null;
			}
		catch (Exception ex)
			{
			LogAndTraceHelper.LogError(ex, "Projekt konnte nach dem Verschieben der Datenbank nicht erneut geöffnet werden.");
			_mover = null;
			return ex;
			}
		}

	private async Task LoadServersAsync()
		{
		// Ignores repeated clicks while a lookup is running.
		if (Model.IsLoadingServers)
			return;

		Model.IsLoadingServers = true;
		await updateUi();
		await InvokeAsync(StateHasChanged);

		try
			{
			var serverNames = await SqlServerProjectMoveService.GetServerNamesAsync(_wantCancel.Token);

			Model.ServerNames.Clear();
			Model.ServerNames.AddRange(serverNames);
			}
		catch (Exception ex)
			{
			LogAndTraceHelper.LogWarn(ex, "SQL-Server konnten nicht automatisch ermittelt werden.");
			Model.ErrorTitle = "SQL-Server suchen fehlgeschlagen";
			Model.ErrorText = ex.GetMessageIntelligent();
			Model.ErrorDetails = ex.ToString();
			// A failed lookup, including one stopped through _wantCancel, replaces the Connection
			// page with the error page; Back leads to Connection again.
			await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.FinishedError);
			}
		finally
			{
			// Runs after the state change too, so the loading flag is never left set.
			Model.IsLoadingServers = false;
			await updateUi();
			await InvokeAsync(StateHasChanged);
			}
		}

	private async Task LoadDatabasesAsync()
		{
		if (!Model.CanUseDatabaseCommands || Model.IsLoadingDatabases)
			return;

		Model.IsLoadingDatabases = true;
		await updateUi();
		await InvokeAsync(StateHasChanged);

		try
			{
			var databaseNames =
				await SqlServerProjectMoveService.GetDatabaseNamesAsync(
					Model.CreateConnectionStringBuilder(false), _wantCancel.Token
				);

			Model.DatabaseNames.Clear();
			Model.DatabaseNames.AddRange(databaseNames);

			// A selection missing from the new list is cleared; the match ignores case. Example:
			// "Sales" survives the list ["sales"] but is cleared by ["Other"].
			if (!string.IsNullOrWhiteSpace(Model.DatabaseName) &&
				!Model.DatabaseNames.Contains(Model.DatabaseName, StringComparer.OrdinalIgnoreCase))
				Model.DatabaseName = string.Empty;
			}
		catch (Exception ex)
			{
			LogAndTraceHelper.LogWarn(ex, "SQL-Datenbanken konnten nicht geladen werden.");
			Model.ErrorTitle = "Datenbankliste laden fehlgeschlagen";
			Model.ErrorText = ex.GetMessageIntelligent();
			Model.ErrorDetails = ex.ToString();
			await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.FinishedError);
			}
		finally
			{
			Model.IsLoadingDatabases = false;
			await updateUi();
			await InvokeAsync(StateHasChanged);
			}
		}

	private async Task StartCreateDatabaseStep()
		{
		if (!Model.CanUseDatabaseCommands || Model.IsLoadingDatabases || Model.IsCreatingDatabase)
			return;

		// The name check on the new-database page compares against DatabaseNames, so an empty list
		// is loaded first. If that load failed, the state is FinishedError and the page is not
		// opened.
		if (Model.DatabaseNames.Count <= 0)
			{
			await LoadDatabasesAsync();

			if (Model.CurrentState != SqlServerProjectMoveWizardComponentStateMachineState.Connection)
				return;
			}

		Model.NewDatabaseName = string.Empty;
		Model.NewDatabaseErrorText = null;

		await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.NewDatabase);
		}

	private async Task createDatabaseAndReturnAsync()
		{
		// Checks the untrimmed name with the same rule updateUi uses, while creation below uses
		// the trimmed name.
		if (!SqlServerProjectMoveService.IsAllowedNewDatabaseName(Model.NewDatabaseName, Model.DatabaseNames))
			return;

		Model.IsCreatingDatabase = true;
		Model.NewDatabaseErrorText = null;
		await updateUi();
		await InvokeAsync(StateHasChanged);

		try
			{
			var newDatabaseName = Model.NewDatabaseName.Trim();

			await SqlServerProjectMoveService.CreateDatabaseAsync(
				Model.CreateConnectionStringBuilder(false), newDatabaseName, _wantCancel.Token
			);

			// Reloads the list so the new database is in it before it is selected; otherwise a
			// later LoadDatabasesAsync would clear the selection.
			Model.DatabaseNames.Clear();
			Model.DatabaseNames.AddRange(
						   await SqlServerProjectMoveService.GetDatabaseNamesAsync(
							   Model.CreateConnectionStringBuilder(false), _wantCancel.Token
						   )
					   );

			Model.DatabaseName = newDatabaseName;

			await changeStateMachineTo(SqlServerProjectMoveWizardComponentStateMachineState.Connection);
			}
		catch (Exception ex)
			{
			LogAndTraceHelper.LogWarn(ex, "SQL-Datenbank konnte nicht erstellt werden.");
			// A creation failure stays on the NewDatabase page as an inline message instead of
			// moving to FinishedError.
			Model.NewDatabaseErrorText = ex.GetMessageIntelligent();

			if (string.IsNullOrWhiteSpace(Model.NewDatabaseErrorText))
				Model.NewDatabaseErrorText = ex.Message;
			}
		finally
			{
			Model.IsCreatingDatabase = false;
			await updateUi();
			await InvokeAsync(StateHasChanged);
			}
		}

	/// <summary>
	/// Child pages call this after changing the model, so the footer buttons are worked out again.
	/// </summary>
	private async Task OnNeedUpdateUi()
		{
		await updateUi();
		await InvokeAsync(StateHasChanged);
		}

	private async Task OnPopupClosed()
		{
		// Popup wurde ohne Button geschlossen
		if (!didOkOrCancel)
			await WizardCancel();
		}

	private async Task OnPopupClosing(PopupClosingEventArgs e)
		{
		// Programmatisches Close nicht verhindern
		if (e.CloseReason == PopupCloseReason.ApplicationCode)
			return;

		// Während Verarbeitung darf NICHT geschlossen werden
		if (Model.CurrentState == SqlServerProjectMoveWizardComponentStateMachineState.Processing)
			{
			// The close is stopped and turned into the confirmed cancel path, so the popup cannot
			// vanish during a move.
			e.Cancel = true;
			await WizardCancel();
			}
		}

	private async Task coreClose(SqlServerProjectMoveWizardComponentStateMachineState state)
		{
		// Set before closing, so the Closed event and DisposeAsync do not close the modal a second
		// time.
		didOkOrCancel = true;

		await BlazoredModal.CloseAsync(
			state == SqlServerProjectMoveWizardComponentStateMachineState.FinishedSuccess
			&& Model.ProcessingException == null
				? Blazored.Modal.Services.ModalResult.Ok()
				: Blazored.Modal.Services.ModalResult.Cancel()
		);
		}

	/// <summary>
	/// Releases any waiter first, then reopens a project a move left closed, closes the modal if
	/// nothing closed it yet, and disposes the token source last.
	/// </summary>
	public async ValueTask DisposeAsync()
		{
		if (_cancelledTcs != null)
			{
			_cancelledTcs.TrySetResult(true);
			_cancelledTcs = null;
			}

		await reopenProjectIfNeededAsync();

		if (!didOkOrCancel)
			await coreClose(SqlServerProjectMoveWizardComponentStateMachineState.UserCancelled);

		_wantCancel.Dispose();
		}

	/// <summary>
	/// Renders a fixed-size popup whose body page and footer buttons follow the current state and
	/// the button fields set by updateUi.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", false);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		// Hides the header close button during Processing, so the only exit is the confirmed
		// cancel.
		builder.AddComponentParameter(
			5,
			"ShowCloseButton",
			Model.CurrentState != SqlServerProjectMoveWizardComponentStateMachineState.Processing);
		builder.AddComponentParameter(6, "Width", "600px");
		builder.AddComponentParameter(7, "Height", "540px");
		builder.AddComponentParameter(8, "AllowDrag", true);
		builder.AddComponentParameter(9, "Scrollable", true);
		// Clicks outside the popup do not close it.
		builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(
			11,
			"Closing",
			EventCallback.Factory.Create<PopupClosingEventArgs>(this, OnPopupClosing));
		builder.AddComponentParameter(
			12,
			"Closed",
			EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(
			13,
			"HeaderContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => header =>
				{
				header.AddMarkupContent(14, "Datenbank verschieben");
				}));

		builder.AddAttribute(
			15,
			"BodyContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => body =>
				{
				body.OpenElement(16, "div");
				body.AddAttribute(17, "class", "h-100");

				if (Model.CurrentState == SqlServerProjectMoveWizardComponentStateMachineState.WelcomePage)
					{
					body.OpenComponent<SqlServerProjectMoveWelcomeComponent>(18);
					body.AddComponentParameter(19, "Model", Model);
					body.AddComponentParameter(20, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
					body.CloseComponent();
					}
				else if (Model.CurrentState == SqlServerProjectMoveWizardComponentStateMachineState.Connection)
					{
					body.OpenComponent<SqlServerProjectMoveConnectionComponent>(21);
					body.AddComponentParameter(22, "Model", Model);
					body.AddComponentParameter(23, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
					body.AddComponentParameter(24, "LoadServers", EventCallback.Factory.Create(this, LoadServersAsync));
					body.AddComponentParameter(25, "LoadDatabases", EventCallback.Factory.Create(this, LoadDatabasesAsync));
					body.AddComponentParameter(26, "CreateDatabase", EventCallback.Factory.Create(this, StartCreateDatabaseStep));
					body.CloseComponent();
					}
				else if (Model.CurrentState == SqlServerProjectMoveWizardComponentStateMachineState.NewDatabase)
					{
					body.OpenComponent<SqlServerProjectMoveNewDatabaseComponent>(27);
					body.AddComponentParameter(28, "Model", Model);
					body.AddComponentParameter(29, "NeedUpdateUi", EventCallback.Factory.Create(this, OnNeedUpdateUi));
					body.CloseComponent();
					}
				else if (Model.CurrentState == SqlServerProjectMoveWizardComponentStateMachineState.Processing)
					{
					body.OpenComponent<SqlServerProjectMoveProgressComponent>(30);
					body.AddComponentParameter(31, "Model", Model);
					body.CloseComponent();
					}
				else if (Model.CurrentState == SqlServerProjectMoveWizardComponentStateMachineState.FinishedSuccess)
					{
					body.OpenComponent<SqlServerProjectMoveFinishedSuccessComponent>(32);
					body.AddComponentParameter(33, "Model", Model);
					body.CloseComponent();
					}
				else if (Model.CurrentState == SqlServerProjectMoveWizardComponentStateMachineState.FinishedError)
					{
					body.OpenComponent<SqlServerProjectMoveFinishedErrorComponent>(34);
					body.AddComponentParameter(35, "Model", Model);
					body.CloseComponent();
					}
				else if (Model.CurrentState != SqlServerProjectMoveWizardComponentStateMachineState.UserCancelled)
					{
					throw new Exception($"Unknown wizard state: '{Model.CurrentState}'.");
					}

				body.CloseElement();
				}));

		builder.AddAttribute(
			36,
			"FooterContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => footer =>
				{
				// Reads only the flags updateUi computed and works out nothing itself, so any
				// change to the button rules belongs in updateUi.
				if (previousButtonVisible)
					{
					footer.OpenElement(37, "button");
					footer.AddAttribute(38, "class", "btn btn-primary zp-btn-wizard");
					footer.AddAttribute(39, "type", "button");
					footer.AddAttribute(40, "disabled", !previousButtonEnabled);
					footer.AddAttribute(41, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, WizardGotoPrev));
					footer.AddMarkupContent(42, "<i class=\"bi bi-chevron-left\"></i> Zurück");
					footer.CloseElement();
					}

				if (nextButtonVisible)
					{
					footer.OpenElement(43, "button");
					footer.AddAttribute(44, "class", "btn btn-primary zp-btn-wizard");
					footer.AddAttribute(45, "type", "button");
					footer.AddAttribute(46, "disabled", !nextButtonEnabled);
					footer.AddAttribute(47, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, WizardGotoNext));
					footer.AddContent(48, nextButtonText);
					footer.AddMarkupContent(49, " <i class=\"bi bi-chevron-right\"></i>");
					footer.CloseElement();
					}

				if (cancelButtonVisible)
					{
					footer.OpenElement(50, "button");
					footer.AddAttribute(51, "class", "btn btn-secondary");
					footer.AddAttribute(52, "type", "button");
					footer.AddAttribute(53, "disabled", !cancelButtonEnabled);
					footer.AddAttribute(54, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, WizardCancel));
					footer.AddContent(55, cancelButtonText);
					footer.CloseElement();
					}
				}));

		builder.CloseComponent();
		}
	}
