/*
 * Base for protocol engines: each public operation checks its token, then passes the request to a
 * protocol-specific abstract Do method, and each has a blocking twin that waits on the async form
 * without a token. Browsing child folders switches the instance LoggingEnabled flag for the length
 * of the call, based on an app setting. Logging goes out two ways, through the Logging event and
 * through an internal sink; both carry LoggingUserState and both are muted while LoggingEnabled is
 * false. Sync, async and finalizer disposal all call CloseAsync with an empty request and report
 * any exception to the sink instead of throwing.
 */
using System;
using System.Configuration;
using System.Threading;
using System.Threading.Tasks;
using Rebex;
using SyvaZa.Runtime.Main;

namespace SyvaZa.Runtime.Protocols.Base
{
    public abstract class BasePublishingEngine : IDisposable, IAsyncDisposable
    {
        /// <summary>
        /// Static, so the license key is applied once for the process rather than once for each
        /// engine.
        /// </summary>
        private static bool _rebexInitialized;

        /// <summary>
        /// This base neither calls Configure nor assigns the Configuration property.
        /// </summary>
        public abstract void Configure(BasePublishingConfiguration configuration);

        /// <summary>
        /// Provider provider_specific implementációjának lekérése.
        /// </summary>
        protected abstract object DoGetImplementation();

        /// <summary>
        /// Each Do method gets the request and token unchanged from its public wrapper, after that
        /// wrapper has checked the token once.
        /// </summary>
        protected abstract Task<OpenResult> DoOpenAsync(OpenInformation information, CancellationToken cancellationToken);

        protected abstract Task<SendFileResult> DoSendFileAsync(SendFileInformation information, CancellationToken cancellationToken);

        protected abstract Task<SendFolderResult> DoSendFolderAsync(SendFolderInformation information, CancellationToken cancellationToken);

        protected abstract Task<DownloadFolderResult> DoDownloadFolderAsync(DownloadFolderInformation information, CancellationToken cancellationToken);

        protected abstract Task<DownloadFileResult> DoDownloadFileAsync(DownloadFileInformation information, CancellationToken cancellationToken);

        protected abstract Task<BrowseFolderChildFoldersResult> DoBrowseFolderChildFoldersAsync(BrowseFolderChildFoldersInformation information,
            CancellationToken cancellationToken);

        protected abstract Task<RemoveFileResult> DoRemoveFileAsync(RemoveFileInformation information, CancellationToken cancellationToken);

        protected abstract Task<FileExistsResult> DoFileExistsAsync(FileExistsInformation information, CancellationToken cancellationToken);

        protected abstract Task<RemoveFolderResult> DoRemoveFolderAsync(RemoveFolderInformation information, CancellationToken cancellationToken);

        protected abstract Task<ChmodResult> DoChmodAsync(ChmodInformation information, CancellationToken cancellationToken);

        protected abstract Task<ExecuteCommandResult> DoExecuteCommandAsync(ExecuteCommandInformation information, CancellationToken cancellationToken);

        protected abstract Task<CloseResult> DoCloseAsync(CloseInformation information, CancellationToken cancellationToken);

        /// <summary>
        /// Gets or sets logging status.
        /// </summary>
        /// <value><c>true</c> if logging enabled; otherwise, <c>false</c>.</value>
        protected internal bool LoggingEnabled { get; protected set; } = true;

        protected BasePublishingEngine()
        {
            if (!_rebexInitialized)
            {
                // The flag is raised before the key is examined, so later engines skip this block
                // even when no key was applied.
                _rebexInitialized = true;

                // A blank or whitespace-only string counts as absent, and Licensing.Key is then
                // left untouched.
                var rebexLicenseString = "REBEX-LICENSE-KEY-PLACEHOLDER".Trim();
                if (!string.IsNullOrWhiteSpace(rebexLicenseString))
                {
                    Licensing.Key = rebexLicenseString;
                }
            }
        }

        /// <summary>
        /// Receives the records built by LogToSink; while null, those records are dropped.
        /// </summary>
        internal IPublishingEventSink Sink { get; set; }

        public BasePublishingConfiguration Configuration { get; set; }

        /// <summary>
        /// Copied into every event args before delivery, replacing any UserState already set on
        /// them.
        /// </summary>
        public object LoggingUserState { get; set; }

        void IDisposable.Dispose()
        {
            // Finalization is suppressed first, so the finalizer does not repeat the close after
            // an explicit dispose.
            GC.SuppressFinalize(this);
            DoDispose();
        }

        public async ValueTask DisposeAsync()
        {
            GC.SuppressFinalize(this);
            await DoDisposeAsync().ConfigureAwait(false);
        }

        public object GetImplementation()
        {
            return DoGetImplementation();
        }

        public Task<OpenResult> OpenAsync(OpenInformation information, CancellationToken cancellationToken = default)
        {
            // An already-cancelled token throws OperationCanceledException here, before any
            // protocol code runs; cancellation after this point is left to the Do method.
            cancellationToken.ThrowIfCancellationRequested();
            return DoOpenAsync(information, cancellationToken);
        }

        public OpenResult Open(OpenInformation information)
        {
            // Blocks on the async call with the default token; GetResult rethrows the original
            // exception rather than an AggregateException.
            return OpenAsync(information).GetAwaiter().GetResult();
        }

        public Task<SendFileResult> SendFileAsync(SendFileInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return DoSendFileAsync(information, cancellationToken);
        }

        public SendFileResult SendFile(SendFileInformation information)
        {
            return SendFileAsync(information).GetAwaiter().GetResult();
        }

        public Task<SendFolderResult> SendFolderAsync(SendFolderInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return DoSendFolderAsync(information, cancellationToken);
        }

        public SendFolderResult SendFolder(SendFolderInformation information)
        {
            return SendFolderAsync(information).GetAwaiter().GetResult();
        }

        public Task<DownloadFolderResult> DownloadFolderAsync(DownloadFolderInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return DoDownloadFolderAsync(information, cancellationToken);
        }

        public DownloadFolderResult DownloadFolder(DownloadFolderInformation information)
        {
            return DownloadFolderAsync(information).GetAwaiter().GetResult();
        }

        public Task<DownloadFileResult> DownloadFileAsync(DownloadFileInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return DoDownloadFileAsync(information, cancellationToken);
        }

        public DownloadFileResult DownloadFile(DownloadFileInformation information)
        {
            return DownloadFileAsync(information).GetAwaiter().GetResult();
        }

        public async Task<BrowseFolderChildFoldersResult> BrowseFolderChildFoldersAsync(BrowseFolderChildFoldersInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // The prior value is saved so the finally block restores it whether the browse
            // succeeds, throws or is cancelled.
            var before = LoggingEnabled;
            // With the setting absent or unparsable this assigns false, which mutes both event and
            // sink logging; other calls on this engine during the await see the same value.
            LoggingEnabled = DisabledLoggingState;
            try
            {
                // Awaited here rather than returned, so the finally block runs only after the
                // browse has finished and not as soon as the task exists.
                return await DoBrowseFolderChildFoldersAsync(information, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                LoggingEnabled = before;
            }
        }

        public BrowseFolderChildFoldersResult BrowseFolderChildFolders(BrowseFolderChildFoldersInformation information)
        {
            return BrowseFolderChildFoldersAsync(information).GetAwaiter().GetResult();
        }

        public Task<RemoveFileResult> RemoveFileAsync(RemoveFileInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return DoRemoveFileAsync(information, cancellationToken);
        }

        public RemoveFileResult RemoveFile(RemoveFileInformation information)
        {
            return RemoveFileAsync(information).GetAwaiter().GetResult();
        }

        public Task<FileExistsResult> FileExistsAsync(FileExistsInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return DoFileExistsAsync(information, cancellationToken);
        }

        public FileExistsResult FileExists(FileExistsInformation information)
        {
            return FileExistsAsync(information).GetAwaiter().GetResult();
        }

        public Task<RemoveFolderResult> RemoveFolderAsync(RemoveFolderInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return DoRemoveFolderAsync(information, cancellationToken);
        }

        public RemoveFolderResult RemoveFolder(RemoveFolderInformation information)
        {
            return RemoveFolderAsync(information).GetAwaiter().GetResult();
        }

        public Task<ExecuteCommandResult> ExecuteCommandAsync(ExecuteCommandInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return DoExecuteCommandAsync(information, cancellationToken);
        }

        public ExecuteCommandResult ExecuteCommand(ExecuteCommandInformation information)
        {
            return ExecuteCommandAsync(information).GetAwaiter().GetResult();
        }

        public Task<ChmodResult> ChmodAsync(ChmodInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return DoChmodAsync(information, cancellationToken);
        }

        public ChmodResult Chmod(ChmodInformation information)
        {
            return ChmodAsync(information).GetAwaiter().GetResult();
        }

        public Task<CloseResult> CloseAsync(CloseInformation information, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return DoCloseAsync(information, cancellationToken);
        }

        public CloseResult Close(CloseInformation information)
        {
            return CloseAsync(information).GetAwaiter().GetResult();
        }

        public event LoggingHandler Logging;

        internal void NotifyLogging(LoggingEventArgs args)
        {
            if (!LoggingEnabled)
            {
                return;
            }

            // Copied to a local so that an unsubscribe between the null check and the call cannot
            // leave a null delegate to invoke.
            var handler = Logging;
            if (handler != null)
            {
                // The caller's args object is changed: UserState is overwritten with this engine's
                // LoggingUserState.
                args.UserState = LoggingUserState;
                handler(this, args);
            }
        }

        internal void LogToSink(string message, string area, LoggingLevel level, LoggingEventArgs.DirectionType direction)
        {
            if (!LoggingEnabled)
            {
                return;
            }

            if (Sink != null)
            {
                // Fresh args are built on each call, so sink records always carry this engine's
                // current user state.
                var args = new PublishingEventSinkLogArgs
                {
                    Message = message,
                    Area = area,
                    Direction = direction,
                    Level = level,
                    UserState = LoggingUserState
                };

                Sink?.OnLog(this, args);
            }
        }

        private static bool DisabledLoggingState
        {
            get
            {
                // Disabling is the default, so browsing stays quiet unless the setting parses as
                // false.
                var disableLoggingForDirectoryBrowsing = true;

                if (bool.TryParse(ConfigurationManager.AppSettings["publishing.disableLoggingForDirectoryBrowsing"], out var wanted))
                {
                    disableLoggingForDirectoryBrowsing = wanted;
                }

                // Inverted because the result is assigned to LoggingEnabled: "true" or no setting
                // gives false, "false" gives true, and text such as "yes" fails to parse and keeps
                // the default.
                return !disableLoggingForDirectoryBrowsing;
            }
        }

        ~BasePublishingEngine()
        {
            // Runs on the finalizer thread and still blocks on CloseAsync; DoDispose catches any
            // exception, so none escapes the finalizer.
            DoDispose();
        }

        /// <summary>
        /// IDisposable and the finalizer route through this method and DisposeAsync through the one
        /// below, so an override needs to cover both.
        /// </summary>
        protected virtual void DoDispose()
        {
            try
            {
                // Closes with an empty request and the default token, so the token check in
                // CloseAsync never throws here.
                CloseAsync(new CloseInformation()).GetAwaiter().GetResult();
            }
            catch (Exception x)
            {
                logDisposeException(x);
            }
        }

        protected virtual async ValueTask DoDisposeAsync()
        {
            try
            {
                await CloseAsync(new CloseInformation()).ConfigureAwait(false);
            }
            catch (Exception x)
            {
                logDisposeException(x);
            }
        }

        private void logDisposeException(Exception x)
        {
            // Both messages go only to the sink at Info level, and they are dropped when logging
            // is disabled or no sink is set.
            LogToSink("Silently catching exception when trying to dispose.", "Data transfer", LoggingLevel.Info,
                LoggingEventArgs.DirectionType.FromServer);
            LogToSink(x.Message, "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.FromServer);
        }

        protected ILogWriter CheckSetLogWriter(ILogWriter logWriter)
        {
            // A non-empty app setting replaces the writer passed in with a debug-level file writer
            // at that path; otherwise the argument is returned unchanged, even if null.
            var logFilePath = ConfigurationManager.AppSettings["rebex.alternativeLogFilePath"];

            if (!string.IsNullOrEmpty(logFilePath))
            {
                var result = new FileLogWriter(logFilePath, LogLevel.Debug);
                return result;
            }

            return logWriter;
        }
    }
}
