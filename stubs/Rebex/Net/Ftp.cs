// Stand-in for Rebex's FTP/FTPS client, with the members the publishing engine calls. The work is
// handed to FluentFTP's AsyncFtpClient; its errors come back as FtpException with a status.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Authentication;
using System.Threading;
using System.Threading.Tasks;
using FluentFTP;
using FluentFTP.Proxy.AsyncProxy;
using Rebex.IO;

namespace Rebex.Net
{
    public class Ftp : FileTransferClient
    {
        private AsyncFtpClient _client;
        private string _serverName;
        private int _serverPort;
        private SslMode _sslMode;
        private FtpState _state = FtpState.Disconnected;
        private bool _passive = true;

        public FtpSettings Settings { get; } = new FtpSettings();

        public FtpExtensions EnabledExtensions { get; set; }

        /// <summary>Passive (PASV/EPSV) or active (PORT) data connections; may change between calls.</summary>
        public bool Passive
        {
            get => _passive;
            set
            {
                _passive = value;
                if (_client != null) _client.Config.DataConnectionType = dataConnectionType();
            }
        }

        /// <summary>Upload limit in bytes per second, 0 for none.</summary>
        public int MaxUploadSpeed { get; set; }

        public FtpTransferMode TransferMode { get; set; }

        public FtpProxy Proxy { get; set; }

        /// <summary>Whether data connections are secured too when the control connection is.</summary>
        public bool SecureTransfers { get; set; }

        public FtpState State => _state;

        public event EventHandler<FtpProblemDetectedEventArgs> ProblemDetected;
        public event EventHandler<FtpCommandSentEventArgs> CommandSent;
        public event EventHandler<FtpListItemReceivedEventArgs> ListItemReceived;
        public event EventHandler<FtpResponseReadEventArgs> ResponseRead;
        public event EventHandler<FtpStateChangedEventArgs> StateChanged;
        public event EventHandler<FtpTransferProgressChangedEventArgs> TransferProgressChanged;
        public event EventHandler<SslCertificateValidationEventArgs> ValidatingCertificate;

        private void setState(FtpState state)
        {
            var old = _state;
            if (old == state) return;
            _state = state;
            StateChanged?.Invoke(this, new FtpStateChangedEventArgs(old, state));
        }

        public ConnectionState GetConnectionState() => new ConnectionState(_client != null && _client.IsConnected);

        // ----------------------------------------------------------------
        // Session.

        public Task ConnectAsync(string serverName, int serverPort, CancellationToken cancellationToken = default) =>
            ConnectAsync(serverName, serverPort, SslMode.None, cancellationToken);

        /// <summary>
        /// Resolves the server name and remembers the address; the control connection itself is
        /// opened by LoginAsync, which FluentFTP does in one step with the login.
        /// </summary>
        public Task ConnectAsync(string serverName, int serverPort, SslMode security, CancellationToken cancellationToken = default) =>
            RunAsync(async ct =>
            {
                if (_state != FtpState.Disconnected)
                {
                    throw new InvalidOperationException("Already connected to the server.");
                }

                setState(FtpState.Connecting);
                try
                {
                    if (!IPAddress.TryParse(serverName, out _))
                    {
                        await Dns.GetHostAddressesAsync(serverName).ConfigureAwait(false);
                    }
                }
                catch
                {
                    setState(FtpState.Disconnected);
                    throw;
                }

                _serverName = serverName;
                _serverPort = serverPort;
                _sslMode = security;
                setState(FtpState.Ready);
            }, cancellationToken);

        public Task LoginAsync(string userName, string password, CancellationToken cancellationToken = default) =>
            RunAsync(async ct =>
            {
                if (_state == FtpState.Disconnected) throw new InvalidOperationException("Not connected to the server.");

                var client = createClient(userName, password);
                try
                {
                    setState(FtpState.Processing);
                    Log(LogLevel.Info, "Info", $"Connecting to {_serverName}:{_serverPort}.");
                    await client.Connect(ct).ConfigureAwait(false);
                }
                catch
                {
                    client.Dispose();
                    setState(FtpState.Ready);
                    throw;
                }

                _client = client;
                setState(FtpState.Ready);
            }, cancellationToken);

        // FluentFTP shuts a TLS data connection down before closing it; Mono's TLS sends no
        // close_notify then unless its default settings ask for it (a switch Mono keeps internal),
        // and servers such as vsftpd reject every upload so closed ("426 Failure reading network stream.").
        static Ftp()
        {
            var mono = Type.GetType("Mono.Security.Interface.MonoTlsSettings, Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756")
                ?.GetProperty("DefaultSettings")?.GetValue(null);
            mono?.GetType().GetProperty("SendCloseNotify", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(mono, true);
        }

        private AsyncFtpClient createClient(string userName, string password)
        {
            var config = new FtpConfig
            {
                DataConnectionType = dataConnectionType(),
                EncryptionMode = _sslMode switch
                {
                    SslMode.Implicit => FtpEncryptionMode.Implicit,
                    SslMode.Explicit => FtpEncryptionMode.Explicit,
                    _ => FtpEncryptionMode.None,
                },
                DataConnectionEncryption = SecureTransfers,
                ValidateAnyCertificate = Settings.SslAcceptAllCertificates || Settings.SslServerCertificateVerifier?.AcceptsAll == true,
                SslProtocols = sslProtocols(),
                UploadRateLimit = MaxUploadSpeed > 0 ? (uint)Math.Max(1, MaxUploadSpeed / 1024) : 0,
            };
            var chain = Settings.SslClientCertificateRequestHandler?.Chain;
            if (chain != null) config.ClientCertificates.Add(chain.Certificate);

            var credentials = new NetworkCredential(userName, password);
            AsyncFtpClient client;
            if (Proxy != null && Proxy.AppliesTo(_serverName))
            {
                var profile = new FtpProxyProfile
                {
                    ProxyHost = Proxy.Host,
                    ProxyPort = Proxy.EffectivePort,
                    ProxyCredentials = string.IsNullOrEmpty(Proxy.UserName) ? null : new NetworkCredential(Proxy.UserName, Proxy.Password),
                    FtpHost = _serverName,
                    FtpPort = _serverPort,
                    FtpCredentials = credentials,
                };
                client = Proxy.ProxyType switch
                {
                    FtpProxyType.Socks4 => new AsyncFtpClientSocks4Proxy(profile),
                    FtpProxyType.Socks4a => new AsyncFtpClientSocks4aProxy(profile),
                    FtpProxyType.Socks5 => new AsyncFtpClientSocks5Proxy(profile),
                    _ => new AsyncFtpClientHttp11Proxy(profile),
                };
                client.Config = config;
            }
            else
            {
                client = new AsyncFtpClient(_serverName, credentials, _serverPort, config);
            }

            client.Encoding = Encoding;
            client.LegacyLogger = onFluentLog;
            client.ValidateCertificate += (sender, e) =>
            {
                if (e.PolicyErrors == System.Net.Security.SslPolicyErrors.None || client.Config.ValidateAnyCertificate)
                {
                    e.Accept = true;
                    return;
                }

                var args = new SslCertificateValidationEventArgs(e.Certificate, e.PolicyErrorMessage);
                ValidatingCertificate?.Invoke(this, args);
                e.Accept = args.Accepted;
            };
            return client;
        }

        private FtpDataConnectionType dataConnectionType()
        {
            if (!_passive) return FtpDataConnectionType.PORT;
            return (EnabledExtensions & FtpExtensions.ExtendedPassiveMode) != 0 || Settings.ForceExtendedDataChannelCommand
                ? FtpDataConnectionType.EPSV
                : Settings.IgnorePassiveModeAddress ? FtpDataConnectionType.PASVEX : FtpDataConnectionType.PASV;
        }

        private SslProtocols sslProtocols()
        {
            var versions = Settings.SslAllowedVersions;
            var result = SslProtocols.None;
#pragma warning disable CS0618, SYSLIB0039
            if ((versions & TlsVersion.TLS10) != 0 && Settings.SslAllowDeprecatedVersions) result |= SslProtocols.Tls;
            if ((versions & TlsVersion.TLS11) != 0 && Settings.SslAllowDeprecatedVersions) result |= SslProtocols.Tls11;
#pragma warning restore CS0618, SYSLIB0039
            if ((versions & TlsVersion.TLS12) != 0) result |= SslProtocols.Tls12;
            if ((versions & TlsVersion.TLS13) != 0) result |= SslProtocols.Tls13;
            return result;
        }

        /// <summary>FluentFTP's log lines: commands and replies raise the matching events.</summary>
        private void onFluentLog(FtpTraceLevel level, string message)
        {
            var text = message.Trim();
            if (text.StartsWith("Command:", StringComparison.Ordinal))
            {
                var command = text.Substring("Command:".Length).Trim();
                CommandSent?.Invoke(this, new FtpCommandSentEventArgs(command));
                Log(LogLevel.Info, "Command", command);
            }
            else if (text.StartsWith("Response:", StringComparison.Ordinal))
            {
                var response = text.Substring("Response:".Length).Trim();
                ResponseRead?.Invoke(this, new FtpResponseReadEventArgs(response));
                Log(LogLevel.Info, "Response", response);
            }
            else
            {
                Log(level == FtpTraceLevel.Error ? LogLevel.Error : level == FtpTraceLevel.Verbose ? LogLevel.Debug : LogLevel.Info,
                    level == FtpTraceLevel.Error ? "Error" : "Info", text);
            }
        }

        public void Disconnect()
        {
            var client = _client;
            _client = null;
            if (client != null)
            {
                try
                {
                    client.Disconnect().GetAwaiter().GetResult();
                }
                finally
                {
                    client.Dispose();
                }
            }

            setState(FtpState.Disconnected);
        }

        public async Task DisconnectAsync(CancellationToken cancellationToken = default)
        {
            var client = _client;
            _client = null;
            try
            {
                if (client != null) await RunAsync(ct => client.Disconnect(ct), cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                client?.Dispose();
                setState(FtpState.Disconnected);
            }
        }

        /// <summary>Stops the running operation; it fails with FtpExceptionStatus.OperationAborted.</summary>
        public void Abort() => AbortCurrent();

        private AsyncFtpClient connected =>
            _client ?? throw new InvalidOperationException("Not connected to the server.");

        // ----------------------------------------------------------------
        // Commands.

        public Task<string> GetCurrentDirectoryAsync(CancellationToken cancellationToken = default) =>
            RunAsync(ct => connected.GetWorkingDirectory(ct), cancellationToken);

        public Task ChangeDirectoryAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(ct => executeAsync("CWD " + path, ct), cancellationToken);

        public Task<bool> DirectoryExistsAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(ct => connected.DirectoryExists(path, ct), cancellationToken);

        public Task<bool> FileExistsAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(ct => connected.FileExists(path, ct), cancellationToken);

        public Task CreateDirectoryAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(ct => CreateDirectoryCoreAsync(path, ct), cancellationToken);

        public Task DeleteFileAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(ct => DeleteFileCoreAsync(path, ct), cancellationToken);

        /// <summary>Sends a command and reads its reply; an error reply (4xx, 5xx) throws.</summary>
        public Task SendCommandAsync(string command, CancellationToken cancellationToken = default) =>
            RunAsync(ct => executeAsync(command, ct), cancellationToken);

        /// <summary>Sends a SITE command, e.g. "CHMOD 755 /www/a.cgi".</summary>
        public Task SiteAsync(string parameters, CancellationToken cancellationToken = default) =>
            RunAsync(ct => executeAsync("SITE " + parameters, ct), cancellationToken);

        public Task PutFileAsync(Stream sourceStream, string remotePath, CancellationToken cancellationToken = default) =>
            RunAsync(ct => PutCoreAsync(sourceStream, remotePath, ct), cancellationToken);

        /// <summary>The raw LIST lines of a folder.</summary>
        public Task<string[]> GetRawListAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(async ct =>
            {
                var listing = await connected.GetListing(path, FtpListOption.ForceList, ct).ConfigureAwait(false);
                return listing.Select(i => i.Input).ToArray();
            }, cancellationToken);

        /// <summary>The items of the current folder.</summary>
        public Task<FtpItemCollection> GetListAsync(CancellationToken cancellationToken = default) =>
            RunAsync(async ct =>
            {
                var result = new FtpItemCollection();
                result.AddRange((await listAsync(string.Empty, ct).ConfigureAwait(false)));
                return result;
            }, cancellationToken);

        public Task<FileSystemItemCollection> GetItemsAsync(string path, TraversalMode mode, CancellationToken cancellationToken = default) =>
            RunAsync(ct => GetItemsCoreAsync(path, mode, ct), cancellationToken);

        public FileSystemItemCollection GetItems(string path, TraversalMode mode) =>
            GetItemsAsync(path, mode).GetAwaiter().GetResult();

        public Task UploadAsync(string sourcePath, string targetFolder, TraversalMode mode, TransferMethod method,
            ActionOnExistingFiles actionOnExistingFiles, CancellationToken cancellationToken = default) =>
            RunAsync(ct => UploadCoreAsync(sourcePath, targetFolder, mode, actionOnExistingFiles, ct), cancellationToken);

        public Task DownloadAsync(string remotePath, string localFolder, TraversalMode mode, TransferMethod method,
            ActionOnExistingFiles actionOnExistingFiles, CancellationToken cancellationToken = default) =>
            RunAsync(ct => DownloadCoreAsync(remotePath, localFolder, mode, actionOnExistingFiles, ct), cancellationToken);

        public Task DeleteAsync(string path, TraversalMode mode, CancellationToken cancellationToken = default) =>
            RunAsync(ct => DeleteCoreAsync(path, mode, ct), cancellationToken);

        private async Task<FtpReply> executeAsync(string command, CancellationToken cancellationToken)
        {
            var reply = await connected.Execute(command, cancellationToken).ConfigureAwait(false);
            if (!reply.Success)
            {
                throw protocolError(reply.Code, reply.Message);
            }

            return reply;
        }

        private static FtpException protocolError(string code, string message)
        {
            int.TryParse(code, out var number);
            return new FtpException($"{message} ({code}).", FtpExceptionStatus.ProtocolError, new FtpResponse(number, message));
        }

        private async Task<List<FtpItem>> listAsync(string folderPath, CancellationToken cancellationToken)
        {
            var listing = string.IsNullOrEmpty(folderPath)
                ? await connected.GetListing(cancellationToken).ConfigureAwait(false)
                : await connected.GetListing(folderPath, cancellationToken).ConfigureAwait(false);
            var result = new List<FtpItem>();
            foreach (var entry in listing)
            {
                if (entry.Name == "." || entry.Name == "..") continue;
                var item = new FtpItem(string.IsNullOrEmpty(folderPath) ? entry.FullName : CombineRemote(folderPath, entry.Name),
                    entry.Name, entry.Type == FtpObjectType.Directory, entry.Size,
                    entry.Modified == DateTime.MinValue ? null : entry.Modified, entry.Input);
                ListItemReceived?.Invoke(this, new FtpListItemReceivedEventArgs(item, FtpListingType.List));
                result.Add(item);
            }

            return result;
        }

        // ----------------------------------------------------------------
        // Single-item operations for the batch operations of the base class.

        internal override async Task<List<FileSystemItem>> ListCoreAsync(string folderPath, CancellationToken cancellationToken) =>
            (await listAsync(folderPath, cancellationToken).ConfigureAwait(false)).Cast<FileSystemItem>().ToList();

        internal override async Task<FileSystemItem> GetItemCoreAsync(string path, CancellationToken cancellationToken)
        {
            if (path == "/" || await connected.DirectoryExists(path, cancellationToken).ConfigureAwait(false))
            {
                SplitRemote(path, out _, out var folderName);
                return new FtpItem(path, folderName, true, 0, null, null);
            }

            SplitRemote(path, out var folder, out var name);
            return (await listAsync(folder, cancellationToken).ConfigureAwait(false)).Find(i => i.Name == name);
        }

        internal override async Task PutCoreAsync(Stream source, string remotePath, CancellationToken cancellationToken)
        {
            long last = 0;
            var progress = new SyncProgress<FtpProgress>(p =>
            {
                TransferProgressChanged?.Invoke(this, new FtpTransferProgressChangedEventArgs(p.TransferredBytes, p.TransferredBytes - last));
                last = p.TransferredBytes;
            });
            var status = await connected.UploadStream(source, remotePath, FtpRemoteExists.Overwrite, false, progress, cancellationToken).ConfigureAwait(false);
            if (status == FtpStatus.Failed)
            {
                var reply = connected.LastReply;
                if (string.IsNullOrEmpty(reply.Code) || reply.Success)
                {
                    throw new FtpException($"Uploading '{remotePath}' failed.", FtpExceptionStatus.UnclassifiableError);
                }

                int.TryParse(reply.Code, out var code);
                throw new FtpException($"Uploading '{remotePath}' failed: {reply.Message} ({reply.Code}).",
                    FtpExceptionStatus.ProtocolError, new FtpResponse(code, reply.Message));
            }

            if (Settings.PauseBeforeUploadClose) await Task.Delay(100, cancellationToken).ConfigureAwait(false);
        }

        internal override async Task GetCoreAsync(string remotePath, Stream target, CancellationToken cancellationToken)
        {
            if (!await connected.DownloadStream(target, remotePath, 0, null, cancellationToken).ConfigureAwait(false))
            {
                throw new FtpException($"Downloading '{remotePath}' failed.", FtpExceptionStatus.UnclassifiableError);
            }
        }

        internal override Task CreateDirectoryCoreAsync(string path, CancellationToken cancellationToken) =>
            executeAsync("MKD " + path, cancellationToken);

        internal override Task DeleteFileCoreAsync(string path, CancellationToken cancellationToken) =>
            executeAsync("DELE " + path, cancellationToken);

        internal override Task DeleteEmptyDirectoryCoreAsync(string path, CancellationToken cancellationToken) =>
            executeAsync("RMD " + path, cancellationToken);

        internal override void OnSkippedExisting(string localPath, string remotePath) =>
            ProblemDetected?.Invoke(this, new FtpProblemDetectedEventArgs(TransferAction.Uploading, localPath, remotePath));

        /// <summary>
        /// Sorts FluentFTP's and the platform's exceptions into the statuses the engine checks.
        /// </summary>
        internal override Exception MapException(Exception exception, bool aborted)
        {
            if (aborted || exception is OperationCanceledException)
            {
                return new FtpException("Operation was aborted.", FtpExceptionStatus.OperationAborted, null, exception);
            }

            var inner = exception;
            while (inner is FluentFTP.Exceptions.FtpException && !(inner is FluentFTP.Exceptions.FtpCommandException) && inner.InnerException != null)
            {
                inner = inner.InnerException;
            }

            switch (inner)
            {
                case FluentFTP.Exceptions.FtpCommandException command:
                    int.TryParse(command.CompletionCode, out var code);
                    return new FtpException($"{command.Message} ({command.CompletionCode}).", FtpExceptionStatus.ProtocolError,
                        new FtpResponse(code, command.Message), exception);
                case SocketException socket when socket.SocketErrorCode is SocketError.HostNotFound or SocketError.NoData or SocketError.TryAgain:
                    return new FtpException($"No such host is known: '{_serverName}'.", FtpExceptionStatus.NameResolutionFailure, null, exception);
                case SocketException socket:
                    return new FtpException(socket.Message, _client == null ? FtpExceptionStatus.ConnectFailure : FtpExceptionStatus.SendFailure, null, exception);
                case TimeoutException timeout:
                    return new FtpException(timeout.Message, FtpExceptionStatus.Timeout, null, exception);
                case FileNotFoundException notFound:
                    return new FtpException(notFound.Message, FtpExceptionStatus.ProtocolError, new FtpResponse(550, notFound.Message), exception);
                case IOException io:
                    return new FtpException(io.Message, FtpExceptionStatus.ConnectionClosed, null, exception);
                case ObjectDisposedException disposed:
                    return new FtpException(disposed.Message, FtpExceptionStatus.ConnectionClosed, null, exception);
                case AuthenticationException tls:
                    return new FtpException(tls.Message, FtpExceptionStatus.ProtocolError, null, exception);
                default:
                    return new FtpException(inner.Message, FtpExceptionStatus.UnclassifiableError, null, exception);
            }
        }
    }
}
