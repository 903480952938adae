/*
 * Hosts the taskbar buddy process. Main sets up logging, stores the single host in Current and
 * runs process. process installs exception handlers and initializes the base host. It then exits
 * early when another process of the same name is running or when the setting disables the buddy;
 * otherwise it runs the main form until that form closes. The host also acts as the environment
 * for many runtime interfaces, answering caching, persistence, preview web server, backup and
 * licensing calls from lazily created members and the persistent storages. Message boxes are
 * answered without UI by their default button, and termination requests go through flags or a
 * per-process terminate file and end in TerminateMe via TerminateAppException.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common.InMemoryCaching;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using NorvoFen.Data.Caching;
using NorvoFen.LicensingV16;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App.CommandLineClientSettings;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.RuntimeTaskBarBuddy.Logging;
using NorvoFen.TaskBarBuddy.App;
using NorvoFen.TaskBarBuddy.Base;
using NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn;
using NorvoFen.TaskBarBuddy.Main;
using NorvoFen.TaskBarBuddy.PreviewingWebServer;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.ApacheWebServer;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;
using NorvoFen.TaskBarBuddy.WebAccess;
using ZetaShortPaths;

#endregion

namespace NorvoFen.TaskBarBuddy.AppHost;

/// <summary>
/// One object implements every environment interface listed, so runtime components that ask for an
/// environment receive this host; Main stores it in Current.
/// </summary>
public sealed class TaskBarBuddyHost : RuntimeAppBaseHost, IMessageBoxProvider, IGuiServices, ILogTarget,
                                       IExceptionHandler, ICachingEnvironment, IPersistanceEnvironment,
                                       IWebEnvironment, IPreviewOutputWebServerEnvironment, ILicensingAppHostConnector,
                                       NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.IBackupEnvironment,
                                       IFreewareVersionNoticeFetcher
{
    /// <summary>
    /// Assigned once in Main before process runs, so interface code such as the backup
    /// FolderStorageManager getter can reach the host; null until then.
    /// </summary>
    public static TaskBarBuddyHost Current { get; private set; }

    /// <summary>
    /// Created in InitializeInstance; externalValueRetriever reads it first, and its
    /// null-conditional use there covers lookups made before it exists.
    /// </summary>
    private CommandLineClientSettingsController _commandLineClientSettingsController;

    #region Property PreviewWebServer

    private PreviewWebServer _previewWebServer;

    /// <summary>
    /// Created on first access; ExitInstance and TerminateMe call Uninitialize through this
    /// property, which creates an instance if none was used before.
    /// </summary>
    public PreviewWebServer PreviewWebServer =>
        _previewWebServer ??= new PreviewWebServer("Primär");

    #endregion

    #region Property ApacheWebServer

    private ApacheWebServerProcessController _apacheWebServer;

    /// <summary>
    /// Same lazy creation as the preview server, and likewise created on shutdown if it was never
    /// used.
    /// </summary>
    public ApacheWebServerProcessController ApacheWebServer =>
        _apacheWebServer ??= new ApacheWebServerProcessController();

    #endregion

    #region Property PageUrlLookup

    private PageUrlLookupController _pageUrlLookup;

    /// <summary>
    /// Lazily created and bound to the shared ThreadPoolManager instance.
    /// </summary>
    public PageUrlLookupController PageUrlLookup =>
        _pageUrlLookup ??= new PageUrlLookupController(ThreadPoolManager.Instance);

    #endregion

    protected override void InitializeThreadPool()
    {
        // The environment is set before Start, so work started by the pool can reach this host;
        // ExitInstance clears it again with null.
        ThreadPoolManager.Instance.SetEnvironment(this);
        ThreadPoolManager.Instance.Start();
    }

    #region Implementation of ICachingEnvironment

    private DataCacheManager _sqlCacheManager;

    DataCacheManager ICachingEnvironment.SqlCacheManager
    {
        get
        {
            // Created and initialized with a default configuration on first access;
            // InitializeInstance triggers this and then starts scavenging.
            if (_sqlCacheManager == null)
            {
                _sqlCacheManager = new DataCacheManager();
                _sqlCacheManager.Initialize(new DataCacheManagerConfiguration());
            }

            return _sqlCacheManager;
        }
    }

    private MemCacheManager _memCacheManager;

    /// <summary>
    /// Same lazy pattern as the SQL cache manager, but nothing here starts scavenging for it.
    /// </summary>
    MemCacheManager ICachingEnvironment.MemCacheManager
    {
        get
        {
            if (_memCacheManager == null)
            {
                _memCacheManager = new MemCacheManager();
                _memCacheManager.Initialize(new MemCacheManagerConfiguration());
            }

            return _memCacheManager;
        }
    }

    #endregion

    #region Implementation of IGuiServices

    #region Implementation of IExceptionHandler

    /// <summary>
    /// Exceptions reported through the GUI services are only logged; no dialog is shown.
    /// </summary>
    void IExceptionHandler.ShowException(Exception exception)
    {
        LogCentral.SafeLogError(exception);
    }

    IExceptionHandler IGuiServices.ExceptionHandler => this;

    /// <summary>
    /// Empty: nothing is checked or stopped here.
    /// </summary>
    void IGuiServices.CheckAsyncStopProcessing()
    {
    }

    #endregion

    #endregion

    #region Implementation of ILogTarget

    public void Log(string text)
    {
        LogCentral.SafeLogInfo(text);
    }

    public void LogWarning(string text)
    {
        LogCentral.SafeLogWarn(text);
    }

    public void LogError(string text)
    {
        LogCentral.SafeLogError(text);
    }

    void ILogTarget.Log(LogLevel level, string text)
    {
        // The level argument is ignored; every message goes out at info level.
        LogCentral.SafeLogInfo(text);
    }

    void ILogTarget.LogError(LogLevel level, string text)
    {
        // The level argument is ignored; the text is logged as an error.
        LogCentral.SafeLogError(text);
    }

    void ILogTarget.LogWarning(LogLevel level, string text)
    {
        // The level argument is ignored; the text is logged as a warning.
        LogCentral.SafeLogWarn(text);
    }

    void ILogTarget.WriteLogToFile()
    {
    }

    string ILogTarget.GetPrevLogMessage(LogLevel level)
    {
        // Callers get no previous message for any level.
        return null;
    }

    bool ILogTarget.AutoBreak
    {
        // Assigned values are discarded.
        set { }
    }

    #endregion

    #region Implementation of IMessageBoxProvider

    public DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
                                       MessageBoxIcon icon)
    {
        // No dialog is shown: the result is what pressing the first button would return, e.g.
        // YesNo gives Yes.
        return CalculateMessageBoxDialogResult(buttons, MessageBoxDefaultButton.Button1);
    }

    public DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
                                       MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
        // Returns the result of the given default button without showing a dialog;
        // CalculateMessageBoxDialogResult holds the mapping.
        return CalculateMessageBoxDialogResult(buttons, defaultButton);
    }

    #endregion

    #region Application entry point

    [STAThread]
    private static int Main()
    {
        // Registered before the first doLog call so LogCentral resolves its configuration from the
        // task bar buddy path; the search ends there even if the file is missing, and no console
        // fallback logger is requested.
        LogCentral.FindConfigurationFilePath += _ =>
                                                {
                                                    LogCentralFindConfigurationFilePathResult res =
                                                        new LogCentralFindConfigurationFilePathResult
                                                        {
                                                            LogFileConfigurationPath = LogConfigurationFilePath.FullName,
                                                            FinishSearchingEvenIfConfigurationFileDoesNotExists =
                                                                true,
                                                            WantFallbackConsoleLogger = false
                                                        };
                                                    return res;
                                                };

        doLog("NorvoFen Task Bar Buddy application started.");

        try
        {
            ForceLoad fl = new();
            // Current is assigned before process runs because code reached during startup reads
            // the host through it.
            Current = new TaskBarBuddyHost();
            // The return value of process becomes the process exit code; an exception escaping it
            // yields -1 instead.
            return Current.process();
        }
        catch (Exception x)
        {
            doLog(x, "Stopped NorvoFen Task Bar Buddy because of exception.");
            return -1;
        }
        finally
        {
            // Runs on both the normal and the exception path.
            doLog("NorvoFen Task Bar Buddy end.");
        }
    }

    private static FileInfo LogConfigurationFilePath => TbbLoggingHelper.LogConfigurationFilePath;

    /// <summary>
    /// Startet den Aufruf einer URL oder eines FileUrl.<br />
    /// Verwendet ShellExecute.<br />
    /// Kann nur starten, nicht aber auf Beendigung der Programme warten, und hat keinen Rückgabewert.
    /// </summary>
    /// <param name="url">URL or file URL to be called.</param>
    public override void ShellExecute(string url)
    {
        // Macros are expanded first; UseShellExecute lets the shell open URLs and documents with
        // their associated program, and the started process is not awaited.
        url = HighLevelExpandParameters(url);
        Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
    }

    /// <summary>
    /// Expands parameters for a URL or an arbitrary string. This method just calls the single parameter expansion
    /// function, without any additional data.
    /// </summary>
    /// <param name="url">URL or arbitrary string for expansion.</param>
    /// <returns>Expanded URL or arbitrary string.</returns>
    public override string HighLevelExpandParameters(string url)
    {
        return ExpandCommonUrlParameters(url);
    }

    protected override void InitializeLicensing()
    {
        // The host is handed to the license manager as its connector before the stored license is
        // restored; the connector methods below route license values to the persistent storages.
        LicenseManager.Instance.Initialize(this);
        LicenseManager.Instance.RestoreLicenseFromPersistentStorage();
    }

    protected override void InitializeInstance()
    {
        // Base initialization runs first; the persistent storages may still be null afterward,
        // hence the checks below.
        base.InitializeInstance();
        IsNonblockingGui = true;

        // Created before the retrievers are attached, so externalValueRetriever can read
        // command-line values from its first call.
        _commandLineClientSettingsController = new CommandLineClientSettingsController();
        if (GlobalPersistentStorage != null)
        {
            GlobalPersistentStorage.ExternalValueRetriever = externalValueRetriever;
        }

        if (UserPersistentStorage != null)
        {
            UserPersistentStorage.ExternalValueRetriever = externalValueRetriever;
        }

        // An empty handler is attached; it does nothing with the sender or arguments.
        LayoutConfigurationItem.ResolveEditorType += (_, _) => { };

        ((ICachingEnvironment)this).SqlCacheManager?.StartScavenge();
    }

    protected override void ExitInstance()
    {
        // The thread pool's environment is cleared before the servers shut down and before base
        // cleanup.
        ThreadPoolManager.Instance.SetEnvironment(null);
        // Accessing the properties creates a server if none existed, so Uninitialize always has an
        // instance to act on.
        PreviewWebServer.Uninitialize("Anwendung wird beendet.");
        ApacheWebServer.Uninitialize("Anwendung wird beendet.");
        base.ExitInstance();
    }

    private void TerminateMe()
    {
        LogCentral.SafeLogInfo("Terminating now.");
        // Set before shutdown so CheckTerminate throws on any further check.
        ForcedApplicationExit = true;
        PreviewWebServer.Uninitialize("Anwendung wird terminiert.");
        ApacheWebServer.Uninitialize("Anwendung wird terminiert.");
        // Environment.Exit ends the process at once with this fixed code; the normal return path
        // through process and Main is skipped.
        Environment.Exit(-1246);
    }

    #endregion

    public void CheckProjectPaused(WebProject project)
    {
        // A null project or folder yields a null path that is passed on unchanged.
        CheckProjectPaused(project?.BaseFolderPath?.FullName);
    }

    public void CheckProjectPaused(string projectFolderPath)
    {
        TbbWebProjectHelper.CheckThrowProjectMonitoringPaused(projectFolderPath);
    }

    public void CheckTerminate()
    {
        // Set by TerminateMe or NotifyWantTerminate; the thrown TerminateAppException is turned
        // into TerminateMe by doHandleException.
        if (ForcedApplicationExit)
        {
            ThrowTerminateMe();
        }

        Process p = Process.GetCurrentProcess();
        // The terminate file is derived from the entry assembly location by ChangeExtension with
        // the suffix .<process id>.terminate, e.g. .4242.terminate for process 4242, so each
        // running process watches its own file.
        FileInfo terminateFileInfo =
            new FileInfo(Assembly.GetEntryAssembly()?.Location).ChangeExtension($".{p.Id}.terminate");
        if ((terminateFileInfo is { Exists: true }))
        {
            LogCentral.SafeLogInfo(
                $"Program wants to be terminated because of terminate-file „{terminateFileInfo}“. Exiting now.");
            // Deleted before throwing so the same file does not trigger again.
            terminateFileInfo.SafeDelete();
            ThrowTerminateMe();
        }
    }

    private void ThrowTerminateMe()
    {
        throw new TerminateAppException();
    }

    #region Implementation of IGlobalFolderEnvironment

    private WebProjectContext NewWebProjectContext()
    {
        // Every environment role is filled by this host; the locator is a fresh instance bound to
        // the current Project.
        return new WebProjectContext
        {
            CachingEnvironment = this,
            GlobalFolderEnvironment = this,
            PersistanceEnvironment = this,
            PreviewOutputWebServerEnvironment = this,
            WebEnvironment = this,
            LayoutAndVariantLocator = LayoutAndVariantLocator,
            WebFontsProvider = WebFontsGuiController.Instance
        };
    }

    #endregion

    public WebProject NewWebProject(ReadOnlyMode mode = ReadOnlyMode.ReadWrite)
    {
        WebProject newWebProject = new WebProject(NewWebProjectContext(), mode);
        // The locator was built for the previous Project, so it is rebound to the new project
        // before the project is returned; Project itself is not changed here.
        newWebProject.Context.LayoutAndVariantLocator.Project = newWebProject;
        return newWebProject;
    }

    /// <summary>
    /// LayoutAndVariantLocator reads this on every access.
    /// </summary>
    public WebProject Project { get; set; }

    #region Implementation of IWebProjectEnvironment

    /// <summary>
    /// Returns a new locator on every access, bound to Project at that moment.
    /// </summary>
    internal RuntimeBusinessLogic.Layouts.Templates.Locator.LayoutAndVariantLocatorBase LayoutAndVariantLocator =>
        new RuntimeBusinessLogic.Layouts.Templates.Locator.DefaultLayoutAndVariantLocator(Project);

    #endregion

    #region Implementation of ICommonUrlParameterExpander

    /// <summary>
    /// Expands parameters for a URL or an arbitrary string. Only expands parameters that are valid 
    /// on application level, not on any other (page-dependent level).<br />
    /// Supported is the generic file path expansion by LogCentral.ExpandFilePathMacros.
    /// </summary>
    /// <param name="url">URL or arbitrary string for expansion.</param>
    /// <returns>Expanded URL or arbitrary string.</returns>
    public override string ExpandCommonUrlParameters(string url)
    {
        // Only LogCentral's file path macros are expanded; page-level parameters are left as they
        // are.
        url = LogCentral.ExpandFilePathMacros(url);
        return url;
    }

    #endregion

    #region Implementation of IPersistentFolderPath

    public override DirectoryInfo GetAlternativeFolderPath(FolderStorageKind kind)
    {
        // Returns null for every kind.
        return null;
    }

    #endregion

    public override void NotifyAboutException(Exception x)
    {
        // Routed through the same handler as unhandled exceptions.
        doHandleException(x);
    }

    private int process()
    {
        // Handlers are installed before any initialization so failures during startup reach
        // doHandleException; CatchException routes UI-thread exceptions to the ThreadException
        // handler.
        Application.ThreadException += applicationThreadException;
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        AppDomain.CurrentDomain.UnhandledException += currentDomainUnhandledException;

        try
        {
            InitializeInstance();

            // Names the calling thread, which later runs the message loop.
            Thread.CurrentThread.Name = $"{RuntimeBaseConfiguration.ApplicationTitle} scheduler thread";

            // The check runs after InitializeInstance, so a second instance still initializes
            // before it returns with -3.
            if (checkIsAlreadyRunning())
            {
                LogCentral.SafeLogInfo("Taskbar Buddy is already running, not starting another instance, exiting now.");
                Trace.TraceInformation("Taskbar Buddy is already running, not starting another instance, exiting now.");
                MyExitCode = -3;
            }
            else
            {
                // The exit code stays unset here and becomes 0 when the main form's loop ends
                // normally.
                if ((TbbGlobalHelper.UseTbb))
                {
                    LogCentral.SafeLogInfo("Taskbar Buddy is enabled by settings, starting now.");
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    FormBase.IsDesignMode = false;
                    DisplayHelper.EnableDpiAwareness();
                    // Blocks until the main form closes.
                    Application.Run(new MainForm());
                }
                else
                {
                    LogCentral.SafeLogInfo("Taskbar Buddy is disabled by settings, not starting further.");
                    Trace.TraceInformation("Taskbar Buddy is disabled by settings, not starting further.");
                    MyExitCode = -2;
                }
            }

            // Runs only on the non-exception path; an exception thrown inside the try skips it.
            ExitInstance();
        }
        catch (Exception x)
        {
            // ??= keeps a code set earlier, such as -3, -2 or 1 from the domain handler; only an
            // unset code becomes 1.
            MyExitCode ??= ExceptionExitCode;
            Trace.TraceInformation("Exception '" + x.Message + "'. Exiting now.");
            doHandleException(x);
        }

        // Unset means success, so 0 is returned.
        int eco = MyExitCode ?? 0;
        Trace.TraceInformation("Exiting with exit code '" + eco + "'.");
        return eco;
    }

    private const int SuccessExitCode = 0;
    private const int ExceptionExitCode = 1;
    /// <summary>
    /// Static and nullable so the AppDomain handler can record a failure that process then keeps.
    /// </summary>
    private static int? MyExitCode;

    private static bool checkIsAlreadyRunning()
    {
        Process proc = Process.GetCurrentProcess();
        // True when any other process has the same process name, compared with EqualsNoCase; the
        // current process is excluded by its id.
        return Process.GetProcesses().Where(p => p.ProcessName.EqualsNoCase(proc.ProcessName))
                      .Any(p => (p.Id != proc.Id));
    }


    private void doHandleException(Exception e)
    {
        // Termination requests end the process immediately via TerminateMe and are not logged as
        // errors.
        if (e is TerminateAppException)
        {
            TerminateMe();
            return;
        }

        // Cancellations are dropped silently, before logging.
        if (e is OperationCanceledException)
        {
            return;
        }

        // Everything else is logged as an error first, so licensing and concurrency exceptions
        // below are logged once as error and again at info or warning level.
        LogCentral.SafeLogError(e);

        // While exiting, nothing beyond the log entry happens.
        if (IsExiting)
        {
            return;
        }

        if (e is LicensingException)
        {
            LogCentral.SafeLogInfo(e, "Ignoring licensing exception.");
            return;
        }

        if (e is DBConcurrencyException)
        {
            LogCentral.SafeLogWarn(e, "DBConcurrencyException occurred.");
            return;
        }

        // Reached for every remaining exception; e?.Message tolerates the null the domain handler
        // passes when the exception object is not an Exception.
        Console.WriteLine(@"Exception occurred:");
        Console.WriteLine(e?.Message);
    }

    public static Control GetIntelligentActiveForm()
    {
        // Falls back to the main form when no form of the application is active.
        return Form.ActiveForm ?? MainForm.Instance;
    }

    private void currentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // Recorded before handling, so process keeps 1 through its ??=.
        MyExitCode = ExceptionExitCode;
        doHandleException(e.ExceptionObject as Exception);
    }

    private void applicationThreadException(object sender, ThreadExceptionEventArgs e)
    {
        doHandleException(e.Exception);
    }

    /// <summary>
    /// Maps buttons and default button to the result a user pressing that default would get; e.g.
    /// YesNoCancel with Button2 gives No, and an undefined default button gives Abort or the
    /// cancelling choice.
    /// </summary>
    private static DialogResult CalculateMessageBoxDialogResult(MessageBoxButtons buttons,
                                                                MessageBoxDefaultButton defaultButton)
    {
        DialogResult mbres;
        switch (buttons)
        {
        case MessageBoxButtons.AbortRetryIgnore:
            // An undefined default button falls back to Abort, the first choice.
            mbres = defaultButton switch
                    {
                        MessageBoxDefaultButton.Button1 => DialogResult.Abort,
                        MessageBoxDefaultButton.Button2 => DialogResult.Retry,
                        MessageBoxDefaultButton.Button3 => DialogResult.Ignore,
                        _                               => DialogResult.Abort
                    };
            break;
        case MessageBoxButtons.OK:
            mbres = DialogResult.OK;
            break;
        case MessageBoxButtons.OKCancel:
            // Button3 and any other value give Cancel.
            mbres = defaultButton switch
                    {
                        MessageBoxDefaultButton.Button1 => DialogResult.OK,
                        MessageBoxDefaultButton.Button2 => DialogResult.Cancel,
                        MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
                        _                               => DialogResult.Cancel
                    };
            break;
        case MessageBoxButtons.RetryCancel:
            mbres = defaultButton switch
                    {
                        MessageBoxDefaultButton.Button1 => DialogResult.Retry,
                        MessageBoxDefaultButton.Button2 => DialogResult.Cancel,
                        MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
                        _                               => DialogResult.Cancel
                    };
            break;
        case MessageBoxButtons.YesNo:
            mbres = defaultButton switch
                    {
                        MessageBoxDefaultButton.Button1 => DialogResult.Yes,
                        MessageBoxDefaultButton.Button2 => DialogResult.No,
                        MessageBoxDefaultButton.Button3 => DialogResult.No,
                        _                               => DialogResult.No
                    };
            break;
        case MessageBoxButtons.YesNoCancel:
            mbres = defaultButton switch
                    {
                        MessageBoxDefaultButton.Button1 => DialogResult.Yes,
                        MessageBoxDefaultButton.Button2 => DialogResult.No,
                        MessageBoxDefaultButton.Button3 => DialogResult.Cancel,
                        _                               => DialogResult.Cancel
                    };
            break;
        // Any button set not listed above yields OK.
        default:
            mbres = DialogResult.OK;
            break;
        }

        return mbres;
    }

    #region Implementation of IPreviewOutputWebServerEnvironment

    /// <summary>
    /// Each preview URL is forwarded from the matching server: the built-in preview server for the
    /// first entries, the Apache process controller for the Apache ones.
    /// </summary>
    string IPreviewOutputWebServerEnvironment.InternalPreviewBaseFullAbsoluteUrl =>
        PreviewWebServer.InternalPreviewBaseFullAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.ExternalPreviewBaseFullAbsoluteUrl =>
        PreviewWebServer.ExternalPreviewBaseFullAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.ExternalPreviewBaseFullRootAbsoluteUrl =>
        PreviewWebServer.ExternalPreviewBaseFullRootAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.ApacheInternalPreviewBaseFullAbsoluteUrl =>
        ApacheWebServer.InternalPreviewBaseFullAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.ApacheExternalPreviewBaseFullAbsoluteUrl =>
        ApacheWebServer.ExternalPreviewBaseFullAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.PreviewWebServerGetFileUrl => PreviewWebServer.GetFileUrl;

    /// <summary>
    /// Read from a static member of PreviewWebServer, not from the instance.
    /// </summary>
    string IPreviewOutputWebServerEnvironment.PreviewWebServerInlineEditingBaseUrl =>
        TaskBarBuddy.PreviewingWebServer.PreviewWebServer.InlineEditingBaseUrl;

    #endregion

    #region Implementation of IBackupEnvironment

    bool NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.IBackupEnvironment.ReloadWebProjectOnFolderPathChange
    {
        // Always reports false, and assignments are discarded.
        get => false;
        set { }
    }

    FolderStorageManager
        NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.IBackupEnvironment.FolderStorageManager
    {
        get
        {
            // Read through Current rather than this; null while Current is unset.
            return ((IGlobalFolderEnvironment)Current)?.FolderStorageManager;
        }
    }

    #endregion

    #region Implementation of IPersistanceEnvironment

    /// <summary>
    /// A new SystemCache wrapping this host is created on every access.
    /// </summary>
    ISystemCache IPersistanceEnvironment.SystemCache => new SystemCache(this);

    #endregion

    #region Implementation of ILicensingAppHostConnector

    int ILicensingAppHostConnector.GetCurrentFeatureValue(FeatureTypes featureType)
    {
        // Reports int.MaxValue for every feature type.
        return int.MaxValue;
    }

    object ILicensingAppHostConnector.RestoreLicenseValue(string name)
    {
        // The storage is chosen by decideStorage from the value's name; a missing value restores
        // as the null default passed here.
        IPersistentPairStorage ps = decideStorage(name);
        object val = PersistanceHelper.RestoreValue(ps, name, null);
        return val;
    }

    void ILicensingAppHostConnector.StoreLicenseValue(string name, object value)
    {
        IPersistentPairStorage ps = decideStorage(name);
        PersistanceHelper.SaveValue(ps, name, value);
    }

    void ILicensingAppHostConnector.TerminateApplicationImmediately()
    {
        TerminateMe();
    }

    string ILicensingAppHostConnector.GetSettingValue(string name)
    {
        // Settings use the PersistanceHelper overloads that take no storage, not decideStorage; a
        // stored value that is not a string comes back as null.
        return PersistanceHelper.RestoreValue(name) as string;
    }

    void ILicensingAppHostConnector.SetSettingValue(string name, string value)
    {
        PersistanceHelper.SaveValue(name, value);
    }

    private IPersistentPairStorage decideStorage(string name)
    {
        // Names containing activation in any case, e.g. ProductActivationKey, go to the per-user
        // storage; all others, e.g. LicenseKey, go to the global storage.
        if (name.ContainsNoCase("activation"))
        {
            return UserPersistentStorage;
        }

        return GlobalPersistentStorage;
    }

    #endregion

    /// <summary>
    /// Caches app.config lookups by the exact key string, misses included, so a key normally
    /// reaches ConfigurationManager only once.
    /// </summary>
    private readonly Dictionary<string, AppCacheInfo> _appSettingsCache = new();

    /// <summary>
    /// Installed on both persistent storages: command-line client settings take precedence, then
    /// app.config appSettings; returns false with null when neither has the key.
    /// </summary>
    private bool externalValueRetriever(string key, out object value)
    {
        string strValue = null;
        bool hasValue = _commandLineClientSettingsController?.GetValue(key, out strValue) ?? false;
        if (hasValue)
        {
            value = strValue;
            return true;
        }

        if (appConfigRetrieve(key, out strValue))
        {
            value = strValue;
            return true;
        }

        value = null;
        return false;
    }

    private bool appConfigRetrieve(string key, out string value)
    {
        // A null key is answered without touching the cache, whose dictionary would reject a null
        // key.
        if (key == null)
        {
            value = null;
            return false;
        }

        AppCacheInfo ci;
        // Cached entries answer both hits and misses; the dictionary compares keys exactly, so Foo
        // and foo are cached separately though both resolve to the same setting.
        if (_appSettingsCache.TryGetValue(key, out ci))
        {
            value = ci.Value;
            return ci.Has;
        }

        ci = new AppCacheInfo();
        // Setting names are matched case-insensitively; the value of the first matching name is
        // used.
        string[] appSettingKeys = ConfigurationManager.AppSettings.AllKeys;
        if (appSettingKeys.Any(k => k.EqualsNoCase(key)))
        {
            string relevantKey = appSettingKeys.FirstOrDefault(lk => lk.EqualsNoCase(key));
            if (string.IsNullOrEmpty(relevantKey))
            {
                ci.Value = null;
                ci.Has = false;
            }
            else
            {
                ci.Value = ConfigurationManager.AppSettings[relevantKey];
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
            _appSettingsCache[key] = ci;
        }
        catch (NullReferenceException)
        {
            // Absichtlich nicht behandelt ... cache funktioniert danach eben nicht.
        }

        value = ci.Value;
        return ci.Has;
    }

    #region Implementation of IFreewareVersionNoticeFetcher

    FetchedVersionNotice IFreewareVersionNoticeFetcher.Fetch()
    {
        // Stays null when the call fails, because the error delegate resets it.
        ServiceReferenceMiscHelper.FreewareVersionNotifyResult result = null;

        ServiceReferenceMiscHelper.MiscHelperClient ws = WebServiceManager.Current.MiscHelperWS;
        // Runs the call with an empty request object; errors are passed to the second delegate,
        // which ignores them.
        WebServiceManager.GuardWebServiceCall(() =>
                                              {
                                                  result = ws.GetFreewareVersionNotify(
                                                      new ServiceReferenceMiscHelper.FreewareVersionNotifyInformation
                                                      {
                                                      });
                                              },
                                              ex =>
                                              {
                                                  // Nothing to do about this. Version notify is no critical.
                                                  result = null;
                                              },
                                              () =>
                                              {
                                                  // Nothing specific to do.
                                              });

        if (result != null)
        {
            // Copies the service result into runtime types; a null list from the service stays
            // null rather than becoming empty.
            FetchedVersionNotice res = new FetchedVersionNotice
            {
                AnchorTemplate = result.AnchorTemplate,
                AnchorTexts = result.AnchorTexts
                                    ?.Select(m => new AnchorText
                                    {
                                        Text = m.Text,
                                        NoFollow = m.NoFollow,
                                        Count = m.Count
                                    }).ToArray(),
                LinkDestinations = result.LinkDestinations
                                         ?.Select(m => new LinkDestination
                                         {
                                             Url = m.Url,
                                             Count = m.Count
                                         }).ToArray()
            };
            return res;
        }

        // Null means no notice: the call failed or returned nothing.
        return null;
    }

    #endregion

    public void NotifyWantTerminate()
    {
        // Only flags are set; the exit happens when the next CheckTerminate throws and
        // doHandleException calls TerminateMe, and IsExiting already stops doHandleException after
        // logging.
        IsExiting = true;
        ForcedApplicationExit = true;
    }

    /// <summary>
    /// Writes the message and the exception to the console, the trace listeners and LogCentral;
    /// usable from static Main before and after the host exists.
    /// </summary>
    private static void doLog(Exception exception, string msg)
    {
        Console.WriteLine(msg);
        Console.WriteLine(exception.Message);
        Console.WriteLine((object)exception);

        Trace.TraceError(msg);
        Trace.TraceError(exception.Message);
        Trace.TraceError(exception.ToString());

        LogCentral.SafeLogError(msg);
        LogCentral.SafeLogError(exception.Message);
        LogCentral.SafeLogError(exception);
    }

    private static void doLog(Exception exception)
    {
        Console.WriteLine(exception.Message);
        Console.WriteLine((object)exception);

        Trace.TraceError(exception.Message);
        Trace.TraceError(exception.ToString());

        LogCentral.SafeLogError(exception.Message);
        LogCentral.SafeLogError(exception);
    }

    private static void doLog(string msg)
    {
        Console.WriteLine(msg);
        Trace.TraceInformation(msg);
        LogCentral.SafeLogInfo(msg);
    }

    /// <summary>
    /// Cached app.config lookup result; Has separates a found key from a missing one.
    /// </summary>
    private sealed class AppCacheInfo
    {
        public string Value { get; set; }
        public bool Has { get; set; }
    }
}
