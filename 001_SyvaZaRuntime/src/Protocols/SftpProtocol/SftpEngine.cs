/*
 * Implements SFTP publishing on one Rebex Sftp client. Configure sets the port, proxy and protocol
 * flags, and DoOpenAsync connects and logs in. The Do* overrides upload, download, browse, delete,
 * chmod and check files on the server. Most remote calls run through guardFtpCallAsync, which
 * retries a failed call, reopens a dropped connection and turns aborted operations into
 * cancellations. Client events go to Trace when logging is enabled, and upload progress goes to
 * the event sink. A cache of remote folders known to exist saves repeated checks and creations
 * during uploads, and folder removal drops entries from it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Rebex;
using Rebex.IO;
using Rebex.Net;
using SyvaZa.Runtime.Helper;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;
using SyvaZa.Runtime.Protocols.FtpProtocol;
using ZetaShortPaths;

namespace SyvaZa.Runtime.Protocols.SftpProtocol
{
	public class SftpEngine : BasePublishingEngine
	{
		/// <summary>
		/// Pause between a failed guarded call and its next attempt; used by waitBeforeRetryAsync.
		/// </summary>
		private const int RetryDelayMilliseconds = 500;

		/// <summary>
		/// Working directory the server reports right after login. changeToStartDirectoryAsync
		/// returns to it before directory existence checks. It is null until the first successful
		/// open.
		/// </summary>
		private string _initialCurrentDirectory;
		/// <summary>
		/// Remote folder paths already found or created during this engine's lifetime. They are
		/// compared as exact strings, so '/a/b' and '/a/b/' are separate entries.
		/// DoRemoveFolderAsync drops only the exact path it deletes.
		/// </summary>
		private readonly List<string> _ensuredExistingPaths;
		/// <summary>
		/// The single client behind every operation; DoGetImplementation hands it out.
		/// </summary>
		private readonly Sftp _sftp;
		/// <summary>
		/// Set to 1 once ConnectAsync succeeds and to 0 once DoCloseAsync disconnects. It is a long
		/// so Interlocked can read and write it atomically. safeClose does not reset it.
		/// </summary>
		private long _isConnected;

		/// <summary>
		/// Creates the client, applies FtpEngine.CheckSetEncoding to it and wires the client's
		/// events to the handlers below. Configure must run before any operation, because the
		/// Configuration property throws until a SftpConfiguration is set.
		/// </summary>
		public SftpEngine(IPublishingEventSink eventSink)
		{
			Sink = eventSink;
			_sftp = new Sftp();
			FtpEngine.CheckSetEncoding(_sftp);

			_ensuredExistingPaths = new List<string>();

			_sftp.BannerReceived += sftpBannerReceived;
			_sftp.CommandSent += sftpCommandSent;
			_sftp.FingerprintCheck += sftpFingerprintCheck;
			_sftp.ListItemReceived += sftpListItemReceived;
			_sftp.ResponseRead += sftpResponseRead;
			_sftp.StateChanged += sftpStateChanged;
			_sftp.TransferProgressChanged += sftpTransferProgress;
			_sftp.Traversing += sftpTraversing;
			_sftp.DeleteProgressChanged += sftpDeleteProgressChanged;
			_sftp.ProblemDetected += sftpProblemDetected;

			// Client log output is routed through an FtpLogWriter bound to this engine.
			_sftp.LogWriter = CheckSetLogWriter(new FtpLogWriter(this));
		}

		/// <summary>
		/// Typed view of the base configuration. Reading it throws InvalidOperationException when
		/// none is set or it has another type, and setting it rejects null.
		/// </summary>
		protected SftpConfiguration Configuration
		{
			get
			{
				var configuration = base.Configuration as SftpConfiguration;
				return configuration ?? throw new InvalidOperationException("SftpEngine muss vor der Verwendung mit SftpConfiguration konfiguriert werden.");
			}
			set => base.Configuration = value ?? throw new ArgumentNullException(nameof(value));
		}

		private static void sftpFingerprintCheck(object sender, SshFingerprintEventArgs e)
		{
			e.Accept = true;
			Trace.WriteLine($"[SFTP] [Fingerprint check] - accept '{e.Accept}', fingerprint '{e.Fingerprint}'.");
		}

		private void sftpBannerReceived(object sender, SshMessageEventArgs e)
		{
			if (!LoggingEnabled)
			{
				return;
			}

			Trace.WriteLine($"[SFTP] [Banner received] - message '{e.Message}'.");
		}

		/// <summary>
		/// Progress reaches the sink even when logging is off, but the sink only gets
		/// EventArgs.Empty, not the byte counts.
		/// </summary>
		private void sftpTransferProgress(object sender, SftpTransferProgressChangedEventArgs e)
		{
			if (LoggingEnabled)
			{
				Trace.WriteLine($"[SFTP] [Transfer progress] - transfered '{e.BytesTransferred}', since last event '{e.BytesSinceLastEvent}', progress percentage '{e.ProgressPercentage}', state '{e.TransferState}'.");
			}

			Sink?.OnUploadProgress(this, EventArgs.Empty);
		}

		private void sftpStateChanged(object sender, SftpStateChangedEventArgs e)
		{
			if (!LoggingEnabled)
			{
				return;
			}

			Trace.WriteLine($"[SFTP] [State changed] - old state '{e.OldState}', new state '{e.NewState}'.");
		}

		private void sftpResponseRead(object sender, SftpResponseReadEventArgs e)
		{
			if (!LoggingEnabled)
			{
				return;
			}

			Trace.WriteLine($"[SFTP] [Response read] - response '{e.Response}'.");
		}

		private void sftpListItemReceived(object sender, SftpListItemReceivedEventArgs e)
		{
			if (!LoggingEnabled)
			{
				return;
			}

			Trace.WriteLine($"[SFTP] [List item received] - item '{e.Item}', raw line '{e.RawLine}'.");
		}

		private void sftpCommandSent(object sender, SftpCommandSentEventArgs e)
		{
			if (!LoggingEnabled)
			{
				return;
			}

			Trace.WriteLine($"[SFTP] [Command sent] - command '{e.Command}'.");
		}

		private void sftpDeleteProgressChanged(object sender, SftpDeleteProgressChangedEventArgs e)
		{
			if (!LoggingEnabled)
			{
				return;
			}

			Trace.WriteLine($"[SFTP] [Delete progress changed] - files deleted '{e.FilesDeleted}', files processed '{e.FilesProcessed}', files total '{e.FilesTotal}'.");
		}

		private void sftpTraversing(object sender, SftpTraversingEventArgs e)
		{
			if (!LoggingEnabled)
			{
				return;
			}

			// The current item can be null, so its name is read with a null-conditional.
			Trace.WriteLine($"[SFTP] [Traversing] - files total '{e.FilesTotal}', traversing state '{e.TraversingState}', current item '{e.Item?.Name}'.");
		}

		private void sftpProblemDetected(object sender, SftpProblemDetectedEventArgs e)
		{
			if (!LoggingEnabled)
			{
				return;
			}

			Trace.WriteLine($"[SFTP] [Batch transfer problem detected] - exception '{e.Exception?.Message}', action '{e.Action}', local path '{e.LocalPath}', new name '{e.NewName}', problem type '{e.ProblemType}', remote path '{e.RemotePath}', user state '{e.UserState}'.");
		}

		/// <summary>
		/// Copies settings into the client and then stores the configuration. A port of 0 is
		/// rewritten to 22 on the passed object itself, so the caller sees the change. A null proxy
		/// leaves any earlier proxy on the client. The missing-create-time workaround is only ever
		/// switched on here, never off.
		/// </summary>
		public void Configure(SftpConfiguration configuration)
		{
			if (configuration.Proxy != null)
			{
				_sftp.Proxy = configuration.Proxy.RebexSftpProxy;
			}

			if (configuration.Port == 0)
			{
				configuration.Port = 22;
				Trace.WriteLine("[SFTP] Setting Port from 0 to 22.");
			}

			_sftp.Settings.DisableSftp4 = configuration.DisableSftp4;
			_sftp.Settings.IgnoreCloseErrors = configuration.IgnoreCloseErrors;

			if (configuration.EnableRedundantCreateTimeWorkaround)
			{
				_sftp.Settings.EnableMissingCreateTimeWorkaround = true;
			}

			Configuration = configuration;
		}

		public override void Configure(BasePublishingConfiguration configuration)
		{
			// A configuration of any other type fails the cast with InvalidCastException.
			Configure((SftpConfiguration)configuration);
		}

		protected override object DoGetImplementation()
		{
			return _sftp;
		}

		/// <summary>
		/// Connects, records the connection, logs in with a password or private key, and stores the
		/// server's current directory for changeToStartDirectoryAsync. checkReopenConnectionAsync
		/// also reaches this through OpenAsync to rebuild a dropped session. The authentication
		/// handler is attached before connecting so keyboard-interactive prompts during login can
		/// be answered.
		/// </summary>
		protected override async Task<OpenResult> DoOpenAsync(OpenInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var result = new OpenResult();

			_sftp.AuthenticationRequest += sftpAuthenticationRequest;
			fillSshParameters();

			await _sftp.ConnectAsync(Configuration.ServerName, Configuration.Port, cancellationToken).ConfigureAwait(false);
			// The flag is set right after connecting and before login, so a later DoCloseAsync can
			// still disconnect a session whose login threw.
			Interlocked.Exchange(ref _isConnected, 1);

			// Password login is used whenever no private key is configured.
			if (Configuration.SshPrivateKey == null)
			{
				await _sftp.LoginAsync(Configuration.UserName, Configuration.Password, cancellationToken).ConfigureAwait(false);
			}
			else
			{
				await _sftp.LoginAsync(Configuration.UserName, Configuration.SshPrivateKey.PrivateKey, cancellationToken).ConfigureAwait(false);
			}
			cancellationToken.ThrowIfCancellationRequested();

			_initialCurrentDirectory = _sftp.GetCurrentDirectory();
			cancellationToken.ThrowIfCancellationRequested();

			return result;
		}

		/// <summary>
		/// Maps the configured host key preference onto the client's SSH parameters. Default leaves
		/// the client's own choice untouched, and an unknown enum value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private void fillSshParameters()
		{
			switch (Configuration.SftpSshSettings.DefaultHostKeyAlgorithm)
			{
				case DefaultHostKeyAlgorithm.Rsa:
					_sftp.Settings.SshParameters.PreferredHostKeyAlgorithm = SshHostKeyAlgorithm.RSA;
					break;
				case DefaultHostKeyAlgorithm.Dss:
					_sftp.Settings.SshParameters.PreferredHostKeyAlgorithm = SshHostKeyAlgorithm.DSS;
					break;
				case DefaultHostKeyAlgorithm.Default:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Handles keyboard-interactive requests. It logs the name, the instructions and every
		/// prompt, then answers only the first prompt, and only if that prompt is marked secret or
		/// its text contains 'password' in any casing. Example: a non-secret prompt 'Password:'
		/// lowers to 'password:' and still matches. All other prompts get no response.
		/// </summary>
		private void sftpAuthenticationRequest(object sender, SshAuthenticationRequestEventArgs e)
		{
			LogToSink("Received SFTP authentication request. Dumping values:",
				"Connect", LoggingLevel.Info, LoggingEventArgs.DirectionType.Informative);
			LogToSink($"Name = '{e.Name}', instructions = '{e.Instructions}', {e.Items?.Count ?? 0} items.",
				"Connect", LoggingLevel.Info, LoggingEventArgs.DirectionType.Informative);

			if (e.Items != null)
			{
				for (var i = 0; i < e.Items.Count; i++)
				{
					LogToSink($"Item {i + 1} of {e.Items.Count}: Is secret = {e.Items[i].IsSecret}, prompt = '{e.Items[i].Prompt}'.",
						"Connect", LoggingLevel.Info, LoggingEventArgs.DirectionType.Informative);
				}
			}

			if (e.Items != null && e.Items.Count > 0)
			{
				if (e.Items[0].IsSecret || (e.Items[0].Prompt ?? string.Empty).ToLowerInvariant().Contains("password".ToLowerInvariant()))
				{
					e.Items[0].Response = Configuration.Password;
				}
			}
		}

		/// <summary>
		/// Uploads each file into its remote folder, creating missing folders first. Each file runs
		/// in its own guarded call, so a retry repeats only that file. If a file still fails, the
		/// paths sent so far are wrapped in SendFileException, while cancellation is rethrown
		/// unchanged.
		/// </summary>
		protected override async Task<SendFileResult> DoSendFileAsync(SendFileInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var result = new SendFileResult();

			var alreadySentFiles = new List<string>();
			foreach (var singleSendFileInformation in information.Files)
			{
				cancellationToken.ThrowIfCancellationRequested();

				SingleSendFileInformation closedInformation = singleSendFileInformation;
				try
				{
					await guardFtpCallAsync(async () =>
					{
						cancellationToken.ThrowIfCancellationRequested();
						// A false result skips this file without an error.
						if (!await ensureDirectoryCreatedDuringSendFileAsync(closedInformation.RemoteFolderPath, true, cancellationToken).ConfigureAwait(false))
						{
							return;
						}

						var remoteFilePath = ZspPathHelper.Combine(closedInformation.RemoteFolderPath, new FileInfo(closedInformation.LocalFilePath).Name);

						Sink?.OnStartUpload(this, EventArgs.Empty);

						// Local wall-clock times around the upload give the TransferDuration for
						// the end event.
						DateTime startDate = DateTime.Now;
						// FileShare.Read lets other readers open the file while it is being sent.
						using (var sourceStream = new FileStream(closedInformation.LocalFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
						{
							// The target trims trailing slashes from the folder before appending
							// the file name, e.g. folder '/out/' and local 'a.txt' give
							// '/out/a.txt'.
							await _sftp.PutFileAsync(sourceStream, $"{closedInformation.RemoteFolderPath.TrimEnd('/')}/{ZspPathHelper.GetFileNameFromFilePath(closedInformation.LocalFilePath)}", cancellationToken).ConfigureAwait(false);
						}
						cancellationToken.ThrowIfCancellationRequested();
						DateTime endDate = DateTime.Now;

						if (Sink != null)
						{
							var fi = new FileInfo(closedInformation.LocalFilePath);
							Sink?.OnEndUpload(this, new PublishingEventSinkEndUploadArgs
							{
								Files = new[]
								{
									new PublishingEventSinkEndUploadArgs.OneFile
									{
										LocalFilePath = fi,
										RemoteFilePath = remoteFilePath,
										FileSize = (int)fi.Length
									}
								},
								TransferDuration = endDate - startDate
							});
						}

						// Added last, so the list holds only files whose upload and end event both
						// completed.
						alreadySentFiles.Add(closedInformation.LocalFilePath);
					}, cancellationToken).ConfigureAwait(false);
				}
				catch (OperationCanceledException)
				{
					throw;
				}
				catch (Exception x)
				{
					throw new SendFileException(alreadySentFiles.ToArray(), x);
				}
			}

			return result;
		}

		/// <summary>
		/// Uploads each local folder's contents recursively, each folder in its own guarded call.
		/// Unlike DoSendFileAsync, no list of finished folders is kept, so a final failure
		/// propagates directly.
		/// </summary>
		protected override async Task<SendFolderResult> DoSendFolderAsync(SendFolderInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var result = new SendFolderResult();

			foreach (var singleSendFolderInformation in information.Folders)
			{
				cancellationToken.ThrowIfCancellationRequested();

				SingleSendFolderInformation closedInformation = singleSendFolderInformation;
				await guardFtpCallAsync(() => doSendOneFolderAsync(information, closedInformation, cancellationToken), cancellationToken).ConfigureAwait(false);
			}

			return result;
		}

		/// <summary>
		/// Ensures the remote folder exists, then uploads the local folder's contents through a '*'
		/// mask. OverwriteExisting chooses between overwriting and skipping files already on the
		/// server.
		/// </summary>
		private async Task doSendOneFolderAsync(SendFolderInformation information, SingleSendFolderInformation folderInformation, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			if (!await ensureDirectoryCreatedDuringSendFileAsync(folderInformation.RemoteFolderPath, true, cancellationToken).ConfigureAwait(false))
			{
				return;
			}

			await _sftp.UploadAsync(
				ZspPathHelper.Combine(folderInformation.LocalFolderPath, "*"),
				folderInformation.RemoteFolderPath,
				TraversalMode.Recursive,
				TransferMethod.Copy,
				information.OverwriteExisting ? ActionOnExistingFiles.OverwriteAll : ActionOnExistingFiles.SkipAll,
				cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Remote folders that do not exist are skipped without error. Existing ones are copied
		/// recursively into their local folder, overwriting local files.
		/// </summary>
		protected override async Task<DownloadFolderResult> DoDownloadFolderAsync(DownloadFolderInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var result = new DownloadFolderResult();

			foreach (var folderInformation in information.Folders)
			{
				cancellationToken.ThrowIfCancellationRequested();
				if (!await safeDirectoryExistsAsync(folderInformation.RemoteFolderPath, cancellationToken).ConfigureAwait(false))
				{
					continue;
				}

				SingleDownloadFolderInformation closedInformation = folderInformation;
				await guardFtpCallAsync(() => doDownloadOneFolderAsync(closedInformation, cancellationToken), cancellationToken).ConfigureAwait(false);
			}

			return result;
		}

		/// <summary>
		/// Returns to the start directory first, so relative paths resolve against the login
		/// directory. If the guarded check still throws an SftpException after its retries, the
		/// connection is dropped and reopened and the check runs once more under a fresh guard. A
		/// second failure propagates.
		/// </summary>
		private async Task<bool> safeDirectoryExistsAsync(string path, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			await changeToStartDirectoryAsync(cancellationToken).ConfigureAwait(false);

			try
			{
				return await guardFtpCallAsync(() => _sftp.DirectoryExistsAsync(path, cancellationToken), cancellationToken).ConfigureAwait(false);
			}
			catch (SftpException x)
			{
				LogToSink(x.Message, $"Getting S-FTP exception during DirectoryExists checking. Path = '{path}'.", LoggingLevel.Info, LoggingEventArgs.DirectionType.FromServer);
				safeClose();
				await checkReopenConnectionAsync(x, cancellationToken).ConfigureAwait(false);
				return await guardFtpCallAsync(() => _sftp.DirectoryExistsAsync(path, cancellationToken), cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Disconnects while logging and swallowing any error, so a failed disconnect does not
		/// abort the recovery in safeDirectoryExistsAsync.
		/// </summary>
		private void safeClose()
		{
			if (_sftp != null)
			{
				try
				{
					_sftp.Disconnect();
				}
				catch (Exception x)
				{
					LogToSink($"Silently catching S-FTP exception when trying to S-FTP-disconnect.", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.FromServer);
					LogToSink(x.Message, "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.FromServer);
				}
			}
		}

		/// <summary>
		/// Does nothing until an open has recorded a start directory. An SftpException left after
		/// guardFtpCallAsync's retries is logged and ignored.
		/// </summary>
		private async Task changeToStartDirectoryAsync(CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			if (!string.IsNullOrEmpty(_initialCurrentDirectory))
			{
				try
				{
					await guardFtpCallAsync(() => _sftp.ChangeDirectoryAsync(_initialCurrentDirectory, cancellationToken), cancellationToken).ConfigureAwait(false);
				}
				catch (SftpException x)
				{
					LogToSink(x.Message, $"Getting S-FTP exception during changing directory to '{_initialCurrentDirectory}'. Ignoring.", LoggingLevel.Info, LoggingEventArgs.DirectionType.FromServer);
				}
			}
		}

		/// <summary>
		/// The '*' mask under the remote folder downloads its contents into LocalFolderPath,
		/// overwriting existing local files.
		/// </summary>
		private Task doDownloadOneFolderAsync(SingleDownloadFolderInformation folderInformation, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			return _sftp.DownloadAsync(
				ZspPathHelper.CombineVirtual(folderInformation.RemoteFolderPath, "*"),
				folderInformation.LocalFolderPath,
				TraversalMode.Recursive,
				TransferMethod.Copy,
				ActionOnExistingFiles.OverwriteAll,
				cancellationToken);
		}

		/// <summary>
		/// For each file, the existence check and the download run as two separate guarded calls.
		/// Missing files are skipped silently.
		/// </summary>
		protected override async Task<DownloadFileResult> DoDownloadFileAsync(DownloadFileInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var result = new DownloadFileResult();

			foreach (var fileInformation in information.Files)
			{
				cancellationToken.ThrowIfCancellationRequested();

				if (await guardFtpCallAsync(() => _sftp.FileExistsAsync(fileInformation.RemoteFilePath, cancellationToken), cancellationToken).ConfigureAwait(false))
				{
					SingleDownloadFileInformation closedInformation = fileInformation;
					await guardFtpCallAsync(() => doDownloadOneFileAsync(closedInformation, cancellationToken), cancellationToken).ConfigureAwait(false);
				}
			}

			return result;
		}

		private Task doDownloadOneFileAsync(SingleDownloadFileInformation fileInformation, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			return _sftp.DownloadAsync(
				fileInformation.RemoteFilePath,
				fileInformation.LocalFolderPath,
				TraversalMode.Recursive,
				TransferMethod.Copy,
				ActionOnExistingFiles.OverwriteAll,
				cancellationToken);
		}

		/// <summary>
		/// Lists the folder's direct entries once and returns only the directories. Each
		/// directory's HasChildFolders costs one more listing, which is synchronous and unguarded,
		/// so n subfolders mean n + 1 listings.
		/// </summary>
		protected override async Task<BrowseFolderChildFoldersResult> DoBrowseFolderChildFoldersAsync(BrowseFolderChildFoldersInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var result = new BrowseFolderChildFoldersResult();

			foreach (var item in await guardFtpCallAsync(() => _sftp.GetItemsAsync(information.RemoteFolderPath, TraversalMode.NonRecursive, cancellationToken), cancellationToken).ConfigureAwait(false))
			{
				cancellationToken.ThrowIfCancellationRequested();

				if (item.IsDirectory)
				{
					var singleResult = new SingleBrowseFolderChildFoldersResult
					{
						FolderName = item.Name,
						FolderPath = item.Path,
						HasChildFolders = hasChildFolders(item)
					};

					result.Folders.Add(singleResult);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns true at the first subdirectory found. An empty or whitespace path, an
		/// SftpException or an InvalidOperationException yields false, after logging the exception,
		/// so one unreadable folder does not fail the whole browse.
		/// </summary>
		private bool hasChildFolders(FileSystemItem item)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(item.Path))
				{
					return false;
				}

				foreach (var singleItem in _sftp.GetItems($"{item.Path.TrimEnd('/')}/*", TraversalMode.NonRecursive))
				{
					if (singleItem.IsDirectory)
					{
						return true;
					}
				}

				return false;
			}
			catch (SftpException sftpException)
			{
				LogToSink(sftpException.Message, "Ignoring S-FTP exception during child folder browsing.", LoggingLevel.Info, LoggingEventArgs.DirectionType.FromServer);
				return false;
			}
			catch (InvalidOperationException ioException)
			{
				LogToSink(ioException.Message, "Ignoring S-FTP exception during child folder browsing.", LoggingLevel.Info, LoggingEventArgs.DirectionType.FromServer);
				return false;
			}
		}

		/// <summary>
		/// Makes sure a remote folder exists, reading and filling _ensuredExistingPaths. With
		/// recursive set, each ancestor is first ensured non-recursively by cutting the path at
		/// every '/'. Example: for '/a/b/c' the prefix starts as '/' and the loop ensures 'a' and
		/// then 'b' combined onto it in turn. The last segment 'c' is covered by the check on the
		/// full path below.
		/// </summary>
		private async Task<bool> ensureDirectoryCreatedDuringSendFileAsync(string remoteFolderPath, bool recursive, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			if (_ensuredExistingPaths.Contains(remoteFolderPath))
			{
				return true;
			}

			if (recursive)
			{
				var remotePathCheckCutdown = remoteFolderPath;

				var remotePath2Ensure = string.Empty;
				// A leading slash is kept in the prefix so the ancestors stay absolute.
				if (remotePathCheckCutdown.IndexOf("/", StringComparison.Ordinal) == 0)
				{
					remotePath2Ensure += "/";
					remotePathCheckCutdown = remotePathCheckCutdown.Substring("/".Length);
				}

				int? nextMarker;
				// Requiring IndexOf > 0 stops the loop at the last segment and also at an empty
				// segment. For example, 'a//b' leaves '/b' after 'a', so the rest is only checked
				// as a whole.
				while ((nextMarker = remotePathCheckCutdown.IndexOf("/", StringComparison.Ordinal)) > 0)
				{
					var oldMarker = remotePathCheckCutdown.Substring(0, nextMarker.Value);
					remotePathCheckCutdown = remotePathCheckCutdown.Substring(nextMarker.Value + "/".Length);
					remotePath2Ensure = ZspPathHelper.CombineVirtual(remotePath2Ensure, oldMarker);

					if (!await ensureDirectoryCreatedDuringSendFileAsync(remotePath2Ensure, false, cancellationToken).ConfigureAwait(false))
					{
						return false;
					}
				}
			}

			// A folder found on the server is cached, so the next call with the same string
			// returns at once.
			if (await guardFtpCallAsync(() => _sftp.DirectoryExistsAsync(remoteFolderPath, cancellationToken), cancellationToken).ConfigureAwait(false))
			{
				_ensuredExistingPaths.Add(remoteFolderPath);
				return true;
			}

			return await doCreateDirectoryAsync(remoteFolderPath, cancellationToken).ConfigureAwait(false);
		}

		/// <summary>
		/// Creates the folder without a guard of its own and caches it. A failure surfaces as an
		/// exception to the caller's guard, not as a false result.
		/// </summary>
		private async Task<bool> doCreateDirectoryAsync(string remoteFolderPath, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			await _sftp.CreateDirectoryAsync(remoteFolderPath, cancellationToken).ConfigureAwait(false);
			_ensuredExistingPaths.Add(remoteFolderPath);
			return true;
		}

		/// <summary>
		/// Deletes each remote file that exists and skips missing ones. The existence check and the
		/// delete share one guarded call, so a retry repeats both.
		/// </summary>
		protected override async Task<RemoveFileResult> DoRemoveFileAsync(RemoveFileInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var result = new RemoveFileResult();

			foreach (var path in information.RemoteFilePaths)
			{
				cancellationToken.ThrowIfCancellationRequested();

				await guardFtpCallAsync(async () =>
				{
					if (await _sftp.FileExistsAsync(path, cancellationToken).ConfigureAwait(false))
					{
						await _sftp.DeleteFileAsync(path, cancellationToken).ConfigureAwait(false);
					}
				}, cancellationToken).ConfigureAwait(false);
			}

			return result;
		}

		/// <summary>
		/// With OnlyIfEmpty, a folder is deleted only when its raw listing has zero entries;
		/// otherwise it is deleted recursively with its contents. Missing folders are skipped.
		/// </summary>
		protected override async Task<RemoveFolderResult> DoRemoveFolderAsync(RemoveFolderInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var result = new RemoveFolderResult();

			foreach (var path in information.RemoteFolderPaths)
			{
				cancellationToken.ThrowIfCancellationRequested();

				await guardFtpCallAsync(async () =>
				{
					var exists = await _sftp.DirectoryExistsAsync(path, cancellationToken).ConfigureAwait(false);

					if (exists && information.OnlyIfEmpty)
					{
						exists = (await _sftp.GetRawListAsync(path, cancellationToken).ConfigureAwait(false)).Length == 0;
					}

					if (exists)
					{
						await _sftp.DeleteAsync(path, TraversalMode.Recursive, cancellationToken).ConfigureAwait(false);
						// The folder leaves the cache so a later upload checks or creates it
						// again.
						if (_ensuredExistingPaths.Contains(path))
						{
							_ensuredExistingPaths.Remove(path);
						}
					}
				}, cancellationToken).ConfigureAwait(false);
			}

			return result;
		}

		/// <summary>
		/// Mode is parsed as octal text, e.g. '755' gives 7*64 + 5*8 + 5 = 493, and that number is
		/// cast to the permission flags. A digit 8 or 9 makes Convert throw FormatException. The
		/// modification time is also set to the local current time.
		/// </summary>
		protected override async Task<ChmodResult> DoChmodAsync(ChmodInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			var result = new ChmodResult();

			var attributes = new SftpAttributes
			{
				Modified = DateTime.Now,
				Permissions = (SftpPermissions)Convert.ToInt32(information.Mode, 8)
			};

			await guardFtpCallAsync(() => _sftp.SetAttributesAsync(information.RemotePath, attributes, cancellationToken), cancellationToken).ConfigureAwait(false);

			return result;
		}

		/// <summary>
		/// Always throws. The token is checked first, so an already cancelled call reports
		/// cancellation instead of NotSupportedException.
		/// </summary>
		protected override Task<ExecuteCommandResult> DoExecuteCommandAsync(ExecuteCommandInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			throw new NotSupportedException("Executing commands is not supported via SFTP.");
		}

		/// <summary>
		/// Disconnects only when the client is not already disconnected and a connect was recorded.
		/// A second call does nothing because the flag is cleared.
		/// </summary>
		protected override async Task<CloseResult> DoCloseAsync(CloseInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			var result = new CloseResult();

			if (_sftp.State != SftpState.Disconnected && Interlocked.Read(ref _isConnected) == 1)
			{
				await _sftp.DisconnectAsync(cancellationToken).ConfigureAwait(false);
				Interlocked.Exchange(ref _isConnected, 0);
			}

			return result;
		}

		/// <summary>
		/// Callback for guardFtpCallAsync: returning true swallows the exception and ends the call
		/// as if it had succeeded.
		/// </summary>
		protected delegate bool HandleException(Exception x);

		/// <summary>
		/// Runs call and retries after any failure up to three times, four attempts in all. Before
		/// each retry it waits RetryDelayMilliseconds and reopens a dropped connection. While call
		/// runs, cancelling the token aborts the client's current transfer, and the resulting
		/// OperationAborted SftpException becomes OperationCanceledException. handleException, if
		/// given, sees each failure first. After the last retry the original exception is rethrown.
		/// </summary>
		protected async Task guardFtpCallAsync(Func<Task> call, CancellationToken cancellationToken, HandleException handleException = null)
		{
			var retryCount = 0;
			cancellationToken.ThrowIfCancellationRequested();
			using (CancellationTokenRegistration cancellationRegistration = createAbortTransferRegistration(cancellationToken))
			{
				while (true)
				{
					try
					{
						await call().ConfigureAwait(false);
						// A call that completes after cancellation was requested still reports
						// cancellation.
						cancellationToken.ThrowIfCancellationRequested();
						return;
					}
					catch (Exception x) when (isOperationAborted(x, cancellationToken))
					{
						throw new OperationCanceledException(cancellationToken);
					}
					catch (Exception x)
					{
						if (handleException != null)
						{
							if (handleException(x))
							{
								return;
							}
						}

						// A cancellation thrown by call also lands here, and the wait before
						// retrying then throws on the cancelled token.
						if (retryCount < 3)
						{
							retryCount++;
							await waitBeforeRetryAsync(cancellationToken).ConfigureAwait(false);
							await checkReopenConnectionAsync(x, cancellationToken).ConfigureAwait(false);
						}
						else
						{
							throw;
						}
					}
				}
			}
		}

		protected async Task<T> guardFtpCallAsync<T>(Func<Task<T>> call, CancellationToken cancellationToken, HandleException handleException = null)
		{
			var result = default(T);
			// Wraps the typed call in the untyped guard by capturing its result. If
			// handleException swallows a failure, default(T) is returned, e.g. false for an
			// existence check.
			await guardFtpCallAsync(async () =>
			{
				result = await call().ConfigureAwait(false);
			}, cancellationToken, handleException).ConfigureAwait(false);

			return result;
		}

		/// <summary>
		/// Logs the failure and reopens through OpenAsync only when the client reports it is not
		/// connected; otherwise the retry reuses the current session.
		/// </summary>
		private async Task checkReopenConnectionAsync(Exception x, CancellationToken cancellationToken)
		{
			LogToSink("Silently catching FTP exception (socket) and trying to login again.", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.FromServer);
			LogToSink(x.Message ?? string.Empty, "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.FromServer);

			if (!_sftp.GetConnectionState().Connected)
			{
				await OpenAsync(new OpenInformation(), cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// A token that can never be cancelled gets an empty registration, which is harmless to
		/// dispose.
		/// </summary>
		private CancellationTokenRegistration createAbortTransferRegistration(CancellationToken cancellationToken)
		{
			if (!cancellationToken.CanBeCanceled)
			{
				return default(CancellationTokenRegistration);
			}

			return cancellationToken.Register(
				() =>
				{
					try
					{
						// Errors from aborting are logged and swallowed so they do not surface
						// from the code that cancels the token.
						_sftp.AbortTransfer();
					}
					catch (Exception x)
					{
						LogToSink($"Silently catching S-FTP exception when trying to abort an S-FTP operation: {x.Message}", "Data transfer", LoggingLevel.Info, LoggingEventArgs.DirectionType.FromServer);
					}
				});
		}

		private static bool isOperationAborted(Exception exception, CancellationToken cancellationToken)
		{
			// Both conditions must hold. An aborted-status SftpException without a cancellation
			// request counts as an ordinary failure and is retried.
			return cancellationToken.IsCancellationRequested && exception is SftpException { Status: SftpExceptionStatus.OperationAborted };
		}

		/// <summary>
		/// Reports whether the remote file exists, with the usual retries of the guard.
		/// </summary>
		protected override async Task<FileExistsResult> DoFileExistsAsync(FileExistsInformation information, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var result = new FileExistsResult();
			result.Exists = await guardFtpCallAsync(() => _sftp.FileExistsAsync(information.RemoteFilePath, cancellationToken), cancellationToken).ConfigureAwait(false);

			return result;
		}

		private static Task waitBeforeRetryAsync(CancellationToken cancellationToken)
		{
			// Passing the token makes cancellation end the wait early by throwing.
			return Task.Delay(RetryDelayMilliseconds, cancellationToken);
		}

	}
}
