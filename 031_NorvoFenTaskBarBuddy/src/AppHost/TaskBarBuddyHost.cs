/*
 * Serves as the process entry point and as the host object that the runtime libraries call back
 * into for logging, caching, persistence, licensing, preview URLs and message boxes. Main hooks up
 * file logging, creates the single Current instance and runs process. That method wires the
 * exception handlers, initializes the instance, refuses to start when another process has the same
 * name, and then either runs the main form or records an exit code. Many interface members are
 * no-ops or give fixed answers: message boxes never appear and return the default button's result,
 * and every licensing feature value is the largest possible integer. Exceptions from every handler
 * go to doHandleException, which can end the process through TerminateMe. Settings lookups from
 * persistent storage fall back to command-line values and then to app.config values, which are
 * cached per key.
 */
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common.InMemoryCaching;
using Zeta.VoyagerLibrary.Core.Common.Misc;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Misc;
using NorvoFen.CommonInterfaces;
using NorvoFen.Data.Caching;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App.CommandLineClientSettings;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Data;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.RuntimeTaskBarBuddy.Logging;
using NorvoFen.RuntimeWebServer;
using NorvoFen.TaskBarBuddy.App;
using NorvoFen.TaskBarBuddy.Base;
using NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn;
using NorvoFen.TaskBarBuddy.Main;
using NorvoFen.TaskBarBuddy.PreviewingWebServer;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.ApacheWebServer;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;
using NorvoFen.TaskBarBuddy.WebAccess;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.AppHost;

/// <summary>
///     TaskBarBuddy application host.
/// </summary>
public sealed class TaskBarBuddyHost
    : RuntimeAppBaseHost
    , IMessageBoxProvider
    , IGuiServices
    , ILogTarget
    , IExceptionHandler
    , ICachingEnvironment
    , IPersistanceEnvironment
    , IWebEnvironment
    , IPreviewOutputWebServerEnvironment
    , ILicensingAppHostConnector
    , IBackupEnvironment
    , IFreewareVersionNoticeFetcher
{
    #region Unterklassen, Structs etc

    /// <summary>
    /// Cache entry for one app.config lookup. Has separates a found key from a missing one, so a
    /// miss is cached just like a hit and is not searched for again.
    /// </summary>
    private sealed class AppCacheInfo
    {
        public string Value { get; set; }
        public bool Has { get; set; }
    }

    #endregion

    public TaskBarBuddyHost()
    {
    }

    private const int SuccessExitCode = 0;
    private const int ExceptionExitCode = 1;

    /// <summary>
    /// Null means no path chose a code, and process then returns SuccessExitCode. It is set to -3
    /// when another instance runs and to -2 when the buddy is disabled. An exception in process
    /// sets it to 1 only if no code was set yet, but the domain handler always overwrites it with
    /// 1.
    /// </summary>
    private static int? MyExitCode;

    /// <summary>
    /// Set once in Main before process runs. The backup folder storage lookup reads it back instead
    /// of using this.
    /// </summary>
    public static TaskBarBuddyHost Current { get; private set; }

    /// <summary>
    /// Created on first read of PreviewWebServer. ExitInstance and TerminateMe read that property,
    /// so they create the server at that point if nothing used it before.
    /// </summary>
    [AllowNull][MaybeNull] private PreviewWebServer internalPreviewWebServer;

    /// <summary>
    ///     Preview web server. The web sever is not started on creation. This
    ///     has to be done manually. Call <link>PreviewWebServer.Start</link>
    ///     to do this
    /// </summary>
    public PreviewWebServer PreviewWebServer => internalPreviewWebServer ??= new PreviewWebServer("Primär");

    /// <summary>
    /// Lazily created by ApacheWebServer on first read, in the same way as the preview server.
    /// </summary>
    [AllowNull][MaybeNull] private ApacheWebServerProcessController _ApacheWebServer;

    public ApacheWebServerProcessController ApacheWebServer => _ApacheWebServer ??= new ApacheWebServerProcessController();

    /// <summary>
    /// Stays null until InitializeInstance runs. externalValueRetriever checks it with ?. so early
    /// lookups still work.
    /// </summary>
    private CommandLineClientSettingsController _commandLineClientSettingsController;

    [AllowNull][MaybeNull] private PageUrlLookupController _PageUrlLookup;

    /// <summary>
    /// Built on first read and bound to the shared ThreadPoolManager instance.
    /// </summary>
    public PageUrlLookupController PageUrlLookup => _PageUrlLookup ??= new PageUrlLookupController(ThreadPoolManager.Instance);

    /// <summary>
    /// <inheritdoc />
    /// </summary>
    protected override void InitializeThreadPool()
    {
        // Makes this host the pool's environment before the pool starts. ExitInstance detaches it
        // again by passing null.
        ThreadPoolManager.Instance.SetEnvironment(this);
        ThreadPoolManager.Instance.Start();
    }

    /// <summary>
    /// Built and initialized on first read through the explicit ICachingEnvironment properties.
    /// InitializeInstance reads SqlCacheManager, so the data cache exists from startup.
    /// </summary>
    private DataCacheManager cache;
    private MemCacheManager memCache;

    DataCacheManager ICachingEnvironment.SqlCacheManager
    {
        get
        {
            // The first read creates the manager and initializes it with a default configuration.
            // Later reads return the same instance.
            if (cache == null)
            {
                cache = new();
                cache.Initialize(new DataCacheManagerConfiguration());
            }

            return cache;
        }
    }

    MemCacheManager ICachingEnvironment.MemCacheManager
    {
        get
        {
            if (memCache == null)
            {
                memCache = new();
                memCache.Initialize(new MemCacheManagerConfiguration());
            }

            return memCache;
        }
    }

    /// <summary>
    /// Exceptions reported through the GUI services are only logged as errors, and no dialog
    /// appears.
    /// </summary>
    void IExceptionHandler.ShowException(Exception exception)
    {
        LogAndTraceHelper.LogError(exception);
    }

    /// <summary>
    /// The host acts as its own exception handler, so GUI errors end up in ShowException.
    /// </summary>
    IExceptionHandler IGuiServices.ExceptionHandler => this;

    /// <summary>
    /// Empty: this host has no asynchronous stop check to perform.
    /// </summary>
    void IGuiServices.CheckAsyncStopProcessing()
    {
    }

    /// <summary>
    /// <inheritdoc cref="ILogTarget.Log(LogLevel, string)" /> Always log level „Info“.
    /// </summary>
    public void Log(string text)
    {
        LogAndTraceHelper.LogInfo(text);
    }

    /// <summary>
    /// <inheritdoc cref="ILogTarget.LogWarning(LogLevel, string)" /> Always log level „Warning“.
    /// </summary>
    public void LogWarning(string text)
    {
        LogAndTraceHelper.LogWarn(text);
    }

    /// <summary>
    /// <inheritdoc cref="ILogTarget.LogError(LogLevel, string)" /> Always log level „Error“.
    /// </summary>
    public void LogError(string text)
    {
        LogAndTraceHelper.LogError(text);
    }

    /// <summary>
    /// The level argument is ignored. Each ILogTarget method writes at a fixed level: Log at Info,
    /// LogError at Error, LogWarning at Warning.
    /// </summary>
    void ILogTarget.Log(LogLevel level, string text)
    {
        LogAndTraceHelper.LogInfo(text);
    }

    void ILogTarget.LogError(LogLevel level, string text)
    {
        LogAndTraceHelper.LogError(text);
    }

    void ILogTarget.LogWarning(LogLevel level, string text)
    {
        LogAndTraceHelper.LogWarn(text);
    }

    /// <summary>
    /// Empty: a request to write the log to file has no effect here.
    /// </summary>
    void ILogTarget.WriteLogToFile()
    {
    }

    /// <summary>
    /// No previous message is tracked, so this is always null whatever the level.
    /// </summary>
    string ILogTarget.GetPrevLogMessage(LogLevel level)
    {
        return null;
    }

    /// <summary>
    /// The setter discards the value, and there is no getter.
    /// </summary>
    bool ILogTarget.AutoBreak
    {
        set
        {
        }
    }

    /// <summary>
    /// System.Windows.Forms
    /// <inheritdoc />
    /// </summary>
    public DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        // No window is shown. The result is what pressing the first button would give, so a YesNo
        // prompt returns Yes and callers continue as if the user had confirmed.
        return CalculateMessageBoxDialogResult(buttons, MessageBoxDefaultButton.Button1);
    }

    /// <summary>
    /// System.Windows.Forms
    /// <inheritdoc />
    /// </summary>
    public DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
        // Same as the overload above, but honors the given default button. For example,
        // YesNoCancel with Button3 returns Cancel.
        return CalculateMessageBoxDialogResult(buttons, defaultButton);
    }

    /// <summary>
    /// Windows Forms needs the UI thread to be in a single-threaded apartment, so the entry point
    /// carries STAThread.
    /// </summary>
    [STAThread]
    private static int Main()
    {
        #region Activate file logging as early as possible

        // The configuration lookup is registered before the first doLog call, so even the start
        // message goes through the configured file loggers. The search ends even if the file is
        // missing, and no console logger is added as a fallback.
        LogCentral.FindConfigurationFilePath += _ =>
            new()
            {
                LogFileConfigurationPath = LogConfigurationFilePath.FullName,
                FinishSearchingEvenIfConfigurationFileDoesNotExists = true,
                WantFallbackConsoleLogger = false
            };

        #endregion

        doLog("NorvoFen Task Bar Buddy application started.");

        try
        {
            // The instance is thrown away; only its construction is wanted here.
            _ = new ForceLoad();

            Current = new TaskBarBuddyHost();
            // process returns its own exit code, including the code for exceptions it catches
            // itself.
            var result = Current.process();
            return result;
        }
        catch (Exception x)
        {
            doLog(x, "Stopped NorvoFen Task Bar Buddy because of exception.");
            // Only exceptions that escape process end up here, and they give -1 rather than
            // ExceptionExitCode.
            return -1;
        }
        finally
        {
            // Runs after a normal return and after the catch alike, so the end message is always
            // logged unless Environment.Exit ended the process first.
            doLog("NorvoFen Task Bar Buddy end.");
        }
    }

    /// <summary>
    /// The path comes from TbbLoggingHelper, and Main uses its FullName for the log configuration.
    /// </summary>
    private static FileInfo LogConfigurationFilePath => TbbLoggingHelper.LogConfigurationFilePath;

    #region Application initialization and cleanup

    /// <summary>
    /// <inheritdoc />
    /// </summary>
    public override void ShellExecute(string url)
    {
        // Macros are expanded first. The result is then handed to the shell with UseShellExecute,
        // so a URL or file opens in its associated program.
        url = HighLevelExpandParameters(url);
        Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
    }

    /// <summary>
    /// <inheritdoc />
    /// </summary>
    public override string HighLevelExpandParameters(string url)
    {
        // Expansion uses only LogCentral's file path macros, through ExpandCommonUrlParameters.
        return ExpandCommonUrlParameters(url);
    }

    /// <summary>
    /// <inheritdoc />
    /// </summary>
    protected override void InitializeLicensing()
    {
        // The host must be registered as the connector before restoring. The restore then calls
        // back into RestoreLicenseValue, which chooses user or global storage by name.
        LicenseManager.Instance.Initialize(this);
        LicenseManager.Instance.RestoreLicenseFromPersistentStorage();
    }

    /// <summary>
    /// <inheritdoc />
    /// </summary>
    protected override void InitializeInstance()
    {
        // Base initialization runs first. Either storage below may still be null, which is why ?.
        // is used.
        base.InitializeInstance();

        IsNonblockingGui = true;

        // Records the SQL CE buffer and flush settings in the log when the instance starts.
        logSqlCeSettingsSnapshot("TaskBarBuddyHost.InitializeInstance");

        // Created before the storages get the retriever, so command-line values are available from
        // the very first lookup.
        _commandLineClientSettingsController = new();

        // Values missing from global storage are then looked up in command-line settings and
        // app.config, through externalValueRetriever.
        GlobalPersistentStorage?.ExternalValueRetriever = externalValueRetriever;

        UserPersistentStorage?.ExternalValueRetriever = externalValueRetriever;

        // Subscribes an empty handler, so no editor type is resolved for layout configuration
        // items in this host.
        LayoutConfigurationItem.ResolveEditorType += (_, _) => { };

        ((ICachingEnvironment)this).SqlCacheManager?.StartScavenge();
    }

    /// <summary>
    /// <inheritdoc />
    /// </summary>
    protected override void ExitInstance()
    {
        // Detaches this host from the thread pool before both web servers are shut down.
        ThreadPoolManager.Instance.SetEnvironment(null);

        PreviewWebServer.Uninitialize("Anwendung wird beendet.");
        ApacheWebServer.Uninitialize("Anwendung wird beendet.");

        // TryRefresh decides the shutdown path. Either NotifyIsExiting alone runs, or the full
        // base.ExitInstance runs.
        if (!SharedSettingsExitRefresh.TryRefresh(
                GlobalPersistentStorage as PersistentXmlFilePairStorage,
                UserPersistentStorage as PersistentXmlFilePairStorage))
        {
            NotifyIsExiting(); // we have not yet called the base.ExitInstance(), so we need to notify shutdown of this instance manually.
        }
        else
        {
            base.ExitInstance(); // SC service multiple instance exiting means: Normal.
        }
    }


    /// <summary>
    /// Hard exit. It sets ForcedApplicationExit so that CheckTerminate throws from now on, shuts
    /// down both servers, stops the pool and calls Environment.Exit. Because of that call, the
    /// finally block in Main and the rest of process never run.
    /// </summary>
    private void TerminateMe()
    {
        LogAndTraceHelper.LogInfo("Terminating now.");

        ForcedApplicationExit = true;

        PreviewWebServer.Uninitialize("Anwendung wird terminiert.");
        ApacheWebServer.Uninitialize("Anwendung wird terminiert.");

        // The pool's idle workers end first, as in ExitInstance: Mono's Environment.Exit never returns
        // while a thread waits in Monitor.Wait.
        ThreadPoolManager.Instance.Finish(WaitFinishedInfo.None);

        // The process ends here with exit code -1246, so control does not return to the caller.
        Environment.Exit(-1246);
    }

    #endregion

    #region Stop requests

    /// <summary>
    /// A null project or a project without a base folder passes a null path on to the helper.
    /// </summary>
    public void CheckProjectPaused(WebProject project)
    {
        CheckProjectPaused(project?.BaseFolderPath?.FullName);
    }

    public void CheckProjectPaused(string projectFolderPath)
    {
        TbbWebProjectHelper.CheckThrowProjectMonitoringPaused(projectFolderPath);
    }

    /// <summary>
    /// Meant to be polled. It throws TerminateAppException instead of exiting, so the exception
    /// unwinds to doHandleException, which calls TerminateMe. Two signal files are checked: one
    /// next to the entry assembly whose extension includes this process ID, and one in the temp
    /// folder named after the major version. Each file is deleted when seen, so one file stops only
    /// one poll.
    /// </summary>
    public void CheckTerminate()
    {
        if (ForcedApplicationExit)
        {
            ThrowTerminateMe();
        }

        var myProcess = Process.GetCurrentProcess();
        // For process ID 1234, the signal file's extension is .1234.terminate, so each instance
        // has its own file.
        var terminateFile = new FileInfo(Assembly.GetEntryAssembly()?.Location).ChangeExtension($".{myProcess.Id}.terminate");
        var tempFolder = new DirectoryInfo(Path.GetTempPath());
        // The shared file name holds only the major version, so any running instance of that major
        // version may pick it up.
        var terminateAllFile = tempFolder.CombineFile($"producer-tbb-quitter-{Assembly.GetEntryAssembly()?.GetName().Version?.Major}.terminate");

        // The per-process file is checked first. When it is found, the shared file is also deleted
        // so it does not stop another instance afterwards.
        if (terminateFile is { Exists: true })
        {
            LogAndTraceHelper.LogInfo($"Program wants to be terminated because of terminate-file „{terminateFile}“. Exiting now.");
            terminateFile.SafeDelete(); // delete return signal

            if (terminateAllFile is { Exists: true })
            {
                terminateAllFile.SafeDelete();
            }

            ThrowTerminateMe();
            return;
        }

        // Checked only when no per-process file exists. The first instance to find this file
        // deletes it and terminates.
        if (terminateAllFile is { Exists: true })
        {
            LogAndTraceHelper.LogInfo($"Program wants to be terminated because of terminate-file „{terminateAllFile}“. Exiting now.");
            terminateAllFile.SafeDelete(); // delete return signal
            ThrowTerminateMe();
            return;
        }
    }

    /// <summary>
    /// Throwing instead of exiting here lets the caller's stack unwind to the exception handlers,
    /// which then run TerminateMe.
    /// </summary>
    private void ThrowTerminateMe()
    {
        throw new TerminateAppException();
    }

    #endregion

    #region WebProjects

    /// <summary>
    /// Points every environment of the project at this host. The locator is built from the current
    /// Project, and no widget downloader is set.
    /// </summary>
    private WebProjectContext NewWebProjectContext()
    {
        return new()
        {
            CachingEnvironment = this,
            GlobalFolderEnvironment = this,
            PersistanceEnvironment = this,
            PreviewOutputWebServerEnvironment = this,
            WebEnvironment = this,
            LayoutAndVariantLocator = LayoutAndVariantLocator,
            WebFontsProvider = WebFontsGuiController.Instance,
            WidgetDownloader = null
        };
    }

    /// <summary>
    ///     Creates a new project.
    /// </summary>
    /// <returns></returns>
    public WebProject NewWebProject(ReadOnlyMode mode = ReadOnlyMode.OpenForChanging)
    {
        var project = new WebProject(NewWebProjectContext(), mode);
        // The context holds a locator built from the previous Project, so it is pointed at the new
        // project right away.
        project.Context.LayoutAndVariantLocator.Project = project;

        // Telemetry: log lock state when a project is loaded
        project.Events.Loaded.Add(
            (sender, _) => {
                // The sender is cast, and logProjectLoadedTelemetry ignores it if it is not a
                // WebProject.
                logProjectLoadedTelemetry(sender as WebProject);
            },
            true);

        return project;
    }

    /// <summary>
    ///     The loaded project.
    /// </summary>
    public WebProject Project { get; set; }

    /// <summary>
    /// Every read creates a new locator from Project as it is at that moment; nothing is cached.
    /// </summary>
    internal LayoutAndVariantLocatorBase LayoutAndVariantLocator => new DefaultLayoutAndVariantLocator(Project);

    #endregion

    #region IGlobalEnvironment Members

    /// <summary>
    ///     expands file path macros
    /// </summary>
    public override string ExpandCommonUrlParameters(string url)
    {
        // URLs get only the file path macro expansion that LogCentral provides.
        return LogCentral.ExpandFilePathMacros(url);
    }

    /// <summary>
    /// <inheritdoc />
    /// </summary>
    public override DirectoryInfo GetAlternativeFolderPath(FolderStorageKind kind)
    {
        // We don't want an alternative storage folder, so always return null
        return null;
    }

    /// <summary>
    /// <inheritdoc />
    /// </summary>
    public override void NotifyAboutException(Exception x)
    {
        // Exceptions reported by the runtime go through the same handling as UI and domain
        // exceptions.
        doHandleException(x);
    }

    #endregion

    #region Helper for Main

    /// <summary>
    /// Runs the application and returns the exit code
    /// </summary>
    /// <returns>return code</returns>
    private int process()
    {
        // The handlers are registered before InitializeInstance, so failures during initialization
        // on the UI thread are also routed to doHandleException.
        Application.ThreadException += applicationThreadException;
        // This must be called before the first form is created. In this mode, UI thread exceptions
        // are routed to applicationThreadException and the message loop keeps running.
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

        // Catches exceptions on other threads. Its handler also sets the exit code to
        // ExceptionExitCode.
        AppDomain.CurrentDomain.UnhandledException += currentDomainUnhandledException;

        try
        {
            // Initialization runs before the single-instance check, so a second copy fully
            // initializes, then shuts down through ExitInstance and exits with -3.
            InitializeInstance();

            // Names the UI thread after the application title, so it can be told apart in logs and
            // the debugger.
            Thread.CurrentThread.Name = RuntimeBaseConfiguration.ApplicationTitle + " scheduler thread";

            if (checkIsAlreadyRunning())
            {
                LogAndTraceHelper.LogInfo("Taskbar Buddy is already running, not starting another instance, exiting now.");
                Trace.TraceInformation("Taskbar Buddy is already running, not starting another instance, exiting now.");
                MyExitCode = -3;
            }
            else if (TbbGlobalHelper.UseTbb)
            {
                LogAndTraceHelper.LogInfo("Taskbar Buddy is enabled by settings, starting now.");

                // Visual styles and text rendering have to be set before the first form is
                // created, which happens in Application.Run below.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                FormBase.IsDesignMode = false;

                // Apply DPI-aware rendering/scaling for the notification window
                DisplayHelper.EnableDpiAwareness();

                // Blocks until the main form closes and the message loop ends.
                Application.Run(new MainForm());
            }
            else
            {
                LogAndTraceHelper.LogInfo("Taskbar Buddy is disabled by settings, not starting further.");
                Trace.TraceInformation("Taskbar Buddy is disabled by settings, not starting further.");
                MyExitCode = -2;
            }

            // Runs after all three branches, but is skipped when an exception escapes
            // initialization or the message loop.
            ExitInstance();
        }
        catch (Exception x)
        {
            // Keeps an exit code that was already set, such as -3 or one set by the domain
            // handler.
            MyExitCode ??= ExceptionExitCode;

            Trace.TraceInformation($"Exception '{x.Message}'. Exiting now.");
            doHandleException(x);
        }

        // With no recorded code, the run counts as successful and returns 0.
        var exitCode = MyExitCode ?? SuccessExitCode;
        Trace.TraceInformation($"Exiting with exit code '{exitCode}'.");

        return exitCode;
    }

    /// <summary>
    /// Any other process with the same name counts as a running copy, whatever folder it was
    /// started from.
    /// </summary>
    private static bool checkIsAlreadyRunning()
    {
        var p = Process.GetCurrentProcess();
        return Process.GetProcessesByName(p.ProcessName).Any(q => q.Id != p.Id);
    }

    /// <summary>
    /// Runs from the project's Loaded event. Exceptions are logged as warnings, so a failure here
    /// does not escape the event handler.
    /// </summary>
    private static void logProjectLoadedTelemetry(WebProject project)
    {
        if (project == null)
        {
            return;
        }

        try
        {
            // The folder name falls back from the settings folder to the base folder path, and
            // then to a fixed placeholder when both are null.
            var folder = project.SettingsGeneral.BaseFolder?.FullName
                         ?? project.BaseFolderPath?.FullName
                         ?? "(unknown)";

            LogAndTraceHelper.LogInfo($"[TBB][ProjectTelemetry] Loaded project „{folder}“ (mode={project.ReadOnlyMode}).");

            var lockManager = project.ProjectLockManager;
            var lockedByOther = lockManager.IsLockedByOther();
            var inUseByOtherProcess = ProjectUsageHelper.IsInUseByAnotherProcess(folder);

            LogAndTraceHelper.LogInfo(
                $"[TBB][ProjectTelemetry] Lock status for „{folder}“: IsLockMode={lockManager.IsLockMode}, IsLockedByOther={lockedByOther}, UsageInUseByOtherProcess={inUseByOtherProcess}.");
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogWarn(ex, "[TBB][ProjectTelemetry] Failed to evaluate project lock state.");
        }
    }

    /// <summary>
    /// Reading the SQL CE helper values may throw. Such a failure is logged as a warning and does
    /// not break initialization.
    /// </summary>
    private static void logSqlCeSettingsSnapshot(string source)
    {
        try
        {
            LogAndTraceHelper.LogInfo(
                $"[TBB][SqlCeSettings] {source}: FlushInterval={SqlCeHelper.FlushInterval}, ManualFlushInterval={SqlCeHelper.ManualFlushInterval}, MaxBufferSize={SqlCeHelper.MaxBufferSize}.");
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogWarn(ex, $"[TBB][SqlCeSettings] Failed to read SQL CE settings for {source}.");
        }
    }

    /// <summary>
    /// Order matters. A terminate request ends the process and cancellations are ignored, both
    /// before any logging. Other exceptions are logged, and nothing more happens while exiting.
    /// Licensing and concurrency errors are then logged at a lower level, and anything else is also
    /// written to the console. A null exception matches no case and reaches the console lines
    /// through ?.
    /// </summary>
    private void doHandleException(Exception e)
    {
        switch (e)
        {
            case TerminateAppException: TerminateMe(); return;
            case OperationCanceledException: return; // do nothing
        }

        LogAndTraceHelper.LogError(e);

        // Terminate we must not do anymore to not create ugly exception alert boxes
        if (IsExiting)
        {
            return;
        }

        switch (e)
        {
            case LicensingException: LogAndTraceHelper.LogInfo(e, "Ignoring licensing exception."); return;
            case DBConcurrencyException: LogAndTraceHelper.LogWarn(e, "DBConcurrencyException occurred."); return;
        }

        Console.WriteLine("Exception occurred:");
        Console.WriteLine(e?.Message);
    }

    /// <summary>
    /// Uses the active form, or the main form when no form of this app has focus.
    /// </summary>
    public static Control GetIntelligentActiveForm()
    {
        return Form.ActiveForm ?? MainForm.Instance;
    }

    #endregion

    #region Eigene Ereignisbehandler

    /// <summary>
    /// ExceptionObject may not be an Exception. In that case null is passed on and only logged.
    /// </summary>
    private void currentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        MyExitCode = ExceptionExitCode;
        doHandleException(e.ExceptionObject as Exception);
    }

    private void applicationThreadException(object sender, ThreadExceptionEventArgs e)
    {
        doHandleException(e.Exception);
    }

    #endregion

    /// <summary>
    /// Gives the result that pressing the default button would produce. A default button the set
    /// does not have falls back to its last button. For example, OKCancel with Button3 returns
    /// Cancel, and AbortRetryIgnore with Button2 returns Retry. Unknown button sets return OK.
    /// </summary>
    private static DialogResult CalculateMessageBoxDialogResult(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
    {
        return buttons switch {
            MessageBoxButtons.OKCancel =>
                defaultButton switch
                {
                    MessageBoxDefaultButton.Button1 => DialogResult.OK,
                    MessageBoxDefaultButton.Button2 => DialogResult.Cancel,
                    MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
                    _ => DialogResult.Cancel
                },
            MessageBoxButtons.OK => DialogResult.OK,
            MessageBoxButtons.AbortRetryIgnore =>
                defaultButton switch
                {
                    MessageBoxDefaultButton.Button1 => DialogResult.Abort,
                    MessageBoxDefaultButton.Button2 => DialogResult.Retry,
                    MessageBoxDefaultButton.Button3 => DialogResult.Ignore,
                    _ => DialogResult.Abort
                },
            MessageBoxButtons.RetryCancel =>
                defaultButton switch
                {
                    MessageBoxDefaultButton.Button1 => DialogResult.Retry,
                    MessageBoxDefaultButton.Button2 => DialogResult.Cancel,
                    MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
                    _ => DialogResult.Cancel
                },
            MessageBoxButtons.YesNoCancel =>
                defaultButton switch
                {
                    MessageBoxDefaultButton.Button1 => DialogResult.Yes,
                    MessageBoxDefaultButton.Button2 => DialogResult.No,
                    MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
                    _ => DialogResult.Cancel
                },
            MessageBoxButtons.YesNo => defaultButton switch
            {
                MessageBoxDefaultButton.Button1 => DialogResult.Yes,
                MessageBoxDefaultButton.Button2 => DialogResult.No,
                MessageBoxDefaultButton.Button3 => DialogResult.No,
                _ => DialogResult.No
            },
            _ => DialogResult.OK
        };
    }

    /// <summary>
    /// Always false, and assignments are ignored, so a change of folder path during backup never
    /// reloads the project.
    /// </summary>
    bool IBackupEnvironment.ReloadWebProjectOnFolderPathChange
    {
        get => false;
        set { }
    }

    /// <summary>
    /// Each preview URL is read from the primary or Apache server. The first read creates the
    /// server object but does not start it.
    /// </summary>
    string IPreviewOutputWebServerEnvironment.InternalPreviewBaseFullAbsoluteUrl => PreviewWebServer.InternalPreviewBaseFullAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.ExternalPreviewBaseFullAbsoluteUrl => PreviewWebServer.ExternalPreviewBaseFullAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.ExternalPreviewBaseFullRootAbsoluteUrl => PreviewWebServer.ExternalPreviewBaseFullRootAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.ApacheInternalPreviewBaseFullAbsoluteUrl => ApacheWebServer.InternalPreviewBaseFullAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.ApacheExternalPreviewBaseFullAbsoluteUrl => ApacheWebServer.ExternalPreviewBaseFullAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.PreviewWebServerGetFileUrl => PreviewWebServer.GetFileUrl;

    string IPreviewOutputWebServerEnvironment.PreviewWebServerInlineEditingBaseUrl => PreviewWebServer.InlineEditingBaseUrl;

    /// <summary>
    /// A new SystemCache bound to this host is created on every read.
    /// </summary>
    ISystemCache IPersistanceEnvironment.SystemCache => new SystemCache(this);

    /// <summary>
    /// Reaches the folder storage manager through the static Current instance and the
    /// IGlobalFolderEnvironment cast, and returns null when Current is not set.
    /// </summary>
    FolderStorageManager IBackupEnvironment.FolderStorageManager => ((IGlobalFolderEnvironment)Current)?.FolderStorageManager;

    /// <summary>
    /// Every feature type gets the largest possible integer value.
    /// </summary>
    int ILicensingAppHostConnector.GetCurrentFeatureValue(FeatureTypes featureType)
    {
        return int.MaxValue;
    }

    object ILicensingAppHostConnector.RestoreLicenseValue(string name)
    {
        // The storage is chosen by name, so activation values live in user storage and everything
        // else lives in global storage.
        var storage = decideStorage(name);
        return PersistanceHelper.RestoreValue(storage, name, null);
    }

    void ILicensingAppHostConnector.StoreLicenseValue(string name, object value)
    {
        var storage = decideStorage(name);
        PersistanceHelper.SaveValue(storage, name, value);
    }

    void ILicensingAppHostConnector.TerminateApplicationImmediately()
    {
        TerminateMe();
    }

    string ILicensingAppHostConnector.GetSettingValue(string name)
    {
        // Values other than strings come back as null because of the as cast.
        return PersistanceHelper.RestoreValue(name) as string;
    }

    void ILicensingAppHostConnector.SetSettingValue(string name, string value)
    {
        PersistanceHelper.SaveValue(name, value);
    }

    private IPersistentPairStorage decideStorage(string name)
    {
        // A case-insensitive substring test: "ActivationKey" goes to user storage, while
        // "LicenseKey" goes to global storage.
        return name.ContainsNoCase("activation")
            ? UserPersistentStorage
            : (IPersistentPairStorage)GlobalPersistentStorage;
    }

    /// <summary>
    /// Caches app config values on first access, allowing them to be
    /// retrieved by a <link>PersistentStorageBase</link> later by name.
    /// </summary>
    private readonly Dictionary<string, AppCacheInfo> _appSettingsCache = new();

    /// <summary>
    /// Callback used by the <link>PersistentStorageBase</link> implementations.
    /// </summary>
    /// <param name="key">Name of the requested value</param>
    /// <param name="value">The requested value</param>
    /// <returns>True, if the requested value was retrieved successfully</returns>
    private bool externalValueRetriever(string key, out object value)
    {
        // Command-line settings win over app.config. The is true check treats a null controller as
        // "not found".
        if (_commandLineClientSettingsController?.GetValue(key, out var s) is true)
        {
            value = s;
            return true;
        }

        // The same variable s receives the app.config value when the command line had none.
        if (appConfigRetrieve(key, out s))
        {
            value = s;
            return true;
        }

        // Neither source knows the key, so the storage falls back to its own handling.
        value = null;
        return false;
    }

    private bool appConfigRetrieve(string key, out string value)
    {
        if (key == null)
        {
            value = null;
            return false;
        }

        // Cached entries answer both hits and misses without reading the configuration again.
        if (_appSettingsCache.TryGetValue(key, out var ci))
        {
            value = ci.Value;
            return ci.Has;
        }

        ci = new();
        var allKeys = ConfigurationManager.AppSettings.AllKeys;
        // Keys are matched case-insensitively. The key's own spelling is then used for the
        // indexer, so "foo" finds a setting stored as "Foo".
        if (allKeys.Any(k => k.EqualsNoCase(key)))
        {
            var originalKey = allKeys.FirstOrDefault(lk => lk.EqualsNoCase(key));
            // An empty original key is treated as missing, even though a match was found.
            if (string.IsNullOrEmpty(originalKey))
            {
                ci.Value = null;
                ci.Has = false;
            }
            else
            {
                ci.Value = ConfigurationManager.AppSettings[originalKey];
                ci.Has = true;
            }
        }
        else
        {
            ci.Value = null;
            ci.Has = false;
        }

        try
        {
            _appSettingsCache[key] = ci; // Reference is still the same for next access, so this might be optional.
        }
        catch (NullReferenceException)
        {
            // ignore
        }

        // Returns the entry just built, so the first lookup and later cached lookups give the same
        // answer.
        value = ci.Value;
        return ci.Has;
    }

    FetchedVersionNotice IFreewareVersionNoticeFetcher.Fetch()
    {
        // result stays null unless the guarded call succeeds, and a null result makes this method
        // return null.
        MiscFreewareVersionNotifyResponseApiModel result = null;
        // The REST manager uses the same web proxy as the other web service calls.
        MiscRestApiManager manager = new(
            new()
            {
                Proxy = WebServiceManager.Current.WebProxy
            });

        // The second delegate runs when the call fails and clears result. The third delegate does
        // nothing.
        WebServiceManager.GuardWebServiceCall(
            () => {
                result = manager.GetFreewareVersionNotifySync(new MiscFreewareVersionNotifyRequestApiModel());
            },
            _ => {
                result = null;
            },
            () => { });

        if (result != null)
        {
            // Copies the API model into the notice type. Missing anchor text or link lists stay
            // null rather than becoming empty arrays.
            return new FetchedVersionNotice()
            {
                AnchorTemplate = result.AnchorTemplate,
                AnchorTexts = result
                              .AnchorTexts?
                              .Select(m => new AnchorText()
                              {
                                  Text = m.Text,
                                  NoFollow = m.NoFollow,
                                  Count = m.Count
                              })
                              .ToArray(),
                LinkDestinations = result
                                   .LinkDestinations?
                                   .Select(m => new LinkDestination() { Url = m.Url, Count = m.Count })
                                   .ToArray()
            };
        }

        return null;
    }


    #region Exit

    /// <summary>
    /// <inheritdoc />
    /// </summary>
    public void NotifyWantTerminate()
    {
        // Unlike TerminateMe, this does not exit. It marks the host as exiting and sets the flag,
        // so the next CheckTerminate call throws.
        NotifyIsExiting();
        ForcedApplicationExit = true;
    }

    #endregion //Exit

    #region Logging and Logging helper

    /// <summary>
    /// Writes the message and exception to the console, to trace and to the log, so at least one
    /// channel still records them if file logging is not working.
    /// </summary>
    private static void doLog(Exception exception, string msg)
    {
        Console.WriteLine(msg);
        Console.WriteLine(exception.Message);
        Console.WriteLine(exception);
        Trace.TraceError(msg);
        Trace.TraceError(exception.Message);
        Trace.TraceError(exception.ToString());
        LogAndTraceHelper.LogError(msg);
        LogAndTraceHelper.LogError(exception.Message);
        LogAndTraceHelper.LogError(exception);
    }

    /// <summary>
    /// Same as the overload above but without a separate message text.
    /// </summary>
    private static void doLog(Exception exception)
    {
        Console.WriteLine(exception.Message);
        Console.WriteLine(exception);
        Trace.TraceError(exception.Message);
        Trace.TraceError(exception.ToString());
        LogAndTraceHelper.LogError(exception.Message);
        LogAndTraceHelper.LogError(exception);
    }

    private static void doLog(string msg)
    {
        // Critical! first order!
        Console.WriteLine(msg);
        // Trace comes after the console and before LogAndTraceHelper, so the message has already
        // reached two channels before the log call runs.
        Trace.TraceInformation(msg);
        LogAndTraceHelper.LogInfo(msg); // <-- reentrant when catch things happen!
    }

    #endregion
}
