// Stand-in for Rebex's SFTP client, with the members the publishing engine calls. The work is
// handed to SSH.NET's SftpClient; its errors come back as SftpException with a status.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Rebex.IO;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Sftp;

namespace Rebex.Net
{
    public class Sftp : FileTransferClient
    {
        private SftpClient _client;
        private string _serverName;
        private int _serverPort;
        private SftpState _state = SftpState.Disconnected;

        public SftpSettings Settings { get; } = new SftpSettings();

        public Proxy Proxy { get; set; }

        public SftpState State => _state;

        public event EventHandler<SshMessageEventArgs> BannerReceived;
        public event EventHandler<SftpCommandSentEventArgs> CommandSent;
        public event EventHandler<SshFingerprintEventArgs> FingerprintCheck;
        public event EventHandler<SftpListItemReceivedEventArgs> ListItemReceived;
        public event EventHandler<SftpResponseReadEventArgs> ResponseRead;
        public event EventHandler<SftpStateChangedEventArgs> StateChanged;
        public event EventHandler<SftpTransferProgressChangedEventArgs> TransferProgressChanged;
        public event EventHandler<SftpTraversingEventArgs> Traversing;
        public event EventHandler<SftpDeleteProgressChangedEventArgs> DeleteProgressChanged;
        public event EventHandler<SftpProblemDetectedEventArgs> ProblemDetected;
        public event EventHandler<SshAuthenticationRequestEventArgs> AuthenticationRequest;

        private void setState(SftpState state)
        {
            var old = _state;
            if (old == state) return;
            _state = state;
            StateChanged?.Invoke(this, new SftpStateChangedEventArgs(old, state));
        }

        public ConnectionState GetConnectionState() => new ConnectionState(_client != null && _client.IsConnected);

        // ----------------------------------------------------------------
        // Session.

        /// <summary>
        /// Resolves the server name and remembers the address; SSH.NET opens the connection and
        /// authenticates in one step, which LoginAsync does.
        /// </summary>
        public Task ConnectAsync(string serverName, int serverPort, CancellationToken cancellationToken = default) =>
            RunAsync(async ct =>
            {
                if (_state != SftpState.Disconnected)
                {
                    throw new InvalidOperationException("Already connected to the server.");
                }

                if (!IPAddress.TryParse(serverName, out _))
                {
                    await Dns.GetHostAddressesAsync(serverName).ConfigureAwait(false);
                }

                _serverName = serverName;
                _serverPort = serverPort;
                setState(SftpState.Connected);
            }, cancellationToken);

        /// <summary>
        /// Logs in with the password, offered both as password and keyboard-interactive
        /// authentication; the prompts of the latter go to the AuthenticationRequest event.
        /// </summary>
        public Task LoginAsync(string userName, string password, CancellationToken cancellationToken = default)
        {
            var keyboard = new KeyboardInteractiveAuthenticationMethod(userName);
            keyboard.AuthenticationPrompt += (sender, e) =>
            {
                var items = e.Prompts.Select(p => new SshAuthenticationRequestItem(p.Request, !p.IsEchoed)).ToList();
                AuthenticationRequest?.Invoke(this, new SshAuthenticationRequestEventArgs(e.Username, e.Instruction, items));
                for (var i = 0; i < items.Count; i++)
                {
                    e.Prompts[i].Response = items[i].Response ?? string.Empty;
                }
            };
            return loginAsync(userName, new AuthenticationMethod[] { new PasswordAuthenticationMethod(userName, password ?? string.Empty), keyboard }, cancellationToken);
        }

        public Task LoginAsync(string userName, SshPrivateKey privateKey, CancellationToken cancellationToken = default)
        {
            var keyFile = new PrivateKeyFile(new MemoryStream(privateKey.KeyData), privateKey.Password);
            return loginAsync(userName, new AuthenticationMethod[] { new PrivateKeyAuthenticationMethod(userName, keyFile) }, cancellationToken);
        }

        private Task loginAsync(string userName, AuthenticationMethod[] methods, CancellationToken cancellationToken) =>
            RunAsync(async ct =>
            {
                if (_state == SftpState.Disconnected) throw new InvalidOperationException("Not connected to the server.");

                var useProxy = Proxy != null && Proxy.AppliesTo(_serverName);
                var connectionInfo = new ConnectionInfo(_serverName, _serverPort, userName,
                    !useProxy ? ProxyTypes.None :
                    Proxy.ProxyType == ProxyType.HttpConnect ? ProxyTypes.Http :
                    Proxy.ProxyType == ProxyType.Socks5 ? ProxyTypes.Socks5 : ProxyTypes.Socks4,
                    useProxy ? Proxy.Host : null, useProxy ? Proxy.EffectivePort : 0,
                    useProxy ? Proxy.Credentials?.UserName : null, useProxy ? Proxy.Credentials?.Password : null,
                    methods);
                connectionInfo.Encoding = Encoding;
                preferHostKeyAlgorithm(connectionInfo);
                connectionInfo.AuthenticationBanner += (sender, e) => BannerReceived?.Invoke(this, new SshMessageEventArgs(e.BannerMessage));

                var client = new SftpClient(connectionInfo);
                client.HostKeyReceived += (sender, e) =>
                {
                    var args = new SshFingerprintEventArgs(e.FingerPrintSHA256);
                    var handler = FingerprintCheck;
                    handler?.Invoke(this, args);
                    e.CanTrust = handler == null || args.Accept;
                };

                try
                {
                    Log(LogLevel.Info, "Info", $"Connecting to {_serverName}:{_serverPort} as '{userName}'.");
                    // The blocking connect, since SSH.NET's asynchronous one finds no address under Mono.
                    await Task.Run(() => client.Connect(), ct).ConfigureAwait(false);
                }
                catch
                {
                    client.Dispose();
                    throw;
                }

                _client = client;
                setState(SftpState.Authenticated);
            }, cancellationToken);

        /// <summary>Moves the host key algorithms of the preferred kind to the front.</summary>
        private void preferHostKeyAlgorithm(ConnectionInfo connectionInfo)
        {
            var prefix = Settings.SshParameters.PreferredHostKeyAlgorithm switch
            {
                SshHostKeyAlgorithm.RSA => new[] { "rsa-sha2-512", "rsa-sha2-256", "ssh-rsa" },
                SshHostKeyAlgorithm.DSS => new[] { "ssh-dss" },
                _ => new string[0],
            };
            var position = 0;
            foreach (var name in prefix.Where(n => connectionInfo.HostKeyAlgorithms.ContainsKey(n)))
            {
                connectionInfo.HostKeyAlgorithms.SetPosition(name, position++);
            }
        }

        public void Disconnect()
        {
            var client = _client;
            _client = null;
            setState(SftpState.Disconnected);
            if (client == null) return;
            try
            {
                client.Disconnect();
            }
            catch (Exception) when (Settings.IgnoreCloseErrors)
            {
            }
            finally
            {
                client.Dispose();
            }
        }

        public Task DisconnectAsync(CancellationToken cancellationToken = default) =>
            RunAsync(ct => Task.Run(Disconnect, ct), cancellationToken);

        /// <summary>Stops the running transfer; it fails with SftpExceptionStatus.OperationAborted.</summary>
        public void AbortTransfer() => AbortCurrent();

        private SftpClient connected =>
            _client ?? throw new InvalidOperationException("Not connected to the server.");

        // ----------------------------------------------------------------
        // Commands.

        public string GetCurrentDirectory() => connected.WorkingDirectory;

        public Task ChangeDirectoryAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(ct => connected.ChangeDirectoryAsync(path, ct), cancellationToken);

        public Task<bool> DirectoryExistsAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(async ct => (await GetItemCoreAsync(path, ct).ConfigureAwait(false))?.IsDirectory == true, cancellationToken);

        public Task<bool> FileExistsAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(async ct => (await GetItemCoreAsync(path, ct).ConfigureAwait(false))?.IsFile == true, cancellationToken);

        public Task CreateDirectoryAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(ct => CreateDirectoryCoreAsync(path, ct), cancellationToken);

        public Task DeleteFileAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(ct => DeleteFileCoreAsync(path, ct), cancellationToken);

        public Task PutFileAsync(Stream sourceStream, string remotePath, CancellationToken cancellationToken = default) =>
            RunAsync(ct => PutCoreAsync(sourceStream, remotePath, ct), cancellationToken);

        /// <summary>
        /// Sets the permissions (Unix bits) and the modification time that are given.
        /// </summary>
        public Task SetAttributesAsync(string path, SftpAttributes attributes, CancellationToken cancellationToken = default) =>
            RunAsync(async ct =>
            {
                var current = await connected.GetAttributesAsync(path, ct).ConfigureAwait(false);
                if (attributes.Permissions.HasValue)
                {
                    current.SetPermissions(short.Parse(Convert.ToString((int)attributes.Permissions.Value & 0x1FF, 8)));
                }

                if (attributes.Modified.HasValue)
                {
                    current.LastWriteTime = attributes.Modified.Value;
                }

                connected.SetAttributes(path, current);
            }, cancellationToken);

        /// <summary>One line per item of a folder, in the form "d 4096 2024-01-31 12:00 name".</summary>
        public Task<string[]> GetRawListAsync(string path, CancellationToken cancellationToken = default) =>
            RunAsync(async ct => (await listAsync(path, ct).ConfigureAwait(false)).Select(i => i.Value).ToArray(), cancellationToken);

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

        private async Task<List<KeyValuePair<FileSystemItem, string>>> listAsync(string folderPath, CancellationToken cancellationToken)
        {
            var client = connected;
            var folder = string.IsNullOrEmpty(folderPath) ? client.WorkingDirectory : folderPath;
            var files = await Task.Run(() => client.ListDirectory(folder).ToList(), cancellationToken).ConfigureAwait(false);
            var result = new List<KeyValuePair<FileSystemItem, string>>();
            foreach (var file in files.Where(f => f.Name != "." && f.Name != ".."))
            {
                var item = toItem(file, CombineRemote(folderPath, file.Name));
                var rawLine = $"{(file.IsDirectory ? 'd' : '-')} {file.Length} {file.LastWriteTime:yyyy-MM-dd HH:mm} {file.Name}";
                ListItemReceived?.Invoke(this, new SftpListItemReceivedEventArgs(item, rawLine));
                result.Add(new KeyValuePair<FileSystemItem, string>(item, rawLine));
            }

            return result;
        }

        private static FileSystemItem toItem(ISftpFile file, string path) =>
            new FileSystemItem(path, file.Name, file.IsDirectory, file.IsDirectory ? 0 : file.Length, file.LastWriteTime);

        // ----------------------------------------------------------------
        // Single-item operations for the batch operations of the base class.

        internal override async Task<List<FileSystemItem>> ListCoreAsync(string folderPath, CancellationToken cancellationToken) =>
            (await listAsync(folderPath, cancellationToken).ConfigureAwait(false)).Select(i => i.Key).ToList();

        internal override async Task<FileSystemItem> GetItemCoreAsync(string path, CancellationToken cancellationToken)
        {
            if (!await connected.ExistsAsync(path, cancellationToken).ConfigureAwait(false)) return null;
            var file = await connected.GetAsync(path, cancellationToken).ConfigureAwait(false);
            return toItem(file, path);
        }

        internal override async Task PutCoreAsync(Stream source, string remotePath, CancellationToken cancellationToken)
        {
            long last = 0;
            long total = source.CanSeek ? source.Length - source.Position : 0;
            var progress = new SyncProgress<UploadFileProgressReport>(p =>
            {
                var done = (long)p.TotalBytesUploaded;
                TransferProgressChanged?.Invoke(this, new SftpTransferProgressChangedEventArgs(done, done - last, total, TransferState.TransferringFile));
                last = done;
            });
            await connected.UploadFileAsync(source, remotePath, true, progress, cancellationToken).ConfigureAwait(false);
            TransferProgressChanged?.Invoke(this, new SftpTransferProgressChangedEventArgs(last, 0, total, TransferState.FileTransferred));
        }

        internal override Task GetCoreAsync(string remotePath, Stream target, CancellationToken cancellationToken) =>
            connected.DownloadFileAsync(remotePath, target, cancellationToken);

        internal override Task CreateDirectoryCoreAsync(string path, CancellationToken cancellationToken) =>
            connected.CreateDirectoryAsync(path, cancellationToken);

        internal override Task DeleteFileCoreAsync(string path, CancellationToken cancellationToken) =>
            connected.DeleteFileAsync(path, cancellationToken);

        internal override Task DeleteEmptyDirectoryCoreAsync(string path, CancellationToken cancellationToken) =>
            connected.DeleteDirectoryAsync(path, cancellationToken);

        internal override void OnTraversing(FileSystemItem item, long filesTotal) =>
            Traversing?.Invoke(this, new SftpTraversingEventArgs(item, filesTotal));

        internal override void OnDeleted(FileSystemItem item, long filesDeleted, long filesTotal) =>
            DeleteProgressChanged?.Invoke(this, new SftpDeleteProgressChangedEventArgs(filesDeleted, filesTotal));

        internal override void OnSkippedExisting(string localPath, string remotePath) =>
            ProblemDetected?.Invoke(this, new SftpProblemDetectedEventArgs(TransferAction.Uploading, localPath, remotePath));

        /// <summary>
        /// Sorts SSH.NET's and the platform's exceptions into the statuses the engine checks.
        /// </summary>
        internal override Exception MapException(Exception exception, bool aborted)
        {
            if (aborted || exception is OperationCanceledException)
            {
                return new SftpException("Operation was aborted.", SftpExceptionStatus.OperationAborted, exception);
            }

            return exception switch
            {
                SocketException socket when socket.SocketErrorCode is SocketError.HostNotFound or SocketError.NoData or SocketError.TryAgain =>
                    new SftpException($"No such host is known: '{_serverName}'.", SftpExceptionStatus.NameResolutionFailure, exception),
                SocketException or ProxyException => new SftpException(exception.Message, SftpExceptionStatus.ConnectFailure, exception),
                SshAuthenticationException => new SftpException(exception.Message, SftpExceptionStatus.ProtocolError, exception),
                SshOperationTimeoutException or TimeoutException => new SftpException(exception.Message, SftpExceptionStatus.Timeout, exception),
                SshConnectionException or ObjectDisposedException => new SftpException(exception.Message, SftpExceptionStatus.ConnectionClosed, exception),
                SftpPathNotFoundException or SftpPermissionDeniedException or SshException or FileNotFoundException =>
                    new SftpException(exception.Message, SftpExceptionStatus.ProtocolError, exception),
                IOException => new SftpException(exception.Message, SftpExceptionStatus.ConnectionClosed, exception),
                _ => new SftpException(exception.Message, SftpExceptionStatus.UnclassifiableError, exception),
            };
        }
    }
}
