/*
 * Builds the list of maintenance actions offered in the program options and wires each entry's
 * dialogs, work and result reporting together. CreateActions adds one SQL CE repair entry in every
 * case. Every other entry needs a loaded project, and some also need a manufacturer installation,
 * a publishing server or an enabled online shop. Several entries keep captured locals, such as a
 * chosen folder, a confirmation answer or a result, that a dialog step sets and a later work or
 * reporting step reads. This relies on the performer calling those delegates in order for the same
 * run. Modal-based entries register a callback with the performer and then ask for the options
 * dialog to close.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.DynamicModules;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Pages.UI.SearchAndReplace;
using NorvoFen.Main.Program.ProgramOptions.ProxyServer;
using NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove;
using NorvoFen.Main.Project.PublishingSettings;
using NorvoFen.Main.ProjectSending.UI;
using NorvoFen.Main.Publishing.ServerRequirements;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.Toasts;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Images.Compression;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.FileContentProcessing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.ServerBackend.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Preparing;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.SqlCeRepair;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.Main.Program.ProgramOptions.Actions;

/// <summary>
/// Has no state of its own. All per-action state lives in locals captured by the delegates of the
/// list returned from one CreateActions call.
/// </summary>
public static class ProgramOptionsActionToPerformHelper
{
	/// <summary>
	/// The list order is the order of the add calls below, so an entry's position changes when it
	/// is moved in this method. The toast service is used only by the sample notification, and the
	/// performer only by the entries that close the dialog and then open a modal.
	/// </summary>
	public static List<ProgramOptionsActionToPerform> CreateActions(IToastService toast, IProgramOptionsActionPerformer performer)
	{
		var project = MainHost.Instance.Project;
		var result = new List<ProgramOptionsActionToPerform>();

		// Manufacturer-only entry that shows a fixed sample notification and finishes
		// synchronously.
		if (LicenseManager.Instance.IsManufacturerInstallation)
		{
			result.Add(new ProgramOptionsActionToPerform("Beispiel-Benachrichtigung anzeigen", a =>
			{
				ToastShowHelper.DoShowToastInfoExtended(toast, new ToastShowInfo { Text = "Beispiel-Benachrichtigung" });
				return Task.CompletedTask;
			}));
		}

		// Added before the project check, so the repair entry is offered even when no project is
		// loaded or the project is null.
		AddSqlCeRepairAction(result, project);

		// Every entry below dereferences project without null checks, so they are only created
		// inside this guard.
		if (project?.IsLoaded == true)
		{
			result.Add(new ProgramOptionsActionToPerform(
				"Datenbank verschieben",
				finalizeAction: async a =>
				{
					// The callback is registered before the close request is awaited on the next
					// step. If the modal service cannot be resolved, the callback returns without
					// showing anything.
					performer.NotifyDialogCloseAction(async () =>
					{
						var modalService = MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnGetModalService?.Invoke();
						if (modalService == null)
						{
							return;
						}

						// The pauser is disposed only after the wizard, the UI refresh and the
						// dirty notification have all run, so these three steps run while it is
						// held.
						using (var _ = new NorvoFen.Main.CommandRouting.Core.UICommandRoutingIdlePauser())
						{
							await SqlServerProjectMoveWizardComponentHelper.ShowSqlServerProjectMoveWizardComponent(modalService);
							(MainHost.Instance.ApplicationContext?.MainForm as IUpdateUI)?.PerformUpdateUI(null);
							UICommandRoutingEngine.Current.NotifyStateDirty();
						}
					});
					await performer.NotifyWantCloseImmediately();
				},
				defaultDoNotRunAfterErrors: false,
				automaticExecute: false));

			// Captured once, when the list is built. A server changed later in the same dialog
			// session is not seen by the delete entry.
			var publishingServer = project.SettingsPublishing.PublishingServer;
			// Deleting the public site is only offered for FTP publishing on a project that has
			// been published at least once.
			if (publishingServer?.WebPublishingProtocol == WebPublishingProtocolType.FtpUpload && project.WasEverPublished)
			{
				// Shared between the work delegate and the finalize delegate of this one entry. It
				// turns true only if RemoveAllFromServerAsync completes without throwing.
				var success = false;

				result.Add(new ProgramOptionsActionToPerform(
					"Öffentliche Website löschen",
					finalizeAction: a =>
					{
						// If the removal threw, success stays false, so no success message is
						// shown.
						if (success)
						{
							MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(), "Daten erfolgreich gelöscht.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						return Task.CompletedTask;
					},
					defaultDoNotRunAfterErrors: true,
					automaticExecute: true,
					action: async a =>
					{
						await PublishingHelper.RemoveAllFromServerAsync(publishingServer, new SimpleWwwAddressHolder(project.SettingsGeneral.WwwAddress), CancellationToken.None);
						success = true;
					}));
			}

			result.Add(new ProgramOptionsActionToPerform(
				"Verknüpfte Artikel neu berechnen",
				completeAction: new(a =>
				{
					// Mass-operation settings are applied to a clone instead of to
					// StoreInformation.All itself. All four recalculations below receive that same
					// configured instance.
					var storeInformation = StoreInformation.All.Clone();
					storeInformation.ConfigureForMassSymlinkOperations(false);

					// Runs in a fixed order: articles, then paragraph columns, then paragraphs,
					// then containers. Each controller is created with a null first argument and
					// the current project.
					new SymlinkArticleRecalculateAllController(null, project).RealculateAll(storeInformation);

					new SymlinkParagraphColumnRecalculateAllController(null, project).RealculateAll(storeInformation);

					new SymlinkParagraphRecalculateAllController(null, project).RealculateAll(storeInformation);

					new SymlinkContainerRecalculateAllController(null, project).RealculateAll(storeInformation);
				}),
				finalizeAction: new(a =>
				{
					// Finalize step that does nothing, so the entry reports nothing beyond its
					// completion.
					return Task.CompletedTask;
				}),
				defaultDoNotRunAfterErrors: true,
				automaticExecute: true));

			// Only offered when the publishing server exists and says it can check requirements.
			// For a null server the comparison with true fails.
			if (publishingServer?.CanCheckServerRequirements() == true)
			{
				result.Add(new ProgramOptionsActionToPerform(
					"Serveranforderungen prüfen",
					preAction: async a =>
					{
						// Uses the same pattern as the other modal entries: register the
						// modal-opening callback first, then request an immediate close.
						performer.NotifyDialogCloseAction(async () =>
						{
							var modalService = MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnGetModalService?.Invoke();
							if (modalService == null)
							{
								return;
							}

							await ServerRequirementsCheckComponentHelper.ShowServerRequirementsCheckComponent(modalService);
						});
						await performer.NotifyWantCloseImmediately();
					},
					defaultDoNotRunAfterErrors: false,
					automaticExecute: false));
			}

			result.Add(new ProgramOptionsActionToPerform(
				"Text ersetzen",
				preAction: async a =>
				{
					performer.NotifyDialogCloseAction(async () =>
					{
						var modalService = MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnGetModalService?.Invoke();
						if (modalService == null)
						{
							return;
						}

						var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
						var mainFormContext = mainForm?.Context;
						// The search-and-replace modal starts from the pages tree selection. If
						// the main form or its context is null, a null selection is passed to
						// FromTreeSelection.
						var initializationParameters = SearchAndReplaceInitializationParameters.FromTreeSelection(mainFormContext?.PagesAndPreview.TreeSelectionInformation);
						await SearchAndReplaceComponentHelper.ShowSearchAndReplaceComponentIntelli(modalService, SearchAndReplaceComponentMode.Replace, initializationParameters);
					});
					await performer.NotifyWantCloseImmediately();
				},
				defaultDoNotRunAfterErrors: false,
				automaticExecute: true));

			result.Add(new ProgramOptionsActionToPerform(
				"Projekt senden",
				preAction: async a =>
				{
					performer.NotifyDialogCloseAction(async () =>
					{
						var modalService = MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnGetModalService?.Invoke();
						if (modalService == null)
						{
							return;
						}

						// Opens the send-project modal for the current project, with two boolean
						// options both set to true.
						await SendProjectComponentHelper.ShowSendProjectComponentIntelli(modalService, project, true, true);
					});
					await performer.NotifyWantCloseImmediately();
				},
				defaultDoNotRunAfterErrors: false,
				automaticExecute: true));

			result.Add(new ProgramOptionsActionToPerform(
				"Alle Seiten als „nicht geändert“ markieren",
				completeAction: a =>
				{
					// Marks every page as built through the dependency manager. The string is the
					// reason given to the dependency manager.
					project.DependencyManager.SetAllPagesBuilt("Manuelle Aktion durch Benutzer ausgelöst.");
				},
				defaultDoNotRunAfterErrors: true,
				automaticExecute: true));

			result.Add(new ProgramOptionsActionToPerform(
				"Alle Seiten als „geändert“ markieren",
				completeAction: a =>
				{
					// The opposite of the entry above. All pages are marked dirty in
					// PageSetDirtyMode.Both, with a fixed reason text.
					project.DependencyManager.SetAllPagesDirty("Alle Seiten wurden explizit via Aktion vom Benutzer als geändert markiert.", PageSetDirtyMode.Both);
				},
				defaultDoNotRunAfterErrors: true,
				automaticExecute: true));

			// Manufacturer-only diagnostic entries follow.
			if (LicenseManager.Instance.IsManufacturerInstallation)
			{
				result.Add(new ProgramOptionsActionToPerform(
					"Fehler auslösen",
					completeAction: a =>
					{
						// Always throws, which exercises the performer's error handling.
						// defaultDoNotRunAfterErrors is false for this entry.
						throw new ZpMainException("Test-Ausnahme wurde vom Benutzer ausgelöst.");
					},
					defaultDoNotRunAfterErrors: false,
					automaticExecute: true));
				result.Add(new ProgramOptionsActionToPerform(
					"Layout-Bindungen von Website entfernen",
					completeAction: a =>
					{
						// Clears both layout and variant folder names, then persists them with
						// Store. Without Store the cleared values would only be in memory.
						project.SettingsLayout.LayoutFolderName = null;
						project.SettingsLayout.VariantFolderName = null;
						project.SettingsLayout.Store();
					},
					defaultDoNotRunAfterErrors: false,
					automaticExecute: true));
			}

			result.Add(new ProgramOptionsActionToPerform(
				"Alle geschützten Leerzeichen ersetzen",
				completeAction: a =>
				{
					// Replaces non-breaking spaces across all articles of the project through
					// HtmlCleanupController.
					new HtmlCleanupController(project).ReplaceNbspInAllArticles();
				},
				defaultDoNotRunAfterErrors: true,
				automaticExecute: true));

			result.Add(new ProgramOptionsActionToPerform(
				"Leere Reihen und Spalten in LiveView löschen",
				completeAction: a =>
				{
					// Deletes every empty container, paragraph and column in the project in a
					// single static call.
					ParagraphDeletionController.DeleteAllEmptyContainersAndParagraphsAndColumns(project);
				},
				defaultDoNotRunAfterErrors: true,
				automaticExecute: true));

			// The delegate here is passed positionally, not by name like the other entries. Its
			// body follows the register-then-close modal pattern.
			result.Add(new ProgramOptionsActionToPerform(
				"HTTP-Proxy-Server konfigurieren",
				async a =>
				{
					performer.NotifyDialogCloseAction(async () =>
					{
						var modalService = MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnGetModalService?.Invoke();
						if (modalService == null)
						{
							return;
						}

						await ConfigureWebServiceProxyServerComponentHelper.ShowConfigureWebServiceProxyServerComponent(modalService);
					});
					await performer.NotifyWantCloseImmediately();
				},
				defaultDoNotRunAfterErrors: false,
				automaticExecute: true));

			if (LicenseManager.Instance.IsManufacturerInstallation)
			{
				// The window handle is read once, while the list is being built, not when the
				// action runs. A null handle becomes IntPtr.Zero further down.
				var handle = MainHost.GetIntelligentActiveForm()?.Handle;
				// Set by the folder dialog in the dialog step and read by the work step. It stays
				// null when the dialog is not confirmed with OK.
				string selectedPath1 = null;

				result.Add(new ProgramOptionsActionToPerform(
					"Websites zur Auslieferung an den Kunden vorbereiten",
					preAction: new(a =>
					{
						using (FolderBrowserDialog fbd = new FolderBrowserDialog())
						{
							fbd.ShowNewFolderButton = false;
							// The folder browser starts in the user's Documents folder and does
							// not allow creating new folders.
							fbd.SelectedPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
							fbd.Description = "Bitte wählen Sie einen Ordner aus";
							if (fbd.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
							{
								selectedPath1 = fbd.SelectedPath;
							}
						}
						return Task.CompletedTask;
					}),
					completeAction: new(a =>
					{
						// A cancelled folder selection leaves the path null, so preparation is
						// skipped without an error.
						if (selectedPath1 != null)
						{
							var ctx = new WebProjectPreparationControllerContext();
							ctx.Context = project.Context;
							ctx.LayoutDownloader = new LayoutDownloadController();
							ctx.WidgetDownloader = new WidgetDownloadController();
							ctx.LoggingInfos = LogFileManager.LoggingInfos;
							ctx.BackupEnvironment = MainHost.Instance;
							ctx.UpgradeModuleDownloader = () =>
								{
									// A null module path from CheckAndDownloadModule becomes an
									// empty string, so the preparation context never receives null
									// from this delegate.
									return DynamicModulesHelper.CheckAndDownloadModule("upgrade") ?? string.Empty;
								};
							ctx.ParentWindowHandle = handle ?? IntPtr.Zero;
							ctx.GetOnlineCommandUrl = RuntimeAppBaseHost.GetOnlineCommandUrl;
							var controller = new WebProjectPreparationController(ctx);
							// Prepares projects from the chosen folder using the context assembled
							// above.
							controller.PrepareProjectsForPackagingByManufacturerToCustomer(selectedPath1);
						}
					}),
					defaultDoNotRunAfterErrors: false,
					automaticExecute: true));

				// Holds the chosen folder first. The work step then replaces it with the
				// compressor's message text, which the finalize step reads.
				string selectedPath2 = null;
				result.Add(new ProgramOptionsActionToPerform(
					"Bilder komprimieren (verlustfrei)",
					preAction: new(a =>
					{
						using (FolderBrowserDialog fbd = new FolderBrowserDialog())
						{
							fbd.ShowNewFolderButton = false;
							// Starts at the project base folder, or with no preset folder when the
							// base path is null.
							fbd.SelectedPath = project.BaseFolderPath?.FullName ?? string.Empty;
							fbd.Description = "Bitte wählen Sie einen Ordner aus";
							if (fbd.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
							{
								selectedPath2 = fbd.SelectedPath;
							}
						}
						return Task.CompletedTask;
					}),
					completeAction: new(context =>
					{
						if (selectedPath2 != null)
						{
							StringBuilder msg = new StringBuilder();
							// Lossless run. Cancelable maps the action context's WantCancel to
							// Abort, and otherwise Continue, so a cancel request on the context
							// stops the compression.
							ImageCompressor.CompressImagesInFolder(new ImageInFolderCompressorInput
							{
								FolderPath = new DirectoryInfo(selectedPath2),
								Message = msg,
								Lossy = false,
								Cancelable = new Cancelable(_ => context.WantCancel ? CancelMode.Abort : CancelMode.Continue),
								ToolsFolderPath = project.Context.GlobalFolderEnvironment.FolderStorageManager.ImageCompressionFolder
							});
							// Overwrites the folder path with the collected messages. An empty
							// message leaves the string empty, and the finalize step then treats
							// the run as quiet.
							selectedPath2 = msg.ToString();
						}
					}),
					finalizeAction: a =>
					{
						// Any non-empty compressor message is raised as a ZpMainException, so the
						// messages reach the user through the performer's exception path rather
						// than a message box.
						if (!string.IsNullOrEmpty(selectedPath2))
						{
							throw new ZpMainException(selectedPath2);
						}
						return Task.CompletedTask;
					},
					defaultDoNotRunAfterErrors: false,
					automaticExecute: true));

				// Same three-step flow as the lossless entry, with its own captured variable so
				// the two entries do not share state.
				string selectedPath3 = null;
				result.Add(new ProgramOptionsActionToPerform(
					"Bilder komprimieren (verlustbehaftet)",
					preAction: new(a =>
					{
						using (FolderBrowserDialog fbd = new FolderBrowserDialog())
						{
							fbd.ShowNewFolderButton = false;
							fbd.SelectedPath = project.BaseFolderPath?.FullName ?? string.Empty;
							fbd.Description = "Bitte wählen Sie einen Ordner aus";
							if (fbd.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
							{
								selectedPath3 = fbd.SelectedPath;
							}
						}
						return Task.CompletedTask;
					}),
					completeAction: new(context =>
					{
						if (selectedPath3 != null)
						{
							StringBuilder msg = new StringBuilder();
							ImageCompressor.CompressImagesInFolder(new ImageInFolderCompressorInput
							{
								FolderPath = new DirectoryInfo(selectedPath3),
								Message = msg,
								Lossy = true,
								Cancelable = new Cancelable(_ => context.WantCancel ? CancelMode.Abort : CancelMode.Continue),
								ToolsFolderPath = project.Context.GlobalFolderEnvironment.FolderStorageManager.ImageCompressionFolder
							});
							selectedPath3 = msg.ToString();
						}
					}),
					finalizeAction: a =>
					{
						if (!string.IsNullOrEmpty(selectedPath3))
						{
							throw new ZpMainException(selectedPath3);
						}
						return Task.CompletedTask;
					},
					defaultDoNotRunAfterErrors: false,
					automaticExecute: true));
			}

			// The shop key entry is only added when the shop settings want an online shop. This is
			// evaluated once, when the list is built.
			if (new ShopSettingsController(MainHost.Instance.ShopContext).WantOnlineShop)
			{
				// Tri-state value: null before the question is asked, then true only when the user
				// answers Yes. A No answer or any other answer leaves it false and the key is
				// kept.
				bool? continueAction = null;
				result.Add(new ProgramOptionsActionToPerform(
					"Neuen Shop-Zugriffsschlüssel generieren",
					preAction: a =>
					{
						var result = MainHost.Instance.MessageBoxShow(
							new MessageBoxComponentInformation
							{
								Owner = MainHost.GetIntelligentActiveForm(),
								Text = "Wenn Sie jetzt einen neuen Schlüssel generieren, sind die bisherigen Bestellungen und Kunden im Shop nicht mehr sichtbar.",
								Caption = RuntimeBaseConfiguration.ApplicationTitle,
								Buttons = MessageBoxButtons.YesNo,
								Icon = MessageBoxIcon.Warning,
								DefaultButton = MessageBoxDefaultButton.Button2,
							}
							.SetButtonText(DialogResult.Yes, "Schlüssel generieren")
							.SetButtonText(DialogResult.No, "Abbrechen"));
						continueAction = result == DialogResult.Yes;
						return Task.CompletedTask;
					},
					completeAction: a =>
					{
						// Compared with true, so a null value, from a dialog step that never ran,
						// also skips key generation.
						if (continueAction == true)
						{
							new ShopSettingsController(MainHost.Instance.ShopContext).GenerateNewServerApiKey();
						}
					},
					defaultDoNotRunAfterErrors: false,
					automaticExecute: true));
			}

			// Server-key counterpart of the shop entry. This one is offered for every loaded
			// project and uses its own captured answer.
			bool? continueAction2 = null;
			result.Add(new ProgramOptionsActionToPerform(
				"Neuen Server-Zugriffsschlüssel generieren",
				preAction: a =>
				{
					var result = MainHost.Instance.MessageBoxShow(
						new MessageBoxComponentInformation
						{
							Owner = MainHost.GetIntelligentActiveForm(),
							Text = "Wenn Sie jetzt einen neuen Schlüssel generieren, sind die bisherigen Server-Einstellungen (z. B. Bewertungen im Bewertungs-Widget) nicht mehr sichtbar.",
							Caption = RuntimeBaseConfiguration.ApplicationTitle,
							Buttons = MessageBoxButtons.YesNo,
							Icon = MessageBoxIcon.Warning,
							DefaultButton = MessageBoxDefaultButton.Button2,
						}
						.SetButtonText(DialogResult.Yes, "Schlüssel generieren")
						.SetButtonText(DialogResult.No, "Abbrechen"));
					continueAction2 = result == DialogResult.Yes;
					return Task.CompletedTask;
				},
				completeAction: a =>
				{
					if (continueAction2 == true)
					{
						// Generates the key through ServerBackendSettingsController, which is
						// built from the project and the host.
						new ServerBackendSettingsController(project, MainHost.Instance).GenerateNewServerApiKey();
					}
				},
				defaultDoNotRunAfterErrors: false,
				automaticExecute: true));
		}

		return result;
	}

	/// <summary>
	/// Adds the repair entry. Its dialog step chooses and confirms the file, the work step runs the
	/// repair, and the finalize step shows the outcome. databasePath and repairResult are shared by
	/// these three delegates.
	/// </summary>
	private static void AddSqlCeRepairAction(List<ProgramOptionsActionToPerform> result, WebProject project)
	{
		string databasePath = null;
		SqlCeRepairResult repairResult = null;

		result.Add(new ProgramOptionsActionToPerform(
			"SQL-CE-Datenbank reparieren",
			preAction: context =>
			{
				// Resets the cancel flag and both captured values at the start of each run. A
				// result from an earlier run is therefore never shown after a later run that is
				// cancelled.
				context.WantCancel = false;
				databasePath = null;
				repairResult = null;

				databasePath = SelectSqlCeDatabasePath(project);
				if (databasePath == null)
				{
					// Cancelling the file dialog cancels the action through the context.
					context.WantCancel = true;
					return Task.CompletedTask;
				}

				var confirmation = MainHost.Instance.MessageBoxShow(
					new MessageBoxComponentInformation
					{
						Owner = MainHost.GetIntelligentActiveForm(),
						Text = "Die ausgewählte Datenbankdatei darf während der Reparatur nicht von NorvoFen oder einem anderen Programm geöffnet sein. Wenn das zugehörige Projekt geöffnet ist, schließen Sie es zuerst.",
						Caption = RuntimeBaseConfiguration.ApplicationTitle,
						Buttons = MessageBoxButtons.OKCancel,
						Icon = MessageBoxIcon.Warning,
						DefaultButton = MessageBoxDefaultButton.Button2,
					}
					.SetButtonText(DialogResult.OK, "Reparatur starten")
					.SetButtonText(DialogResult.Cancel, "Abbrechen"));

				// Any answer other than OK, including closing the box, sets WantCancel. The
				// default button is Cancel.
				if (confirmation != DialogResult.OK)
				{
					context.WantCancel = true;
				}

				return Task.CompletedTask;
			},
			finalizeAction: a =>
			{
				// repairResult stays null when the run was cancelled before the repair or when
				// Repair threw, so no result box appears in those cases.
				if (repairResult != null)
				{
					ShowSqlCeRepairResult(repairResult);
				}

				return Task.CompletedTask;
			},
			defaultDoNotRunAfterErrors: false,
			automaticExecute: false,
			action: _ =>
			{
				// Runs the repair with verbose output. The result, including its messages, is kept
				// for the finalize step.
				repairResult = SqlCeDatabaseRepairer.Repair(new SqlCeRepairOptions(databasePath)
				{
					Verbose = true,
				});
				return Task.CompletedTask;
			},
			processMessage: "SQL-CE-Datenbank wird repariert…"));
	}

	/// <summary>
	/// Returns the full path of the chosen file, or null when the dialog is not confirmed with OK.
	/// The dialog accepts only existing files and allows a single selection.
	/// </summary>
	private static string SelectSqlCeDatabasePath(WebProject project)
	{
		var currentDatabasePath = TryGetCurrentSqlCeDatabasePath(project);

		using (var dialog = new OpenFileDialog
		{
			Title = "SQL-CE-Datenbank auswählen",
			Filter = "SQL-CE-Datenbanken (*.sdf)|*.sdf|Alle Dateien (*.*)|*.*",
			CheckFileExists = true,
			CheckPathExists = true,
			Multiselect = false,
			RestoreDirectory = true,
		})
		{
			// Preselects the project's own database file when there is one. Otherwise it starts in
			// the project's content folder if that folder exists, and otherwise it sets no start
			// folder.
			if (!string.IsNullOrWhiteSpace(currentDatabasePath))
			{
				dialog.InitialDirectory = Path.GetDirectoryName(currentDatabasePath);
				dialog.FileName = Path.GetFileName(currentDatabasePath);
			}
			else
			{
				var contentDirectory = project?.BaseFolderPath?.CombineDirectory("content")?.FullName;
				if (!string.IsNullOrWhiteSpace(contentDirectory) && Directory.Exists(contentDirectory))
				{
					dialog.InitialDirectory = contentDirectory;
				}
			}

			return dialog.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK ? dialog.FileName : null;
		}
	}

	/// <summary>
	/// Returns a path only for an embedded database whose file exists. A null project, a null
	/// database information object, or a different database type all give null at the first check.
	/// </summary>
	private static string TryGetCurrentSqlCeDatabasePath(WebProject project)
	{
		if (project?.DatabaseInformation?.DatabaseType != WebDatabaseType.Embedded)
		{
			return null;
		}

		var databasePath = project.DatabaseInformation?.DatabaseFilePath?.FullName;
		if (string.IsNullOrWhiteSpace(databasePath) || !File.Exists(databasePath))
		{
			return null;
		}

		return databasePath;
	}

	/// <summary>
	/// The icon depends on Success: information on success, a warning otherwise. The text comes
	/// from BuildSqlCeRepairResultText.
	/// </summary>
	private static void ShowSqlCeRepairResult(SqlCeRepairResult result)
	{
		MainHost.Instance.MessageBoxShow(new MessageBoxComponentInformation
		{
			Owner = MainHost.GetIntelligentActiveForm(),
			Text = BuildSqlCeRepairResultText(result),
			Caption = RuntimeBaseConfiguration.ApplicationTitle,
			Buttons = MessageBoxButtons.OK,
			Icon = result.Success ? MessageBoxIcon.Information : MessageBoxIcon.Warning,
		});
	}

	/// <summary>
	/// Builds the summary line, then a blank line and the exit code. Path lines are added only when
	/// a value is present. Then come a blank line, a log header and one line per message. For
	/// example, Success true, ExitCode 0, a database path and no backups give the success line, a
	/// blank line, the exit-code line, the database line, a blank line and the header, followed by
	/// the messages.
	/// </summary>
	private static string BuildSqlCeRepairResultText(SqlCeRepairResult result)
	{
		var text = new StringBuilder();
		text.AppendLine(result.Success
			? "Die SQL-CE-Datenbank wurde repariert."
			: "Die SQL-CE-Datenbank konnte nicht repariert werden.");
		text.AppendLine();
		text.AppendLine($"Exit-Code: {result.ExitCode}");
		if (!string.IsNullOrWhiteSpace(result.DatabasePath))
		{
			text.AppendLine($"Datenbank: {result.DatabasePath}");
		}

		if (!string.IsNullOrWhiteSpace(result.BackupPath))
		{
			text.AppendLine($"Sicherung: {result.BackupPath}");
		}

		if (!string.IsNullOrWhiteSpace(result.BackupLogPath))
		{
			text.AppendLine($"Log-Sicherung: {result.BackupLogPath}");
		}

		text.AppendLine();
		text.AppendLine("Protokoll:");
		foreach (var message in result.Messages)
		{
			// Error becomes ERR and Detail becomes DETAIL. Any other kind becomes OUT, so a
			// message "x" of an unlisted kind prints as OUT: x.
			var prefix = message.Kind switch
			{
				SqlCeRepairMessageKind.Error => "ERR",
				SqlCeRepairMessageKind.Detail => "DETAIL",
				_ => "OUT",
			};

			text.Append(prefix);
			text.Append(": ");
			text.AppendLine(message.Text);
		}

		return text.ToString();
	}
}
