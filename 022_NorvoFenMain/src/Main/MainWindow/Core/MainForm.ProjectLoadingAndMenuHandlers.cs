/*
 * Handles opening a web project from a file drop, the selection dialog, the startup auto-load or a
 * restored backup, runs queued UI work on Application.Idle, drives the periodic keep-alive tick,
 * and answers the ribbon menu clicks, most of which only pass an AppCommandTypes value to
 * UICommandRoutingEngine.Current. Every load goes through doOpenWebProject. It closes the current
 * project, runs an upgrade check that may replace the path, loads the project and checks its
 * features, then updates the recent-projects list, the background updates and the web
 * notifications. The _idleQueue list links Enqueue to application_Idle, which runs one queued
 * action per idle event. The idle handler and the keep-alive tick both skip their work while
 * PauseAllIdleProcessing is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.ExtendedControls.Core.Specialized.NotifyBar;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Backup;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Main.MainWindow.Operations.EditProject;
using NorvoFen.Main.PageContent.Articles.Styles.Overview;
using NorvoFen.Main.Project;
using NorvoFen.Main.Project.Import;
using NorvoFen.Main.ProjectUpgrading;
using NorvoFen.Main.Tools.About;
using NorvoFen.Main.Tools.HyperLinkChecking;
using NorvoFen.Main.Tools.Idle;
using NorvoFen.Main.Tools.Options;
using NorvoFen.Main.Tools.Splash;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Program;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebNotifications;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Data;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Upgrading.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Loading;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using ZetaShortPaths;

namespace NorvoFen.Main.Main.MainWindow.Core
{
	/// <summary>
	/// Hauptfenster.
	/// </summary>
	/// <seealso cref="T:NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase" />
	public partial class MainForm : DevExpressXtraFormBase, IUICommandRoutingTarget, IIdleQueueProcessor
	{
		#region application runtime management

		/// <summary>
		/// Falls Dateien per Drag und Drop auf das Fenster gezogen werden.
		/// </summary>
		private void mainForm_DragDrop(object sender, DragEventArgs e)
		{
			// Only file drops are handled. Any other drag format is ignored and nothing opens.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (files != null)
				{
					if (files.Length > 0)
					{
						// Opens the first file that is either a valid web path or has the
						// .zpproject extension, compared without regard to case, then returns. One
						// drop therefore opens at most one project. For example, if a.txt is not a
						// valid web path, the drop a.txt, B.ZPPROJECT, c.zpproject opens only
						// B.ZPPROJECT.
						foreach (string file in files)
						{
							ZspFileOrDirectoryInfo filePath = new ZspFileOrDirectoryInfo(file);

							WebProjectHelper webProjectHelper = new WebProjectHelper();
							if (webProjectHelper.IsValidWebPath(filePath))
							{
								// Both branches make the same call: not from the command line, not
								// the first show, and no overlay to close.
								doOpenWebProject(this, filePath, false, false, null);
								return;
							}
							else if (0 == string.Compare(
									 ".zpproject",
									 ZspPathHelper.GetExtension(file),
									 StringComparison.OrdinalIgnoreCase))
							{
								doOpenWebProject(this, filePath, false, false, null);
								return;
							}
						} // foreach
					} // if
				} // if
			} // if
		} // mainForm_DragDrop

		private void mainForm_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (files != null)
				{
					if (files.Length > 0)
					{
						// Applies the same test as mainForm_DragDrop, so the cursor shows Copy
						// exactly when a drop would open something.
						if (files.Any(
								@file =>
								{
									WebProjectHelper webProjectHelper = new WebProjectHelper();
									return webProjectHelper.IsValidWebPath(new ZspFileOrDirectoryInfo(@file)) ||
										   0 == string.Compare(
													   ".zpproject",
													   ZspPathHelper.GetExtension(@file),
													   StringComparison.OrdinalIgnoreCase);
								}))
						{
							e.Effect = DragDropEffects.Copy;
							return;
						} // if
					} // if
				} // if
				// Reached when the list is null or empty or no file matches; the drop is then
				// refused.
				e.Effect = DragDropEffects.None;
			} // if
			else
			{
				e.Effect = DragDropEffects.None;
			} // else
		}

		/// <summary>
		/// Gibt an, ob das Erzeugen und Veröffentlichen im Hintergrund gerade ruht.
		/// </summary>
		/// <value><c>true</c> wenn kein BuildPublish-UI-Controller vorhanden ist
		/// oder dieser im Leerlauf ist; sonst <c>false</c> .</value>
		public bool IsBackgroundRenderingPublishingIdle
		{
			get
			{
				// With no build/publish controller there is nothing running, so this counts as
				// idle.
				return BuildPublishUIController == null || BuildPublishUIController.IsIdle;
			}
		}

		/// <summary>
		/// Reiht eine Aktion ein, die bei einem der nächsten Leerläufe
		/// auf dem UI-Thread ausgeführt wird.
		/// </summary>
		/// <param name="action">die auszuführende Aktion</param>
		void IIdleQueueProcessor.Enqueue(Action action)
		{
			// The list is created on first use. Actions are run in the order they were added.
			if (_idleQueue == null)
			{
				_idleQueue = new List<Action>();
			}
			_idleQueue.Add(action);
		}

		/// <summary>
		/// Falls das Programm im Leerlauf ist.<br />
		/// <br />
		/// Handles the Idle event of the Application control.
		/// </summary>
		private void application_Idle(object sender, EventArgs e)
		{
			// Queued actions and the SQL CE flush must run on the UI thread. A background thread
			// is taken as a sign of the wrong thread and throws.
			if (Thread.CurrentThread.IsBackground)
			{
				throw new Exception("Application.Idle-Ereignis wurde nicht auf dem UI-Thread ausgelöst.");
			}

			// The flag is set at the end of handleLoadingShow and is not reset here, so
			// HideSplashScreen is called on each idle event after that.
			if (_wantHideSplash)
			{
				SplashScreenController.HideSplashScreen();
			} // if

			// Notbremse, um Nachbrenneffekt zu vermeiden - Hauptsächlich für die Import-Aktionen hier.
			if (UICommandRoutingEngine.Current.PauseAllIdleProcessing)
			{
				// Returning here also leaves queued actions in _idleQueue. They run on later idle
				// events once the pause is lifted.
				return;
			} // if

			// The null-conditional chain yields false when there is no host, no project or no data
			// querier, and then the flush is skipped.
			if (MainHost.Instance?.Project?.HasDataQuerier ?? false)
			{
				try
				{
					// A failing flush is logged as a warning and swallowed, so the queued action
					// below still runs.
					SqlCeHelper.CheckRegularilyFlush(MainHost.Instance?.Project?.DataQuerier);
				}
				catch (Exception ex)
				{
					// Exception muss einfach weiterläuft, damit restliches UI noch funktioniert.
					LogCentral.SafeLogWarn(
						ex,
						"Ignoriere Ausnahme in MainForm.application_Idle().");
				}
			}

			// Only the first action is taken per idle event. Three enqueued actions therefore need
			// three idle events, and they run in the order they were added.
			List<Action> pendingActions = _idleQueue;
			if (pendingActions != null
				&& pendingActions.Count > 0)
			{
				Action action = _idleQueue[0];
				_idleQueue.RemoveAt(0);
				// The guard above ensures this is already the UI thread, and the call runs
				// synchronously before the handler returns.
				this.InvokeOnUiThread(
						   InvokeMode.Synchronous,
						   () =>
						   {
							   try
							   {
								   // The action was removed before it ran, so a failing action is
								   // logged, reported through NotifyAboutException and not
								   // retried.
								   action();
							   } // try
							   catch (Exception ex)
							   {
								   // Exception muss einfach weiterläuft, damit restliches UI noch funktioniert.
								   LogCentral.SafeLogError(ex);
								   MainHost.Instance?.NotifyAboutException(ex);
							   } // catch
						   });
			} // if
		} // application_Idle

		/// <summary>
		/// Verarbeitet Keep-Alive, Cloud-Sperre und Projektsperre des geladenen Projekts.
		/// </summary>
		private void keepAliveTimer_Tick(object sender, EventArgs e)
		{
			WebProject Project = MainHost.Instance.Project;
			// The three managers run in this order on each tick, but only while idle processing is
			// not paused and a project is loaded.
			if (!UICommandRoutingEngine.Current.PauseAllIdleProcessing)
			{
				if (Project != null)
				{
					Project.KeepAliveManager.ProcessKeepAlive();
					Project.CloudManager.ProcessCloudLock();
					Project.ProjectLockManager.ProcessProjectLock();
				} // if
			} // if
		}

		#endregion

		#region Meldungsbanner

		/// <summary>
		/// Blendet alle Benachrichtigungsbanner aus und leert Seitenbaum,
		/// Registerkarten und Titel.
		/// </summary>
		private void clearMainControls()
		{
			// Puts the window back into the no-project state: banners hidden, page tree and tabs
			// empty, header text blank, and the title set to the application title with the
			// edition appended.
			NotifyBarController.HideAll(GetNotifyBarLocationInfo());

			pageTreeControl.TreeView.Clear();
			areaTabControl.Clear();
			myWebsiteHeaderBoxPanel.Text = string.Empty;

			Text = appendEdition(RuntimeBaseConfiguration.ApplicationTitle);

			MainFormLoggingHelper.CheckShowHideNotifyBar();
		}

		#endregion

		#region project operations

		/// <summary>
		/// Lädt ein Projekt.<br />
		/// </summary>
		/// <param name="owner">Besitzerfenster oder <c>null</c>.</param>
		/// <param name="fileOrFolderPath">Datei-Name.</param>
		/// <param name="overlayFormHolder">Overlay-Formular, das vor Rückfragen geschlossen wird.
		/// Kann auch <c>null</c> sein.</param>
		/// <returns><c>true</c> falls das Projekt geöffnet werden konnte, sonst <c>false</c> .</returns>
		public bool LoadProject(IWin32Window owner, ZspFileOrDirectoryInfo fileOrFolderPath, MyOverlayFormHolder overlayFormHolder = null)
		{
			// A null or empty path shows the project selection dialog, starting in the projects
			// folder, or at an empty path if that folder cannot be resolved. Cancelling returns
			// false.
			if (fileOrFolderPath == null || string.IsNullOrEmpty(fileOrFolderPath.FullName))
			{
				string projectsFolderPath =
					((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.ProjectsFolder?.FullName;
				SelectWebProjectHelper selectWebProjectHelper = new SelectWebProjectHelper(
					(Form)owner,
					projectsFolderPath ?? string.Empty);
				DialogResult result = selectWebProjectHelper.ShowDialog();
				if (result == DialogResult.OK)
				{
					doOpenWebProject(owner, new ZspFileOrDirectoryInfo(selectWebProjectHelper.FolderPath), false, false, overlayFormHolder);
					// The UI is refreshed only on the dialog branch.
					PerformUpdateUI((object)null);
					return true;
				} // if

				return false;
			} // if
			// With a given path the method always returns true. A failed load surfaces as an
			// exception from doOpenWebProject, not as false.
			doOpenWebProject(owner, new ZspFileOrDirectoryInfo(fileOrFolderPath), false, false, overlayFormHolder);
			return true;
		}

		/// <summary>
		/// Legt fest, welche Website beim Start geladen werden soll und
		/// ob sie zuvor importiert wurde.
		/// </summary>
		/// <param name="fileOrFolderPathToLoad">Datei oder Ordnerpfad für
		/// <see cref="LoadProject" />.</param>
		/// <param name="wasImport">Wahr, falls die Webseite nach Angabe importiert wurde.</param>
		public void Initialize(ZspFileOrDirectoryInfo fileOrFolderPathToLoad, bool wasImport)
		{
			// Only stores the two values for later use. Nothing is loaded here.
			_fileOrFolderPathToLoadWebProjectFrom = fileOrFolderPathToLoad;
			WantNotifyImport = wasImport;
		} // Initialize

		/// <summary>
		/// Speichert den Projekt-Dateipfad in die Liste der zuletzt verwendeten Dateien.
		/// </summary>
		/// <param name="fullPath">Vollständiger Pfad zur Webprojekt-Datei.</param>
		private void notifyWebProjectOpened(ZspFileOrDirectoryInfo fullPath)
		{
			// When there is no MRU controller, no recent-files entry is made.
			MainHost.Instance.MruController?.AddMruProjectFile(fullPath);
		} // notifyWebProjectOpened

		private void doOpenWebProject(IWin32Window ownerForm, ZspFileOrDirectoryInfo fileOrFolderPath, bool handleCommandLine, bool isFirstShow, MyOverlayFormHolder overlayFormHolder)
		{
			// The pauser is disposed at the end of the using block, including when an exception
			// leaves it.
			using (UICommandRoutingIdlePauser pauser = new UICommandRoutingIdlePauser())
			{
				// The current project is closed before the upgrade check and the load.
				CloseWebProject(false, true);
				bool wantRebuild = false;

				try
				{
					#region Projektorganisationsstruktur aktualisieren, falls veraltet (Upgrade)

					// RunSync blocks the UI thread until the upgrade check finishes. The beforeAsk
					// callback hides the loading panel and closes the overlay so that a question
					// to the user is not covered.
					MustUgradeResult checkResult = ZetaAsync.AsyncHelper.RunSync(() => HighLevelUpgradeController.MustUpgrade(
						ownerForm as Form,
						fileOrFolderPath,
						false,
						beforeAsk: () =>
								   {
									   hideLoadingPanel();

									   overlayFormHolder?.Close();
									   return System.Threading.Tasks.Task.CompletedTask;
								   },
						layoutDownloader: new LayoutDownloadController(),
						widgetDownloader: new WidgetDownloadController()));
					// The upgrade dialogs and downloads run only when the check reports that an
					// upgrade is needed. Otherwise the path stays as given and no rebuild is
					// requested.
					if (checkResult.MustUpgrade)
					{
						hideLoadingPanel();

						// fileOrFolderPath is given back with the result because the upgrade may change it.
						// Loading, the last-used path and the recent-projects entry below all use
						// the changed value.
						(HighLevelUpgradeResult result, fileOrFolderPath) = ZetaAsync.AsyncHelper.RunSync(() => HighLevelUpgradeController.CheckUpgradeProjectAndDependencies(
							ownerForm,
							fileOrFolderPath,
							false,
							true,
							() => { hideLoadingPanel(); return System.Threading.Tasks.Task.CompletedTask; },
							new LayoutDownloadController(),
							new WidgetDownloadController(),
							checkResult,
							false,
							overlayFormHolder: overlayFormHolder));
						// A null result counts as no rebuild.
						wantRebuild = result != null && result.MustRebuild;

						// The flag is set only on the upgrade path.
						_ignoreBackupOneTime = true;
					} // if
					#endregion
				}
				catch (Exception)
				{
					// If the upgrade phase fails, the overlay is closed, the project is closed and
					// the exception is rethrown. The second argument is !isFirstShow, so the close
					// differs during the startup load.
					overlayFormHolder?.Close();

					CloseWebProject(false, !isFirstShow);
					throw;
				} // catch

				// Load sits outside both try blocks, so an exception from Load itself propagates
				// without closing the overlay or the project here.
				MainHost.Instance.Project.Load(fileOrFolderPath);

				try
				{
					// Runs on the project that was just loaded. A failure gets the same cleanup
					// and rethrow as the upgrade phase.
					WrongVersionFeaturesChecker wrongVersionFeaturesChecker = new WrongVersionFeaturesChecker(
						MainHost.Instance.Project);
					wrongVersionFeaturesChecker.Check();
				}
				catch (Exception)
				{
					overlayFormHolder?.Close();

					CloseWebProject(false, !isFirstShow);
					throw;
				}

				// The post-load steps run in order: notify, store the last-used path, add the MRU
				// entry, then show the import notice.
				ManualNotifyAfterWebProjectLoad(handleCommandLine);
				MainHost.Instance.LastWebProjectFileOrFolderPath = fileOrFolderPath;
				notifyWebProjectOpened(fileOrFolderPath);
				checkNotifyImported();

				// The full build is requested only after the load notifications, and only when the
				// upgrade asked for a rebuild.
				if (wantRebuild)
				{
					UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteComplete);
				} // if

				updatePreviewButtonState();

				startCumulatedBackgroundUpdate(fileOrFolderPath);

				// Über das geladene Projekt benachrichtigen.
				WebNotificationsController.Instance.AsyncNotifyEvent(
					"projectLoaded",
					MainHost.Instance.Project,
					null);

				// Runs last, after all notifications. The callback passed in unloads the project
				// again.
				ProjectLoadForbiddenController controller = new ProjectLoadForbiddenController(MainHost.Instance.Project);
				controller.CheckThrowForbidden(
					() =>
					{
						unloadProject();
					});
			} // using pauser
		} // doOpenWebproject

		private void hideLoadingPanel()
		{
			// The cursor is reset only when the panel was visible, which pairs with
			// initialPositionLoadingPanel.
			if (loadingPanel.Visible)
			{
				Cursor = Cursors.Default;

				loadingPanel.Visible = false;
			} // if
		} // hideLoadingPanel

		/// <summary>
		/// Zentriert das Lade-Panel, damit der Benutzer sieht,
		/// dass er mit dem Mauszeiger gerade warten soll.
		/// </summary>
		private void initialPositionLoadingPanel()
		{
			// Both rectangles are taken in screen coordinates so they can be compared across
			// different parents. For example, a tab area with left 100 and width 800 and a panel
			// width of 200 give x = 100 + (800 - 200) / 2 = 400. The point is then converted to
			// client coordinates of the form.
			Rectangle rcTabOrigin = areaTabControl.Parent.RectangleToScreen(areaTabControl.DisplayRectangle);
			Rectangle rcPanel = loadingPanel.Parent.RectangleToScreen(loadingPanel.DisplayRectangle);

			Point pntNewLocationofPanelInTab = new Point(
				rcTabOrigin.Left + (rcTabOrigin.Width - rcPanel.Width) / 2,
				rcTabOrigin.Top + (rcTabOrigin.Height - rcPanel.Height) / 2);
			Point pntNewClient = PointToClient(pntNewLocationofPanelInTab);
			loadingPanel.Location = pntNewClient;

			// Paired with hideLoadingPanel, which hides the panel and restores the default cursor.
			loadingPanel.Visible = true;

			Cursor = Cursors.WaitCursor;
		} // initialPositionLoadingPanel

		#region Verhalten beim Programmstart

		/// <summary>
		/// Falls der CommandLineProcessor alle Kommandos verarbeitet hat.
		/// Hier wirft uns der <see cref="NorvoFen.RuntimeBase.App.ProducerCommandLineInfo.Current" /> ggfs. aus der GUI wieder
		/// raus, weil wir alles schon erledigt haben.
		/// </summary>
		private void commandLineProcessor_CommandLineProcessed(object sender, EventArgs e)
		{
			// Runs only when the command line asked to quit after its commands.
			if (ProducerCommandLineInfo.Current.QuitAfterCommands)
			{
				LogCentral.SafeLogInfo("Exiting application after processing command line commands.");

				// ForcedApplicationExit is set before Close, then Environment.Exit ends the
				// process with a fixed exit code.
				MainHost.Instance.ForcedApplicationExit = true;
				Close();
				Environment.Exit(-1237);
			} // if
		} // commandLineProcessor_CommandLineProcessed

		/// <summary>
		/// Aktion zum Einblenden von GUI und öffnen des letzten Projektes.
		/// </summary>
		/// <param name="hasUriSchemeToDo">Wahr, falls das Webprojekt schon
		/// von außen geöffnet werden soll.</param>
		private void handleLoadingShow(bool hasUriSchemeToDo)
		{
			// The startup work is handed to GuiTimer with a value of 200 instead of running at
			// once.
			GuiTimer.Start(new Action(() =>
			{
				try
				{
					// The last project is auto-loaded only when showAndHandleStartup showed
					// nothing, no URI-scheme work is pending and the configured startup behaviour
					// is LoadLastWebProject.
					bool showedSomething = showAndHandleStartup();

					bool showedWebproject = showedSomething;
					StartupBehaviour startupBehaviour = MainHost.Instance.RuntimeBaseConfiguration.StartupBehaviour;
					if (!hasUriSchemeToDo
						&& !showedSomething
						&& startupBehaviour == StartupBehaviour.LoadLastWebProject)
					{
						// The saved path is normalized and must both exist and be a valid web path
						// before it is opened.
						ZspFileOrDirectoryInfo filePath = new ZspFileOrDirectoryInfo(
							WebProjectHelper.NormalizeWebProjectPath(
								MainHost.Instance.LastWebProjectFileOrFolderPath));
						if (filePath.Exists
							&& new WebProjectHelper().IsValidWebPath(filePath))
						{
							try
							{
								doOpenWebProject(this, new ZspFileOrDirectoryInfo(filePath), false, true, null);
								showedWebproject = true;
							} // try
							catch (UpdateProgramRequiredException ex)
							{
								// An UpdateProgramRequiredException is logged and the project is
								// closed, so startup continues without a project. Other exceptions
								// pass through the finally and propagate.
								LogCentral.SafeLogWarn(ex);

								MainHost.Instance.Project.Close(WaitFinishedInfo.All, false);
							} // catch
						} // if
						else if (!hasEverLoadedAProject)
						{
							// beim allersten Programstart kann es zwar einen gespeicherten
							// letzten Wert geben. Allerdings wird dieser dann nicht aufgerufen,
							// weil es vielleicht gar keine gespeicherte Webseite gibt.
							// Dann soll dennoch die erste einigermaßen funktionierende Webseite
							// aufgemacht werden.
							DirectoryInfo[] dirs = ((IGlobalFolderEnvironment)MainHost.Instance).FolderStorageManager.ProjectsFolder.SafeGetDirectories();
							// Also reached when the saved path is missing or invalid. Opens the
							// first valid project subfolder in enumeration order, then stops.
							foreach (DirectoryInfo dir in dirs)
							{
								if (new WebProjectHelper().IsValidWebPath(new ZspFileOrDirectoryInfo(dir)))
								{
									doOpenWebProject(this, new ZspFileOrDirectoryInfo(dir), false, true, null);
									hasEverLoadedAProject = true;
									showedWebproject = true;
									break;
								} // if
							} // foreach
						} // if
					} // if

					// When nothing was loaded, the main controls are cleared to the empty state.
					if (showedWebproject)
					{
						MainFormLoggingHelper.CheckShowHideNotifyBar();
					} // if
					else
					{
						clearMainControls();
					} // else

					// application_Idle hides the splash screen once this flag is set.
					_wantHideSplash = true;

					PerformUpdateUI(null);
				} // try
				finally
				{
					// The loading panel is hidden even when startup throws.
					hideLoadingPanel();
				} // finally
			}), 200);
		} // handleLoadingShow

		#endregion

		#endregion

		#region Allgemeine Ereignisroutinen für den Menü-Button

		private void buttonPrint_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.PrintWebsite);
		}

		private void buttonExportBranch_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Runs the export, then refreshes the UI state.
			ExportContentController.Export(this);
			PerformUpdateUI(null);
		}

		private void buttonSupport_ItemClick(object sender, ItemClickEventArgs e)
		{
			MainHost.Instance.ExecuteOnlineCommand("Support", null);
		}

		private void buttonRestoreBackup_ItemClick(object sender, ItemClickEventArgs e)
		{
			// After a restore, the callback loads the restored project. A full build runs only if
			// LoadProject returned true and the restore asked for a rebuild. With a null or empty
			// path, LoadProject shows the selection dialog, and cancelling it skips the build.
			showOnMainPage("Backup wiederherstellen.", modal => BackupUIController.RestoreBackup(
				modal,
				delegate (ZspFileOrDirectoryInfo filePath, bool wantRebuild)
				{
					if (LoadProject(this, filePath)
						&& wantRebuild)
					{
						UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteComplete);
					} // if
				}));
		}

		#endregion

		#region Ereignisroutinen von der Website im Menü

		private void editlayoutToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			LayoutEditingUIController.ConfigureLayout(MainHost.Instance.Project);
		}

		private void buttonConfigureProject_ItemClick(object sender, ItemClickEventArgs e)
		{
			EditProjectController.ConfigureWebProject();
		}

		private void buttonEditAttributes_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowAttributes);
		}

		private void buttonConfigurePublishing_ItemClick(object sender, ItemClickEventArgs e)
		{
			EditProjectController editProjectController = new EditProjectController(this);
			editProjectController.ConfigurePublishing();
		}

		private void buttonCreateBackup_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.CreateBackup);
		}

		#endregion

		#region Ereignisroutinen von der Programmgruppe Ansicht im Menü

		private void remoteSupportToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			MainHost.Instance.ExecuteOnlineCommand("RemoteSupport", null);
		}

		private void checkAndApplyTemplateModificationsToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.CheckAndApplyTemplateModification);
		}

		private void generatePageToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);
		}

		private void showLiveWebsiteToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowWebsiteServerPreview);
		}

		private void checkForUpdatesToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The first delegate starts the cumulated background update. The last argument is an
			// empty delegate.
			ProgramUpdateChecker.CoreCheckForUpdates(false, delegate
			{
				ManuallyRunCumulatedBackgroundUpdate();
			}, this, delegate { });

			PerformUpdateUI(null);
		}

		private void helpTopicsToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.OnlineManual);
		}

		private void settingsToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			EditProjectController editProjectController = new EditProjectController(this);
			editProjectController.EditWebSettings();
		}

		private void refreshViewToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (new WaitCursor(this))
			{
				((ICachingEnvironment)MainHost.Instance).MemCacheManager.InvalidateData(null);
				((ICachingEnvironment)MainHost.Instance).SqlCacheManager.InvalidateData();

				ArticleStylesForm.ClearCaches(true);

				pageTreeControl.SetHeader(myWebsiteHeaderBoxPanel);
				pageTreeControl.TreeView.Fill(myWebsiteHeaderBoxPanel);

				LayoutEditingUIController.HighLevelApplyTemplateModificationsToWebProject(
					MainHost.Instance.Project,
					false,
					"Benutzer hat REFRESH_VIEW über Hauptfenster-Ribbon aufgerufen.");
			} // using
		}

		private void configureBackupToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			showOnMainPage("Backups konfigurieren.", BackupUIController.ConfigureBackups);
		}

		private void validateHyperlinksToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			CheckHyperLinkShower.Show(this);
		}

		private void openWebsitePreviewInBrowserToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowWebsiteLocalPreview);
		}

		private void findToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowSearchFindForm);
		}

		#endregion

		#region Ereignisroutinen aus der Programmgruppe Website im Menü

		private void generateAndPublishWebsiteToolStripButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildAndPublishWebsiteSimple);
		}

		private void generateAndPublishWebsiteCompleteToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildAndPublishWebsiteComplete);
		}

		private void generateWebsiteConfigurableToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteConfigurable);
		}

		private void generateWebsiteSimpleToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteSimple);
		}

		private void buttonShowBuildPublishProtocol_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowBuildPublishProtocol);
		}

		private void generateWebsiteCompleteToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteComplete);
		}

		private void generateAndPublishWebsiteConfigurableToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildAndPublishWebsiteConfigurable);
		}

		#endregion

		#region Ereignisroutinen aus der Programmgruppe Website - Erstellen im Menü

		private void managefilesToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowFileManagement);
		}

		private void manageImagesToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowImageManagement);
		}

		private void showProjectFolderToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.OpenProjectFolderInWindowsFileExplorer);
		}

		private void editArticleStylesToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowWidgets);
		}

		#endregion

		#region Ereignisroutinen von der Programmgruppe "Weitere Funktionen" im Menü

		private void optionsToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Holding Ctrl while clicking opens the options dialog with extended options.
			bool extendedOptions = ModifierKeys.HasFlag(Keys.Control);

			using (OptionsForm dlg = new OptionsForm())
			{
				dlg.Initialize(extendedOptions);
				dlg.ShowDialog(this);

				// The close action is read after the dialog closes and before it is disposed, then
				// run synchronously with this form as its argument.
				Action<MainForm> dialogCloseAction = dlg.DialogCloseAction;
				if (dialogCloseAction != null)
				{
					this.InvokeOnUiThread(
							   InvokeMode.Synchronous,
							   () =>
							   {
								   dialogCloseAction(this);
							   });
				} // if
			} // using dlg
		}

		private void goToTheSupportForumToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			MainHost.Instance.ExecuteOnlineCommand("SupportForum", null);
		}

		private void infoToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (AboutForm dlg = new AboutForm())
			{
				// The about dialog is shown modally and disposed when it closes.
				dlg.ShowDialog(this);
			} // using dlg
		}

		private void usermanagementToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			EditProjectController.ShowUserManagement();
		}

		#endregion

		private void buttonWebsites_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Like most handlers here, it only routes a command. The engine decides what
			// OpenWebsite does.
			UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.OpenWebsite);
		}
	}
}
