/*
 * Coordinates the main window's lifecycle: shutdown, first display, closing the current web
 * project and keeping ribbon and preview controls in step with the project and license state. On
 * closing, the form first waits for the thread pool to go idle. It then gives the context-change
 * preventer and the build/publish check a chance to cancel, and only then closes the project and
 * saves the window layout. On first display, setup runs in a fixed order, and an early license
 * refusal skips all of it, including the project event subscriptions. Several handlers act only
 * while a project is loaded.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;
using NorvoFen.RuntimeGui.Progress;
using NorvoFenSetupHelper.Work;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.LicensingV16;
using NorvoFen.Main.App;
using NorvoFen.Main.App.AdditionalClientSettings;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.MainWindow.FirstStartIntroduction;
using NorvoFen.Main.Main.MainWindow.Operations.EditProject;
using NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.Idle;
using NorvoFen.Main.UriSchemeHandling;
using NorvoFen.Main.Updating.Program;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Main.MainWindow.Core
{
    /// <summary>
    /// Beinhaltet den Core der Hauptform: Grundlegende Ereignisbehandlungsroutinen.
    /// </summary>
    public partial class MainForm : DevExpressXtraFormBase, IUICommandRoutingTarget, IIdleQueueProcessor
    {
        #region Event-Handler

        /// <summary>
        /// Runs before any other closing step so that queued background work cannot outlive the
        /// window.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ThreadPoolManager.Instance.IsIdle)
            {
                // This fallback text stays when the queue is empty but the pool is not yet idle.
                string initialText = "Warte auf Fertigstellung von Hintergrundaufgaben.";

                int queuedWorkItems = ThreadPoolManager.Instance.QueuedWorkItemSize;
                if (queuedWorkItems > 0)
                {
                    // Singular and plural messages: a count of 1 gives the single-task text, while
                    // 4 gives "Es werden noch 4 Hintergrundaufgaben ausgeführt.", followed by the
                    // wait line.
                    initialText = queuedWorkItems == 1
                        ? "Es wird noch eine Hintergrundaufgabe ausgeführt.\r\n\r\nWarte auf deren Fertigstellung."
                        : $"Es werden noch {queuedWorkItems} Hintergrundaufgaben ausgeführt.\r\n\r\nWarte auf deren Fertigstellung.";
                }

                BackgroundWorkerLongProgressGuiParameters parameters = new BackgroundWorkerLongProgressGuiParameters();
                // Polls until the pool reports idle, so a single pass takes about the one-second
                // wait plus the half-second sleep. No cancellation is offered, so closing cannot
                // go on until the pool is idle.
                parameters.Worker = (s, _) =>
                {
                    // Holds the text last shown, so the dialog is only updated when the count
                    // changes.
                    string s0 = initialText;
                    while (!ThreadPoolManager.Instance.WaitForIdle(TimeSpan.FromSeconds(1)))
                    {
                        Thread.Sleep(0);
                        int queuedWorkItems1 = ThreadPoolManager.Instance.QueuedWorkItemSize;
                        if (queuedWorkItems1 > 0)
                        {
                            string s1 = queuedWorkItems1 == 1
                                ? "Es wird noch eine Hintergrundaufgabe ausgeführt.\r\n\r\nWarte auf deren Fertigstellung."
                                : $"Es werden noch {queuedWorkItems1} Hintergrundaufgaben ausgeführt.\r\n\r\nWarte auf deren Fertigstellung.";
                            // s0 is advanced only after the text was actually set on a live
                            // dialog, so a skipped update is retried on the next pass.
                            if (s0 != s1)
                            {
                                BackgroundWorkerLongProgress progress = (BackgroundWorkerLongProgress)s;
                                if (progress?.OwningForm != null)
                                {
                                    s0 = s1;
                                    progress.SetProgressText(s1);
                                }
                            }
                        }

                        Thread.Sleep(500);
                    }

                    return Task.CompletedTask;
                };

                parameters.Text = initialText;
                parameters.ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay;
                parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.NotCancellable;

                // The block body is empty; the dialog object is only created and disposed with
                // these parameters.
                using (BackgroundWorkerLongProgressGui gui = new BackgroundWorkerLongProgressGui(parameters))
                {
                }
            }

            // Stops early if another handler already cancelled closing, before any context or
            // publish checks run.
            if (e.Cancel)
            {
                return;
            }

            // The preventer may refuse the change, for example while unsaved context is pending; a
            // refusal cancels closing.
            if (UIContextChangePreventer != null && !UIContextChangePreventer.CheckNotifyChangeAllowed(false))
            {
                e.Cancel = true;
            }

            if (e.Cancel)
            {
                return;
            }

            // Build or publish handling may also set Cancel, which is rechecked before the project
            // is closed.
            this.handleBuildPublishMainFormClosing(e);

            if (e.Cancel)
            {
                return;
            }

            // Closes with the defaults: the waiting dialog is not cancellable.
            this.CloseWebProject();

            // Window and splitter state are saved only when closing actually proceeds, so a
            // cancelled close leaves stored layout untouched.
            WinFormsPersistanceHelper.SaveState(this);
            DevExpressXtraFormBase.SaveState(mainFormMainSplitContainer);
        }

        /// <summary>
        /// Closes the current project. With more than three queued work items and a loaded project,
        /// it closes through a progress dialog that can be cancelled when canCancel is true.
        /// Otherwise it closes directly on the calling thread. completeCloseWebProject runs once on
        /// the direct path, and runs again here when the user cancelled waiting.
        /// </summary>
        public void CloseWebProject(bool canCancel = false, bool sync = true)
        {
            int queuedWorkItemsCountCapacity = ThreadPoolManager.Instance.QueuedWorkItemSize;

            MyOverlayFormHolderConfiguration holderConfiguration = new MyOverlayFormHolderConfiguration();
            {
                holderConfiguration.Owner = this;
                // The overlay is used with more than two queued items. With exactly three, the
                // overlay shows but the project still closes directly, because the dialog path
                // needs more than three.
                holderConfiguration.Use = queuedWorkItemsCountCapacity > 2;
            }

            using (new MyOverlayFormHolder(holderConfiguration))
            {
                // A missing stored value yields true, so screenshots are taken unless the setting
                // was explicitly stored as false.
                bool allowScreenShot = ConvertHelper.ToBoolean(
                    PersistanceHelper.RestoreValue("mainForm.allowScreenShot", true),
                    true);

                DirectoryInfo wantCopySdf = null;
                if (allowScreenShot)
                {
                    var project = MainHost.Instance.Project;
                    if (ProjectScreenshotter.WantScreenshot(project))
                    {
                        // A null project or a missing request both count as not yet wanted, so
                        // only then is a new request recorded.
                        bool want = project?.GetWantScreenshot()?.Want == true;
                        if (!want)
                        {
                            project?.SetWantScreenshot(
                                new WantScreenshotOptions
                                {
                                    Want = true,
                                    DpiScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(this),
                                    LayoutImageWidth = BackendDimensions.PublicDimensionInfos.LayoutImageWidth(this),
                                    LayoutImageHeight = BackendDimensions.PublicDimensionInfos.LayoutImageHeight(this),
                                    WebView2RuntimeFolderPath = WebView2Helper.GetRuntimeFolderPath(),
                                    LoggingInfos = LogFileManager.LoggingInfos
                                });

                            // Set only when a new screenshot request was recorded here; otherwise
                            // it stays null when handed to the close steps below.
                            wantCopySdf = MainHost.Instance.Project?.BaseFolderPath;
                        }
                    }
                }
                else
                {
                    LogCentral.SafeLogInfo("Erstelle kein Screenshot, weil via Konfigurationswert 'mainForm.allowScreenShot' deaktiviert ist.");
                }

                // Shared by the worker and the cancel-button callback, then read after the dialog
                // or the direct close is done.
                SyncBoolean cancelled = new SyncBoolean(false);
                ManualResetEventSlim finished = null;

                // Project is dereferenced directly here, unlike the null-tolerant access above.
                if (queuedWorkItemsCountCapacity > 3 && MainHost.Instance.Project.IsLoaded)
                {
                    finished = new ManualResetEventSlim();
                    BackgroundWorkerLongProgressGuiParameters parameters = new BackgroundWorkerLongProgressGuiParameters
                    {
                        ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                        Worker = (s, args) => closeWebProjectWorker(s, args, wantCopySdf, cancelled, finished),
                        CancelButtonClicked = () => closeWebProjectCancelButtonClicked(cancelled, finished),
                        Text = "Projekt wird geschlossen…",
                    };

                    // Cancellation is offered only when the caller passes canCancel; shutdown uses
                    // the default and cannot be cancelled.
                    parameters.CancellationMode = canCancel
                        ? BackgroundWorkerLongProgressCancellationMode.Cancellable
                        : BackgroundWorkerLongProgressCancellationMode.NotCancellable;

                    parameters.OwnerForm = this;

                    using (BackgroundWorkerLongProgressGui gui = new BackgroundWorkerLongProgressGui(parameters))
                    {
                    }
                }
                else
                {
                    // In the direct path cancelled is never set, so the later check does not
                    // repeat the completion call.
                    MainHost.Instance.Project.Close(WaitFinishedInfo.MainGroup, false);
                    completeCloseWebProject(wantCopySdf);
                }

                if (cancelled.GetValue())
                {
                    LogCentral.SafeLogInfo("User has canceled waiting for project to be closed.");
                    completeCloseWebProject(wantCopySdf);
                }
            }
        }

        private void mainForm_Shown(object sender, EventArgs e)
        {
            // One-time elements are set up before the first-start work and the license check run.
            enableDisableOneTimeElements();

            FirstStartPerformer firstStartPerformer = new FirstStartPerformer();
            // Blocks the UI thread until the first-start work has completed.
            ZetaAsync.AsyncHelper.RunSync(() => firstStartPerformer.PerformAsync());

            LicensingController licensingController = new LicensingController();
            // If license information is declined, the rest of startup is skipped: no project
            // events, URI handling, update check or loading panel.
            if (!licensingController.ShowLicenseInformation())
            {
                return;
            }

            NotifyLicenseChanged();

            // Subscriptions are added only after a successful license check, so project load and
            // close notifications reach this form only from then on.
            MainHost.Instance.Project.Events.Loaded.Add(webProject_Loaded, true);
            MainHost.Instance.Project.Events.Closed.Add(webProject_Closed, true);
            MainHost.Instance.Project.Events.Closing.Add(webProject_Closing, true);

            // The URL info is captured and then cleared from the command line, so it is handled
            // once even if startup logic reads it again.
            var objectInfo = ProducerCommandLineInfo.Current.GetObjectViaUrlInfo();
            ProducerCommandLineInfo.Current.ClearUrl();

            // Decides the loading panel's behaviour before anything is handled; the actual
            // handling waits until the end of startup.
            bool hasDo = GeneralUriSchemeHandler.HasAnythingToDo(objectInfo);

            ProxyEnsurer.EnsureProxyConnected("Allgemein", false);
            AdditionalClientSettingsFetcher.CheckFetchAsync();

            // The callback is empty; NotifyAfterProgramUpdateCheck is the separate hook for
            // post-check work.
            ProgramUpdateChecker.Current.CheckPerformAsyncUpdateCheck(this, delegate { });

            initialPositionLoadingPanel();
            handleLoadingShow(hasDo);

            ApacheWebServerProcessController.CheckKillPreviousInstancesAsync();

            // Runs on the pool, so registration does not delay the first display.
            ThreadPoolManager.Instance.QueueWorkItem(
                "Ensuring Taskbar Buddy is registered for startup.",
                (a) => { TaskBarBuddyAutoStartAtLogonHelper.EnsureRegistered(); });

            FirstStartIntroductionHelper.CheckShowNotificationBarMoreInfo();

            // Runs last, after the window, event subscriptions and loading panel are ready.
            GeneralUriSchemeHandler.DoHandle(objectInfo);
        }

        private void pageTreeControl_AfterSelect(object sender, EventArgs eventArgs)
        {
            // Selection changes while no project is loaded are ignored, so the area tabs only ever
            // see a loaded project's selection.
            if (MainHost.Instance.Project.IsLoaded)
            {
                ExtendedPageTreeSelectionInformation selection = pageTreeControl.TreeView.SelectionInfo;
                areaTabControl.SetPageTreeSelectionInfo(selection);
            }
        }

        private void ribbon_SelectedPageChanged(object sender, EventArgs e)
        {
            // A full UI refresh with no specific context, so ribbon state matches the newly
            // selected page.
            PerformUpdateUI(null);
        }

        private void updatePreviewButtonState()
        {
            WebProject webProject = MainHost.Instance.Project;

            // Buttons are hidden before the re-entry guard is checked, so a missing or unloaded
            // project always hides them.
            if (webProject?.IsLoaded != true)
            {
                wireframeButtons.ForEach(b => b.SetVisible(false));
                return;
            }

            // Guards against a nested call while the buttons are being updated.
            if (_insideUpdatePreviewButtonState)
            {
                return;
            }

            _insideUpdatePreviewButtonState = true;

            wireframeButtons.ForEach(b => b.SetVisible(true));

            // Maps the preview mode to the toggle state: showing the preview leaves every button
            // unchecked, hiding it checks every button.
            MainWindowInlineEditingMode mode = new PreviewVisibilityHelper(webProject).Mode;

            switch (mode)
            {
                case MainWindowInlineEditingMode.ShowPreviewArea:
                    wireframeButtons.ForEach(b => b.Checked = false);
                    break;
                case MainWindowInlineEditingMode.HideWholePreviewAndClearCache:
                    wireframeButtons.ForEach(b => b.Checked = true);
                    break;
                default:
                    // Any other mode is unsupported and throws.
                    throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
            }

            _insideUpdatePreviewButtonState = false;
        }

        #endregion

        #region Startup

        internal void NotifyAfterProgramUpdateCheck()
        {
            // Records that the update check finished before background updates start.
            _programUpdateCheckDidFinish = true;

            WebProject webProject = MainHost.Instance.Project;
            ZspFileOrDirectoryInfo projectHomeDirectory = null;
            // With no base folder, null is passed, and the background update runs without a
            // project home directory.
            if (webProject.BaseFolderPath != null)
            {
                projectHomeDirectory = new ZspFileOrDirectoryInfo(webProject.BaseFolderPath);
            }

            startCumulatedBackgroundUpdate(projectHomeDirectory);
        }

        public void CloseRibbonMenus()
        {
            this.ribbon.Manager.CloseMenus();
        }

        public void NotifyLicenseChanged()
        {
            // The freeware edition gets a ribbon notice whose click opens the licensing wizard
            // through command routing; any other license removes it.
            if (LicenseManager.Instance.IsFreeware)
            {
                LicensingInRibbonDisplayHelper.CheckAddLicensingInRibbonDisplay(
                    this.ribbon,
                    "Home-Version, nur für private Websites",
                    () => UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowLicensingWizard));
            }
            else
            {
                LicensingInRibbonDisplayHelper.RemoveLicensingInRibbonDisplay(this.ribbon);
            }

            // The title is refreshed for both license states.
            setTitle();
        }

        #endregion

        #region DevExpress.Core

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
