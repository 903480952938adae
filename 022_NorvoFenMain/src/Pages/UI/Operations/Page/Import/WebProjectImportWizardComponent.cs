/*
 * Runs a two-step modal wizard, drawn by hand into a DevExpress popup, that picks an external
 * project folder and an object ID prefix and then imports that folder's content into the project
 * that is open now. The user moves from SourceSelection to ImportSettings. The import button
 * checks both steps again, saves the inputs to settings, switches to Processing and runs
 * WebProjectImportController.DoImport on a thread-pool thread. While that runs, a one-second timer
 * rewrites the progress text. A CancellationTokenSource shared by the cancel button, the popup
 * closing handler and the background task lets the user stop the import. The run ends in
 * FinishedSuccess, in FinishedError, or in a cancelled modal when the run is cancelled.
 */
using System;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using DevExpress.Blazor;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project;
using NorvoFen.Main.Project.Import;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Pages.UI.Operations.Page.Import
{
	/// <summary>
	/// Body of a Blazored modal. It closes either with an Ok result that carries Model.Result or
	/// with a cancel through SafeCancelAsync.
	/// </summary>
	public sealed class WebProjectImportWizardComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Cascaded modal instance. CloseAfterSuccessAsync and HidePopupCancelAsync use it to end
		/// the dialog with a result.
		/// </summary>
		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = default!;

		/// <summary>
		/// Supplies the WinForms main window that owns the folder-selection dialog opened in
		/// BrowseSourceProjectAsync.
		/// </summary>
		[Inject]
		private MainFormContext Context { get; set; } = null!;

		/// <summary>
		/// Holds the current wizard step, both inputs, the progress and error texts and the result.
		/// It is the same instance for the whole life of the component.
		/// </summary>
		private WebProjectImportWizardComponentModel Model { get; } = new();
		/// <summary>
		/// Created in OnInitializedAsync. It is null before that, which is why the helpers use
		/// null-conditional calls.
		/// </summary>
		private EditContext? editContext;
		private ValidationMessageStore? messageStore;
		/// <summary>
		/// Set once a button or a cancel has closed the modal. OnPopupClosed and DisposeAsync check
		/// it so they do not send a second cancel.
		/// </summary>
		private bool didOkOrCancel;
		private bool showValidationSummary;
		/// <summary>
		/// A new source is made for each import run. RequestCancelAsync cancels it, and
		/// DisposeAsync releases it.
		/// </summary>
		private CancellationTokenSource? _processingCts;
		private System.Threading.Timer? _timer;
		/// <summary>
		/// Start of the current run. timerTick subtracts it from the current time to build the
		/// elapsed-time text.
		/// </summary>
		private DateTime _startedTimeUtc;

		/// <summary>
		/// Settings keys under which both inputs are saved between sessions.
		/// </summary>
		private const string SourceProjectPathPersistenceKey = "webProjectPathTextBox.Text";
		private const string ObjectIdPrefixPersistenceKey = "objectIDPrefixTextBox.Text";
		/// <summary>
		/// Used both as the progress detail and as the cancel button label once cancellation is
		/// requested.
		/// </summary>
		private const string CancellingProgressText = "Wird abgebrochen…";
		private const string formId = "WebProjectImportWizardComponentForm";
		private const string ScopeAttribute = "b-2jaajdqgsq";

		/// <summary>
		/// The message store must be bound to the same EditContext that renderBody hands to the
		/// EditForm; otherwise the messages would not reach the ValidationSummary.
		/// </summary>
		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();

			fillData();
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}

		/// <summary>
		/// Restores the inputs saved by persistData. The "as string ?? string.Empty" fallback turns
		/// a missing or non-string value into an empty string, so the later Trim calls never see
		/// null.
		/// </summary>
		private void fillData()
		{
			var persistentStorage = getPersistanceStorage();

			Model.SourceProjectPath = PersistanceHelper.RestoreValue(persistentStorage, SourceProjectPathPersistenceKey, string.Empty) as string ?? string.Empty;
			Model.ObjectIdPrefix = PersistanceHelper.RestoreValue(persistentStorage, ObjectIdPrefixPersistenceKey, string.Empty) as string ?? string.Empty;
		}

		/// <summary>
		/// Saves trimmed inputs and flushes them. It runs when an import starts and on every
		/// cancel, so the values are kept either way.
		/// </summary>
		private void persistData()
		{
			var persistentStorage = getPersistanceStorage();

			persistentStorage.SaveValue(SourceProjectPathPersistenceKey, Model.SourceProjectPath.Trim());
			persistentStorage.SaveValue(ObjectIdPrefixPersistenceKey, Model.ObjectIdPrefix.Trim());
			persistentStorage.Flush();
		}

		/// <summary>
		/// Uses the current-user settings when that object is not null, and the project's dynamic
		/// settings otherwise.
		/// </summary>
		private IPersistentPairStorage getPersistanceStorage()
		{
			var result = (IPersistentPairStorage)MainHost.Instance.Project.SettingsGeneral.CurrentUser ?? MainHost.Instance.Project.SettingsDynamic;
			return result;
		}

		/// <summary>
		/// Runs whenever EditContext.Validate is called, such as on form submit. The bool is thrown
		/// away; only the messages it stores matter here.
		/// </summary>
		private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
		{
			_ = ValidateCurrentStep();
		}

		/// <summary>
		/// Processing and the two finished states have nothing to check. They count as valid and
		/// leave the messages untouched.
		/// </summary>
		private bool ValidateCurrentStep()
		{
			var result = Model.CurrentState switch
			{
				WebProjectImportWizardComponentState.SourceSelection => ValidateSourceSelection(),
				WebProjectImportWizardComponentState.ImportSettings => ValidateImportSettings(),
				_ => true
			};

			return result;
		}

		/// <summary>
		/// Checks, in this order, that the path is not empty, that it is a valid web project
		/// folder, and that it is not the project already open. Only the first failure adds a
		/// message.
		/// </summary>
		private bool ValidateSourceSelection()
		{
			clearValidationMessages();

			var isValid = true;
			var sourceProjectPath = Model.SourceProjectPath.Trim();

			if (string.IsNullOrWhiteSpace(sourceProjectPath))
			{
				addValidationMessage(() => Model.SourceProjectPath, "Bitte ein externes Projekt auswählen.");
				isValid = false;
			}
			else
			{
				var sourceProjectFolder = new ZetaShortPaths.ZspFileOrDirectoryInfo(sourceProjectPath);
				if (!new WebProjectHelper().IsValidWebPath(sourceProjectFolder))
				{
					addValidationMessage(() => Model.SourceProjectPath, "Bitte ein gültiges NorvoFen-Projekt auswählen.");
					isValid = false;
				}
				else
				{
					// Both paths are normalized and compared ignoring case, so two spellings of
					// the same folder count as equal. If the open project has no base folder path,
					// the comparison is skipped.
					var normalizedSourceProjectPath = WebProjectHelper.NormalizeWebProjectPath(sourceProjectFolder);
					var currentProjectPath = MainHost.Instance.Project.BaseFolderPath?.FullName;
					var normalizedCurrentProjectPath = string.IsNullOrWhiteSpace(currentProjectPath)
						? string.Empty
						: WebProjectHelper.NormalizeWebProjectPath(new ZetaShortPaths.ZspFileOrDirectoryInfo(currentProjectPath));

					if (!string.IsNullOrWhiteSpace(normalizedCurrentProjectPath) &&
						string.Equals(normalizedSourceProjectPath, normalizedCurrentProjectPath, StringComparison.OrdinalIgnoreCase))
					{
						addValidationMessage(() => Model.SourceProjectPath, "Bitte ein anderes Projekt als das aktuell geöffnete auswählen.");
						isValid = false;
					}
				}
			}

			// The summary is shown only while the check fails. NotifyValidationStateChanged makes
			// the form re-read the store.
			showValidationSummary = !isValid;
			editContext?.NotifyValidationStateChanged();
			return isValid;
		}

		/// <summary>
		/// Requires a non-blank, trimmed prefix that ProducerStringHelper.IsValidObjectID accepts.
		/// </summary>
		private bool ValidateImportSettings()
		{
			clearValidationMessages();

			var isValid = true;
			var objectIdPrefix = Model.ObjectIdPrefix.Trim();

			if (string.IsNullOrWhiteSpace(objectIdPrefix))
			{
				addValidationMessage(() => Model.ObjectIdPrefix, "Bitte ein Objekt-ID-Präfix angeben.");
				isValid = false;
			}
			else if (!ProducerStringHelper.IsValidObjectID(objectIdPrefix))
			{
				addValidationMessage(() => Model.ObjectIdPrefix, "Bitte ein gültiges Objekt-ID-Präfix angeben.");
				isValid = false;
			}

			showValidationSummary = !isValid;
			editContext?.NotifyValidationStateChanged();
			return isValid;
		}

		/// <summary>
		/// Starts the dialog at the entered path, or at the global projects folder when the field
		/// is blank.
		/// </summary>
		private async Task BrowseSourceProjectAsync()
		{
			var startFolder = string.IsNullOrWhiteSpace(Model.SourceProjectPath)
				? ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.ProjectsFolder?.FullName ?? string.Empty
				: Model.SourceProjectPath;

			var dialog = new SelectWebProjectHelper(Context.MainForm, startFolder);
			// ShowDialog blocks until the dialog closes. Any result other than OK leaves the path
			// unchanged.
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			Model.SourceProjectPath = dialog.FolderPath?.FullName ?? string.Empty;
			// A new path makes the earlier errors stale, so they are cleared before the re-render.
			clearValidationMessages();
			await InvokeAsync(StateHasChanged);
		}

		private async Task GoToImportSettingsAsync()
		{
			if (!ValidateSourceSelection())
			{
				return;
			}

			Model.CurrentState = WebProjectImportWizardComponentState.ImportSettings;
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Going back needs no check; it only drops the shown messages.
		/// </summary>
		private async Task ReturnToSourceSelectionAsync()
		{
			clearValidationMessages();
			Model.CurrentState = WebProjectImportWizardComponentState.SourceSelection;
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// Both steps are checked again. The || stops at the first failing step, and since each
		/// check clears the store first, only that step's messages remain.
		/// </summary>
		private async Task StartImportAsync()
		{
			if (!ValidateSourceSelection() || !ValidateImportSettings())
			{
				return;
			}

			// Saved before the run starts, so the inputs are kept even if the import fails.
			persistData();

			Model.IsBusy = true;
			Model.IsCancelRequested = false;
			Model.CurrentState = WebProjectImportWizardComponentState.Processing;
			Model.ProgressHeadline = "Externe Seiten und Assets werden importiert";
			Model.ProgressDetails = "Der Import läuft. Je nach Projektgröße kann das einige Zeit dauern.";
			Model.ErrorMessage = string.Empty;
			Model.ErrorDetails = string.Empty;
			Model.ResultHeadline = string.Empty;
			showValidationSummary = false;
			// Releases any source left from an earlier run before making a new one.
			_processingCts?.Dispose();
			_processingCts = new CancellationTokenSource();

			_startedTimeUtc = DateTime.UtcNow;
			await startTimerAsync();

			await InvokeAsync(StateHasChanged);

			try
			{
				// Trimmed copies are taken here and captured by the background delegate.
				var sourceProjectPath = Model.SourceProjectPath.Trim();
				var objectIdPrefix = Model.ObjectIdPrefix.Trim();

				// The host culture is applied on the worker thread before DoImport runs. If the
				// token is already cancelled before the delegate starts, Task.Run ends as
				// cancelled without running it.
				await Task.Run(() =>
				{
					MainHost.Instance.ApplyCulture();
					var controller = new WebProjectImportController();
					controller.DoImport(
						MainHost.Instance.Project,
						sourceProjectPath,
						objectIdPrefix,
						_processingCts.Token.ToCancelable()
					);
				}, _processingCts.Token);

				// Tells the caller, through the modal result, that the page tree should be
				// reloaded.
				Model.Result.WantRefreshPageTree = true;
				Model.ResultHeadline = "Projektinhalte erfolgreich importiert";
				Model.ProgressHeadline = "Import abgeschlossen";
				Model.ProgressDetails = "Die externen Seiten wurden in den aktuellen Projektbaum übernommen.";
				Model.CurrentState = WebProjectImportWizardComponentState.FinishedSuccess;
			}
			catch (OperationCanceledException)
			{
				await HidePopupCancelAsync();
			}
			catch (Exception exception)
			{
				Model.Result.WantRefreshPageTree = false;
				Model.ResultHeadline = "Import fehlgeschlagen";
				Model.ErrorMessage = exception.GetMessageIntelligent();
				Model.ErrorDetails = exception.ToString();
				Model.CurrentState = WebProjectImportWizardComponentState.FinishedError;
			}
			finally
			{
				// Runs on every outcome: stops the timer and re-renders, so the footer and close
				// button leave their busy form.
				Model.IsBusy = false;
				await stopTimerAsync();
				await InvokeAsync(StateHasChanged);
			}
		}

		/// <summary>
		/// Clears the result and progress texts so that a retry from the error page starts with
		/// empty text fields.
		/// </summary>
		private async Task ReturnToConfigurationAsync()
		{
			clearValidationMessages();
			Model.CurrentState = WebProjectImportWizardComponentState.ImportSettings;
			Model.ResultHeadline = string.Empty;
			Model.ErrorMessage = string.Empty;
			Model.ErrorDetails = string.Empty;
			Model.ProgressHeadline = string.Empty;
			Model.ProgressDetails = string.Empty;
			await InvokeAsync(StateHasChanged);
		}

		private async Task CloseAfterSuccessAsync()
		{
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok<WebProjectImportWizardComponentResult>(Model.Result));
		}

		/// <summary>
		/// Saves the inputs even on cancel, marks the modal as handled, and cancels it with
		/// Model.Result.
		/// </summary>
		private async Task HidePopupCancelAsync()
		{
			persistData();
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync(Model.Result);
		}

		/// <summary>
		/// When idle, a cancel request simply closes the modal. While busy, it cancels the token
		/// only once; later calls return early because IsCancelRequested is already set. The
		/// re-render disables the cancel button.
		/// </summary>
		private async Task RequestCancelAsync()
		{
			if (!Model.IsBusy)
			{
				await HidePopupCancelAsync();
				return;
			}

			if (_processingCts == null || Model.IsCancelRequested)
			{
				return;
			}

			Model.IsCancelRequested = true;
			Model.ProgressDetails = CancellingProgressText;
			await _processingCts.CancelAsync();
			await InvokeAsync(StateHasChanged);
		}

		/// <summary>
		/// While an import runs, a close not made through the API is blocked and turned into a
		/// cancel request. That request is dispatched to the renderer without awaiting it, and the
		/// popup stays open until the run ends.
		/// </summary>
		private Task OnPopupClosing(DevExpress.Blazor.PopupClosingEventArgs e)
		{
			if (e.CloseReason != PopupCloseReason.ApiCall && Model.IsBusy)
			{
				e.Cancel = true;
				BlazorFireAndForgetTaskRunner.Run(nameof(WebProjectImportWizardComponent) + "." + nameof(RequestCancelAsync), async _ => await InvokeAsync(RequestCancelAsync));
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// A close that no button has handled, outside an import, still ends the modal as
		/// cancelled.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel && !Model.IsBusy)
			{
				await HidePopupCancelAsync();
			}
		}

		/// <summary>
		/// Stops any earlier timer first, so only one runs. A due time of 0 makes the first tick
		/// fire at once, then one fires every 1000 ms on a thread-pool thread.
		/// </summary>
		private async Task startTimerAsync()
		{
			await stopTimerAsync();
			_timer = new System.Threading.Timer(timerTick, null, 0, 1000);
		}

		private async Task stopTimerAsync()
		{
			if (_timer is not null)
			{
				await _timer.DisposeAsync();
				_timer = null;
			}
		}

		/// <summary>
		/// Nothing awaits this handler, so every exception is caught here and passed to the host.
		/// The model update is marshalled to the renderer through InvokeAsync.
		/// </summary>
		private async void timerTick(object? state)
		{
			try
			{
				// Ticks that arrive after the run has left Processing do nothing.
				if (Model.CurrentState != WebProjectImportWizardComponentState.Processing)
				{
					return;
				}

				// For example, a start 90 seconds ago gives a delta of 1 minute 30 seconds, which
				// formatDelta turns into the text shown.
				var delta = DateTime.UtcNow - _startedTimeUtc;
				var timeText = NorvoFen.Main.Project.Import.WebProjectImportController.formatDelta(delta);
				var detailText = Model.IsCancelRequested
					? $"Wird abgebrochen… ({timeText})"
					: $"Import läuft seit {timeText}.";

				await InvokeAsync(() =>
				{
					Model.ProgressDetails = detailText;
					StateHasChanged();
				});
			}
			catch (Exception exception)
			{
				MainHost.Instance.NotifyAboutException(exception);
			}
		}

		/// <summary>
		/// Releases the timer and the token source. If the modal ends without a button or an import
		/// running, it is cancelled here as well.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			await stopTimerAsync();

			if (_processingCts is not null)
			{
				_processingCts.Dispose();
				_processingCts = null;
			}

			if (!didOkOrCancel && !Model.IsBusy)
			{
				// Parent-driven closes can also end in Blazor disposal, so centralize the outcome here too.
				await HidePopupCancelAsync();
			}
		}

		private void clearValidationMessages()
		{
			messageStore?.Clear();
			showValidationSummary = false;
		}

		/// <summary>
		/// FieldIdentifier.Create resolves the lambda to the Model property, which is the same
		/// field the text box's TextExpression names. That is how the message is tied to that
		/// input.
		/// </summary>
		private void addValidationMessage<TValue>(Expression<Func<TValue>> accessor, string message)
		{
			messageStore?.Add(FieldIdentifier.Create(accessor), message);
		}

		/// <summary>
		/// Builds the popup by hand with fixed sequence numbers. The close button is hidden while
		/// busy, and outside clicks never close it. The header, body and footer are separate render
		/// fragments that ignore the popup info argument.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", false);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			builder.AddComponentParameter(5, "ShowCloseButton", !Model.IsBusy);
			builder.AddComponentParameter(6, "Width", "min(94vw, 720px)");
			builder.AddComponentParameter(7, "Height", "min(88vh, 620px)");
			builder.AddComponentParameter(8, "AllowDrag", true);
			builder.AddComponentParameter(9, "Scrollable", false);
			builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(11, "Closing", EventCallback.Factory.Create<DevExpress.Blazor.PopupClosingEventArgs>(this, OnPopupClosing));
			builder.AddComponentParameter(12, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
			builder.AddAttribute(13, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header => header.AddMarkupContent(14, "Externe Seiten importieren")));
			builder.AddAttribute(15, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
			builder.AddAttribute(117, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
			builder.CloseComponent();
		}

		/// <summary>
		/// Passes the existing editContext rather than the model, so the EditForm shows the custom
		/// message store and the DataAnnotationsValidator reports into the same context.
		/// </summary>
		private void renderBody(RenderTreeBuilder builder)
		{
			builder.OpenElement(16, "div");
			builder.AddAttribute(17, "class", "h-100 p-4");
			builder.AddAttribute(18, ScopeAttribute);
			builder.OpenComponent<EditForm>(19);
			builder.AddComponentParameter(20, "id", formId);
			builder.AddComponentParameter(21, "EditContext", editContext);
			builder.AddComponentParameter(22, "class", "h-100");
			builder.AddAttribute(23, "ChildContent", (RenderFragment<EditContext>)(_ => renderForm));
			builder.CloseComponent();
			builder.CloseElement();
		}

		private void renderForm(RenderTreeBuilder builder)
		{
			builder.OpenComponent<DataAnnotationsValidator>(24);
			builder.CloseComponent();
			builder.OpenElement(26, "div");
			builder.AddAttribute(27, "class", "h-100 d-flex flex-column web-project-import-root");
			builder.AddAttribute(28, ScopeAttribute);

			// The summary lists every message in the context, whether from the custom checks or
			// from data annotations.
			if (showValidationSummary)
			{
				builder.OpenElement(29, "div");
				builder.AddAttribute(30, "class", "alert alert-danger mb-0");
				builder.AddAttribute(31, ScopeAttribute);
				builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.ValidationSummary>(32);
				builder.CloseComponent();
				builder.CloseElement();
			}

			builder.OpenElement(33, "div");
			builder.AddAttribute(34, "class", "flex-grow-1 overflow-auto pe-1 web-project-import-content");
			builder.AddAttribute(35, ScopeAttribute);

			// Exactly one section is drawn for the current step. Any state not listed leaves the
			// content area empty.
			switch (Model.CurrentState)
			{
				case WebProjectImportWizardComponentState.SourceSelection:
					renderSourceSelection(builder);
					break;
				case WebProjectImportWizardComponentState.ImportSettings:
					renderImportSettings(builder);
					break;
				case WebProjectImportWizardComponentState.Processing:
					renderProcessing(builder);
					break;
				case WebProjectImportWizardComponentState.FinishedSuccess:
					renderFinishedSuccess(builder);
					break;
				case WebProjectImportWizardComponentState.FinishedError:
					renderFinishedError(builder);
					break;
			}

			builder.CloseElement();
			builder.CloseElement();
		}

		private void renderSourceSelection(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(36,
				"<div class=\"web-project-import-intro\" b-2jaajdqgsq><div class=\"web-project-import-step-indicator\" b-2jaajdqgsq>Schritt 1 von 2</div>" +
				"<h3 b-2jaajdqgsq>Externe Seiten als Projektordner importieren</h3>" +
				"<p b-2jaajdqgsq>Importiert wird ein externer Projektordner in den aktuellen Baum. Seitenstruktur, Texte und Medien bleiben " +
				"dabei möglichst eng am Quellprojekt, während IDs über ein eigenes Präfix sauber getrennt bleiben.</p></div>");
			builder.OpenElement(37, "div");
			builder.AddAttribute(38, "class", "web-project-import-section");
			builder.AddAttribute(39, ScopeAttribute);
			builder.AddMarkupContent(40, "<div class=\"web-project-import-section-title\" b-2jaajdqgsq>Quelle</div>");
			builder.AddMarkupContent(41, "<div class=\"web-project-import-section-text\" b-2jaajdqgsq>Wählen Sie den externen Projektordner aus, dessen Inhalte in den aktuell geöffneten Projektbaum übernommen werden sollen.</div>");
			builder.OpenElement(42, "div");
			builder.AddAttribute(43, "class", "web-project-import-path-row");
			builder.AddAttribute(44, ScopeAttribute);
			builder.OpenElement(45, "div");
			builder.AddAttribute(46, "class", "zp-form-control web-project-import-path-field");
			builder.AddAttribute(47, ScopeAttribute);
			// renderTextBox takes sequence numbers 48 to 54, so the label continues at 56.
			renderTextBox(builder, 48, "WebProjectImportSourceProjectPath", Model.SourceProjectPath, value => Model.SourceProjectPath = value, () => Model.SourceProjectPath);
			builder.AddMarkupContent(56, "<label for=\"WebProjectImportSourceProjectPath\" b-2jaajdqgsq>Projektpfad</label>");
			builder.CloseElement();
			renderButton(builder, 58, "btn btn-outline-secondary web-project-import-browse-button", BrowseSourceProjectAsync, "Durchsuchen");
			builder.CloseElement();
			builder.CloseElement();
		}

		private void renderImportSettings(RenderTreeBuilder builder)
		{
			builder.AddMarkupContent(64,
				"<div class=\"web-project-import-intro\" b-2jaajdqgsq><div class=\"web-project-import-step-indicator\" b-2jaajdqgsq>Schritt 2 von 2</div>" +
				"<h3 b-2jaajdqgsq>Import-Einstellungen festlegen</h3>" +
				"<p b-2jaajdqgsq>Das Objekt-ID-Präfix sorgt dafür, dass importierte Inhalte sauber von bereits vorhandenen Elementen getrennt bleiben.</p></div>");
			builder.OpenElement(65, "div");
			builder.AddAttribute(66, "class", "web-project-import-section");
			builder.AddAttribute(67, ScopeAttribute);
			builder.AddMarkupContent(68, "<div class=\"web-project-import-section-title\" b-2jaajdqgsq>Import-Einstellungen</div>");
			builder.AddMarkupContent(69, "<div class=\"web-project-import-section-text\" b-2jaajdqgsq>Das Objekt-ID-Präfix sorgt dafür, dass importierte Inhalte sauber von bereits vorhandenen Elementen getrennt bleiben.</div>");
			builder.OpenElement(70, "div");
			builder.AddAttribute(71, "class", "web-project-import-settings-grid");
			builder.AddAttribute(72, ScopeAttribute);
			builder.OpenElement(73, "div");
			builder.AddAttribute(74, "class", "zp-form-control");
			builder.AddAttribute(75, ScopeAttribute);
			renderTextBox(builder, 76, "WebProjectImportObjectIdPrefix", Model.ObjectIdPrefix, value => Model.ObjectIdPrefix = value, () => Model.ObjectIdPrefix);
			builder.AddMarkupContent(84, "<label for=\"WebProjectImportObjectIdPrefix\" b-2jaajdqgsq>Objekt-ID-Präfix</label>");
			builder.CloseElement();
			builder.AddMarkupContent(86,
				"<div class=\"web-project-import-hint\" b-2jaajdqgsq>Z. B. <strong b-2jaajdqgsq>fr</strong> für einen importierten französischen Projektordner oder <strong b-2jaajdqgsq>archiv</strong> " +
				"für Inhalte aus einem älteren Bestand.</div>");
			builder.CloseElement();
			builder.CloseElement();
		}

		/// <summary>
		/// The spinner text is ProgressDetails, which the timer rewrites every second and
		/// RequestCancelAsync sets to the cancelling text.
		/// </summary>
		private void renderProcessing(RenderTreeBuilder builder)
		{
			builder.OpenElement(87, "div");
			builder.AddAttribute(88, "class", "web-project-import-state");
			builder.AddAttribute(89, ScopeAttribute);
			builder.OpenElement(90, "div");
			builder.AddAttribute(91, "class", "web-project-import-state-body");
			builder.AddAttribute(92, ScopeAttribute);
			builder.OpenComponent<LoadingSpinner>(93);
			builder.AddComponentParameter(94, "AlternativeText", Model.ProgressDetails);
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();
		}

		private void renderFinishedSuccess(RenderTreeBuilder builder)
		{
			builder.OpenElement(95, "div");
			builder.AddAttribute(96, "class", "web-project-import-state");
			builder.AddAttribute(97, ScopeAttribute);
			builder.OpenElement(98, "div");
			builder.AddAttribute(99, "class", "web-project-import-state-body");
			builder.AddAttribute(100, ScopeAttribute);
			builder.AddMarkupContent(101, "<i class=\"bi bi-check-circle-fill web-project-import-state-icon text-success\" b-2jaajdqgsq></i>");
			builder.OpenElement(102, "div");
			builder.AddAttribute(103, "class", "web-project-import-state-title");
			builder.AddAttribute(104, ScopeAttribute);
			builder.AddContent(105, Model.ResultHeadline);
			builder.CloseElement();
			builder.OpenElement(107, "div");
			builder.AddAttribute(108, "class", "web-project-import-state-text");
			builder.AddAttribute(109, ScopeAttribute);
			builder.AddContent(110, Model.ProgressDetails);
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}

		private void renderFinishedError(RenderTreeBuilder builder)
		{
			// Shows the error title, message and full details that StartImportAsync stored.
			builder.OpenComponent<WizardFinishedErrorState>(111);
			builder.AddComponentParameter(112, "Title", Model.ResultHeadline);
			builder.AddComponentParameter(113, "DefaultTitle", "Import fehlgeschlagen");
			builder.AddComponentParameter(114, "Message", Model.ErrorMessage);
			builder.AddComponentParameter(115, "SecondaryMessage", "Sie können die Eingaben anpassen und den Import erneut starten.");
			builder.AddComponentParameter(116, "Details", Model.ErrorDetails);
			builder.CloseComponent();
		}

		/// <summary>
		/// Each step gets its own buttons. "Abbrechen" closes at once, except in Processing, where
		/// it goes through RequestCancelAsync.
		/// </summary>
		private void renderFooter(RenderTreeBuilder builder)
		{
			switch (Model.CurrentState)
			{
				case WebProjectImportWizardComponentState.SourceSelection:
					renderButton(builder, 118, "btn btn-primary zp-btn-wizard", GoToImportSettingsAsync, "Weiter <i class=\"bi bi-chevron-right\" b-2jaajdqgsq></i>");
					renderButton(builder, 125, "btn btn-secondary", HidePopupCancelAsync, "Abbrechen");
					break;

				case WebProjectImportWizardComponentState.ImportSettings:
					renderButton(builder, 131, "btn btn-primary", ReturnToSourceSelectionAsync, "<i class=\"bi bi-chevron-left\" b-2jaajdqgsq></i> Zurück");
					renderButton(builder, 138, "btn btn-primary zp-btn-wizard", StartImportAsync, "Importieren <i class=\"bi bi-chevron-right\" b-2jaajdqgsq></i>");
					renderButton(builder, 145, "btn btn-secondary", HidePopupCancelAsync, "Abbrechen");
					break;

				case WebProjectImportWizardComponentState.Processing:
					// The primary button is always disabled here. The cancel button is disabled
					// once a cancel has been requested.
					builder.AddMarkupContent(151, "<button class=\"btn btn-primary zp-btn-wizard\" type=\"button\" disabled=\"true\" b-2jaajdqgsq>Import läuft...</button>");
					builder.OpenElement(152, "button");
					builder.AddAttribute(153, "class", "btn btn-secondary");
					builder.AddAttribute(154, "type", "button");
					builder.AddAttribute(155, "disabled", Model.IsCancelRequested);
					builder.AddAttribute(156, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, RequestCancelAsync));
					builder.AddAttribute(157, ScopeAttribute);
					builder.AddContent(158, Model.IsCancelRequested ? CancellingProgressText : "Abbrechen");
					builder.CloseElement();
					break;

				case WebProjectImportWizardComponentState.FinishedSuccess:
					renderButton(builder, 159, "btn btn-primary zp-btn-wizard", CloseAfterSuccessAsync, "Schließen");
					break;

				case WebProjectImportWizardComponentState.FinishedError:
					renderButton(builder, 165, "btn btn-primary", ReturnToConfigurationAsync, "<i class=\"bi bi-chevron-left\" b-2jaajdqgsq></i> Zurück");
					renderButton(builder, 172, "btn btn-secondary", HidePopupCancelAsync, "Abbrechen");
					break;
			}
		}

		/// <summary>
		/// Takes seven sequence numbers, from sequence to sequence+6, so callers must leave that
		/// gap. OnInput mode writes to the model on every keystroke, and TextExpression lets
		/// validation messages map to this field.
		/// </summary>
		private void renderTextBox(RenderTreeBuilder builder, int sequence, string inputId, string value, Action<string> setValue, Expression<Func<string>> valueExpression)
		{
			builder.OpenComponent<DxTextBox>(sequence);
			builder.AddComponentParameter(sequence + 1, "BindValueMode", BindValueMode.OnInput);
			builder.AddComponentParameter(sequence + 2, "CssClass", "w-100");
			builder.AddComponentParameter(sequence + 3, "InputId", inputId);
			builder.AddComponentParameter(sequence + 4, "Text", value);
			builder.AddComponentParameter(sequence + 5, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
			builder.AddComponentParameter(sequence + 6, "TextExpression", valueExpression);
			builder.CloseComponent();
		}

		/// <summary>
		/// Takes six sequence numbers, from sequence to sequence+5. The content is inserted as raw
		/// markup, which lets labels carry icon tags.
		/// </summary>
		private void renderButton(RenderTreeBuilder builder, int sequence, string cssClass, Func<Task> onClick, string content)
		{
			builder.OpenElement(sequence, "button");
			builder.AddAttribute(sequence + 1, "class", cssClass);
			builder.AddAttribute(sequence + 2, "type", "button");
			builder.AddAttribute(sequence + 3, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, onClick));
			builder.AddAttribute(sequence + 4, ScopeAttribute);
			builder.AddMarkupContent(sequence + 5, content);
			builder.CloseElement();
		}
	}
}
