/*
 * Hosts the desktop application's process through one shared instance. Main sets up console crash
 * logging and DPI before process() runs the startup steps, the internal web server and
 * MainApplicationContext; ExitInstance then tears things down in a fixed order. The same instance
 * is the environment object handed to web projects, caches, persistence, licensing and message
 * boxes, so most members read, or lazily create, state on it. The current web project is created
 * on first use and replaced by ClearWebProject, and its Loaded and Closed events start and stop
 * the preview servers and a project usage handle. Exceptions from the UI thread, the app domain
 * and base-class notifications all go into doHandleException, which chooses per exception type
 * whether to show a message, recover, or log and show the error UI.
 */
namespace NorvoFen.Main.AppHost
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using global::ZetaIpc.Runtime.Server;
    using global::ZetaShortPaths;
    using UseEverywhere.HighDpiHelper;
    using Zeta.VoyagerLibrary.Core.Common;
    using Zeta.VoyagerLibrary.Core.Common.InMemoryCaching;
    using Zeta.VoyagerLibrary.Core.Logging;
    using Zeta.VoyagerLibrary.Core.Tools.Storage;
    using Zeta.VoyagerLibrary.Core.WinForms.Common;
    using NorvoFen.BackendRuntime.Helper;
    using NorvoFen.CommonInterfaces;
    using NorvoFen.Data.Caching;
    using NorvoFen.Data.Common;
    using NorvoFen.LicensingV17;
    using NorvoFen.Main.App;
    using NorvoFen.Main.App.AdditionalClientSettings;
    using NorvoFen.Main.BuildPublish.UserInformation;
    using NorvoFen.Main.CommandRouting.Core;
    using NorvoFen.Main.ErrorHandling;
    using NorvoFen.RuntimeGui.MiscTools;
    using NorvoFen.Main.ErrorHandling.UI.TextView;
    using NorvoFen.Main.HyperLinkChecking;
    using NorvoFen.Main.InternalWebServer;
    using NorvoFen.Main.Layout.DeveloperMode;
    using NorvoFen.Main.Layout.Fonts;
    using NorvoFen.Main.Layout.LayoutDesigner.Helper;
    using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors;
    using NorvoFen.Main.Logging;
    using NorvoFen.Main.Preview.InternalWebServer;
    using NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver;
    using NorvoFen.Main.Program.SupportInformation;
    using NorvoFen.Main.Project.TaskBarBuddy;
    using NorvoFen.Main.Project.TimePlanning;
    using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
    using NorvoFen.Main.Shell.UI.Main;
    using NorvoFen.Main.Tools;
    using NorvoFen.Main.Tools.Idle;
    using NorvoFen.Main.Tools.Licensing;
    using NorvoFen.Main.Tools.Splash;
    using NorvoFen.Main.UI.Helper;
    using NorvoFen.Main.UI.MessageBoxes;
    using NorvoFen.Main.Updating.Widget;
    using NorvoFen.Main.WebAccess;
    using NorvoFen.Main.WebNotifications.ResultHandlers;
    using NorvoFen.Main.Websites.Mru;
    using NorvoFen.RuntimeApp.AppHost;
    using NorvoFen.RuntimeBase.App;
    using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
    using NorvoFen.RuntimeBase.App.CommandLineClientSettings;
    using NorvoFen.RuntimeBase.Collections;
    using NorvoFen.RuntimeBase.Components;
    using NorvoFen.RuntimeBase.Configuration;
    using NorvoFen.RuntimeBase.Data;
    using NorvoFen.RuntimeBase.Sys;
    using NorvoFen.RuntimeBase.ThreadPooling;
    using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
    using NorvoFen.RuntimeBusinessLogic.Database;
    using NorvoFen.RuntimeBusinessLogic.FolderStorages;
    using NorvoFen.RuntimeBusinessLogic.Gui;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
    using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
    using NorvoFen.RuntimeBusinessLogic.Persistance;
    using NorvoFen.RuntimeBusinessLogic.Preview;
    using NorvoFen.RuntimeBusinessLogic.Publishing;
    using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Locking;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Cloud;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Loading;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;
    using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;
    using NorvoFen.RuntimeTaskBarBuddy;
    using NorvoFen.ExtendedControls.Core.General.UIUpdating;
    using NorvoFen.ExtendedControls.Core.Skinning;
    using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
    using Z.Expressions;
    using Path = System.IO.Path;
    using Caching = NorvoFen.RuntimeBase.Caching;
    using Rendering = NorvoFen.RuntimeBusinessLogic.Rendering;
    using MiscCommunicationModels = NorvoFen.Main.WebAccess.MiscCommunicationModels;

    /// <summary>
    /// Hauptklasse der NorvoFen-Anwendung. Implementiert die RuntimeAppBaseHost-Klasse.
    /// </summary>
    public sealed partial class MainHost : RuntimeAppBaseHost, IReadOnlyDescriptionDisplayer, Caching.ICachingEnvironment, IPreviewOutputWebServerEnvironment, IPersistanceEnvironment, IBackupEnvironment, Rendering.Supplemental.FreewareVersionNotices.IFreewareVersionNoticeFetcher, ILicensingAppHostConnector, IMessageBoxProvider, IWebEnvironment, IWebNotificationEnvironment
    {
        /// <summary>
        /// Consulted first by externalValueRetriever; it stays null until InitializeInstance
        /// creates it, and the retriever's null-conditional call skips it until then.
        /// </summary>
        private AdditionalClientSettingsController _additionalClientSettingsController;
        /// <summary>
        /// Second source consulted by externalValueRetriever, after the additional client settings.
        /// </summary>
        private CommandLineClientSettingsController _commandLineClientSettingsController;

        /// <summary>
        /// Backing field for IdleQueueProcessor. It stays null until that property is first read,
        /// and while it is null both shutdown drain methods return at once.
        /// </summary>
        private MainHostIdleQueueProcessor _idleQueueProcessor;

        /// <summary>
        /// Gibt die einzige Instanz von MainHost zurück.
        /// </summary>
        public static MainHost Instance { get; } = new MainHost();

        /// <summary>
        /// Restores the persisted licence through LicenseManager, which is handed this host and so
        /// reads and writes its values through the ILicensingAppHostConnector members further down.
        /// A failure in that part is logged and rethrown, so startup does not go on without a
        /// licence state. The later state snapshot has its own try block, so a failure there is
        /// only logged.
        /// </summary>
        protected override void InitializeLicensing()
        {
            try
            {
                // Initialize must come before the restore, because it hands this host to the
                // manager as the store that RestoreLicenseValue and GetSettingValue serve.
                LicenseManager.Instance.Initialize(this);
                LicenseManager.Instance.RestoreLicenseFromPersistentStorage();
            }
            catch (Exception exception)
            {
                LicenseDiagnosticLog.Current.Failure("license-start-failed", "licensing", exception);
                throw;
            }

            // The core asks the licence through these: the full online shop, article groups that need a licence.
            RuntimeBusinessLogic.Shop.Controllers.Primary.ShopSettingsController.FullOnlineShopLicenseChecker = () => LicenseManager.Instance.HasFeature(FeatureTypes.OnlineShop);
            // A delegate is assigned, so the article group code asks the licence through
            // hasArticleGroupLicense at the moment of each check, not once at startup.
            RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroupHelper.LicenseChecker = hasArticleGroupLicense;

            try
            {
                var licenseManager = LicenseManager.Instance;
                // Logs three booleans only: whether a version was restored, whether it is
                // freeware, and whether a key is present. The key itself is not logged.
                LicenseDiagnosticLog.Current.State(
                    "license-restored",
                    licenseManager.CurrentVersion != null,
                    licenseManager.IsFreeware,
                    string.IsNullOrEmpty(licenseManager.CurrentKey) == false);
            }
            catch (Exception exception)
            {
                LicenseDiagnosticLog.Current.Failure("license-state-unavailable", "licensing", exception);
            }
        }

        /// <summary>The licence an article group asks for, checked as the layouts' and the project templates' are.</summary>
        private static bool hasArticleGroupLicense(RuntimeBusinessLogic.Layouts.Configuration.MinimumLayoutLicense required) => LicenseManager.Instance.HasFeature(required switch
        {
            RuntimeBusinessLogic.Layouts.Configuration.MinimumLayoutLicense.RequiresProLicense => FeatureTypes.ProLayoutsPermitted,
            RuntimeBusinessLogic.Layouts.Configuration.MinimumLayoutLicense.Start => FeatureTypes.ZetaWebStart,
            RuntimeBusinessLogic.Layouts.Configuration.MinimumLayoutLicense.Shop => FeatureTypes.ZetaWebShop,
            _ => FeatureTypes.BasicLayoutsPermitted,
        });

        /// <summary>
        /// Initialisiert die Thread-Pool-Verwaltung.
        /// </summary>
        protected override void InitializeThreadPool()
        {
            // The environment is set before Start. ExitInstance clears it again by passing null.
            ThreadPoolManager.Instance.SetEnvironment(this);
            ThreadPoolManager.Instance.Start();
        }

        /// <summary>
        /// Wires the host into the static hooks of other components after the base initialization
        /// has run. The settings controllers are created before the persistent storages receive
        /// externalValueRetriever, which reads from them.
        /// </summary>
        protected override void InitializeInstance()
        {
            // The hook is installed before the base initialization runs.
            // doGetFirstProjectFolderPath answers it.
            ProducerCommandLineInfo.GetFirstProjectFolderPath = doGetFirstProjectFolderPath;
            base.InitializeInstance();
            // Logs the SQL CE settings as they stand right after the base initialization, tagged
            // with this method's name.
            logSqlCeSettingsSnapshot("MainHost.InitializeInstance");

            _additionalClientSettingsController = new AdditionalClientSettingsController(new AdditionalClientSettingsEnvironment());
            _commandLineClientSettingsController = new CommandLineClientSettingsController();

            // Both storages get the same retriever, so a lookup on either one can be satisfied
            // from client settings, app.config or the command line through externalValueRetriever.
            if (GlobalPersistentStorage != null)
            {
                GlobalPersistentStorage.ExternalValueRetriever = externalValueRetriever;
            }

            if (UserPersistentStorage != null)
            {
                UserPersistentStorage.ExternalValueRetriever = externalValueRetriever;
            }

            // The current LockRetryCount is passed both as the default for a missing stored value
            // and as the conversion default. The key is built from the type and property names,
            // here "DataLockGuard.LockRetryCount".
            DataLockGuard.LockRetryCount = ConvertHelper.ToInt32(PersistanceHelper.RestoreValue(nameof(DataLockGuard) + "." + nameof(DataLockGuard.LockRetryCount), DataLockGuard.LockRetryCount), DataLockGuard.LockRetryCount);
            // Same pattern for the lock timeout in milliseconds, under the key
            // "DataLockGuard.LockTimeOutMS".
            DataLockGuard.LockTimeOutMS = ConvertHelper.ToInt32(PersistanceHelper.RestoreValue(nameof(DataLockGuard) + "." + nameof(DataLockGuard.LockTimeOutMS), DataLockGuard.LockTimeOutMS), DataLockGuard.LockTimeOutMS);
            // Read once here. MessageBoxShow checks this flag to decide whether a dialog is shown
            // at all or a default result is computed instead.
            IsNonblockingGui = ProducerCommandLineInfo.Current.IsNonblockingGui;

            // The MRU list is stored under the "MRU" key in the shared persistence storage.
            MruController = new Websites.Mru.MruController(PersistanceHelper.Storage, "MRU");

            // UI updates are processed only while the host is not exiting; shouldProcessUIUpdates
            // decides this.
            UpdateUIController.WantShouldProcess = shouldProcessUIUpdates;
            ApplicationLifetimeStorage = new PersistentInMemoryPairStorage();

            LogAndTraceHelper.LogInfo($"Application started. Version {ProducerAssemblyInformation.ApplicationBuildVersion}, " + $"date {ProducerAssemblyInformation.ApplicationBuildDate}, flavor {ProducerAssemblyInformation.ApplicationBuildFlavour}.");

            // Lets the logging system ask for extra diagnostic text, which
            // loggingInformation_NeedMoreInfo builds from licence, build, system and project data.
            LoggingInformation.NeedMoreInfo += loggingInformation_NeedMoreInfo;

            // Editor types for layout configuration items are resolved by EditorTypeResolver
            // whenever an item raises ResolveEditorType.
            LayoutConfigurationItem.ResolveEditorType += (_, e) => EditorTypeResolver.DoResolve(e);

            ((Caching.ICachingEnvironment)this).SqlCacheManager?.StartScavenge();

            // Started here and stopped in ExitInstance, which also deletes the registration file
            // written at start.
            startTbbIpcServer();
            startUriSchemeIpcServer();

            // When auto-start is enabled, the taskbar helper process is ensured on a thread pool
            // work item, so this method does not wait for it.
            if (TbbMainHelper.AutoStartTaskBarBuddy)
            {
                ThreadPoolManager.Instance.QueueWorkItem("Starting Taskbar Buddy.", _ => TbbProcessHelper.EnsureStarted());
            }

            // Forms built on this form type take their title from the configured application
            // title.
            CustomForm.MyXtraForm.GetApplicationTitle = () => RuntimeBaseConfiguration.ApplicationTitle;

            EvalManager.AddLicense("<EVAL-LICENSE-NAME>", "<EVAL-LICENSE-KEY>");
            DxLocalizationHelper.Connect();
        }

        /// <summary>
        /// Returns the full path of the most recently written subfolder of the projects folder that
        /// WebProjectHelper accepts as a web path. It returns null when the projects folder is
        /// unknown or absent, or when no subfolder is valid. For example, with folder A written
        /// Monday and folder B written Tuesday, where only A is valid, B is tried first and
        /// rejected, and A's path is returned.
        /// </summary>
        private string doGetFirstProjectFolderPath()
        {
            var folderMgr = FolderStorageManager;
            var projectsRoot = folderMgr?.ProjectsFolder;
            if (projectsRoot == null || projectsRoot.Exists == false)
            {
                return null;
            }

            // Subfolders are sorted newest first by last write time, and FirstOrDefault stops at
            // the first one that passes the web path check.
            var candidate = projectsRoot.GetDirectories().OrderByDescending(d => d.LastWriteTime).FirstOrDefault(d => new WebProjectHelper().IsValidWebPath(new ZspFileOrDirectoryInfo(d.FullName, ZspFileOrDirectoryInfo.PreferedType.Directory)));

            return candidate?.FullName;
        }

        /// <summary>
        /// Shutdown runs in this order: detach the thread pool environment, stop the IPC servers,
        /// drain the idle queue, close the project and the database connections, drain again, stop
        /// the preview servers and developer mode, clean the WebView2 user data, and finally run
        /// the base shutdown.
        /// </summary>
        protected override void ExitInstance()
        {
            ThreadPoolManager.Instance.SetEnvironment(null);
            LogAndTraceHelper.LogInfo($"Application exiting. Version {ProducerAssemblyInformation.ApplicationBuildVersion}, " + 
                $"date {ProducerAssemblyInformation.ApplicationBuildDate}, " +
                $"flavour {ProducerAssemblyInformation.ApplicationBuildFlavour}.");

            stopTbbIpcServer();
            stopUriSchemeIpcServer();

            // Pending idle actions get up to 10 seconds before the project is closed.
            drainIdleQueueBeforeClosingProjectBeforeExit();
            closeActiveProjectBeforeExit();
            drainIdleQueueBeforeExit();

            // Both servers are also uninitialized whenever a project closes. Here they are stopped
            // whether or not a project is loaded.
            PreviewWebServer.Uninitialize(reason: "Anwendung wird beendet.");
            ApacheWebServer.Uninitialize(detail: "Anwendung wird beendet.");
            // Passed synchronous: true and called before the WebView2 user data folder cleanup
            // below.
            DeveloperModeMainManager.Instance.Shutdown(synchronous: true);

            WebView2Helper.CleanupUserDataFolder();
            base.ExitInstance();
        }

        /// <summary>
        /// Fully closes the loaded project, then closes all pooled SQL CE connections. Each step
        /// logs a failure as a warning instead of throwing, so the rest of ExitInstance still runs.
        /// </summary>
        private void closeActiveProjectBeforeExit()
        {
            // Reads the _project field directly, because the Project property would create a new
            // empty project when none exists.
            var project = _project;
            if (project?.IsLoaded == true)
            {
                try
                {
                    LogAndTraceHelper.LogInfo("[Main] Schließe aktives Webprojekt vor dem Beenden.");
                    WebProjectCloseAndOpenController.FullyCloseWebProject(project, null);
                }
                catch (Exception exception)
                {
                    LogAndTraceHelper.LogWarn(exception, "[Main] Fehler beim vollständigen Schließen des Webprojekts im Shutdown.");
                }
            }

            // Runs even when no project was loaded.
            try
            {
                ConnectionPoolGuardingSqlCeConnection.CloseAll();
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogWarn(exception, "[Main] SQL-CE-Verbindungen konnten beim Beenden nicht geschlossen werden.");
            }
        }

        /// <summary>
        /// Second drain, made after the project has been closed. It returns at once if the idle
        /// queue was never created. If the drain does not finish within 10 seconds, a warning with
        /// the remaining action count is logged, and any exception is logged so shutdown continues.
        /// </summary>
        private void drainIdleQueueBeforeExit()
        {
            var processor = _idleQueueProcessor;
            if (processor == null)
            {
                return;
            }

            try
            {
                var drained = processor.TryDrainAndShutdown(TimeSpan.FromSeconds(10), CancellationToken.None);
                if (drained == false)
                {
                    LogAndTraceHelper.LogWarn($"[Main] Idle-Queue konnte im Shutdown nicht vollständig geleert werden ({processor.PendingActionCount} verbleibende Aktion(en)).");
                }
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogWarn(exception, "[Main] Fehler beim Leeren der Idle-Queue im Shutdown.");
            }
        }

        /// <summary>
        /// First drain, made before the project is closed. It has the same 10-second limit and the
        /// same warning behaviour as the later drain; only the log texts differ.
        /// </summary>
        private void drainIdleQueueBeforeClosingProjectBeforeExit()
        {
            var processor = _idleQueueProcessor;
            if (processor == null)
            {
                return;
            }

            try
            {
                var drained = processor.TryDrainAndShutdown(TimeSpan.FromSeconds(10), CancellationToken.None);
                if (drained == false)
                {
                    LogAndTraceHelper.LogWarn($"[Main] Idle-Queue konnte vor dem Schließen des Projekts im Shutdown nicht vollständig geleert werden ({processor.PendingActionCount} verbleibende Aktion(en)).");
                }
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogWarn(exception, "[Main] Fehler beim Leeren der Idle-Queue vor dem Projekt-Schließen im Shutdown.");
            }
        }

        /// <summary>
        /// Formats the SQL CE helper settings into one info line. Reading them can throw; that is
        /// logged as a warning with the caller's source tag and does not stop the caller.
        /// </summary>
        private static void logSqlCeSettingsSnapshot(string source)
        {
            try
            {
                LogAndTraceHelper.LogInfo(
                    $"[Main][SqlCeSettings] {source}: FlushInterval={SqlCeHelper.FlushInterval}, ManualFlushInterval={SqlCeHelper.ManualFlushInterval}, " +
                    $"MaxBufferSize={SqlCeHelper.MaxBufferSize}, DurabilityLogging={SqlCeHelper.DurabilityLoggingEnabled}, " +
                    $"CloseAdditionalWaitSeconds={SqlCeHelper.CloseAdditionalWaitSeconds}, CloseFlushRetryCount={SqlCeHelper.CloseFlushRetryCount}, " +
                    $"CloseFlushRetryDelayMilliseconds={SqlCeHelper.CloseFlushRetryDelayMilliseconds}.");
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogWarn(exception, "[Main][SqlCeSettings] Failed to read SQL CE settings for " + source + ".");
            }
        }

        /// <summary>
        /// Startet die Anwendung neu.
        /// </summary>
        public void Restart()
        {
            // Marks the host as exiting before the restart is requested, so exiting-aware code
            // stops acting, such as shouldProcessUIUpdates and the full reporting in
            // doHandleException.
            NotifyIsExiting();

            // Set before Application.Restart, so shutdown code running afterwards can tell a
            // restart from a normal exit.
            IsRestarting = true;
            Application.Restart();
        }

        /// <summary>
        /// Turns a window message into ActivateAppEventArgs and raises ActivateApp. A nonzero
        /// WParam becomes the boolean, and LParam is passed on as an int.
        /// </summary>
        internal void NotifyActivateApp(Message message)
        {
            var args = new ActivateAppEventArgs(message.WParam.ToInt32() != 0, message.LParam.ToInt32());
            ActivateApp.Raise(this, args);
        }

        public FastSmartWeakEvent<EventHandler<ActivateAppEventArgs>> ActivateApp
        {
            get;
        }

        /// <summary>
        /// Raises ExceptionOccurred directly for e, without the type-based filtering and logging of
        /// doHandleException.
        /// </summary>
        public void CallExceptionOccurredHandler(Exception e)
        {
            var args = new ExceptionOccurredEventArgs(e);
            OnExceptionOccurred(args);
        }

        /// <summary>
        /// Routes base-class exception notifications into the same handling that UI-thread and
        /// app-domain exceptions get.
        /// </summary>
        public override void NotifyAboutException(Exception x)
        {
            doHandleException(x);
        }

        /// <summary>
        /// No alternative folder is offered for any storage kind.
        /// </summary>
        public override DirectoryInfo GetAlternativeFolderPath(FolderStorageKind kind)
        {
            return null;
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr AddVectoredExceptionHandler(uint first, VectoredExceptionHandler handler);

        [StructLayout(LayoutKind.Sequential)]
        private struct ExceptionPointers
        {
            public IntPtr ExceptionRecord;
            public IntPtr ContextRecord;
        }

        private delegate int VectoredExceptionHandler(ref ExceptionPointers pointers);

        private static int HandleException(ref ExceptionPointers pointers)
        {
            try
            {
                System.IO.File.AppendAllText("error.log", $"{DateTime.Now}: Access Violation abgefangen!\n");
                Console.WriteLine("Eine Access Violation wurde erkannt!");
                LogCentral.SafeLogError($"{DateTime.Now}: Access Violation abgefangen!");
            }
            catch (Exception)
            {
                // Dieser Block wird nur ausgeführt, wenn während der Behandlung
                // der Access Violation selbst ein Fehler auftritt.
            }

            return 1;
        }

        private void bindHardExceptions()
        {
            NativeErrorHandling.SetErrorMode(NativeErrorHandling.ErrorModes.SEM_NOGPFAULTERRORBOX);
        }

        /// <summary>
        /// Subscribes doHandleException to UI-thread exceptions and to the app domain's unhandled
        /// exceptions, and each call adds another pair of handlers. SetUnhandledExceptionMode is
        /// called only when again is false, because WinForms throws if the mode is changed after
        /// the first window handle has been created.
        /// </summary>
        internal void BindExceptions(bool again)
        {
            Application.ThreadException += delegate (object _, ThreadExceptionEventArgs args)
            {
                doHandleException(args.Exception);
            };

            if (again == false)
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            }

            AppDomain.CurrentDomain.UnhandledException += delegate (object _, UnhandledExceptionEventArgs args)
            {
                doHandleException(args.ExceptionObject as Exception);
            };
        }

        /// <summary>
        /// Reentrancy flag for the console logger that Main installs, read and written under
        /// _typeLockFceUhe. While it is set, a nested notification logs nothing.
        /// </summary>
        private static bool _insideFceUhe;
        private static readonly Lock _typeLockFceUhe = new();

        /// <summary>
        /// Central sink for every exception notification. It logs first, then unwraps the exception
        /// and decides by type: show a warning box, hand it to a specialised handler, try a
        /// recovery, or fall through to full logging plus the error UI. Expected user-facing cases
        /// set wantLogException to false; handlers that return false ("not handled") set it to
        /// true. A SilentException's action runs last, after that decision.
        /// </summary>
        private void doHandleException(Exception e)
        {
            LogAndTraceHelper.LogError(e, null);

            // The pauser is held for the whole handling, including any message box and the
            // SilentException action, and released when the using block ends.
            using (new UICommandRoutingIdlePauser())
            {
                SilentException silentException = null;

                // During a forced exit only the log entry is written. No dialog or handler runs,
                // and silentException stays null.
                if (ForcedApplicationExit)
                {
                    LogAndTraceHelper.LogError(e, "Exception during forced application exit occurred. Ignoring.");
                }
                else
                {
                    // A null exception stays null and falls to the default case. Otherwise e is
                    // replaced by whatever CheckUnwindAutomatially returns before the type switch.
                    e = e != null ? e.CheckUnwindAutomatially() : null;

                    bool wantLogException;

                    switch (e)
                    {
                        case ObjectDisposedException:
                            wantLogException = false;
                            break;

                        case SilentException se:
                            wantLogException = false;
                            silentException = se;
                            break;

                        case ValidationException:
                            MessageBoxShow(GetIntelligentActiveForm(), e.Message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            wantLogException = false;
                            break;

                        case PublishForbiddenException:
                            // The handler's result is inverted: true means it dealt with the
                            // exception, so nothing more is logged; false sends it to full
                            // logging.
                            wantLogException = ResultHandlerEnableDisablePublish.HandlePublishingForbiddenException(e) == false;
                            break;

                        case ProjectLoadForbiddenException:
                            wantLogException = ResultHandlerEnableDisableProjectLoad.HandleProjectLoadForbiddenException(e) == false;
                            break;

                        case MustHaveInternetConnectionException:
                            MessageBoxShow(GetIntelligentActiveForm(), e.Message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            wantLogException = false;
                            break;

                        case PermissionException:
                            MessageBoxShow(new global::NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentInformation
                            {
                                Owner = GetIntelligentActiveForm(),
                                Text = e.Message,
                                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                                Buttons = MessageBoxButtons.OK,
                                Icon = MessageBoxIcon.Warning,
                                Presentation = global::NorvoFen.Main.UI.MessageBoxes.MessageBoxPresentation.SweetAlert,
                            });
                            wantLogException = false;
                            break;

                        case LockException:
                            MessageBoxShow(GetIntelligentActiveForm(), e.Message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            wantLogException = false;
                            break;

                        case CloudException cloudException when cloudException.Type == CloudException.ExceptionType.DoNotRetry:
                            MessageBoxShow(GetIntelligentActiveForm(), cloudException.Message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            wantLogException = false;
                            break;

                        case ProjectLockException projectLocker:
                            MessageBoxShow(GetIntelligentActiveForm(), projectLocker.Message, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            wantLogException = false;
                            break;

                        case ExitApplicationException:
                            LogAndTraceHelper.LogInfo(e, "Exiting application.");
                            // Ends the process with exit code -1235, which differs from the -1236
                            // used by TerminateApplicationImmediately.
                            Environment.Exit(-1235);
                            wantLogException = false;
                            break;

                        case LayoutNotFoundException layoutNotFoundException:
                            // As with the publish and project-load cases, a true result from the
                            // helper means the missing layout was handled and is not logged
                            // further.
                            wantLogException = LayoutNotFoundHelper.HandleLayoutNotFoundException(layoutNotFoundException) == false;
                            break;

                        case LicensingException licensingException:
                            LicensingExceptionController.DoHandleLicensingException(licensingException);
                            wantLogException = false;
                            break;

                        case MessageBoxException mbe:
                            MessageBoxShow(GetIntelligentActiveForm(), mbe.Message, RuntimeBaseConfiguration.ApplicationTitle, mbe.Buttons, mbe.Icon);
                            wantLogException = false;
                            break;

                        // Chosen over the default case only when the null reference came from the
                        // WebView IPC dispatch path. A reload that succeeds suppresses logging.
                        case NullReferenceException nullReferenceException when IsBlazorWebViewIpcDispatchException(nullReferenceException):
                            wantLogException = TryRecoverFromBlazorWebViewIpcDispatchException(nullReferenceException) == false;
                            break;

                        default:
                            // For exceptions that carry message box details, the icon, buttons and
                            // text are extracted from the exception. When the extractor asks for
                            // it, the main form becomes the owner, falling back to the active form
                            // if there is no main form.
                            if (MessageExceptionBoxHelper.IsMessageBoxPossible(e))
                            {
                                MessageBoxIcon icon = default;
                                MessageBoxButtons buttons = default;
                                string message = null;
                                var useApplicationMainFormForOwner = false;
                                MessageExceptionBoxHelper.ExtractMessageBoxInfos(e, ref icon, ref buttons, ref message, ref useApplicationMainFormForOwner);

                                MessageBoxShow(useApplicationMainFormForOwner ? ApplicationContext?.MainForm ?? GetIntelligentActiveForm() : GetIntelligentActiveForm(), message, RuntimeBaseConfiguration.ApplicationTitle, buttons, icon);
                                wantLogException = false;
                            }
                            else if (e is OperationCanceledException)
                            {
                                // Cancellation is not handled here; it is thrown out of the
                                // handler to whoever raised it.
                                throw e;
                            }
                            else if (e is DBConcurrencyException)
                            {
                                LogAndTraceHelper.LogWarn(e, "DBConcurrencyException occurred.");
                                wantLogException = true;
                            }
                            else if (e is PersistentPairStorageException)
                            {
                                LogAndTraceHelper.LogWarn(e, "PersistentPairStorageException occurred.");
                                // An UnauthorizedAccessException as the inner cause is treated as
                                // expected and not logged further; any other inner exception, or
                                // none, is. For example, an inner IOException gives true, and an
                                // inner UnauthorizedAccessException gives false.
                                if (e.InnerException == null)
                                {
                                    wantLogException = true;
                                }
                                else
                                {
                                    wantLogException = e.InnerException is UnauthorizedAccessException == false;
                                }
                            }
                            else
                            {
                                wantLogException = true;
                            }

                            break;
                    }

                    // Any exception whose message merely contains the text "SilentException",
                    // compared case-insensitively, is treated like a SilentException and not
                    // reported.
                    if (wantLogException && e != null && e.Message.ContainsNoCase("SilentException"))
                    {
                        wantLogException = false;
                    }

                    // Full reporting is skipped once the host is exiting, even for exceptions that
                    // would otherwise be logged.
                    if (wantLogException == true && IsExiting == false)
                    {
                        Trace.TraceError("Exception occurred: {0}, {1}", e?.Message, e?.StackTrace);
                        LogAndTraceHelper.LogError(e, "Exception occurred.");

                        try
                        {
                            // When e is null, a new empty Exception is passed to the event
                            // arguments.
                            var eventArgs = new ExceptionOccurredEventArgs(e ?? new Exception());
                            OnExceptionOccurred(eventArgs);
                            // The error UI is shown when handlers were called or none were
                            // registered. Any other routing result skips it.
                            if (eventArgs.RoutingResult is ExceptionOccurredEventArgs.HandlerRoutingResult.Called or ExceptionOccurredEventArgs.HandlerRoutingResult.NoHandlers)
                            {
                                // Global exception handling
                                BuildErrorComponentController.ShowErrorToUser(e);
                            }
                        }
                        catch (Exception x)
                        {
                            // If the reporting itself fails, the second exception is logged and
                            // its cleaned message is shown in a plain error box instead.
                            LogAndTraceHelper.LogError(x, "Exception occurred during exception handling.");
                            MessageBoxShow(GetIntelligentActiveForm(), x.CleanupSoapExceptionMessage() ?? string.Empty, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // Set only in the SilentException case. It runs after the logging decision and
                // still inside the pauser scope.
                silentException?.PerformAction();
            }
        }

        /// <summary>
        /// Recognises the WebView IPC failure by three text checks. The exception source must equal
        /// the WebView assembly name, the stack trace must mention the IpcSender type, and the
        /// stack trace must also mention one of the two named methods. A null stack trace counts as
        /// empty, so it never matches.
        /// </summary>
        private static bool IsBlazorWebViewIpcDispatchException(Exception exception)
        {
            var stackTrace = exception.StackTrace ?? string.Empty;
            return string.Equals(exception.Source, "Microsoft.AspNetCore.Components.WebView", StringComparison.Ordinal) && stackTrace.Contains("Microsoft.AspNetCore.Components.WebView.IpcSender.", StringComparison.Ordinal) && (stackTrace.Contains("DispatchMessageWithErrorHandling", StringComparison.Ordinal) || stackTrace.Contains("NotifyUnhandledException", StringComparison.Ordinal));
        }

        /// <summary>
        /// Reloads the main window's WebView2 page and tells the user. It returns true only when
        /// the reload was issued. A missing main form or CoreWebView2, or an exception during the
        /// reload, returns false, so doHandleException logs the original exception as usual.
        /// </summary>
        private bool TryRecoverFromBlazorWebViewIpcDispatchException(Exception exception)
        {
            LogAndTraceHelper.LogWarn(exception, "Interne BlazorWebView-IPC-Ausnahme erkannt. Versuche, die Oberfläche kontrolliert neu zu laden.");

            var mainForm = ApplicationContext?.MainForm;
            if (mainForm == null)
            {
                return false;
            }

            try
            {
                var coreWebView2 = mainForm.WebView.WebView.CoreWebView2;
                if (coreWebView2 == null)
                {
                    return false;
                }

                coreWebView2.Reload();
                MessageBoxShow(mainForm, "Die Blazor-Oberfläche hat einen internen Kommunikationsfehler erkannt und wurde neu geladen.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            catch (Exception recoveryException)
            {
                LogAndTraceHelper.LogError(recoveryException, "Fehler beim Wiederherstellen nach einer BlazorWebView-IPC-Ausnahme.");
                return false;
            }
        }

        /// <summary>
        /// Asks the web service for freeware version notice data and maps the reply into the
        /// rendering types. It returns null when the server is not reachable, when the guarded call
        /// fails (the error callback resets result), or when the service returns nothing. A null
        /// list in the reply stays null in the mapped notice.
        /// </summary>
        Rendering.Supplemental.FreewareVersionNotices.FetchedVersionNotice Rendering.Supplemental.FreewareVersionNotices.IFreewareVersionNoticeFetcher.Fetch()
        {
            if (InternetConnectionChecker.IsZetaWebServerAvailable(false) == false)
            {
                return null;
            }

            MiscCommunicationModels.FreewareVersionNotifyResult result = null;
            var restAccess = new MiscRestAccess();

            WebServiceManager.GuardWebServiceCall(
                () =>
                {
                    result = restAccess.GetFreewareVersionNotify(GetIntelligentActiveForm(), new MiscCommunicationModels.FreewareVersionNotifyInformation());
                },
                (ex) =>
                {
                    result = null;
                },
                () =>
                {
                });

            if (result != null)
            {
                var t = new Rendering.Supplemental.FreewareVersionNotices.FetchedVersionNotice
                {
                    AnchorTemplate = result.AnchorTemplate,

                    AnchorTexts = result.AnchorTexts?.Select(m => new Rendering.Supplemental.FreewareVersionNotices.AnchorText
                    {
                        Text = m.Text,
                        NoFollow = m.NoFollow,
                        Count = m.Count,
                        Url = m.Url,
                    }).ToArray(),

                    LinkDestinations = result.LinkDestinations?.Select(m => new Rendering.Supplemental.FreewareVersionNotices.LinkDestination
                    {
                        Url = m.Url,
                        Count = m.Count,
                    }).ToArray(),
                };
                return t;
            }

            return null;
        }

        #region TbbIpcServer

        /// <summary>
        /// Listens on a free local port chosen at start. The port and the process id also form the
        /// name of the registration file written in startTbbIpcServer.
        /// </summary>
        private IpcServer _tbbIpcServer;

        /// <summary>
        /// Starts the server, subscribes to requests, and writes a registration file named
        /// port.processid.ipc into the misc settings folder; for port 51234 and process 4812 the
        /// name is "51234.4812.ipc". The file holds a fresh GUID in "N" format. Stale files from
        /// ended processes are removed afterwards, and this process's own file is kept because its
        /// id is still running.
        /// </summary>
        private void startTbbIpcServer()
        {
            _tbbIpcServer = new IpcServer();
            _tbbIpcServer.Start(ZetaIpc.Runtime.Helper.FreePortHelper.GetFreePort());
            _tbbIpcServer.ReceivedRequest += tbbIpcServer_ReceivedRequest;

            var folderMgr = FolderStorageManager;
            var f = folderMgr.MiscSettingsFolderPath.CombineFile($"{_tbbIpcServer.Port}.{Process.GetCurrentProcess().Id}.ipc");
            if (f != null)
            {
                IpcRegistrationFile.Write(f, Guid.NewGuid().ToString("N"));
            }

            cleanupOldTbbIpcFiles();
        }

        /// <summary>
        /// Rebuilds the same file name from the port and the process id to delete this process's
        /// registration, then stops and releases the server.
        /// </summary>
        private void stopTbbIpcServer()
        {
            var folderMgr = FolderStorageManager;
            var idleTimeReservationFolder = folderMgr.MiscSettingsFolderPath;
            var tbbIpcFile = idleTimeReservationFolder.CombineFile($"{_tbbIpcServer?.Port}.{Process.GetCurrentProcess().Id}.ipc");
            tbbIpcFile.SafeDelete();

            _tbbIpcServer?.Stop();
            _tbbIpcServer = null;
        }

        /// <summary>
        /// Makes reportStartupFailure act only once per process, even when both process() and Main
        /// report the same failure.
        /// </summary>
        private static bool _startupFailureReported;
        private static readonly Lock _startupFailureReportLock = new();

        /// <summary>
        /// Takes one snapshot of the running processes and checks every *.ipc file against it, so
        /// the process list is read once instead of once per file.
        /// </summary>
        private void cleanupOldTbbIpcFiles()
        {
            var folderMgr = FolderStorageManager;
            var folder = folderMgr.MiscSettingsFolderPath;
            var files = folder?.SafeGetFiles("*.ipc");
            if (files != null && files.Any())
            {
                var processes = Process.GetProcesses();
                foreach (var file in files)
                {
                    checkDeleteTbbIpcFile(file, processes);
                }
            }
        }

        /// <summary>
        /// Reads the process id from the second dot-separated part of the name without extension,
        /// so "51234.4812" yields 4812. The file is deleted only when that id is positive and no
        /// process in the snapshot has it; a file whose id is not positive is kept.
        /// </summary>
        private void checkDeleteTbbIpcFile(FileInfo ipcFile, IEnumerable<Process> processes)
        {
            var processIdStr = ipcFile.NameWithoutExtension()?.Split('.')[1];
            var processId = ConvertHelper.ToInt32(processIdStr);
            if (processId > 0)
            {
                var process = processes.FirstOrDefault(p => p.Id == processId);
                if (process == null)
                {
                    ipcFile.SafeDelete();
                }
            }
        }

        /// <summary>
        /// Parses the raw request into a command and parameters, then dispatches on the command
        /// name. UI work is queued on the idle queue and the response is empty. Only
        /// GetLoadedProjectBaseFolderPath answers with data, computed directly on the thread that
        /// raised the event. Unknown commands leave Handled and Response as they arrived, and the
        /// closing log line reports them either way.
        /// </summary>
        private void tbbIpcServer_ReceivedRequest(object sender, ReceivedRequestEventArgs e)
        {
            LogAndTraceHelper.LogInfo("Received IPC request: „" + e.Request + "“.");

            const string commandMainWindow = "ShowMainWindow";

            var raw = e.Request;
            var parsed = TbbIpcCommandHelper.ParseRawCommandAndParams(raw);

            switch (parsed.Command)
            {
                case commandMainWindow:
                    // The queued action looks up the active form and activates it on the UI
                    // thread.
                    IdleQueueProcessor.Add(
                        $"ShowMainWindow.",
                        () =>
                        {
                            var currentForm = (Form)GetIntelligentActiveForm();
                            currentForm.InvokeOnUiThread(
                            InvokeMode.Invoke,
                            () =>
                            {
                                if (currentForm != null)
                                {
                                    ActivationHelper.Activate(currentForm);
                                }
                            });
                        });

                    e.Handled = true;
                    e.Response = string.Empty;
                    break;

                case "show-check-hyperlinks-dialog":
                    {
                        // Dialogs that live in the web UI are opened by sending an async action
                        // through the main window's communication channel; the action receives the
                        // MainIndex component. Without a main window, the queued action does
                        // nothing.
                        IdleQueueProcessor.AddAsync(
                            $"ShowCheckHyperLinkDialog.",
                            async () =>
                            {
                                var window = ApplicationContext?.MainForm;
                                if (window != null)
                                {
                                    await window.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
                                    new AsyncActionMessageFromWinFormsModel
                                    {
                                        Action = async (MainIndex main) =>
                                        {
                                            await CheckHyperLinksWizardComponentHelper.Show(main.Modal);
                                        }
                                    });
                                }
                            });

                        e.Handled = true;
                        e.Response = string.Empty;
                        break;
                    }

                case "show-time-planning-dialog":
                    {
                        IdleQueueProcessor.AddAsync(
                            $"ShowTimePlanningDialog.",
                            async () =>
                            {
                                var window = ApplicationContext?.MainForm;
                                if (window != null)
                                {
                                    await window.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
                                        new AsyncActionMessageFromWinFormsModel
                                        {
                                            Action = async (MainIndex main) =>
                                            {
                                                await TimePlanningUIController.ShowAll(main.Modal);
                                            }
                                        });
                                }
                            });

                        e.Handled = true;
                        e.Response = string.Empty;
                        break;
                    }

                case "GetLoadedProjectBaseFolderPath":
                    e.Handled = true;
                    // When no project is loaded the answer is an empty string; otherwise it is the
                    // full path of the base folder, which is null if no base folder is set.
                    e.Response = this.Project.IsLoaded == false ? string.Empty : this.Project.BaseFolderPath?.FullName;
                    break;

                case "GotoElement":
                    IdleQueueProcessor.Add(
                        $"GotoElement.",
                        () =>
                        {
                            // Parameters are read when the queued action runs, not when the
                            // request arrives. A missing id becomes 0.
                            var id = parsed.Parameters.Value("id", 0);
                            var type = parsed.Parameters.Value<string>("type");
                            TimePlanningUIController.GotoElement(id, type);
                        });

                    e.Handled = true;
                    e.Response = string.Empty;
                    break;
            }

            LogAndTraceHelper.LogInfo($"Responding with IPC response: „{e.Response}“ (handled: {e.Handled}).");
        }

        #endregion

        #region UriScheme IPC-Server

        private void startUriSchemeIpcServer()
        {
        }

        private void stopUriSchemeIpcServer()
        {
        }
        #endregion

        /// <summary>
        /// LayoutAndVariantLocator, welche in WebProject und Context des WebProject eingebunden wird.
        /// </summary>
        public LayoutAndVariantLocatorBase LayoutAndVariantLocator
        {
            // Each read builds a new locator bound to the current Project, so a caller that needs
            // a single instance must keep the returned object.
            get
            {
                return new DefaultLayoutAndVariantLocator(Project);
            }
        }

        public FolderScopeSearchContext FolderScopeSearchContext
        {
            get
            {
                // Built anew on every read. The host fills three environment slots, the project is
                // passed only when it is loaded, and the layout and variant are taken from the
                // project in either case.
                var context = new FolderScopeSearchContext(this, this, this, Project.IsLoaded ? Project : null, Project.GetLayout(false), Project.GetVariant(true));
                return context;
            }
        }

        public FolderScopeSearchHelper FolderScopeSearchHelper
        {
            get
            {
                // Also new on every read, wrapping a freshly built FolderScopeSearchContext.
                var helper = new FolderScopeSearchHelper(FolderScopeSearchContext);
                return helper;
            }
        }

        /// <summary>
        /// Liefert einen ScopedTemplateContentReadController für das Webprojekt.
        /// </summary>
        public ScopedTemplateContentReadController ScopedTemplateContentReadController
        {
            get
            {
                // Each read creates a new controller with its own widget download UI controller.
                return new ScopedTemplateContentReadController(FolderScopeSearchContext, new WidgetDownloadUIController());
            }
        }

        #region ILicensingAppHostConnector-Schnittstelle

        /// <summary>
        /// Saves a licensing value to user storage when its name contains "activation" (in any
        /// case) and to global storage otherwise, logging a scope tag of "user" or "global". When
        /// the chosen storage is null, nothing is saved and "store-skipped" is logged. A failed
        /// save is logged and rethrown to the licensing code.
        /// </summary>
        void ILicensingAppHostConnector.StoreLicenseValue(string name, object value)
        {
            var storage = decideStorage(name);

            var isUserLicenseValue = name.ContainsNoCase("activation") == true;
            var name2 = isUserLicenseValue == true ? "user" : "global";

            LicenseDiagnosticLog.Current.ValueAccess("store-requested", name2, name, value, storage != null);
            try
            {
                if (storage != null)
                {
                    PersistanceHelper.SaveValue(storage, name, value);
                }

                LicenseDiagnosticLog.Current.ValueAccess(
                    storage == null ? "store-skipped" : "store-returned-async",
                    name2,
                    name,
                    value,
                    storage != null);
            }
            catch (Exception exception)
            {
                LicenseDiagnosticLog.Current.ValueAccess("store-failed", name2, name, value, storage != null, exception);
                throw;
            }
        }

        /// <summary>
        /// Reads from the same storage that decideStorage picks when storing, so a value saved as
        /// "ActivationCode" comes back from user storage. A null storage yields null rather than an
        /// error, and a failed read is logged and rethrown.
        /// </summary>
        object ILicensingAppHostConnector.RestoreLicenseValue(string name)
        {
            var storage = decideStorage(name);

            var isUserLicenseValue = name.ContainsNoCase("activation") == true;
            var name2 = isUserLicenseValue == true ? "user" : "global";

            try
            {
                var value = storage != null ? PersistanceHelper.RestoreValue(storage, name, null) : null;
                LicenseDiagnosticLog.Current.ValueAccess("restore", name2, name, value, storage != null);
                return value;
            }
            catch (Exception exception)
            {
                LicenseDiagnosticLog.Current.ValueAccess("restore-failed", name2, name, null, storage != null, exception);
                throw;
            }
        }

        /// <summary>
        /// Supplies the current count for a licence feature. Only Mitbearbeiter is answered, from
        /// the project's folder count; every other feature type throws ArgumentOutOfRangeException.
        /// </summary>
        int ILicensingAppHostConnector.GetCurrentFeatureValue(FeatureTypes featureType)
        {
            int i;

            switch (featureType)
            {
                case FeatureTypes.Mitbearbeiter:
                    {
                        // Reads through Project, which creates an empty project if none exists
                        // yet.
                        i = Project.PageManager.ProjectFolderCount();
                        break;
                    }

                default:
                    throw new ArgumentOutOfRangeException(nameof(featureType), featureType, "Unbekanntes Feature.");
            }

            return i;
        }

        /// <summary>
        /// ForcedApplicationExit is set first, so exceptions raised while exiting are only logged
        /// by doHandleException. Then the process ends with exit code -1236.
        /// </summary>
        void ILicensingAppHostConnector.TerminateApplicationImmediately()
        {
            ForcedApplicationExit = true;
            Environment.Exit(-1236);
        }

        /// <summary>
        /// Reads the named setting from the default persistence storage as a string, so a value of
        /// another type comes back as null. Reads of licenseKey, compared case-insensitively, are
        /// also written to the licence diagnostic log.
        /// </summary>
        string ILicensingAppHostConnector.GetSettingValue(string name)
        {
            var value = PersistanceHelper.RestoreValue(name) as string;

            if (string.Equals(name, "licenseKey", StringComparison.OrdinalIgnoreCase))
            {
                LicenseDiagnosticLog.Current.ValueAccess(
                    "settings-override-read",
                    "user",
                    "licenseKey",
                    value,
                    UserPersistentStorage != null);
            }

            return value;
        }

        /// <summary>
        /// Writes to the same default storage that GetSettingValue reads.
        /// </summary>
        void ILicensingAppHostConnector.SetSettingValue(string name, string value)
        {
            PersistanceHelper.SaveValue(name, value);
        }

        #endregion

        /// <summary>
        /// Creates and connects the processor on first access; later reads return the same
        /// instance.
        /// </summary>
        internal IIdleQueueProcessor IdleQueueProcessor
        {
            get
            {
                _idleQueueProcessor ??= new MainHostIdleQueueProcessor().Connect();
                return _idleQueueProcessor;
            }
        }

        /// <summary>
        /// Set in InitializeInstance; the private setter keeps other classes from replacing it.
        /// </summary>
        public IPersistentPairStorage ApplicationLifetimeStorage { get; private set; }

        /// <summary>
        /// The check ignores case: "UserActivation" and "activationKey" both go to user storage,
        /// while "licenseKey" goes to global storage.
        /// </summary>
        private IPersistentPairStorage decideStorage(string name)
        {
            if (name.ContainsNoCase("activation"))
            {
                return UserPersistentStorage;
            }
            else
            {
                return GlobalPersistentStorage;
            }
        }

        /// <summary>
        /// Runs the application's whole lifetime on the calling thread. It binds the exception
        /// handlers, initializes the instance and the skins, starts the internal web server, runs
        /// the main context, and then exits the instance. The web server stop sits in a finally, so
        /// it runs even when the context throws. An exception before ApplicationContext exists is
        /// reported as a startup failure and rethrown to Main; any later one goes to
        /// doHandleException, and process returns normally.
        /// </summary>
        private void process()
        {
            // Bound before InitializeInstance, so exceptions thrown during initialization already
            // reach doHandleException.
            BindExceptions(false);

            try
            {
                InitializeInstance();

                // Per-monitor high DPI is allowed depending on whether all screens share the same
                // DPI and scaling. The splash screen callback is passed to the skin manager.
                ProducerSkinManager.Instance.Initialize(UserPersistentStorage, ProducerSkinType.Automatic, HighDpiSwitchingHelper.AllowHighDpiInGeneral(), HighDpiSwitchingHelper.AllowHighDpiPerMonitor(NorvoFen.Main.App.ScreenConfiguration.ScreenConfigurationReaderCaller.AreAllScreensSameDpiAndScaling(true)), SplashScreenController.ShowSplashScreen);

                Thread.CurrentThread.Name = RuntimeBaseConfiguration.ApplicationTitle + " main thread";

                InternalWebServerHost.StartApplication();

                try
                {
                    ApplicationContext = new MainApplicationContext();
                    // ExitInstance below runs only after DoRun has returned.
                    ApplicationContext.DoRun();
                }
                finally
                {
                    InternalWebServerHost.StopApplication();
                }

                ExitInstance();
            }
            catch (Exception ex)
            {
                // A null ApplicationContext means the failure happened before the main context was
                // created, so it is treated as a startup failure.
                if (ApplicationContext == null)
                {
                    reportStartupFailure(ex);
                    throw;
                }

                doHandleException(ex);
            }
        }

        /// <summary>
        /// Einstiegspunkt der Anwendung.
        /// </summary>
        /// <returns>Rückgabewert: 0 bei fehlerfreier Ausführung (normales Ende), -1 andernfalls.</returns>
        [STAThread]
        private static int Main()
        {
            // Entry point. It returns 0 when process() returns and -1 when any exception escapes
            // from it or from the setup here; the last console line is written in every case.
            LogFileManager.Initialize();
            doLog("NorvoFen Main application started.");

            try
            {
                // This handler writes to the console only. The flag makes a notification raised
                // while it is logging return without logging again, and the finally clears the
                // flag even after the early return.
                AppDomain.CurrentDomain.UnhandledException += delegate (object _, UnhandledExceptionEventArgs e)
                {
                    using (_typeLockFceUhe.EnterScope())
                    {
                        if (_insideFceUhe == false)
                        {
                            _insideFceUhe = true;

                            try
                            {
                                doLog($"Unhandled exception caught (IsTerminating = {e.IsTerminating}):");
                                doLog((Exception)e.ExceptionObject);
                            }
                            catch (Exception)
                            {
                                return;
                            }
                            finally
                            {
                                _insideFceUhe = false;
                            }
                        }
                    }
                };

                // Design mode and high DPI are configured before process() creates any form.
                NorvoFen.ExtendedControls.Core.DesignModeHelper.TurnOffDesignMode();
                if (HighDpiSwitchingHelper.AllowHighDpiInGeneral())
                {
                    NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManagerImpl.SetHighDpi(HighDpiSwitchingHelper.AllowHighDpiPerMonitor(NorvoFen.Main.App.ScreenConfiguration.ScreenConfigurationReaderCaller.AreAllScreensSameDpiAndScaling(true)));
                }

                new RuntimeBase.ForceLoad();

                Instance.process();

                WindowsTaskBarHelper.SetWindowsVistaTaskBarID("NorvoFen.17");
                return 0;
            }
            catch (Exception x)
            {
                // If process() already reported the failure, the _startupFailureReported flag
                // turns this second call into a no-op.
                if (Instance.ApplicationContext == null)
                {
                    reportStartupFailure(x);
                }

                doLog(x, "Stopped NorvoFen Main because of exception.");
                return -1;
            }
            finally
            {
                doLog("NorvoFen Main end.");
            }
        }

        /// <summary>
        /// Gibt den MainApplicationContext zurück.
        /// </summary>
        public MainApplicationContext ApplicationContext { get; private set; }

        /// <summary>
        /// Writes the failure to the startup log file and, when a user can see it, shows a message
        /// box with the log path and the exception message. The lock only guards the once-only
        /// flag; the file and UI work happen outside it. If the log could not be written, a
        /// fallback text stands where the path would be.
        /// </summary>
        private static void reportStartupFailure(Exception exception)
        {
            string logFilePath;

            using (_startupFailureReportLock.EnterScope())
            {
                if (_startupFailureReported)
                {
                    return;
                }

                _startupFailureReported = true;
            }

            logFilePath = tryWriteStartupFailureLog(exception);

            // Non-interactive or redirected runs get only the log file.
            if (shouldShowStartupFailureMessageBox() == false)
            {
                return;
            }

            try
            {
                var msg = $"NorvoFen konnte nicht gestartet werden.{Environment.NewLine}{Environment.NewLine}" +
                    $"Der Fehler wurde hier protokolliert:{Environment.NewLine}{logFilePath ?? "(Protokolldatei konnte nicht geschrieben werden)"}{Environment.NewLine}{Environment.NewLine}" +
                    exception.Message;

                MessageBox.Show(msg, "Fehler beim Starten von NorvoFen", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception)
            {
                // No UI is available. Keep the process from crashing while reporting the startup failure.
            }
        }

        /// <summary>
        /// True only for an interactive session whose console output and error output are both not
        /// redirected. Any exception while checking counts as false.
        /// </summary>
        private static bool shouldShowStartupFailureMessageBox()
        {
            try
            {
                return Environment.UserInteractive && Console.IsOutputRedirected == false && Console.IsErrorRedirected == false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Appends one block per failure, starting with a separator line, followed by the time in
        /// round-trip format, the executable, command line, OS, runtime version and the full
        /// exception text. It returns the log path, or null after writing the write error to
        /// stderr.
        /// </summary>
        private static string tryWriteStartupFailureLog(Exception exception)
        {
            try
            {
                var logFilePath = getStartupFailureLogFilePath();
                var directory = Path.GetDirectoryName(logFilePath);
                if (string.IsNullOrEmpty(directory) == false)
                {
                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(directory);
                }

                var text = new StringBuilder();
                text.AppendLine("------------------------------------------------------------");
                text.AppendLine($"Timestamp: {DateTime.Now:O}");
                text.AppendLine($"Executable: {Assembly.GetEntryAssembly()?.Location}");
                text.AppendLine($"Command line: {Environment.CommandLine}");
                text.AppendLine($"OS: {Environment.OSVersion.VersionString}");
                text.AppendLine($".NET: {Environment.Version}");
                text.AppendLine("Exception:");
                text.AppendLine(exception.ToString());
                text.AppendLine();

                File.AppendAllText(logFilePath, text.ToString(), Encoding.UTF8);
                return logFilePath;
            }
            catch (Exception writeException)
            {
                try
                {
                    Console.Error.WriteLine($"Could not write startup failure log: {writeException}");
                }
                catch (Exception)
                {
                    // Ignore stderr failures.
                }

                return null;
            }
        }

        /// <summary>
        /// Normally resolves to the local application data folder with the fixed subfolder and file
        /// name below appended.
        /// </summary>
        private static string getStartupFailureLogFilePath()
        {
            var localApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            if (string.IsNullOrWhiteSpace(localApplicationData))
            {
                // Falls back to the executable folder and then to the temp folder, e.g.
                // "%TEMP%\NorvoFen 17\startup-error.log".
                localApplicationData = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location) ?? Path.GetTempPath();
            }

            return Path.Combine(localApplicationData, "NorvoFen 17", "startup-error.log");
        }

        /// <summary>
        /// Console-only logging used by Main and its unhandled exception handler; none of these
        /// overloads depends on the host instance.
        /// </summary>
        private static void doLog(Exception exception, string msg)
        {
            Console.WriteLine(msg);
            Console.WriteLine(exception.Message);
            Console.WriteLine(exception);
        }

        private static void doLog(Exception exception)
        {
            Console.WriteLine(exception.Message);
            Console.WriteLine(exception);
        }

        private static void doLog(string msg)
        {
            Console.WriteLine(msg);
        }

        /// <summary>
        /// Passed as UpdateUIController.WantShouldProcess; it returns false from the moment the
        /// host is exiting.
        /// </summary>
        private bool shouldProcessUIUpdates()
        {
            return IsExiting == false;
        }

        /// <summary>
        /// Builds a key/value diagnostic dump for log reports: hardware id, licence key, build and
        /// version data, UI language, OS and runtime, cultures and project state, then a blank line
        /// and the support information text. Reading Project creates an empty project if none
        /// exists, which is then reported as not loaded.
        /// </summary>
        private void loggingInformation_NeedMoreInfo(object sender, LoggingInformationNeedMoreInfoEventArgs args)
        {
            var dump = new DumpBuilder();
            dump.AddLine("PCID", LicenseManager.Instance.CurrentHardwareID);
            dump.AddLine("LicenseKey", LicenseManager.Instance.CurrentKey);
            dump.AddLine("VersionNo", ProducerAssemblyInformation.ApplicationBuildVersion);
            dump.AddLine("VersionDate", ProducerAssemblyInformation.ApplicationBuildDate);
            dump.AddLine("BuildFlavor", ProducerAssemblyInformation.ApplicationBuildFlavour);
            dump.AddLine("VersionName", LicenseManager.Instance.CurrentVersionName);
            dump.AddLine("UsedUILanguage2", UsedUILanguage2);
            dump.AddLine("OS", Environment.OSVersion.VersionString);
            dump.AddLine("NetVersion", Environment.Version);
            dump.AddLine("Is64BitProcess", Environment.Is64BitProcess);
            dump.AddLine("Is64BitOperatingSystem", Environment.Is64BitOperatingSystem);
            dump.AddLine("CurrentCulture", CultureInfo.CurrentCulture.Name);
            dump.AddLine("CurrentUICulture", CultureInfo.CurrentUICulture.Name);

            if (Project.IsLoaded)
            {
                dump.AddLine("WebProject.IsLoaded", Project.IsLoaded);
                // The project title is added only when a project is loaded.
                dump.AddLine("WebProject.Settings.Title", Project.SettingsGeneral.Title);
            }
            else
            {
                dump.AddLine("WebProject.IsLoaded", false);
            }

            dump.AddLine(string.Empty);
            dump.AddLine(new SupportInformationCollector(this).GetText());

            args.MoreInformation = dump.ToString();
        }

        #region Common values

        /// <summary>
        /// Caches app.config lookups per requested key, misses included. While the field is null,
        /// appConfigRetrieve reads the configuration on every call.
        /// </summary>
        private readonly ConcurrentDictionary<string, AppCacheInfo> _appSettingsCache;

        /// <summary>
        /// Resolves a key from four sources in order: additional client settings, command-line
        /// client settings, app.config appSettings, then the command line info. The first hit wins;
        /// for example, a key present both in app.config and in the command line info yields the
        /// app.config value. When no source has it, the method returns false with a null value.
        /// </summary>
        private bool externalValueRetriever(string key, out object value)
        {
            if (_additionalClientSettingsController?.GetValue(key, out var value1) == true)
            {
                value = value1;
                return true;
            }

            string value2 = string.Empty;
            if (_commandLineClientSettingsController?.GetValue(key, out value2) == true)
            {
                value = value2;
                return true;
            }

            if (appConfigRetrieve(key, out string value3))
            {
                value = value3;
                return true;
            }

            if (ProducerCommandLineInfo.Current.TryGetValue(key, ref value3))
            {
                value = value3;
                return true;
            }

            value = null;
            return false;
        }

        /// <summary>
        /// Matches the key case-insensitively against the appSettings keys and reads the value
        /// under the key's actual spelling, so a request for "maxitems" finds an entry written
        /// "MaxItems". Hits and misses are both cached, so a key missing from the file is not
        /// searched again while the cache lives. A null key returns false without touching the
        /// cache.
        /// </summary>
        private bool appConfigRetrieve(string key, out string value)
        {
            if (key == null)
            {
                value = null;
                return false;
            }

            AppCacheInfo value1;

            if (_appSettingsCache?.TryGetValue(key, out value1) == true)
            {
                value = value1.Value;
                return value1.Has;
            }

            value1 = new AppCacheInfo();

            var allKeys = System.Configuration.ConfigurationManager.AppSettings.AllKeys;
            if (allKeys.Any(k => k.EqualsNoCase(key)))
            {
                var correctetKey = allKeys.FirstOrDefault(lk => lk.EqualsNoCase(key));
                if (string.IsNullOrEmpty(correctetKey))
                {
                    value1.Value = null;
                    value1.Has = false;
                }
                else
                {
                    value1.Value = System.Configuration.ConfigurationManager.AppSettings[correctetKey];
                    value1.Has = true;
                }
            }
            else
            {
                value1.Value = null;
                value1.Has = false;
            }

            if (_appSettingsCache != null)
            {
                try
                {
                    _appSettingsCache[key] = value1;
                }
                catch (NullReferenceException)
                {
                    // ignored
                }
            }

            value = value1.Value;
            return value1.Has;
        }

        /// <summary>
        /// Null or empty paths are ignored; any other string is wrapped in a FileInfo.
        /// </summary>
        public void OpenExplorerAndSelectFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) == false)
            {
                OpenExplorerAndSelectFile(new FileInfo(filePath));
            }
        }

        /// <summary>
        /// An existing file is selected in Explorer. For a missing file, its folder is opened
        /// through ShellExecute instead, and a null argument does nothing.
        /// </summary>
        public void OpenExplorerAndSelectFile(FileInfo filePath)
        {
            if (filePath != null && filePath.Exists)
            {
                ShellExecuteHelper.OpenExplorerAndSelectFile(filePath);
            }
            else if (filePath != null)
            {
                ShellExecute(filePath.DirectoryName);
            }
        }

        /// <summary>
        /// One cached app.config result: Has tells whether the key exists, and Value holds its text
        /// or null.
        /// </summary>
        private sealed class AppCacheInfo
        {
            public string Value { get; set; }
            public bool Has { get; set; }
        }

        #endregion

        #region Intelligent form detection

        /// <summary>
        /// Finds a usable owner form for dialogs. Starting at Form.ActiveForm, it follows Owner
        /// links past splash and fake focus containers until it reaches a form of another type. If
        /// the chain ends or reaches a disposed form, it falls back to the main form, which is
        /// itself replaced by null when unusable.
        /// </summary>
        public static Form GetIntelligentActiveForm()
        {
            var activeForm = Form.ActiveForm;

            if (isUsableControl(activeForm))
            {
                // Find top parent without splash screen
                var fakeFocusTypes = new[]
                {
                    "DevExpress.XtraSplashScreen.OverlayWindowController.FakeFocusContainer",
                    "FakeFocusContainer",
                    typeof(SplashScreenForm).FullName,
                };

                while (activeForm != null)
                {
                    var type = activeForm.GetType();

                    if (isUsableControl(activeForm) == false)
                    {
                        // Abbruch bevor wir etwas Unsauberes benutzen
                        activeForm = null;
                        break;
                    }

                    // A type matches when its full name equals or contains an entry, compared
                    // case-insensitively, so any type whose name contains "FakeFocusContainer" is
                    // skipped.
                    if (fakeFocusTypes.None(ft => type.FullName.EqualsNoCase(ft) || type.FullName.ContainsNoCase(ft)))
                    {
                        // Das ist kein "FakeFocus" Container.
                        break;
                    }

                    activeForm = activeForm.Owner;
                }
            }

            if (activeForm == null)
            {
                activeForm = getSafeControl(Instance.ApplicationContext?.MainForm) as Form;
            }

            return activeForm;
        }

        /// <summary>
        /// Rejects null, disposed and disposing controls.
        /// </summary>
        private static bool isUsableControl(Control control)
        {
            return control != null && control.IsDisposed == false && control.Disposing == false;
        }

        private static Control getSafeControl(IWin32Window window)
        {
            var control = window as Control;
            return isUsableControl(control) ? control : null;
        }

        /// <summary>
        /// Returns the owner unchanged when it is an IWin32Window that is not a Control. A null or
        /// unusable Control owner is replaced by the main form, or by null if the main form is
        /// unusable too.
        /// </summary>
        private static IWin32Window getSafeMessageBoxOwner(IWin32Window owner)
        {
            if (owner == null)
            {
                return getSafeControl(Instance.ApplicationContext?.MainForm);
            }

            if (owner is Control ownerControl)
            {
                return getSafeControl(owner) ?? getSafeControl(Instance.ApplicationContext?.MainForm);
            }

            return owner;
        }

        /// <summary>
        /// Marshals the action to the owner's UI thread, falling back to the main form. When
        /// neither is usable, the action runs on the calling thread.
        /// </summary>
        private static void invokeMessageBoxOnUiThread(IWin32Window owner, Action action)
        {
            var ownerControl = getSafeControl(owner) ?? getSafeControl(Instance.ApplicationContext?.MainForm);
            var form = ownerControl;
            if (form == null)
            {
                action();
                return;
            }

            form.InvokeOnUiThread(InvokeMode.InvokeRequired, action);
        }

        /// <summary>
        /// Gives the result that a nonblocking GUI returns instead of showing a dialog: the button
        /// picked by defaultButton, or Abort, Cancel or No for any other default value. For
        /// example, YesNo with Button2 gives No, YesNoCancel with Button3 gives Cancel, and an OK
        /// box always gives OK.
        /// </summary>
        private static DialogResult calculateMessageBoxDialogResult(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return buttons switch
            {
                MessageBoxButtons.AbortRetryIgnore => defaultButton switch
                {
                    MessageBoxDefaultButton.Button1 => DialogResult.Abort,
                    MessageBoxDefaultButton.Button2 => DialogResult.Retry,
                    MessageBoxDefaultButton.Button3 => DialogResult.Ignore,
                    _ => DialogResult.Abort,
                },
                MessageBoxButtons.OK => DialogResult.OK,
                MessageBoxButtons.OKCancel => defaultButton switch
                {
                    MessageBoxDefaultButton.Button1 => DialogResult.OK,
                    MessageBoxDefaultButton.Button2 => DialogResult.Cancel,
                    MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
                    _ => DialogResult.Cancel,
                },
                MessageBoxButtons.RetryCancel => defaultButton switch
                {
                    MessageBoxDefaultButton.Button1 => DialogResult.Retry,
                    MessageBoxDefaultButton.Button2 => DialogResult.Cancel,
                    MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
                    _ => DialogResult.Cancel,
                },
                MessageBoxButtons.YesNo => defaultButton switch
                {
                    MessageBoxDefaultButton.Button1 => DialogResult.Yes,
                    MessageBoxDefaultButton.Button2 => DialogResult.No,
                    MessageBoxDefaultButton.Button3 => DialogResult.No,
                    _ => DialogResult.No,
                },
                MessageBoxButtons.YesNoCancel => defaultButton switch
                {
                    MessageBoxDefaultButton.Button1 => DialogResult.Yes,
                    MessageBoxDefaultButton.Button2 => DialogResult.No,
                    MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
                    _ => DialogResult.Cancel,
                },
                MessageBoxButtons.CancelTryContinue => defaultButton switch
                {
                    MessageBoxDefaultButton.Button1 => DialogResult.Cancel,
                    MessageBoxDefaultButton.Button2 => DialogResult.TryAgain,
                    MessageBoxDefaultButton.Button3 => DialogResult.Continue,
                    _ => DialogResult.Cancel,
                },
                _ => DialogResult.OK,
            };
        }

        #endregion

        #region IMessageBoxProvider-Schnittstelle

        /// <summary>
        /// Expands the common URL placeholders, completes project-relative paths when a project is
        /// loaded, and hands the result to ShellExecuteInformation with HTTP POST allowed where
        /// applicable.
        /// </summary>
        public override void ShellExecute(string url)
        {
            var info = new ShellExecuteInformation();
            url = this.ExpandCommonUrlParameters(url);
            if (Project.IsLoaded == true)
            {
                url = Project.CompletePaths(url);
            }

            info.FileName = url;
            info.UseHttpPostIfApplicable = true;
            info.Execute();
        }

        /// <summary>
        /// Convenience overload. Hyperlinks in the box are opened through ShellExecute, so
        /// placeholders in their URLs are expanded.
        /// </summary>
        public DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBoxShow(
                new global::NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentInformation
                {
                    Owner = owner,
                    Text = text,
                    Caption = caption,
                    Buttons = buttons,
                    Icon = icon,
                    HyperlinkClick = new Action<string>(ShellExecute)
                });
        }

        /// <summary>
        /// Same as the overload above with an explicit default button, which also decides the
        /// result under a nonblocking GUI.
        /// </summary>
        public DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBoxShow(
                new global::NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentInformation
                {
                    Owner = owner,
                    Text = text,
                    Caption = caption,
                    Buttons = buttons,
                    Icon = icon,
                    DefaultButton = defaultButton,
                    HyperlinkClick = new Action<string>(ShellExecute)
                });
        }

        public void ShowOnlineManual()
        {
            ExecuteOnlineCommand("OnlineManual");
        }

        /// <summary>
        /// Normalises the owner, then on the owner's UI thread hides the splash screen and either
        /// computes the default result (nonblocking GUI) or shows the component message box. When
        /// the component returns null, it falls back to the native box. The result is captured from
        /// the lambda and starts as None.
        /// </summary>
        [SuppressMessage("Design", "CA1031")]
        public DialogResult MessageBoxShow(global::NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentInformation information)
        {
            var result = DialogResult.None;
            information.Owner = getSafeMessageBoxOwner(information.Owner);
            invokeMessageBoxOnUiThread(information.Owner, () =>
            {
                // The splash screen is hidden even in the nonblocking case, where no dialog
                // appears.
                SplashScreenController.HideSplashScreen();

                if (IsNonblockingGui)
                {
                    result = calculateMessageBoxDialogResult(information.Buttons, information.DefaultButton);
                }
                else
                {
                    var realResult = MessageBoxComponentWinFormsHelper.TryShowMessageBoxFromWinFormsIntelliBlocking(information, "MessageBox anzeigen.");
                    result = realResult ?? showNativeMessageBox(information);
                }
            });

            return result;
        }

        /// <summary>
        /// Uses the application title when no caption is given. If the owner was disposed by the
        /// time the box is shown, it is shown again without an owner.
        /// </summary>
        private static DialogResult showNativeMessageBox(global::NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentInformation information)
        {
            var caption = string.IsNullOrEmpty(information.Caption) ? RuntimeBaseConfiguration.ApplicationTitle : information.Caption;
            var owner = getSafeMessageBoxOwner(information.Owner);
            try
            {
                return owner == null
                    ? MessageBox.Show(information.Text, caption, information.Buttons, information.Icon, information.DefaultButton)
                    : MessageBox.Show(owner, information.Text, caption, information.Buttons, information.Icon, information.DefaultButton);
            }
            catch (ObjectDisposedException) when (owner != null)
            {
                return MessageBox.Show(information.Text, caption, information.Buttons, information.Icon, information.DefaultButton);
            }
        }

        #endregion

        /// <summary>
        /// Wandelt die übergebene URL um, indem bekannte Parameter durch ihre entsprechenden
        /// Werte ersetzt werden.
        /// </summary>
        /// <param name="url">Eine URL mit eventuellen entsprechenden Platzhaltern.</param>
        /// <returns>URL mit ersetzten Platzhaltern.</returns>
        public override string ExpandCommonUrlParameters(string url)
        {
            // A null or empty URL, or a nested call made while an expansion is running, gets only
            // its file path macros expanded; null becomes an empty string.
            if (string.IsNullOrEmpty(url) || _isInsideExpandCommonUrlParameters == true)
            {
                return LogCentral.ExpandFilePathMacros(url ?? string.Empty);
            }
            else
            {
                // The flag is cleared in the finally, so an exception during a replacement does
                // not leave later calls stuck on the macro-only path.
                _isInsideExpandCommonUrlParameters = true;
            }

            try
            {
                // Both the $(Name) and {Name} spellings are replaced; for example,
                // "$(UsedUILanguage2)/help" becomes "de/help" when the UI language is "de".
                url = url.Replace(@"$(DispatchUrl)", BackendHelper.ExpandBackendUrlPlaceholder("{DispatchUrl}"));
                url = url.Replace(@"{DispatchUrl}", BackendHelper.ExpandBackendUrlPlaceholder("{DispatchUrl}"));

                url = url.Replace(@"$(UsedUILanguage2)", UsedUILanguage2);
                url = url.Replace(@"{UsedUILanguage2}", UsedUILanguage2);
                // Unless the host is initialized and a project is loaded, the DefaultAppParams
                // placeholders are not replaced here.
                if (IsInitialized == true && Project.IsLoaded == true)
                {
                    url = url.Replace(@"{DefaultAppParams}", LicensingValuesUrlHelper.GetAsParameters(Project));
                    url = url.Replace(@"$(DefaultAppParams)", LicensingValuesUrlHelper.GetAsParameters(Project));
                }

                // File path macros are expanded last, after the URL placeholders.
                return LogCentral.ExpandFilePathMacros(url);
            }
            finally
            {
                _isInsideExpandCommonUrlParameters = false;
            }
        }

        /// <summary>
        /// Set only for the duration of one ExpandCommonUrlParameters call.
        /// </summary>
        private bool _isInsideExpandCommonUrlParameters;

        /// <summary>
        /// Wandelt die übergebene URL um, indem bekannte Parameter durch ihre entsprechenden
        /// Werte ersetzt werden.
        /// </summary>
        /// <param name="url">Eine URL mit eventuellen entsprechenden Platzhaltern.</param>
        /// <returns>URL mit ersetzten Platzhaltern.</returns>
        public override string HighLevelExpandParameters(string url)
        {
            // Applies the same expansion that ShellExecute performs before executing.
            url = ExpandCommonUrlParameters(url);
            if (Project.IsLoaded == true)
            {
                url = Project.CompletePaths(url);
            }

            return url;
        }

        /// <summary>
        /// Queues a text view for the description rather than showing a blocking message box, with
        /// canQuit false and zoom 0.
        /// </summary>
        void IReadOnlyDescriptionDisplayer.ShowDescriptionMessageBox(string description, string title)
        {
            TextViewComponentHelper.QueueShowTextViewComponentFromWinForms(
                text: description,
                title: title,
                zoomPercentage: 0,
                canQuit: false,
                description: "Text anzeigen.");
        }

        /// <summary>
        /// Gibt das zuletzt geladene Webprojekt zurück.
        /// </summary>
        public WebProject Project
        {
            // Creates the project on first read, with this host filling every environment slot.
            // The locator slot starts as null and is set after construction, because
            // LayoutAndVariantLocator reads Project and would re-enter this getter while _project
            // is still null. The shop context is built at the same time.
            get
            {
                if (_project == null)
                {
                    _project = new WebProject(
                        new WebProjectContext()
                        {
                             CachingEnvironment = this,
                             GlobalFolderEnvironment = this,
                             PersistanceEnvironment = this,
                             PreviewOutputWebServerEnvironment = this,
                             WebEnvironment = this,
                             WebNotificationEnvironment = this,
                             LayoutAndVariantLocator = null,
                             WebFontsProvider = WebFontsGuiController.Instance,
                             WidgetDownloader = new WidgetDownloadUIController(),
                        },
                        mode: ReadOnlyMode.NotReadOnly);

                    // Binds the Loaded and Closed handlers to this project; ClearWebProject
                    // carries them over to replacements by assigning the events.
                    bindWebEvents();

                    if (_project.Context != null)
                    {
                        _project.Context.LayoutAndVariantLocator = LayoutAndVariantLocator;
                    }

                    LayoutAndVariantLocator.Project = _project;

                    _shopContext = _project.CreateShopContext().SetShopImageNone
                    (
                        RuntimeBusinessLogicImageHelper.ShopImageNone
                    );
                }

                return _project;
            }
        }

        /// <summary>
        /// Null until Project is first read. ClearWebProject disposes it and puts a new project in
        /// its place.
        /// </summary>
        private WebProject _project;
        /// <summary>
        /// Kept in step with _project: it is rebuilt whenever the project is replaced and is null
        /// while a replacement is being created.
        /// </summary>
        private ShopContext _shopContext;

        public ShopContext ShopContext
        {
            get
            {
                // Rebuilt from the project when null, which also creates the project if needed.
                return _shopContext ??= Project.CreateShopContext().SetShopImageNone
                  (
                      RuntimeBusinessLogicImageHelper.ShopImageNone
                  );
            }
        }

        /// <summary>
        /// Creates a fresh context for additional projects, with the same host environments, a new
        /// locator from LayoutAndVariantLocator and a new widget downloader.
        /// </summary>
        internal WebProjectContext NewWebProjectContext()
        {
            var newContext = new WebProjectContext()
            {
                CachingEnvironment = this,
                GlobalFolderEnvironment = this,
                PersistanceEnvironment = this,
                PreviewOutputWebServerEnvironment = this,
                WebEnvironment = this,
                LayoutAndVariantLocator = LayoutAndVariantLocator,
                WebFontsProvider = WebFontsGuiController.Instance,
                WidgetDownloader = new WidgetDownloadUIController(),
            };

            return newContext;
        }

        /// <summary>
        /// With fullCloneContext, the project gets its own locator and a SimpleWebEnvironment built
        /// around itself. Otherwise the context's locator, which was built for the current Project,
        /// is re-pointed to the new project.
        /// </summary>
        internal WebProject NewWebProject(ReadOnlyMode mode = ReadOnlyMode.NotReadOnly, bool fullCloneContext = false)
        {
            var p = new WebProject(NewWebProjectContext(), mode);
            if (fullCloneContext == true)
            {
                if (p.Context != null)
                {
                    p.Context.LayoutAndVariantLocator = new DefaultLayoutAndVariantLocator(p);
                    p.Context.WebEnvironment = new SimpleWebEnvironment(p);
                }
            }
            else
            {
                if (p.Context?.LayoutAndVariantLocator != null)
                {
                    p.Context.LayoutAndVariantLocator.Project = p;
                }
            }

            return p;
        }

        /// <summary>
        /// Closes the current project, releases its usage handle and puts a new empty project in
        /// place. When a project existed, its event subscriptions are saved, the old project is
        /// cleared and disposed, and the saved events are assigned to the replacement, so the
        /// Loaded and Closed handlers keep working. allowBind runs before the shop context is built
        /// on the first path and after it on the second.
        /// </summary>
        public void ClearWebProject(Action<WebProject> allowBind)
        {
            _project?.Close(WaitFinishedInfo.MainGroup);
            disposeProjectUsageHandle();

            if (_project == null)
            {
                _project = NewWebProject();
                allowBind?.Invoke(_project);

                _shopContext = _project.CreateShopContext().SetShopImageNone
                (
                    RuntimeBusinessLogicImageHelper.ShopImageNone
                );
            }
            else
            {
                // Captured before Dispose, so the subscriptions can be assigned to the
                // replacement.
                var events = _project.Events;

                _project.Clear();
                ((IDisposable)_project).Dispose();
                _project = null;

                _shopContext = null;

                _project = NewWebProject();

                _shopContext = _project.CreateShopContext().SetShopImageNone
                (
                    RuntimeBusinessLogicImageHelper.ShopImageNone
                );

                _project.Events.Assign(events);
                allowBind?.Invoke(_project);
            }
        }

        /// <summary>
        /// On load, the previous usage handle is released, a new one is acquired for the project's
        /// folder, the load is logged, and the preview server is started, plus the Apache one if it
        /// is wanted. On close, both servers are stopped and the usage handle is released.
        /// </summary>
        private void bindWebEvents()
        {
            if (_project != null)
            {
                _project.Events.Loaded.Add((sender, _) =>
                {
                    var loadedProject = sender as WebProject;
                    // Prefers the configured base folder and falls back to the project's base
                    // folder path; both may be null.
                    var usageProjectPath = loadedProject?.SettingsGeneral.BaseFolder?.FullName ?? loadedProject?.BaseFolderPath?.FullName;

                    disposeProjectUsageHandle();
                    // A handle that exists but holds no mutex means another process already holds
                    // it; the load still goes on, with a warning.
                    _projectUsageHandle = ProjectUsageHelper.TryAcquire(usageProjectPath);

                    if (_projectUsageHandle != null)
                    {
                        if (_projectUsageHandle.HasHandle)
                        {
                            LogAndTraceHelper.LogInfo($"[Main][ProjectUsage] Acquired mutex for „{usageProjectPath}“.");
                        }
                        else
                        {
                            LogAndTraceHelper.LogWarn($"[Main][ProjectUsage] Mutex for „{usageProjectPath}“ already held by another process.");
                        }
                    }

                    logProjectLoadedTelemetry(loadedProject, _projectUsageHandle?.HasHandle);

                    PreviewWebServer.Initialize(_project);

                    if (ApacheWebServerProcessController.WantRunApache == true)
                    {
                        ApacheWebServer.Initialize(_project);
                    }
                }, true);

                _project.Events.Closed.Add((_, _) =>
                {
                    var detail = $"Webprojekt '{_project?.BaseFolderPath}' wurde geschlossen.";

                    PreviewWebServer.Uninitialize(reason: detail);
                    ApacheWebServer.Uninitialize(detail: detail);
                    disposeProjectUsageHandle();
                }, true);
            }
        }

        /// <summary>
        /// Logs the path, read-only mode and lock state of a loaded project. A failure while
        /// evaluating the lock is logged as a warning and does not interrupt the load event.
        /// </summary>
        private static void logProjectLoadedTelemetry(WebProject project, bool? hasUsageHandle = null)
        {
            if (project == null)
            {
                return;
            }

            try
            {
                var projectPath = project.SettingsGeneral.BaseFolder?.FullName ?? project.BaseFolderPath?.FullName ?? "(unknown)";
                var lockManager = project.ProjectLockManager;
                var isLockedByOther = lockManager.IsLockedByOther();

                LogAndTraceHelper.LogInfo($"[Main][ProjectTelemetry] Loaded project „{projectPath}“ (mode={project.ReadOnlyMode}, IsLockMode={lockManager.IsLockMode}, IsLockedByOther={isLockedByOther}, UsageHandleAcquired={hasUsageHandle}).");
            }
            catch (Exception exception)
            {
                LogAndTraceHelper.LogWarn(exception, "[Main][ProjectTelemetry] Failed to evaluate project lock state.");
            }
        }

        /// <summary>
        /// Can be called repeatedly; the field is null after the first call.
        /// </summary>
        private void disposeProjectUsageHandle()
        {
            _projectUsageHandle?.Dispose();
            _projectUsageHandle = null;
        }

        /// <summary>
        /// Held while a project is loaded. ClearWebProject, the Closed event and each new load
        /// release it.
        /// </summary>
        private ProjectUsageHandle _projectUsageHandle;

        /// <summary>
        /// Created on first use with the name "Primär"; the same instance then serves every later
        /// project.
        /// </summary>
        public PreviewWebServer PreviewWebServer => _previewWebServer ??= new PreviewWebServer("Primär");

        public ApacheWebServerProcessController ApacheWebServer => _apacheWebServer ??= new ApacheWebServerProcessController();

        /// <summary>
        /// True only when the statistics report a first start, or the first start of a new version,
        /// and the flag has also been set. If either is missing, it is false.
        /// </summary>
        public bool WantPerformFirstStartOperations
        {
            get { return (NorvoFen.RuntimeApp.AppHost.SeoReleatedStatistics.Instance.IsFirstStart || NorvoFen.RuntimeApp.AppHost.SeoReleatedStatistics.Instance.IsFirstStartAtNewVersion) && _wantPerformFirstStartOperations; }
            set { _wantPerformFirstStartOperations = value; }
        }

        private bool _wantPerformFirstStartOperations;

        DataCacheManager Caching.ICachingEnvironment.SqlCacheManager
        {
            get
            {
                // Created and initialized with a default configuration on first access;
                // InitializeInstance triggers this when it starts the scavenger.
                if (_sqlCacheManager == null)
                {
                    _sqlCacheManager = new DataCacheManager();
                    _sqlCacheManager.Initialize(new DataCacheManagerConfiguration());
                }

                return _sqlCacheManager;
            }
        }
        private DataCacheManager _sqlCacheManager;
        private MemCacheManager _memCacheManager;
        MemCacheManager Caching.ICachingEnvironment.MemCacheManager
        {
            get
            {
                // Created on first access like the SQL cache manager, with its own default
                // configuration.
                if (_memCacheManager == null)
                {
                    _memCacheManager = new MemCacheManager();
                    _memCacheManager.Initialize(new MemCacheManagerConfiguration());
                }

                return _memCacheManager;
            }
        }

        /// <summary>
        /// The preview URLs are forwarded to the two servers, which are created on first access.
        /// </summary>
        string IPreviewOutputWebServerEnvironment.InternalPreviewBaseFullAbsoluteUrl => PreviewWebServer.InternalPreviewBaseFullAbsoluteUrl;

        string IPreviewOutputWebServerEnvironment.ExternalPreviewBaseFullAbsoluteUrl => PreviewWebServer.ExternalPreviewBaseFullAbsoluteUrl;

        string IPreviewOutputWebServerEnvironment.ExternalPreviewBaseFullRootAbsoluteUrl => PreviewWebServer.ExternalPreviewBaseFullRootAbsoluteUrl;

        string IPreviewOutputWebServerEnvironment.ApacheInternalPreviewBaseFullAbsoluteUrl => ApacheWebServer.InternalPreviewBaseFullAbsoluteUrl;

        string IPreviewOutputWebServerEnvironment.ApacheExternalPreviewBaseFullAbsoluteUrl => ApacheWebServer.ExternalPreviewBaseFullAbsoluteUrl;

        string IPreviewOutputWebServerEnvironment.PreviewWebServerGetFileUrl => PreviewWebServer.GetFileUrl;

        string IPreviewOutputWebServerEnvironment.PreviewWebServerInlineEditingBaseUrl => PreviewWebServer.InlineEditingBaseUrl;

        bool IBackupEnvironment.ReloadWebProjectOnFolderPathChange { get; set; }

        /// <summary>
        /// Exposes the explicit IGlobalFolderEnvironment implementation as a public property.
        /// </summary>
        public FolderStorageManager FolderStorageManager
        {
            get
            {
                return ((IGlobalFolderEnvironment)this).FolderStorageManager;
            }
        }

        ISystemCache IPersistanceEnvironment.SystemCache
        {
            get
            {
                // A new SystemCache wrapping this host is returned on every read.
                return new SystemCache(this);
            }
        }

        private ApacheWebServerProcessController _apacheWebServer;
        private PreviewWebServer _previewWebServer;

        public MruController MruController { get; private set; }

        public ZspFileOrDirectoryInfo LastWebProjectFileOrFolderPath
        {
            get
            {
                // When nothing is stored, the default is the "Standard" folder inside the projects
                // folder.
                var path = ZspPathHelper.Combine(this.FolderStorageManager.ProjectsFolder?.FullName, "Standard");
                return new ZspFileOrDirectoryInfo(ConvertHelper.ToString(PersistanceHelper.RestoreValue(nameof(LastWebProjectFileOrFolderPath), path)));
            }

            set
            {
                // Stores the full path, or null when given null.
                PersistanceHelper.SaveValue(nameof(LastWebProjectFileOrFolderPath), value?.FullName);
            }
        }

        void IWebNotificationEnvironment.NotifyWebsitePublished(WebProject webProject)
        {
            // Records the published site's www address with the statistics.
            SeoReleatedStatistics.Instance.NotifyWebsitePublished(webProject.SettingsGeneral.WwwAddress);
        }
    }
}
