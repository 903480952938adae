using System.Globalization;
using System.Text;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeApp.AppHost
{
    /// <summary>
    /// The application host that each program starts on (the main program, the taskbar buddy, the
    /// scheduler). A program calls <see cref="InitializeInstance"/> when it starts and
    /// <see cref="ExitInstance"/> when it ends; its host overrides both (calling the base) and
    /// fills in the steps that only it knows: the thread pool, the licensing, the folders, the
    /// expansion of URLs and the handling of errors.
    /// </summary>
    public abstract partial class RuntimeAppBaseHost : IFolderStorageEnvironment, IGlobalFolderEnvironment, IThreadPoolEnvironment, RuntimeBusinessLogic.Publishing.Testing.IPhpCheckEnvironment
    {
        /// <summary>
        /// The name of the file of the settings that a program keeps for the current user alone,
        /// below the user's application data folder.
        /// </summary>
        public const string UserSettingsFileName = @"user-settings.xml";

        private readonly CancellationTokenSource _exitingTokenSource = new CancellationTokenSource();
        private FolderStorageManager? _folderStorageManager;
        private CultureInfo? _culture;
        private CultureInfo? _uiCulture;

        /// <summary>
        /// The settings that all the programs share (the taskbar buddy reads the same file): in the
        /// settings folder of the global folders. Null before <see cref="InitializeInstance"/>.
        /// </summary>
        public PersistentXmlFilePairStorage? GlobalPersistentStorage { get; private set; }

        /// <summary>
        /// The settings of the current user (licence activations, recent projects, ...); also the
        /// program's default storage (<see cref="PersistanceHelper.Storage"/>). Null before
        /// <see cref="InitializeInstance"/>.
        /// </summary>
        public PersistentXmlFilePairStorage? UserPersistentStorage { get; private set; }

        /// <summary>
        /// Whether the file of the global settings existed before this start (false on the first
        /// start of the programs for this user).
        /// </summary>
        public bool GlobalSettingsFilePathExistsOnStartup { get; private set; }

        /// <summary>
        /// True once <see cref="InitializeInstance"/> has run through.
        /// </summary>
        public bool IsInitialized { get; private set; }

        /// <summary>
        /// When true, nobody sits in front of the program (scheduler, taskbar buddy, a command
        /// line that asks so): no dialog may wait for an answer.
        /// </summary>
        public bool IsNonblockingGui { get; set; }

        /// <summary>
        /// True once the program has begun to end (see <see cref="NotifyIsExiting"/>).
        /// </summary>
        public bool IsExiting => _exitingTokenSource.IsCancellationRequested;

        /// <summary>
        /// Cancelled when the program begins to end; work that runs in the background stops with it.
        /// </summary>
        public CancellationToken IsExitingToken => _exitingTokenSource.Token;

        /// <summary>
        /// Set when the program must end at once (a terminate request, a failed licence check);
        /// the host's checks then throw instead of going on.
        /// </summary>
        public bool ForcedApplicationExit { get; set; }

        /// <summary>
        /// Set by a program that ends in order to start again.
        /// </summary>
        public bool IsRestarting { get; set; }

        /// <summary>
        /// The language of the user interface as two letters, e.g. "de"; URLs to the backend carry it.
        /// </summary>
        public string UsedUILanguage2 => (_uiCulture ?? CultureInfo.CurrentUICulture).TwoLetterISOLanguageName;

        /// <summary>
        /// Raised for an error that reached the host (see <see cref="OnExceptionOccurred"/>).
        /// </summary>
        public FastSmartWeakEvent<EventHandler<ExceptionOccurredEventArgs>> ExceptionOccurred { get; } = new FastSmartWeakEvent<EventHandler<ExceptionOccurredEventArgs>>();

        /// <summary>
        /// The global folders; they ask only this host, so they are there before the host is
        /// initialized, too (a program looks for its log configuration first).
        /// </summary>
        FolderStorageManager IGlobalFolderEnvironment.FolderStorageManager =>
            _folderStorageManager ??= new FolderStorageManager(this);

        /// <summary>
        /// Starts the program's host, in this order: the global folders, the settings (global and
        /// per user; the per-user ones become the default storage), the thread pool, the licensing.
        /// A host that overrides this calls the base first, then adds its own steps.
        /// </summary>
        protected virtual void InitializeInstance()
        {
            LogAndTraceHelper.LogInfo($"Initializing application host „{GetType().Name}“.");

            _culture = CultureInfo.CurrentCulture;
            _uiCulture = CultureInfo.CurrentUICulture;

            var globalSettingsFolder = ((IGlobalFolderEnvironment)this).FolderStorageManager.MiscSettingsFolderPath;
            Directory.CreateDirectory(globalSettingsFolder.FullName);
            GlobalSettingsFilePathExistsOnStartup = File.Exists(Path.Combine(globalSettingsFolder.FullName, PersistentXmlFilePairStorage.FileNameInFolder));
            GlobalPersistentStorage = new PersistentXmlFilePairStorage { FilePath = globalSettingsFolder.FullName, AsyncStore = true };

            var userSettingsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), RuntimeBaseConfiguration.ApplicationTitle);
            Directory.CreateDirectory(userSettingsFolder);
            UserPersistentStorage = new PersistentXmlFilePairStorage { FilePath = Path.Combine(userSettingsFolder, UserSettingsFileName), AsyncStore = true };
            PersistanceHelper.Storage = UserPersistentStorage;

            InitializeThreadPool();
            InitializeLicensing();

            IsInitialized = true;
            LogAndTraceHelper.LogInfo($"Initialized application host „{GetType().Name}“.");
        }

        /// <summary>
        /// Ends the program's host: tells all that the program ends (<see cref="NotifyIsExiting"/>),
        /// ends the thread pool (work still queued is dropped) and writes out the settings. A host
        /// that overrides this first stops its own parts, then calls the base.
        /// </summary>
        protected virtual void ExitInstance()
        {
            NotifyIsExiting();

            ThreadPoolManager.Instance.Finish(WaitFinishedInfo.None);

            GlobalPersistentStorage?.Flush();
            UserPersistentStorage?.Flush();

            LogAndTraceHelper.LogInfo($"Exited application host „{GetType().Name}“{(IsRestarting ? " (restarting)" : string.Empty)}.");
        }

        /// <summary>
        /// Marks the program as ending and cancels <see cref="IsExitingToken"/>; a second call does
        /// nothing more.
        /// </summary>
        public void NotifyIsExiting()
        {
            if (IsExiting) return;

            LogAndTraceHelper.LogInfo("Application is exiting.");
            _exitingTokenSource.Cancel();
        }

        /// <summary>
        /// Hands an error to the handlers of <see cref="ExceptionOccurred"/>. Afterwards the routing
        /// result says whether there was none, whether they were called, or whether one of them
        /// dealt with the error.
        /// </summary>
        protected virtual void OnExceptionOccurred(ExceptionOccurredEventArgs e)
        {
            e.RoutingResult = ExceptionOccurredEventArgs.HandlerRoutingResult.Called;
            if (!ExceptionOccurred.Raise(this, e))
            {
                e.RoutingResult = ExceptionOccurredEventArgs.HandlerRoutingResult.NoHandlers;
            }
        }

        /// <summary>
        /// Gives the calling thread the cultures that the program started with (threads of the
        /// pool and of the browser control start with the system's).
        /// </summary>
        public void ApplyCulture()
        {
            if (_culture != null) Thread.CurrentThread.CurrentCulture = _culture;
            if (_uiCulture != null) Thread.CurrentThread.CurrentUICulture = _uiCulture;
        }

        /// <summary>
        /// The address on the backend that answers an online command (a help page, more
        /// information on a topic), in the language of the user interface.
        /// </summary>
        public static string GetOnlineCommandUrl(string command)
        {
            return BackendHelper.ExpandBackendUrlPlaceholder(@"{DispatchUrl}") +
                   @"?command=" + Uri.EscapeDataString(command ?? string.Empty) +
                   @"&lang=" + Uri.EscapeDataString(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
        }

        string RuntimeBusinessLogic.Publishing.Testing.IPhpCheckEnvironment.GetOnlineCommandUrl(string command) => GetOnlineCommandUrl(command);

        /// <summary>
        /// Opens the address of an online command, with the given parameters added to it.
        /// </summary>
        public void ExecuteOnlineCommand(string command, IDictionary<string, string>? parameters = null)
        {
            var url = new StringBuilder(GetOnlineCommandUrl(command));
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    url.Append('&').Append(Uri.EscapeDataString(parameter.Key)).Append('=').Append(Uri.EscapeDataString(parameter.Value ?? string.Empty));
                }
            }

            LogAndTraceHelper.LogInfo($"Executing online command „{command}“.");
            ShellExecute(url.ToString());
        }

        /// <summary>
        /// Starts the thread pool of the program (and hands it this host).
        /// </summary>
        protected abstract void InitializeThreadPool();

        /// <summary>
        /// Starts the licensing and restores the stored licence.
        /// </summary>
        protected abstract void InitializeLicensing();

        /// <summary>
        /// Opens a URL or a file with the program the system has for it.
        /// </summary>
        public abstract void ShellExecute(string url);

        /// <summary>
        /// Expands all the macros that the program knows in a URL, those of the loaded project too.
        /// </summary>
        public abstract string HighLevelExpandParameters(string url);

        /// <summary>
        /// Expands the macros that need no project in a URL or a path.
        /// </summary>
        public abstract string ExpandCommonUrlParameters(string url);

        /// <summary>
        /// Another place for one of the global folders; null keeps the default place.
        /// </summary>
        public abstract DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind);

        /// <summary>
        /// Handles an error that must not stop the work (logs it, shows it where someone can see it).
        /// </summary>
        public abstract void NotifyAboutException(Exception x);
    }
}
