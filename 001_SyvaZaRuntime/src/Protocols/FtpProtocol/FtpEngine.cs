/*
 * Wraps one Ftp client connection as a publishing engine. Configure copies settings and TLS
 * options onto the client and stores the configuration. DoOpenAsync connects, logs in and
 * remembers the server's starting directory. The other Do...Async operations upload, download,
 * list, delete, chmod and send raw commands, and most of their server calls pass through
 * guardFtpCallAsync. That guard retries connection failures and async errors, waits 500 ms and
 * reopens the connection when the client is no longer ready. Cancelling a token aborts the client,
 * and the resulting abort surfaces as OperationCanceledException. Configure must run before any
 * operation, because the Configuration property throws until it has.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Rebex;
using Rebex.IO;
using Rebex.Net;
using SyvaZa.Runtime.Helper;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Properties;
using ZetaShortPaths;
using static SyvaZa.Runtime.Main.LoggingEventArgs;

namespace SyvaZa.Runtime.Protocols.FtpProtocol {
    /// <summary>
    /// Also implements IActivePassiveDetectorHolder, which hands ActivePassiveDetectorGuard the
    /// client, the current and original passive mode, and the sink logger. That guard wraps the
    /// open sequence and every guarded call.
    /// </summary>
    public class FtpEngine : Protocols.Base.BasePublishingEngine, IActivePassiveDetectorHolder {
        /// <summary>
        /// Each retry in guardFtpCallAsync waits this long before the connection is checked and
        /// possibly reopened.
        /// </summary>
        private const int RetryDelayMilliseconds = 500;
        /// <summary>
        /// Remote folders known to exist, kept as exact path strings. It is filled by
        /// ensureDirectoryCreatedDuringSendFileAsync and doCreateDirectoryAsync and pruned by
        /// DoRemoveFolderAsync. Lookups use ordinal string equality, so '/a' and '/a/' are separate
        /// entries. It is not cleared when the connection is reopened.
        /// </summary>
        private readonly List<string> _ensuredExistingPaths;
        private readonly Ftp _ftp;
        /// <summary>
        /// Set only by Configure. When true, it also switches on
        /// DisableInvalidPassiveModeAddressWorkaround in the client settings.
        /// </summary>
        private bool _enableImproperDataCloseWorkaround;
        /// <summary>
        /// TLS mode for ConnectAsync when _secureConnect is true. configureSecurity derives it from
        /// TlsSettings.SecurityType.
        /// </summary>
        private SslMode _ftpSecurity;
        /// <summary>
        /// Passive mode as it stood at the last Configure, captured by the Configuration setter.
        /// resetPassiveMode restores it before a reconnect, undoing changes made through
        /// CurrentPassiveMode.
        /// </summary>
        private Protocols.Base.PassiveMode _originalPassiveMode;
        /// <summary>
        /// True once Configure has seen TlsSettings. It selects the ConnectAsync overload that
        /// takes an SslMode.
        /// </summary>
        private bool _secureConnect;

        /// <summary>
        /// Server working directory read right after login. changeToStartDirectoryAsync returns to
        /// it before each directory existence check, so relative paths resolve from the same place.
        /// It stays null until the first successful open.
        /// </summary>
        private string _initialCurrentDirectory;

        /// <summary>
        /// Creates the one Ftp client the engine uses for its whole lifetime. It applies the
        /// configured character encoding and hooks events that trace diagnostics, report upload
        /// progress and decide certificate acceptance. No connection is made here.
        /// </summary>
        public FtpEngine(IPublishingEventSink eventSink) {
            Sink = eventSink;

            _ftp = new Ftp();
            CheckSetEncoding(_ftp);

            _ensuredExistingPaths = new List<string>();

            _ftp.ProblemDetected += ftpProblemDetected;
            _ftp.CommandSent += ftpCommandSent;
            _ftp.ListItemReceived += ftpListItemReceived;
            _ftp.ResponseRead += ftpResponseRead;
            _ftp.StateChanged += ftpStateChanged;
            _ftp.TransferProgressChanged += ftpTransferProgress;
            _ftp.ValidatingCertificate += ftpValidatingCertificate;
            _ftp.LogWriter = CheckSetLogWriter(new FtpLogWriter(this));
        }

        /// <summary>
        /// Reads the appSettings key ftp.charEncoding. A missing or blank value keeps the client's
        /// current encoding. An unknown name makes Encoding.GetEncoding throw ArgumentException,
        /// which is traced as a warning and also leaves the encoding unchanged. It works on any
        /// IFtp, not only this engine's client.
        /// </summary>
        internal static void CheckSetEncoding(IFtp ftp) {
            var configEncoding = ConfigurationManager.AppSettings["ftp.charEncoding"]?.Trim();
            if (!string.IsNullOrEmpty(configEncoding)) {
                try {
                    var encoding = Encoding.GetEncoding(configEncoding);
                    ftp.Encoding = encoding;
                } catch (ArgumentException x) {
                    Trace.TraceWarning($"Ignoring error '{x.Message}' while trying to set FTP encoding to '{configEncoding}'.");
                }
            }

            // Logged in every case, so the trace always shows the encoding actually in effect.
            Trace.TraceInformation($"Using FTP encoding of '{ftp.Encoding}'.");
        }

        /// <summary>
        /// Accepts the server certificate only when TlsSettings asks to ignore certificate errors.
        /// Otherwise the event is left untouched and the client's normal validation decides.
        /// </summary>
        private void ftpValidatingCertificate(object sender, SslCertificateValidationEventArgs e) {
            var tlsSettings = Configuration.TlsSettings;
            if (tlsSettings is {IgnoreCertificateErrors: true}) e.Accept();
        }

        /// <summary>
        /// Like the other ftp* handlers that follow, this one writes to Trace only when
        /// LoggingEnabled is set and never changes the transfer.
        /// </summary>
        private void ftpProblemDetected(object sender, FtpProblemDetectedEventArgs e) {
            if (!LoggingEnabled) return;

            Trace.WriteLine($"[FTP] [Problem detected] - action '{e.Action}', exception '{e.Exception}', local item '{e.LocalItem}', local path '{e.LocalPath}', overwrite condition '{e.OverwriteCondition}', problem type '{e.ProblemType}', reaction '{e.Reaction}', remote item '{e.RemoteItem}', remote path '{e.RemotePath}'.");
        }

        /// <summary>
        /// Typed view of the base configuration. Reading it before Configure throws
        /// InvalidOperationException. Setting null throws ArgumentNullException. Each set takes a
        /// new snapshot of PassiveMode.
        /// </summary>
        private FtpConfiguration Configuration {
            get => base.Configuration as FtpConfiguration ?? throw new InvalidOperationException(
                    $"{nameof(FtpEngine)} muss vor der Verwendung mit {nameof(FtpConfiguration)} konfiguriert werden.");
            set {
                base.Configuration = value ?? throw new ArgumentNullException(nameof(value));

                // This is the only place the snapshot is taken, so resetPassiveMode always goes
                // back to the mode of the latest Configure call.
                _originalPassiveMode = value.PassiveMode;
            }
        }

        /// <summary>
        /// Writes only the stored configuration value. It does not call NotifyPassiveModeChanged
        /// and does not touch _ftp.Passive.
        /// </summary>
        private void resetPassiveMode() { Configuration.PassiveMode = _originalPassiveMode; }

        Protocols.Base.PassiveMode IActivePassiveDetectorHolder.CurrentPassiveMode {
            get => Configuration.PassiveMode;
            // Used by the detector. The new mode is stored first and listeners are notified
            // afterwards, so anything reacting to the notification reads the updated value.
            set {
                Configuration.PassiveMode = value;
                Configuration.NotifyPassiveModeChanged();
            }
        }

        Protocols.Base.PassiveMode IActivePassiveDetectorHolder.OriginalPassiveMode => _originalPassiveMode;

        /// <summary>
        /// Gives the detector direct access to the client outside this class's retry logic.
        /// </summary>
        Ftp IActivePassiveDetectorHolder.Ftp => _ftp;

        void IActivePassiveDetectorHolder.LogToSink(string message, string area, LoggingLevel level,
            DirectionType direction) {
            LogToSink(message, area, level, direction);
        }

        /// <summary>
        /// Every progress event also raises OnUploadProgress with empty args. Listeners get a tick
        /// but no byte counts.
        /// </summary>
        private void ftpTransferProgress(object sender, FtpTransferProgressChangedEventArgs e) {
            if (LoggingEnabled) Trace.WriteLine($"[FTP] [Transfer progress] - transfered '{e.BytesTransferred}', since last event '{e.BytesSinceLastEvent}'.");

            Sink?.OnUploadProgress(this, EventArgs.Empty);
        }

        private void ftpStateChanged(object sender, FtpStateChangedEventArgs e) {
            if (!LoggingEnabled) return;

            Trace.WriteLine($"[FTP] [State changed] - old state '{e.OldState}', new state '{e.NewState}'.");
        }

        private void ftpResponseRead(object sender, FtpResponseReadEventArgs e) {
            if (!LoggingEnabled) return;

            Trace.WriteLine($"[FTP] [Response read] - response '{e.Response}'.");
        }

        private void ftpListItemReceived(object sender, FtpListItemReceivedEventArgs e) {
            if (!LoggingEnabled) return;

            Trace.WriteLine($"[FTP] [List item received] - item '{e.Item}', listing type '{e.ListingType}', raw line '{e.RawLine}'.");
        }

        private void ftpCommandSent(object sender, FtpCommandSentEventArgs e) {
            if (!LoggingEnabled) return;

            Trace.WriteLine($"[FTP] [Command sent] - command '{e.Command}'.");
        }

        /// <summary>
        /// Copies the flags onto the client settings, picks passive or active data connections,
        /// compression and the speed cap, and sets up TLS when TlsSettings is present. The
        /// configuration is stored last. If configureSecurity throws, the previous configuration
        /// (or none) stays in place.
        /// </summary>
        public void Configure(FtpConfiguration configuration) {
            _ftp.Settings.IgnorePassiveModeAddress = configuration.IgnorePassiveModeAddress;
            _ftp.Settings.ConnectPassiveLater = configuration.ConnectPassiveLater;
            _ftp.Settings.ForceExtendedDataChannelCommand = configuration.ForceExtendedDataChannelCommand;
            _ftp.Settings.PauseBeforeUploadClose = configuration.PauseBeforeUploadClose;
            _ftp.Settings.EnableBrokenShutdownWorkaround = configuration.EnableBrokenShutdownWorkaround;
            // Extended passive mode is only ever added here. A later Configure with the flag off
            // does not remove it from EnabledExtensions.
            if (configuration.ExtendedPassiveMode) _ftp.EnabledExtensions |= FtpExtensions.ExtendedPassiveMode;
            // Passive and Automatic both start with passive data connections. Any other mode sets
            // Passive to false.
            _ftp.Passive = configuration.PassiveMode == Protocols.Base.PassiveMode.Passive ||
                           configuration.PassiveMode == Protocols.Base.PassiveMode.Automatic;
            // Zero or a negative value leaves the client's existing speed limit as it was.
            if (configuration.MaxUploadSpeed > 0) _ftp.MaxUploadSpeed = configuration.MaxUploadSpeed;
            _ftp.TransferMode =
                configuration.UseCompression ? FtpTransferMode.Zlib : FtpTransferMode.Stream;

            // Port 0 is rewritten to the standard FTP control port 21 in the caller's own
            // configuration object, which later connects read.
            if (configuration.Port == 0) {
                configuration.Port = 21;
                Trace.WriteLine("[FTP] Setting Port from 0 to 21.");
            }

            if (configuration.Proxy != null) _ftp.Proxy = configuration.Proxy.RebexFtpProxy;

            // Any TlsSettings, even with SecurityType Unsecure, switches to the SslMode connect
            // overload and turns on SecureTransfers. Unsecure maps to SslMode.None there.
            if (configuration.TlsSettings != null) {
                _secureConnect = true;
                _ftp.SecureTransfers = true;
                configureSecurity(_ftp.Settings, configuration);
            }

            _enableImproperDataCloseWorkaround = configuration.EnableImproperDataCloseWorkaround;
            // The flag can only switch the workaround-disable setting on. When it is false, the
            // client's existing value is kept.
            if (_enableImproperDataCloseWorkaround) _ftp.Settings.DisableInvalidPassiveModeAddressWorkaround = true;

            Configuration = configuration;
        }

        /// <summary>
        /// Translates the engine's TLS settings into client settings. An unknown SecurityType or
        /// cipher-suite value throws ArgumentOutOfRangeException, which propagates out of Configure
        /// before the configuration is stored.
        /// </summary>
        private void configureSecurity(FtpSettings settings, FtpConfiguration configuration) {
            if (configuration.TlsSettings is {IgnoreCertificateErrors: true})
                settings.SslAcceptAllCertificates = true;

            settings.SslServerName = configuration.ServerName;
            _ftpSecurity = configuration.TlsSettings?.SecurityType switch {
                FtpSecurity.Unsecure => SslMode.None,
                FtpSecurity.Implicit => SslMode.Implicit,
                FtpSecurity.Explicit => SslMode.Explicit,
                _ => throw new ArgumentOutOfRangeException()
            };

            settings.SslAllowedSuites = configuration.TlsSettings.AllowedCipherSuite switch {
                TlsCipherSuite.Secure => Rebex.Net.TlsCipherSuite.Secure,
                TlsCipherSuite.All => Rebex.Net.TlsCipherSuite.All,
                _ => throw new ArgumentOutOfRangeException()
            };

            // Maps each flag of the engine's TlsVersion onto the client's enum. For example,
            // TLS11|TLS12 gives TLS11|TLS12. With no flags set, the fallback is TLS12|TLS13.
            var allowedTlsVersion = Rebex.Net.TlsVersion.None;
            if ((configuration.TlsSettings.TlsVersion & TlsVersion.TLS10) != 0)
                allowedTlsVersion |= Rebex.Net.TlsVersion.TLS10;
            if ((configuration.TlsSettings.TlsVersion & TlsVersion.TLS11) != 0)
                allowedTlsVersion |= Rebex.Net.TlsVersion.TLS11;
            if ((configuration.TlsSettings.TlsVersion & TlsVersion.TLS12) != 0)
                allowedTlsVersion |= Rebex.Net.TlsVersion.TLS12;
            if ((configuration.TlsSettings.TlsVersion & TlsVersion.TLS13) != 0)
                allowedTlsVersion |= Rebex.Net.TlsVersion.TLS13;
            if ((configuration.TlsSettings.TlsVersion & TlsVersion.SSL30) != 0)
                allowedTlsVersion |= Rebex.Net.TlsVersion.SSL30;
            if (allowedTlsVersion == Rebex.Net.TlsVersion.None)
                allowedTlsVersion = Rebex.Net.TlsVersion.TLS12 | Rebex.Net.TlsVersion.TLS13;
            settings.SslAllowedVersions = allowedTlsVersion;

            // Choosing SSL30 also allows deprecated versions, even when AllowDeprecatedSslVersions
            // is false.
            settings.SslAllowDeprecatedVersions = configuration.TlsSettings.AllowDeprecatedSslVersions ||
                                                  ((configuration.TlsSettings.TlsVersion & TlsVersion.SSL30) != 0);

            // Makes the same choice as SslAcceptAllCertificates above and the
            // ValidatingCertificate handler: IgnoreCertificateErrors accepts any server
            // certificate.
            settings.SslServerCertificateVerifier = configuration.TlsSettings.IgnoreCertificateErrors
                ? CertificateVerifier.AcceptAll
                : CertificateVerifier.Default;

            // A non-blank key file path loads a PFX chain with the passphrase and answers
            // client-certificate requests with that chain. Otherwise the handler searches the
            // certificate store.
            if (!string.IsNullOrEmpty(configuration.TlsSettings.KeyFilePath.Trim())) {
                var certificateChain =
                    Rebex.Security.Certificates.CertificateChain.LoadPfx(configuration.TlsSettings.KeyFilePath,
                        configuration.TlsSettings.KeyFilePassphrase);
                settings.SslClientCertificateRequestHandler =
                    CertificateRequestHandler.CreateRequestHandler(certificateChain);
            }
            else {
                settings.SslClientCertificateRequestHandler = CertificateRequestHandler.StoreSearch;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException for any configuration type other than
        /// FtpConfiguration.
        /// </summary>
        public override void Configure(Protocols.Base.BasePublishingConfiguration configuration) {
            Configure((FtpConfiguration) configuration);
        }

        /// <summary>
        /// Exposes the raw client. Calls made through it bypass guardFtpCallAsync and its retries.
        /// </summary>
        protected override object DoGetImplementation() => _ftp;

        /// <summary>
        /// Disconnects any previous session, connects with or without TLS, logs in and records the
        /// working directory. All of this runs inside ActivePassiveDetectorGuard and an abort
        /// registration. Name resolution failures, reply 530 and quota texts become
        /// PublishingException with localized messages. An abort while the token is cancelled
        /// becomes OperationCanceledException.
        /// </summary>
        protected override async Task<OpenResult> DoOpenAsync(OpenInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            try {
                var result = new OpenResult();

                // While the token is live, cancelling it aborts the client's current operation.
                // Disposing the registration on exit ends that link.
                using (createAbortRegistration(cancellationToken)) {
                    await ActivePassiveDetectorGuard.GuardAsync(this, async () => {
                        cancellationToken.ThrowIfCancellationRequested();

                        // Disconnects first, so a reopen requested by checkReopenConnectionAsync
                        // starts from a closed client. Errors here are only logged.
                        safeClose();

                        // count lets exactly one 'Already connected to the server.' failure be
                        // retried after a disconnect. A second one, or any other connect error,
                        // leaves the loop by throwing.
                        var count = 0;
                        while (true) {
                            try {
                                if (_secureConnect) {
                                    await _ftp.ConnectAsync(Configuration.ServerName, Configuration.Port, _ftpSecurity, cancellationToken).ConfigureAwait(false);
                                } else {
                                    await _ftp.ConnectAsync(Configuration.ServerName, Configuration.Port, cancellationToken).ConfigureAwait(false);
                                }
                            }
                            catch (Exception e) when (count < 1 &&
                                                      e.Message.IndexOf("Already connected to the server.",
                                                          StringComparison.InvariantCultureIgnoreCase) >= 0) {
                                // Bugfix - Laut Rebex wird 'Already connected to the server.' ignoriert.
                                count++;
                                LogToSink(e.Message, "Ignoring 'Already connected to the server.' error.", LoggingLevel.Info, DirectionType.FromServer);
                                safeClose();

                                continue;
                            }
                            // Reached only after a connect call returned without throwing.
                            break;
                        }

                        await _ftp.LoginAsync(Configuration.UserName, Configuration.Password, cancellationToken)
                            .ConfigureAwait(false);

                        // Read after login, so it is the directory the server gives this user.
                        // changeToStartDirectoryAsync returns here later.
                        var initialCurrentDirectory = await _ftp.GetCurrentDirectoryAsync(cancellationToken).ConfigureAwait(false);
                        _initialCurrentDirectory = initialCurrentDirectory;
                    }, cancellationToken).ConfigureAwait(false);

                    return result;
                }
            }
            catch (Exception x) when (isOperationAborted(x, cancellationToken)) {
                // Only an OperationAborted status while the token is cancelled counts as
                // cancellation. Every other error keeps its type.
                throw new OperationCanceledException(cancellationToken);
            }
            catch (FtpException x) {
                if (x.Status == FtpExceptionStatus.NameResolutionFailure)
                    throw new PublishingException(
                        string.Format(Resources.FtpEngine_DoOpen_UnknownServer, Configuration.ServerName), x);

                // Protocol errors other than 530 are rethrown unchanged, so the quota check below
                // only sees failures with other statuses.
                if (x.Status == FtpExceptionStatus.ProtocolError) {
                    if (x.Response is {Code: 530})
                        throw new PublishingException(Resources.FtpEngine_DoOpen_InvalidUserNameOrPassword,
                            x);

                    throw;
                }

                // INFO: Es konnte nicht herausgefunden werden, ob ein Quota überschritten wurde, so dass der Fehler mit bestimmtem Text identifiziert werden muss.
                if (isQuotaExceeded(x)) throw new PublishingException(Resources.FtpEngine_DoOpen_NoMoreSpace, x);

                throw;
            }
        }

        /// <summary>
        /// Walks the InnerException chain while each link is an FtpException. A null or non-FTP
        /// inner exception ends the search with false.
        /// </summary>
        private static bool isQuotaExceeded(FtpException? x) {
            if (x == null) return false;

            if (coreIsQuotaExceeded(x)) return true;

            return isQuotaExceeded(x.InnerException as FtpException);
        }

        /// <summary>
        /// Matches when the raw reply contains both 'quota' and 'exceeded', in any case, order or
        /// position. Example: '552 Disk quota exceeded' matches, while '552 Quota full' does not.
        /// </summary>
        private static bool coreIsQuotaExceeded(FtpException x) {
            if (string.IsNullOrEmpty(x?.Response?.Raw)) return false;

            var raw = x.Response.Raw;

            return raw.IndexOf("quota", StringComparison.InvariantCultureIgnoreCase) >= 0 &&
                   raw.IndexOf("exceeded", StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        /// <summary>
        /// Uploads the files in order: ensure the remote folder, put the file, then report start
        /// and end to the sink. Any failure other than cancellation is wrapped in SendFileException
        /// with the local paths already sent. The remaining files are then not attempted.
        /// </summary>
        protected override async Task<SendFileResult> DoSendFileAsync(SendFileInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new SendFileResult();

            var alreadySentFiles = new List<string>();

            foreach (var singleSendFileInformation in information.Files) {
                cancellationToken.ThrowIfCancellationRequested();

                try {
                    await guardFtpCallAsync(async () => {
                        cancellationToken.ThrowIfCancellationRequested();

                        // When folder creation reports false, this file is skipped without error
                        // and is not added to alreadySentFiles, and the loop moves on.
                        if (!await ensureDirectoryCreatedDuringSendFileAsync(
                                singleSendFileInformation.RemoteFolderPath, true, cancellationToken).ConfigureAwait(false))
                            return;

                        // This path is only reported to the sink. The upload target below is built
                        // separately, by trimming trailing slashes and appending '/' and the file
                        // name.
                        var remoteFilePath = ZspPathHelper.Combine(
                            singleSendFileInformation.RemoteFolderPath,
                            new FileInfo(singleSendFileInformation.LocalFilePath).Name);

                        Sink?.OnStartUpload(this, EventArgs.Empty);

                        // Local wall-clock times bracket the file open and PutFileAsync. They give
                        // the TransferDuration in the end-upload args.
                        var startDate = DateTime.Now;
                        using (var sourceStream = new FileStream(singleSendFileInformation.LocalFilePath, FileMode.Open, FileAccess.Read)) {
                            await _ftp.PutFileAsync(sourceStream,
                                singleSendFileInformation.RemoteFolderPath.TrimEnd('/') + "/" +
                                ZspPathHelper.GetFileNameFromFilePath(singleSendFileInformation.LocalFilePath), cancellationToken).ConfigureAwait(false);
                        }

                        // Checked after the upload, so a cancel during the transfer skips the end
                        // event and the sent-file record.
                        cancellationToken.ThrowIfCancellationRequested();

                        var endDate = DateTime.Now;

                        if (Sink != null) {
                            var fileInfo = new FileInfo(singleSendFileInformation.LocalFilePath);
                            PublishingEventSinkEndUploadArgs args = new() {
                                Files =
                                    new PublishingEventSinkEndUploadArgs.OneFile[] {
                                        new() {
                                            LocalFilePath = fileInfo,
                                            FileSize = (int) fileInfo.Length,
                                            RemoteFilePath = remoteFilePath
                                        }
                                    },
                                TransferDuration = endDate - startDate
                            };
                            Sink?.OnEndUpload(this, args);
                        }

                        // Recorded only after a complete upload. A retry inside the guard re-runs
                        // the whole lambda, including the folder check and the upload.
                        alreadySentFiles.Add(singleSendFileInformation.LocalFilePath);
                    }, cancellationToken, handleException: null).ConfigureAwait(false);
                }
                catch (OperationCanceledException) {
                    // Cancellation passes through unwrapped, so the caller gets no list of sent
                    // files in that case.
                    throw;
                }
                catch (Exception x) {
                    throw new SendFileException(alreadySentFiles.ToArray(), x);
                }
            }

            return result;
        }

        /// <summary>
        /// Uploads each folder recursively, one guarded call per folder. Unlike file sends, errors
        /// are not wrapped, and the first failing folder stops the loop.
        /// </summary>
        protected override async Task<SendFolderResult> DoSendFolderAsync(SendFolderInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new SendFolderResult();

            foreach (var folderInformation in information.Folders) {
                cancellationToken.ThrowIfCancellationRequested();
                await guardFtpCallAsync(() => doSendOneFolderAsync(information, folderInformation, cancellationToken), cancellationToken).ConfigureAwait(false);
            }

            return result;
        }

        private async Task doSendOneFolderAsync(Main.SendFolderInformation information,
            SingleSendFolderInformation folderInformation, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            if (!await ensureDirectoryCreatedDuringSendFileAsync(folderInformation.RemoteFolderPath, true, cancellationToken).ConfigureAwait(false))
                return;

            // The '*' mask uploads the folder's contents into RemoteFolderPath rather than the
            // folder itself. OverwriteExisting decides for all existing remote files whether they
            // are overwritten or skipped.
            await _ftp.UploadAsync(ZspPathHelper.Combine(folderInformation.LocalFolderPath, "*"),
                folderInformation.RemoteFolderPath, TraversalMode.Recursive, TransferMethod.Copy,
                information.OverwriteExisting ? ActionOnExistingFiles.OverwriteAll : ActionOnExistingFiles.SkipAll, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Remote folders that do not exist are skipped without error. Existing ones are copied
        /// recursively into the local folder, overwriting local files.
        /// </summary>
        protected override async Task<DownloadFolderResult> DoDownloadFolderAsync(
            DownloadFolderInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new DownloadFolderResult();

            foreach (var folderInformation in information.Folders) {
                cancellationToken.ThrowIfCancellationRequested();

                if (await safeDirectoryExistsAsync(folderInformation.RemoteFolderPath, cancellationToken).ConfigureAwait(false))
                    await guardFtpCallAsync(() => doDownloadOneFolderAsync(folderInformation, cancellationToken), cancellationToken).ConfigureAwait(false);
            }

            return result;
        }

        private Task doDownloadOneFolderAsync(SingleDownloadFolderInformation folderInformation, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();
            // The '*' mask, joined in the remote path style, selects the folder's contents, so
            // they land directly in LocalFolderPath.
            return _ftp.DownloadAsync(
                ZspPathHelper.CombineVirtual(folderInformation.RemoteFolderPath, "*"),
                folderInformation.LocalFolderPath, TraversalMode.Recursive, TransferMethod.Copy,
                ActionOnExistingFiles.OverwriteAll, cancellationToken);
        }

        /// <summary>
        /// Checks each remote file first and skips missing ones without error. The check and the
        /// download are two separate guarded calls, each retried on its own.
        /// </summary>
        protected override async Task<DownloadFileResult> DoDownloadFileAsync(DownloadFileInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new DownloadFileResult();

            foreach (var fileInformation in information.Files) {
                cancellationToken.ThrowIfCancellationRequested();

                var exists = await guardFtpCallAsync(() => _ftp.FileExistsAsync(fileInformation.RemoteFilePath, cancellationToken), cancellationToken).ConfigureAwait(false);
                if (exists) await guardFtpCallAsync(() => doDownloadOneFileAsync(fileInformation, cancellationToken), cancellationToken).ConfigureAwait(false);
            }

            return result;
        }

        private Task doDownloadOneFileAsync(SingleDownloadFileInformation fileInformation, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();
            // Downloads the single remote file into LocalFolderPath, overwriting a local file of
            // the same name.
            return _ftp.DownloadAsync(
                fileInformation.RemoteFilePath,
                fileInformation.LocalFolderPath, TraversalMode.Recursive, TransferMethod.Copy,
                ActionOnExistingFiles.OverwriteAll, cancellationToken);
        }

        /// <summary>
        /// Lists the folder once and keeps only directories. For each one it runs a further
        /// synchronous listing to set HasChildFolders, so n subfolders cost n+1 listings.
        /// </summary>
        protected override async Task<BrowseFolderChildFoldersResult> DoBrowseFolderChildFoldersAsync(
            BrowseFolderChildFoldersInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new BrowseFolderChildFoldersResult();

            foreach (var ftpItem in await guardFtpCallAsync(
                             () => _ftp.GetItemsAsync(information.RemoteFolderPath, TraversalMode.NonRecursive, cancellationToken), cancellationToken).ConfigureAwait(false)) {
                    cancellationToken.ThrowIfCancellationRequested();

                    if (!ftpItem.IsDirectory) continue;

                    var singleBrowseFolderChildFoldersResult = new SingleBrowseFolderChildFoldersResult {
                        FolderName = ftpItem.Name,
                        FolderPath = ftpItem.Path,
                        HasChildFolders = hasChildFolders(ftpItem)
                    };

                    result.Folders.Add(singleBrowseFolderChildFoldersResult);
            }

            return result;
        }

        // HINWEIS: Bei einer Exception ist der Fehler bekannt, wird ignoriert und false zurückgegeben.
        private bool hasChildFolders(FileSystemItem item) {
            try {
                if (string.IsNullOrWhiteSpace(item.Path)) {
                    return false;
                }

                foreach (var ftpItem in _ftp.GetItems(
                    item.Path.TrimEnd('/') + "/*", TraversalMode.NonRecursive))
                    if (ftpItem.IsDirectory)
                        return true;

                return false;
            }
            catch (FtpException x) {
                LogToSink(x.Message, "Ignoring FTP exception during child folder browsing.", LoggingLevel.Info, DirectionType.FromServer);
                return false;
            }
            catch (InvalidOperationException x) {
                LogToSink(x.Message, "Ignoring FTP exception during child folder browsing.", LoggingLevel.Info, DirectionType.FromServer);

                return false;
            }
        }

        /// <summary>
        /// Returns true once remoteFolderPath exists, creating it if needed. With recursive set,
        /// each ancestor prefix is first ensured non-recursively, from the root down. Example:
        /// '/a/b/c' ensures '/a', then '/a/b', then '/a/b/c' itself. A path already in the cache
        /// costs no server call.
        /// </summary>
        private async Task<bool> ensureDirectoryCreatedDuringSendFileAsync(string remoteFolderPath, bool recursive, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            if (_ensuredExistingPaths.Contains(remoteFolderPath)) return true;

            if (recursive) {
                var remotePathCheckCutdown = remoteFolderPath;
                var remotePath2Ensure = string.Empty;

                // A leading slash is kept on the prefix so the ancestors stay absolute. A relative
                // path builds relative prefixes.
                if (remotePathCheckCutdown.IndexOf("/", StringComparison.Ordinal) == 0) {
                    remotePath2Ensure += "/";
                    remotePathCheckCutdown = remotePathCheckCutdown.Substring("/".Length);
                }

                var index = remotePathCheckCutdown.IndexOf("/", StringComparison.Ordinal);
                // index > 0 also stops at an empty segment. For 'a//b', only 'a' is ensured as an
                // ancestor before the full path is checked.
                while (index > 0) {
                    var remotePathPart = remotePathCheckCutdown.Substring(0, index);
                    remotePathCheckCutdown = remotePathCheckCutdown.Substring(index + "/".Length);
                    remotePath2Ensure = ZspPathHelper.CombineVirtual(remotePath2Ensure, remotePathPart);

                    if (!await ensureDirectoryCreatedDuringSendFileAsync(remotePath2Ensure, false, cancellationToken)
                        .ConfigureAwait(false)) return false;

                    index = remotePathCheckCutdown.IndexOf("/", StringComparison.Ordinal);
                }
            }

            // Existence is checked before creating, so only missing folders get a create call. An
            // existing folder is added to the cache.
            if (await safeDirectoryExistsAsync(remoteFolderPath, cancellationToken).ConfigureAwait(false)) {
                _ensuredExistingPaths.Add(remoteFolderPath);
                return true;
            }

            return await doCreateDirectoryAsync(remoteFolderPath, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates the folder and adds it to the cache. A 550 reply with 'file exists' or a 521
        /// reply with 'directory exists' counts as success, and any other failure propagates. When
        /// it returns at all, it returns true.
        /// </summary>
        private async Task<bool> doCreateDirectoryAsync(string remoteFolderPath, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                await _ftp.CreateDirectoryAsync(remoteFolderPath, cancellationToken).ConfigureAwait(false);
            }
            catch (FtpException x) {
                // auch 'file exists' silently skippen ist eigentlich auch ok
                if (x.Status == FtpExceptionStatus.ProtocolError &&
                    (x.ProtocolCode == "550" && x.ProtocolMessage.ContainsNoCase("file exists")
                     || x.ProtocolCode == "521" && x.ProtocolMessage.ContainsNoCase("directory exists")))
                {
                    LogToSink($"Silently catching FTP exception when trying to create directory: {x}", "Data transfer", LoggingLevel.Info, DirectionType.FromServer);
                }
                else
                    throw;
            }

            _ensuredExistingPaths.Add(remoteFolderPath);
            return true;
        }

        /// <summary>
        /// For each path, checks whether the file exists and deletes it only if so, so missing
        /// files are not an error. If the check throws, the method may reconnect, changes into the
        /// parent folder and looks the name up in a directory listing instead.
        /// </summary>
        protected override async Task<RemoveFileResult> DoRemoveFileAsync(RemoveFileInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new RemoveFileResult();

            foreach (var path in information.RemoteFilePaths) {
                cancellationToken.ThrowIfCancellationRequested();

                await guardFtpCallAsync(async () => {
                    bool remove;

                    try {
                        remove = await _ftp.FileExistsAsync(path, cancellationToken).ConfigureAwait(false);
                    }
                    catch (FtpException x) {
                        LogToSink("Silently catching FTP exception when checking for file and using alternative method.", "Data transfer", LoggingLevel.Info, DirectionType.FromServer);

                        // Reconnects only if the failure was a connection failure or the client is
                        // no longer connected and Ready.
                        await checkReopenConnectionAsync(x, cancellationToken).ConfigureAwait(false);

                        ExtractFolderPathFromFilePath(path, out var folderPath, out var fileName);

                        // This changes the server working directory, which stays at folderPath
                        // until safeDirectoryExistsAsync changes back to the start directory.
                        if (!string.IsNullOrEmpty(folderPath)) await _ftp.ChangeDirectoryAsync(folderPath, cancellationToken).ConfigureAwait(false);

                        // The listing's indexer yields null when no entry has that name, so remove
                        // becomes false.
                        var remove2 = (await _ftp.GetListAsync(cancellationToken).ConfigureAwait(false))[fileName] != null;
                        remove = remove2;
                    }
                    catch (InvalidOperationException x) {
                        LogToSink("Silently catching FTP exception when checking for file and using alternative method.", "Data transfer", LoggingLevel.Info, DirectionType.FromServer);

                        await checkReopenConnectionAsync(x, cancellationToken).ConfigureAwait(false);

                        ExtractFolderPathFromFilePath(path, out var folderPath, out var fileName);

                        if (!string.IsNullOrEmpty(folderPath)) await _ftp.ChangeDirectoryAsync(folderPath, cancellationToken).ConfigureAwait(false);

                        var remove2 = (await _ftp.GetListAsync(cancellationToken).ConfigureAwait(false))[fileName] != null;
                        remove = remove2;
                    }

                    if (remove) await _ftp.DeleteFileAsync(path, cancellationToken).ConfigureAwait(false);
                }, cancellationToken).ConfigureAwait(false);
            }

            return result;
        }

        /// <summary>
        /// Splits at the last '/' after trimming trailing slashes. Examples: 'a/b/c.txt' gives
        /// 'a/b' and 'c.txt'; 'c.txt' gives '' and 'c.txt'; '/c.txt' gives '' and 'c.txt'; null,
        /// empty or '/' gives two empty strings.
        /// </summary>
        internal static void ExtractFolderPathFromFilePath(string path, out string folderPath, out string fileName) {
            if (string.IsNullOrEmpty(path)) {
                folderPath = string.Empty;
                fileName = string.Empty;
                return;
            }

            path = path.TrimEnd('/');

            var slash = path.LastIndexOf('/');
            if (slash < 0) {
                folderPath = string.Empty;
                fileName = path;
                return;
            }

            folderPath = path.Substring(0, slash);
            fileName = slash >= path.Length ? string.Empty : path.Substring(slash + 1);
        }

        /// <summary>
        /// A single guarded existence check. Connection problems are retried as in every other
        /// guarded call.
        /// </summary>
        protected override async Task<FileExistsResult> DoFileExistsAsync(FileExistsInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new FileExistsResult {
                Exists = await guardFtpCallAsync(() => _ftp.FileExistsAsync(information.RemoteFilePath, cancellationToken), cancellationToken)
                    .ConfigureAwait(false)
            };

            return result;
        }

        /// <summary>
        /// Deletes each existing folder recursively. With OnlyIfEmpty, a folder whose raw listing
        /// returns any line is kept. Only the exact path string is removed from the ensured-folder
        /// cache.
        /// </summary>
        protected override async Task<RemoveFolderResult> DoRemoveFolderAsync(RemoveFolderInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new RemoveFolderResult();

            foreach (var path in information.RemoteFolderPaths) {
                cancellationToken.ThrowIfCancellationRequested();

                await guardFtpCallAsync(async () => {
                    var exists = await safeDirectoryExistsAsync(path, cancellationToken).ConfigureAwait(false);
                    if (exists && information.OnlyIfEmpty)
                        exists = (await _ftp.GetRawListAsync(path, cancellationToken).ConfigureAwait(false)).Length == 0;
                    if (exists) {
                        await _ftp.DeleteAsync(path, TraversalMode.Recursive, cancellationToken).ConfigureAwait(false);
                        if (_ensuredExistingPaths.Contains(path)) _ensuredExistingPaths.Remove(path);
                    }
                }, cancellationToken).ConfigureAwait(false);
            }

            return result;
        }

        /// <summary>
        /// Changes back to the login directory, then asks whether path exists. If an FtpException
        /// still escapes the guard's own retries, it disconnects, reopens and asks once more, and a
        /// second failure propagates. The working directory is read only for the log message.
        /// </summary>
        private async Task<bool> safeDirectoryExistsAsync(string path, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            await changeToStartDirectoryAsync(cancellationToken).ConfigureAwait(false);

            var cur = await guardFtpCallAsync(() => _ftp.GetCurrentDirectoryAsync(cancellationToken), cancellationToken).ConfigureAwait(false);

            try {
                return await guardFtpCallAsync(
                        () => _ftp.DirectoryExistsAsync(path, cancellationToken), cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (FtpException x) {
                LogToSink(x.Message,
                    $"Getting FTP exception during DirectoryExists checking. Path = '{path}', current directory = '{cur}'.",
                    LoggingLevel.Info, DirectionType.FromServer);

                // Disconnecting first makes checkReopenConnectionAsync see a client that is not
                // connected, so it always reopens here.
                safeClose();

                await checkReopenConnectionAsync(x, cancellationToken).ConfigureAwait(false);

                return await guardFtpCallAsync(
                        () => _ftp.DirectoryExistsAsync(path, cancellationToken), cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Skipped before the first open, when no start directory is known. A failed change is
        /// logged and ignored, so the following check still runs from whatever directory is
        /// current.
        /// </summary>
        private async Task changeToStartDirectoryAsync(CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            if (!string.IsNullOrEmpty(_initialCurrentDirectory))
                try {
                    await guardFtpCallAsync(() => _ftp.ChangeDirectoryAsync(_initialCurrentDirectory, cancellationToken), cancellationToken).ConfigureAwait(false);
                }
                catch (FtpException x) {
                    LogToSink(x.Message,
                        $"Getting FTP exception during changing directory to '{_initialCurrentDirectory}'. Ignoring.",
                        LoggingLevel.Info, DirectionType.FromServer);
                }
        }

        /// <summary>
        /// Sends each command as given, in order, through the guard. Nothing from the replies is
        /// copied into the result.
        /// </summary>
        protected override async Task<ExecuteCommandResult> DoExecuteCommandAsync(ExecuteCommandInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new ExecuteCommandResult();

            foreach (var command in information.Commands) {
                cancellationToken.ThrowIfCancellationRequested();

                var innerCommand = command;

                await guardFtpCallAsync(() => _ftp.SendCommandAsync(innerCommand, cancellationToken), cancellationToken).ConfigureAwait(false);
            }

            return result;
        }

        /// <summary>
        /// Sends SITE CHMOD with mode and path separated by single spaces. Any 5xx reply is logged
        /// and ignored as an unsupported command. Other FTP failures go to the guard, which may
        /// retry or rethrow.
        /// </summary>
        protected override async Task<ChmodResult> DoChmodAsync(ChmodInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new ChmodResult();

            await guardFtpCallAsync(async () => {
                try {
                    await _ftp.SiteAsync("CHMOD " + information.Mode + " " + information.RemotePath, cancellationToken).ConfigureAwait(false);
                }
                catch (FtpException x) {
                    var responseCode = x.Response?.Code;
                    //500	Command not recognized. It is sent when the FTP server does not recognize the given command, which may occur on syntax errors.
                    //502	Command not implemented. This response is commonly used by FTP servers with read-only access.
                    // FileZilla: 501+502
                    if (responseCode is >= 500 and <= 599) {
                        LogToSink($"Ignoring not understood SITE/CHMOD command: {x.Message}", string.Empty, LoggingLevel.Info, DirectionType.FromServer);
                        return;
                    }

                    // Ansonsten ist es ein definierter falscher Dateziel- und somit ein Fehler.
                    throw;
                }
            }, cancellationToken).ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Disconnects asynchronously. Errors other than a cancellation abort are only logged, so
        /// closing does not throw for an already closed client.
        /// </summary>
        protected override async Task<CloseResult> DoCloseAsync(CloseInformation information, CancellationToken cancellationToken) {
            cancellationToken.ThrowIfCancellationRequested();

            var result = new CloseResult();

            await safeCloseAsync(cancellationToken).ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Runs call inside ActivePassiveDetectorGuard, with cancellation mapped to Abort. An
        /// optional handleException that returns true swallows the error and ends the call. Quota
        /// texts become PublishingException. Connection failures get up to three retries;
        /// AsyncError and InvalidOperationException share a second counter of three. Each retry
        /// follows a 500 ms wait and a reconnect check, and anything else is rethrown.
        /// </summary>
        protected async Task guardFtpCallAsync(Func<Task> call, CancellationToken cancellationToken, HandleException? handleException = null) {
            int socketRetryCount = 0;
            int asyncRetryCount = 0;

            cancellationToken.ThrowIfCancellationRequested();

            using (createAbortRegistration(cancellationToken)) {
                while (true) {
                    try {
                        await ActivePassiveDetectorGuard.GuardAsync(this, call, cancellationToken).ConfigureAwait(false);
                        // A cancel that arrives after the call completed still throws, so the
                        // caller never continues past a cancellation.
                        cancellationToken.ThrowIfCancellationRequested();
                        return;
                    }
                    catch (Exception x) when (isOperationAborted(x, cancellationToken)) {
                        throw new OperationCanceledException(cancellationToken);
                    }
                    catch (Exception x) {
                        // handleException runs before any classification, so it can also swallow
                        // quota or connection errors.
                        if (handleException != null && handleException(x)) return;

                        if (x is FtpException y) {
                            if (isQuotaExceeded(y)) {
                                throw new PublishingException(Resources.FtpEngine_DoOpen_NoMoreSpace, x);
                            }

                            // Eigentlich eher für InvalidPasswordException benötigt, kann aber auch hier passieren.
                            // INFO: Hierbei tritt eig. auch eine InvalidOperationException auf.
                            if (IsConnectionFailure(y))
                                if (socketRetryCount < 3) {
                                    // Example: four connection failures in a row give three
                                    // retries, and the fourth failure is rethrown.
                                    socketRetryCount++;

                                    // The wait comes before checkReopenConnectionAsync decides
                                    // whether to reconnect. The delay itself throws if the token
                                    // is cancelled meanwhile.
                                    await waitBeforeRetryAsync(cancellationToken).ConfigureAwait(false);
                                    await checkReopenConnectionAsync(x, cancellationToken).ConfigureAwait(false);
                                }
                                else {
                                    throw;
                                }
                            else if (y.Status == FtpExceptionStatus.AsyncError)
                                if (asyncRetryCount < 3) {
                                    asyncRetryCount++;

                                    await waitBeforeRetryAsync(cancellationToken).ConfigureAwait(false);
                                    await checkReopenConnectionAsync(x, cancellationToken).ConfigureAwait(false);
                                }
                                else {
                                    throw;
                                }
                            else
                                throw;
                        }
                        else if (x is InvalidOperationException) {
                            if (asyncRetryCount < 3) {
                                asyncRetryCount++;

                                await waitBeforeRetryAsync(cancellationToken).ConfigureAwait(false);
                                await checkReopenConnectionAsync(x, cancellationToken).ConfigureAwait(false);
                            }
                            else {
                                throw;
                            }
                        }
                        else {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Result-returning form built on the void overload: the value from the successful attempt
        /// is stored and returned. If handleException swallows an error, default(T) comes back, for
        /// example false for a bool check.
        /// </summary>
        protected async Task<T> guardFtpCallAsync<T>(Func<Task<T>> call, CancellationToken cancellationToken, HandleException? handleException = null)
        {
            var result = default(T);
            await guardFtpCallAsync(async () =>
            {
                var innerResult = await call.Invoke().ConfigureAwait(false);
                result = innerResult;
            }, cancellationToken, handleException).ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Logs the error, then reconnects if it is a connection failure, if the client reports not
        /// connected, or if its state is not Ready. Reconnecting restores the configured passive
        /// mode, disconnects and calls OpenAsync with empty open information.
        /// </summary>
        private async Task checkReopenConnectionAsync(Exception x, CancellationToken cancellationToken) {
            LogToSink("Silently catching FTP exception (socket) and trying to login again.", "Data transfer", LoggingLevel.Info, DirectionType.FromServer);
            LogToSink(x.Message, "Data transfer", LoggingLevel.Info, DirectionType.FromServer);

            if (x is FtpException y && IsConnectionFailure(y) ||
                !_ftp.GetConnectionState().Connected ||
                _ftp.State != FtpState.Ready) {
                resetPassiveMode();
                safeClose();
                await OpenAsync(new OpenInformation(), cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Connect, closed, receive, send and timeout statuses count as a lost or unresponsive
        /// connection. Any other status, including ProtocolError, does not.
        /// </summary>
        internal static bool IsConnectionFailure(FtpException exception) =>
            exception.Status switch {
                FtpExceptionStatus.ConnectFailure => true, FtpExceptionStatus.ConnectionClosed => true,
                FtpExceptionStatus.ReceiveFailure => true, FtpExceptionStatus.SendFailure => true,
                FtpExceptionStatus.Timeout => true,
                _ => false
            };

        /// <summary>
        /// Registers Abort on the client for the token. Tokens that can never cancel get a default
        /// registration, whose disposal does nothing. Errors from Abort are logged rather than
        /// thrown, because they would otherwise surface from the Cancel call.
        /// </summary>
        private CancellationTokenRegistration createAbortRegistration(CancellationToken cancellationToken) {
            if (!cancellationToken.CanBeCanceled) return default;

            return cancellationToken.Register(() => {
                try {
                    _ftp.Abort();
                }
                catch (Exception x) {
                    LogToSink(
                        "Silently catching FTP exception when trying to abort an FTP operation: " + x.Message,
                        "Data transfer", LoggingLevel.Info, DirectionType.FromServer);
                }
            });
        }

        /// <summary>
        /// Both conditions are required. An OperationAborted status while the token is not
        /// cancelled stays an ordinary FtpException.
        /// </summary>
        private static bool isOperationAborted(Exception exception, CancellationToken cancellationToken) {
            if (!cancellationToken.IsCancellationRequested) return false;

            return exception is FtpException x && x.Status == FtpExceptionStatus.OperationAborted;
        }

        /// <summary>
        /// Synchronous disconnect that never throws. Any error is logged in two entries: a fixed
        /// note and the message.
        /// </summary>
        private void safeClose() {
            if (_ftp == null) return;

            try {
                _ftp.Disconnect();
            }
            catch (Exception x) {
                LogToSink("Silently catching FTP exception when trying to FTP-disconnect.", "Data transfer", LoggingLevel.Info, DirectionType.FromServer);
                LogToSink(x.Message, "Data transfer", LoggingLevel.Info, DirectionType.FromServer);
            }
        }

        /// <summary>
        /// Async counterpart of safeClose, except that an abort caused by the token becomes
        /// OperationCanceledException.
        /// </summary>
        private async Task safeCloseAsync(CancellationToken cancellationToken) {
            if (_ftp == null) return;

            try {
                await _ftp.DisconnectAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception x) when (isOperationAborted(x, cancellationToken)) {
                throw new OperationCanceledException(cancellationToken);
            }
            catch (Exception x) {
                LogToSink("Silently catching FTP exception when trying to FTP-disconnect.", "Data transfer", LoggingLevel.Info, DirectionType.FromServer);
                LogToSink(x.Message, "Data transfer", LoggingLevel.Info, DirectionType.FromServer);
            }
        }

        /// <summary>
        /// Task.Delay throws TaskCanceledException when the token is cancelled. That ends the retry
        /// loop as a cancellation.
        /// </summary>
        private static Task waitBeforeRetryAsync(CancellationToken cancellationToken)
        {
            return Task.Delay(RetryDelayMilliseconds, cancellationToken);
        }

        /// <summary>
        /// Callback for guardFtpCallAsync. Returning true treats the exception as handled and ends
        /// the call without a retry or rethrow.
        /// </summary>
        protected delegate bool HandleException(Exception x);
    }
}
