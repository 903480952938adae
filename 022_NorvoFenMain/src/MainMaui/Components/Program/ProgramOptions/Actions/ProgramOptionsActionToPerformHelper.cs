/*
 * Builds the list of maintenance actions shown in the program options, each wrapped in a
 * ProgramOptionsActionToPerform with a German label and up to three delegates: a positional first
 * delegate that opens a dialog or runs directly, a processAction and a continueFunction. Which
 * actions appear depends on the manufacturer-installation flag, on whether a project is loaded,
 * and on publishing and shop settings read once while the list is built. Several actions share a
 * captured local between their delegates, such as a success flag, a result array, a chosen path or
 * a yes/no answer. That local only carries a result if the performer runs the first delegate
 * before processAction, and processAction before continueFunction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Toast.Services;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.DynamicModules;
using NorvoFen.Main.Logging;
using NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;
using NorvoFen.Main.MainMaui.Components.Toasts;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.Project.Moving;
using NorvoFen.Main.Project.PublishingSettings;
using NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;
using NorvoFen.Main.ProjectSending;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.SearchAndReplace;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Images.Compression;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.FileContentProcessing;
using NorvoFen.RuntimeBusinessLogic.ServerBackend.Controllers;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Preparing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Actions
{
	public static class ProgramOptionsActionToPerformHelper
	{
		/// <summary>
		/// Returns a fresh list on each call. When no project is loaded, the list holds at most the
		/// sample-toast entry, because every other entry is added inside the loaded-project branch.
		/// </summary>
		public static List<ProgramOptionsActionToPerform> CreateActions(IToastService toast, IProgramOptionsActionPerformer performer)
		{
			// May be null; the check further down handles both a missing project and one that is
			// not loaded.
			WebProject project = MainHost.Instance.Project;
			List<ProgramOptionsActionToPerform> result = new List<ProgramOptionsActionToPerform>();
			// The sample toast is the only action added before the project check, so manufacturer
			// installations get it even without an open project.
			if (NorvoFen.LicensingV17.LicenseManager.Instance.IsManufacturerInstallation)
			{
				result.Add(new ProgramOptionsActionToPerform(
					"Beispiel-Benachrichtigung anzeigen",
					(a) =>
					{
						ToastShowHelper.DoShow(toast, new ToastShowInfo
						{
							Text = "Beispiel-Benachrichtigung"
						});
						return Task.CompletedTask;
					}));
			}
			if (project is not null && project.IsLoaded)
			{
				result.Add(new ProgramOptionsActionToPerform(
					"Datenbank verschieben",
					continueAction: false,
					continueFunction: async (a) =>
					{
						// The wizard code is not run here. It is handed to the performer as a
						// delegate for its dialog-close action, and the options dialog is then
						// asked to close, so the wizard opens under the main window rather than on
						// top of the options dialog.
						performer.NotifyDialogCloseAction(() =>
						{
							// The owner is looked up when the delegate runs, not when the list is
							// built. A null owner skips activation and passes null to ShowDialog.
							Form? activeForm = MainHost.GetIntelligentActiveForm() as Form;
							if (activeForm is not null)
							{
								ActivationHelper.Activate(activeForm);
							}
							// The pauser scope covers the modal wizard, the UI refresh and the
							// dirty notification, and ends after all three.
							using (new UICommandRoutingIdlePauser())
							{
								using (MoveProjectFromToSqlServerSkinnedWizardForm formMoveProjectFromTo = new MoveProjectFromToSqlServerSkinnedWizardForm())
								{
									formMoveProjectFromTo.ShowDialog(activeForm);
									(activeForm as IUpdateUI)?.PerformUpdateUI(null);
									UICommandRoutingEngine.Current.NotifyStateDirty();
								}
							}
							return Task.CompletedTask;
						});
						await performer.NotifyWantCloseImmediately();
					}));
				// Read once, while the list is built. The lambdas below use this captured value
				// and not a later setting.
				WebPublishingServer publishingServer = project.SettingsPublishing.PublishingServer;
				// Deleting the public site is offered only for the Internal publishing protocol
				// and only if the project was published at least once.
				if (publishingServer is not null &&
					publishingServer.WebPublishingProtocol == WebPublishingProtocolType.Internal &&
					project.WasEverPublished)
				{
					// Shared between the two delegates. It is set only after RemoveAllFromServer
					// returns, so if that call throws, the flag stays false and no success message
					// is shown.
					bool success = false;
					result.Add(new ProgramOptionsActionToPerform(
						"Öffentliche Website löschen",
						continueAction: true,
						processAction: (a) =>
						{
							// The WWW address is read when the action runs, so it reflects the
							// project's current general settings.
							PublishingHelper.RemoveAllFromServer(publishingServer, new SimpleWwwAddressHolder(project.SettingsGeneral.WwwAddress));
							success = true;
						},
						continueFunction: (a) =>
						{
							if (success)
							{
								MainHost.Instance.MessageBoxShow(
									owner: MainHost.GetIntelligentActiveForm(),
									text: "Daten erfolgreich gelöscht.",
									caption: RuntimeBaseConfiguration.ApplicationTitle,
									buttons: MessageBoxButtons.OK,
									icon: MessageBoxIcon.Information);
							}
							return Task.CompletedTask;
						},
						afterProjectWasSavedInParameter: true));
				}
				result.Add(new ProgramOptionsActionToPerform(
					"Verknüpfte Artikel neu berechnen",
					continueAction: true,
					processAction: (a) =>
					{
						// The mass-symlink configuration is applied to a clone rather than to
						// StoreInformation.All. The same configured instance is then passed to all
						// four controllers, which run in the order articles, paragraph columns,
						// paragraphs, containers.
						StoreInformation storeInformation = StoreInformation.All.Clone();
						storeInformation.ConfigureForMassSymlinkOperations(allowBuilding: false);
						new SymlinkArticleRecalculateAllController(null, project).RealculateAll(storeInformation);
						new SymlinkParagraphColumnRecalculateAllController(null, project).RealculateAll(storeInformation);
						new SymlinkParagraphRecalculateAllController(null, project).RealculateAll(storeInformation);
						new SymlinkContainerRecalculateAllController(null, project).RealculateAll(storeInformation);
					},
					continueFunction: (a) =>
					{
						return Task.CompletedTask;
					},
					afterProjectWasSavedInParameter: true));
				if (publishingServer is not null && publishingServer.CanCheckServerRequirements())
				{
					// Stays null until processAction runs, so HandleResult receives null if the
					// check never ran or threw before assigning.
					WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[]? items = null;
					result.Add(new ProgramOptionsActionToPerform(
						"Serveranforderungen prüfen",
						continueAction: true,
						processAction: (a) =>
						{
							items = HighLevelWebServerCapabilitiesTester.CheckCapabilities(project, null);
						},
						continueFunction: (a) =>
						{
							HighLevelWebServerCapabilitiesTester.HandleResult(items, null);
							return Task.CompletedTask;
						}));
				}

				result.Add(new ProgramOptionsActionToPerform(
					"Text ersetzen",
					(a) =>
					{
						using (ReplaceForm form = new ReplaceForm())
						{
							// Either cast can yield null, for example when the main form is not a
							// MauiMainForm. The null context then skips both initializations and
							// the replace form opens without a preselected scope.
							var mainForm = MainHost.Instance.ApplicationContext?.MainForm as MauiMainForm;
							var mainFormContext = mainForm?.Context;
							// Only the ProjectFolder and Page selection modes prefill the form.
							// Any other mode, or a null selection, falls through to the plain
							// dialog.
							if (mainFormContext is not null &&
								mainFormContext.PagesAndPreview.TreeSelectionInformation?.SelectionMode == NorvoFen.Main.Main.LeftPageSection.TreeSelectionMode.ProjectFolder)
							{
								form.InitializeWithProjectFolder(mainFormContext.PagesAndPreview.TreeSelectionInformation.ProjectFolder);
							}
							else if (mainFormContext is not null &&
								mainFormContext.PagesAndPreview.TreeSelectionInformation?.SelectionMode == NorvoFen.Main.Main.LeftPageSection.TreeSelectionMode.Page)
							{
								form.InitializeWithPage(mainFormContext.PagesAndPreview.TreeSelectionInformation.Page);
							}
							// On OK, the options dialog is asked to close and the tree navigates
							// to the article the replace form selected, using its page ID and
							// article ID.
							if (form.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
							{
								performer.NotifyWantCloseImmediately();
								MauiTreeGotoController.Goto(new GotoSelectInfo
								{
									PageID = form.SelectedPageID,
									ID = form.SelectedArticleID,
									Type = AreaNodeType.Article
								});
							}
						}
						return Task.CompletedTask;
					},
					continueAction: true));
				result.Add(new ProgramOptionsActionToPerform(
					"Projekt senden",
					(a) =>
					{
						// Layouts are included in every send started from this action.
						new ProjectSendingActionController().SendProject(project, includeLayouts: true);
						return Task.CompletedTask;
					},
					continueAction: true));		
				// Both page-marking actions only change dependency state and pass a fixed reason
				// text to the dependency manager.
				result.Add(new ProgramOptionsActionToPerform(
					"Alle Seiten als „nicht geändert“ markieren",
					processAction: (a) =>
					{
						project.DependencyManager.SetAllPagesBuilt("Manuelle Aktion durch Benutzer ausgelöst.");
					},
					afterProjectWasSavedInParameter: true,
					continueAction: true));
				result.Add(new ProgramOptionsActionToPerform(
					"Alle Seiten als „geändert“ markieren",
					processAction: (a) =>
					{
						// PageSetDirtyMode.Everything is passed, so the dirty marking is not
						// limited to a subset of pages.
						project.DependencyManager.SetAllPagesDirty("Alle Seiten wurden explizit via Aktion vom Benutzer als geändert markiert.", dirtyMode: PageSetDirtyMode.Everything);
					},
					afterProjectWasSavedInParameter: true,
					continueAction: true));
				if (NorvoFen.LicensingV17.LicenseManager.Instance.IsManufacturerInstallation)
				{
					result.Add(new ProgramOptionsActionToPerform(
						"Fehler auslösen",
						continueAction: true,
						processAction: (a) =>
						{
							// The exception is thrown inside a queued thread-pool work item, not
							// in processAction, so processAction returns normally and the failure
							// surfaces on the worker thread.
							ThreadPoolManager.Instance.QueueWorkItem(
								"Manually throwing exception.",
								(_) =>
								{
									throw new ZpMainException("Test-Ausnahme wurde vom Benutzer ausgelöst.");
								});
						},
						afterProjectWasSavedInParameter: false));
					result.Add(new ProgramOptionsActionToPerform(
						"Layout-Bindungen von Website entfernen",
						processAction: (a) =>
						{
							// Both folder names are cleared before Store is called, so the saved
							// layout settings hold neither binding.
							project.SettingsLayout.LayoutFolderName = null;
							project.SettingsLayout.VariantFolderName = null;
							project.SettingsLayout.Store();
						},
						afterProjectWasSavedInParameter: false,
						continueAction: true));
				}
				result.Add(new ProgramOptionsActionToPerform(
					"Alle geschützten Leerzeichen ersetzen",
					processAction: (a) =>
					{
						// Runs over all articles of the project in one call.
						new HtmlCleanupController(project).ReplaceNbspInAllArticles();
					},
					afterProjectWasSavedInParameter: true,
					continueAction: true));
				result.Add(new ProgramOptionsActionToPerform(
					"Leere Reihen und Spalten in LiveView löschen",
					processAction: (a) =>
					{
						ParagraphDeletionController.DeleteAllEmptyContainersAndParagraphsAndColumns(project);
					},
					afterProjectWasSavedInParameter: true,
					continueAction: true));
				result.Add(new ProgramOptionsActionToPerform(
					"HTTP-Proxy-Server konfigurieren",
					(a) =>
					{
						using (ConfigureWebServiceProxyServerForm form = new ConfigureWebServiceProxyServerForm())
						{
							form.IsStandalone = true;
							// The form starts from the proxy currently held by
							// WebServiceManager.Current and writes back only when closed with OK.
							// Cancel leaves the proxy unchanged.
							form.SetProxySettings(WebServiceManager.Current.WebProxy);
							form.CanCenterToParent = true;
							if (form.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
							{
								WebServiceManager.Current.SetProxySettings(form.GetWebProxy());
							}
						}
						return Task.CompletedTask;
					},
					continueAction: true));
				if (NorvoFen.LicensingV17.LicenseManager.Instance.IsManufacturerInstallation)
				{
					// The active form and its handle are captured once, while the list is built,
					// and reused as the parent window handle whenever the preparation action runs
					// later.
					Control? activeForm = MainHost.GetIntelligentActiveForm();
					IntPtr? handle = activeForm?.Handle;
					// Stays null when the folder dialog is cancelled, and processAction then does
					// nothing.
					string? selectedPath1 = null;
					result.Add(new ProgramOptionsActionToPerform(
						"Websites zur Auslieferung an den Kunden vorbereiten",
						(a) =>
						{
							using (FolderBrowserDialog details = new FolderBrowserDialog())
							{
								details.ShowNewFolderButton = false;
								// The folder browser starts in the user's Documents folder and
								// does not offer a new-folder button.
								details.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
								details.Description = "Bitte wählen Sie einen Ordner aus";
								DialogResult result = details.ShowDialog(MainHost.GetIntelligentActiveForm());
								if (result == DialogResult.OK)
								{
									selectedPath1 = details.SelectedPath;
								}
							}
							return Task.CompletedTask;
						},
						processAction: (a) =>
						{
							if (selectedPath1 is not null)
							{
								// The context is filled field by field before the controller is
								// created. All values come from the running host, logging and the
								// current project context.
								WebProjectPreparationControllerContext context = new WebProjectPreparationControllerContext();
								context.Context = project.Context;
								context.LayoutDownloader = new LayoutDownloadController();
								context.WidgetDownloader = new WidgetDownloadController();
								context.LoggingInfos = LogFileManager.LoggingInfos;
								context.BackupEnvironment = MainHost.Instance;
								// A null result from the module check is turned into an empty
								// string, so the delegate never returns null.
								context.UpgradeModuleDownloader = () => DynamicModulesHelper.CheckAndDownloadModule("upgrade") ?? string.Empty;
								// Falls back to IntPtr.Zero when no active form existed at
								// list-building time.
								context.ParentWindowHandle = handle ?? IntPtr.Zero;
								context.GetOnlineCommandUrl = RuntimeAppBaseHost.GetOnlineCommandUrl;
								new WebProjectPreparationController(context).PrepareProjectsForPackagingByManufacturerToCustomer(selectedPath1);
							}
						},
						afterProjectWasSavedInParameter: false,
						continueAction: true));
					// Used twice: first for the chosen folder, then processAction overwrites it
					// with the compressor's collected messages.
					string? selectedPath2 = null;
					result.Add(new ProgramOptionsActionToPerform(
						"Bilder komprimieren (verlustfrei)",
						(a) =>
						{
							using (FolderBrowserDialog details = new FolderBrowserDialog())
							{
								details.ShowNewFolderButton = false;
								// Starts in the project's base folder. When that is null, the
								// dialog gets an empty starting path.
								details.SelectedPath = project.BaseFolderPath?.FullName ?? String.Empty;
								details.Description = "Bitte wählen Sie einen Ordner aus";
								DialogResult result = details.ShowDialog(MainHost.GetIntelligentActiveForm());
								if (result == DialogResult.OK)
								{
									selectedPath2 = details.SelectedPath;
								}
							}
							return Task.CompletedTask;
						},
						processAction: (a) =>
						{
							if (selectedPath2 is not null)
							{
								StringBuilder stringBuilder = new StringBuilder();
								ImageCompressor.CompressImagesInFolder(new ImageInFolderCompressorInput()
								{
									FolderPath = new System.IO.DirectoryInfo(selectedPath2),
									Message = stringBuilder,
									Lossy = false
								});
								// Reusing the variable lets continueFunction read the messages. A
								// null or empty text means there is nothing to report.
								selectedPath2 = stringBuilder.ToString();
							}
						},
						continueFunction: (a) =>
						{
							// Non-empty messages are raised as a ZpMainException, so any output
							// from compression reaches the user as an error. A cancelled dialog
							// leaves the variable null and nothing is thrown.
							if (!String.IsNullOrEmpty(selectedPath2))
							{
								throw new ZpMainException(selectedPath2);
							}
							return Task.CompletedTask;
						},
						afterProjectWasSavedInParameter: false,
						continueAction: true));
					// Same flow as the lossless action, but with its own captured path and Lossy
					// set to true, so the two actions do not share state.
					string? selectedPath3 = null;
					result.Add(new ProgramOptionsActionToPerform(
						"Bilder komprimieren (verlustbehaftet)",
						(a) =>
						{
							using (FolderBrowserDialog details = new FolderBrowserDialog())
							{
								details.ShowNewFolderButton = false;
								details.SelectedPath = project.BaseFolderPath?.FullName ?? String.Empty;
								details.Description = "Bitte wählen Sie einen Ordner aus";
								DialogResult result = details.ShowDialog(MainHost.GetIntelligentActiveForm());
								if (result == DialogResult.OK)
								{
									selectedPath3 = details.SelectedPath;
								}
							}
							return Task.CompletedTask;
						},
						processAction: (a) =>
						{
							if (selectedPath3 is not null)
							{
								StringBuilder stringBuilder = new StringBuilder();
								ImageCompressor.CompressImagesInFolder(new ImageInFolderCompressorInput()
								{
									FolderPath = new System.IO.DirectoryInfo(selectedPath3),
									Message = stringBuilder,
									Lossy = true
								});
								// The folder path is replaced with the collected messages, which
								// continueFunction reads.
								selectedPath3 = stringBuilder.ToString();
							}
						},
						continueFunction: (a) =>
						{
							if (!String.IsNullOrEmpty(selectedPath3))
							{
								throw new ZpMainException(selectedPath3);
							}
							return Task.CompletedTask;
						},
						afterProjectWasSavedInParameter: false,
						continueAction: true));
				}
				// A controller is created here only to read WantOnlineShop. Another one is created
				// when the key is actually generated.
				if (new ShopSettingsController(MainHost.Instance.ShopContext).WantOnlineShop)
				{
					// Null until the dialog delegate runs. Only an explicit Yes sets it to true,
					// and No is the default button, so Enter or Escape does not generate a new
					// key.
					bool? continueAction = null;
					result.Add(new ProgramOptionsActionToPerform("Neuen Shop-Zugriffsschlüssel generieren",
						(a) =>
						{
							DialogResult dialogResult = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation()
							{
								Owner = MainHost.GetIntelligentActiveForm(),
								Text = "Wenn Sie jetzt einen neuen Schlüssel generieren, sind die bisherigen Bestellungen und Kunden im Shop nicht mehr sichtbar.",
								Caption = RuntimeBaseConfiguration.ApplicationTitle,
								Buttons = MessageBoxButtons.YesNo,
								Icon = MessageBoxIcon.Warning,
								DefaultButton = MessageBoxDefaultButton.Button2
							}.SetButtonText(DialogResult.Yes, "Schlüssel generieren").SetButtonText(DialogResult.No, "Abbrechen"));
							continueAction = dialogResult == DialogResult.Yes;
							return Task.CompletedTask;
						},
						processAction: (a) =>
						{
							// Only the value true passes. Both false and null leave the shop key
							// unchanged.
							if (continueAction == true)
							{
								new ShopSettingsController(MainHost.Instance.ShopContext).GenerateNewServerApiKey();
							}
						},
						continueAction: true));
				}
				{
					// The surrounding block scopes this second continueAction, so it does not
					// clash with the shop action's variable. This action is offered for every
					// loaded project, with no shop or license condition.
					bool? continueAction = null;
					result.Add(new ProgramOptionsActionToPerform(
						"Neuen Server-Zugriffsschlüssel generieren",
						(a) =>
						{
							DialogResult dialogResult = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation()
							{
								Owner = MainHost.GetIntelligentActiveForm(),
								Text = "Wenn Sie jetzt einen neuen Schlüssel generieren, sind die bisherigen Server-Einstellungen (z. B. Bewertungen im Bewertungs-Widget) nicht mehr sichtbar.",
								Caption = RuntimeBaseConfiguration.ApplicationTitle,
								Buttons = MessageBoxButtons.YesNo,
								Icon = MessageBoxIcon.Warning,
								DefaultButton = MessageBoxDefaultButton.Button2
							}.SetButtonText(DialogResult.Yes, "Schlüssel generieren").SetButtonText(DialogResult.No, "Abbrechen"));
							continueAction = dialogResult == DialogResult.Yes;
							return Task.CompletedTask;
						},
						processAction: (a) =>
						{
							if (continueAction == true)
							{
								// Unlike the shop key, which goes through the shop context, the
								// server key is generated by a controller built from the project
								// and the host.
								new ServerBackendSettingsController(project, MainHost.Instance).GenerateNewServerApiKey();
							}
						},
						continueAction: true));
				}
			}
			// Entries appear in the order they were added, which is the order the checks above
			// run.
			return result;
		}
	}
}
