/*
 * Adapts the publishing engine contract to a hosted web-service client. DoOpenAsync copies the
 * typed configuration into a HostingClientConfiguration and creates the client, each other Do*
 * override forwards to it, and DoCloseAsync drops it. The client lives in _hosting, so transfers,
 * removals, existence checks and commands must run between open and close. Uploads are batched
 * into one SendFilesAsync call, announced to the event sink before and after, and a nested adapter
 * relays their progress. Folder uploads walk the local tree and feed each file back through
 * SendFileAsync, while downloads list remote files and place each one under a local folder after
 * checking it stays inside that folder.
 */
using TordaLor.ClientRuntime;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;
using ZetaShortPaths;

namespace SyvaZa.Runtime.Protocols.ProducerHostingProtocol
{
public class ProducerHostingEngine : BasePublishingEngine
{
	/// <summary>
	/// Null until DoOpenAsync runs and again after DoCloseAsync; DoGetImplementation returns it as
	/// it stands.
	/// </summary>
	private HostingClientEngine? _hosting;

	public ProducerHostingEngine(IPublishingEventSink eventSink)
	{
		Sink = eventSink;
	}

	/// <summary>
	/// The cast throws InvalidCastException if the base holds another configuration type; before
	/// any Configure call it yields null.
	/// </summary>
	protected ProducerHostingConfiguration Configuration
	{
		get => (ProducerHostingConfiguration)base.Configuration!;
		set => base.Configuration = value;
	}

	public void Configure(ProducerHostingConfiguration configuration)
	{
		Configuration = configuration;
	}

	/// <summary>
	/// Any other configuration type fails here with an InvalidCastException from the cast.
	/// </summary>
	public override void Configure(BasePublishingConfiguration configuration)
	{
		Configure((ProducerHostingConfiguration)configuration);
	}

	protected override object? DoGetImplementation()
	{
		return _hosting;
	}

	/// <summary>
	/// Only builds and configures the client; the returned OpenResult keeps its default values.
	/// </summary>
	protected override Task<OpenResult> DoOpenAsync(OpenInformation information, CancellationToken cancellationToken)
	{
		cancellationToken.ThrowIfCancellationRequested();

		OpenResult result = new OpenResult();

		// A blank service URI becomes null, because new Uri would throw on it; a non-blank but
		// malformed URI still throws here. The progress wrapper is given a callback that always
		// returns false.
		HostingClientConfiguration config = new HostingClientConfiguration
		{
			ApiKey = Configuration.ApiKey,
			ProducerUserEMailAddress = Configuration.ProducerUserEMailAddress,
			ProducerUserPassword = Configuration.ProducerUserPassword,
			ClientLicenseKey = Configuration.ClientLicenseKey,
			ClientMachineName = Configuration.ClientMachineName,
			ServerWebServiceUri = string.IsNullOrWhiteSpace(Configuration.ServerWebServiceUri) ? null : new Uri(Configuration.ServerWebServiceUri),
			ProgressNotify = new ClientProgressNotifyWrapper(new ClientProgressNotify(() => false)),
			Proxy = Configuration.Proxy,
			Expect100Continue = Configuration.Expect100Continue
		};
		config.ApplyAppSettings();

		// Each open creates a fresh client, replacing any earlier one in the field.
		_hosting = new HostingClientEngine();
		_hosting.Configure(config);

		return Task.FromResult(result);
	}

	/// <summary>
	/// Every entry is validated before anything is uploaded, so a single missing path aborts the
	/// whole batch with an ArgumentException before any transfer starts.
	/// </summary>
	protected override async Task<SendFileResult> DoSendFileAsync(SendFileInformation information, CancellationToken cancellationToken)
	{
		cancellationToken.ThrowIfCancellationRequested();

		SendFileResult result = new SendFileResult();

		// Filled only after the batch call and the end event succeed, so a failure inside
		// SendFilesAsync reports an empty list in SendFileException.
		List<string> alreadySentFiles = new List<string>();

		List<HostingClientFilePathInfo> filesToUpload = new List<HostingClientFilePathInfo>();
		List<PublishingEventSinkEndUploadArgs.OneFile> endUploadFiles = new List<PublishingEventSinkEndUploadArgs.OneFile>();
		foreach (SingleSendFileInformation file in information.Files)
		{
			cancellationToken.ThrowIfCancellationRequested();

			string localFilePath = file.LocalFilePath;
			if (string.IsNullOrWhiteSpace(localFilePath))
			{
				throw new ArgumentException("Lokaler Dateipfad fehlt.", "information");
			}

			string remoteFolderPath = file.RemoteFolderPath;
			if (string.IsNullOrWhiteSpace(remoteFolderPath))
			{
				throw new ArgumentException("Remote-Ordnerpfad fehlt.", "information");
			}

			FileInfo fileInformation = new FileInfo(localFilePath);
			// The remote name always reuses the local file name; only the folder comes from the
			// request.
			string remoteFilePath = ZspPathHelper.Combine(remoteFolderPath, fileInformation.Name);
			if (string.IsNullOrWhiteSpace(remoteFilePath))
			{
				throw new ArgumentException("Remote-Dateipfad fehlt.", "information");
			}

			filesToUpload.Add(new HostingClientFilePathInfo
			{
				LocalFilePath = localFilePath,
				RemoteFilePath = remoteFilePath
			});
			// Reading Length throws FileNotFoundException when the local file is missing, which
			// also stops the batch before any upload.
			endUploadFiles.Add(new PublishingEventSinkEndUploadArgs.OneFile
			{
				LocalFilePath = fileInformation,
				RemoteFilePath = remoteFilePath,
				FileSize = (int)fileInformation.Length
			});
		}

		// An empty Files list returns without touching the sink or the client.
		if (filesToUpload.Count <= 0)
		{
			return result;
		}

		try
		{
			// The sink is optional, and the start and end events are raised only for a batch that
			// has files.
			Sink?.OnStartUpload(this, EventArgs.Empty);
			DateTime startDate = DateTime.Now;

			// All files go to the client in one call, and the progress adapter carries the token
			// so the client can read WantCancel.
			await _hosting!.SendFilesAsync(filesToUpload.ToArray(), new HostingUploadProgressNotify(this, cancellationToken), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			// A cancellation that arrives after the upload finished still throws, so no end event
			// is raised.
			cancellationToken.ThrowIfCancellationRequested();

			DateTime endDate = DateTime.Now;
			if (Sink != null)
			{
				PublishingEventSinkEndUploadArgs endUploadInfo = new PublishingEventSinkEndUploadArgs
				{
					Files = endUploadFiles.ToArray(),
					TransferDuration = endDate - startDate
				};
				Sink.OnEndUpload(this, endUploadInfo);
			}

			alreadySentFiles.AddRange(filesToUpload.Select((HostingClientFilePathInfo file) => file.LocalFilePath).Where((string file) => !string.IsNullOrWhiteSpace(file)));
		}
		catch (OperationCanceledException)
		{
			// Cancellation passes through unwrapped; every other failure is wrapped in
			// SendFileException.
			throw;
		}
		catch (Exception ex)
		{
			throw new SendFileException(alreadySentFiles.ToArray(), ex);
		}

		return result;
	}

	/// <summary>
	/// Folders are validated and uploaded one at a time, so earlier folders may already be on the
	/// server when a later one fails validation.
	/// </summary>
	protected override async Task<SendFolderResult> DoSendFolderAsync(SendFolderInformation information
		, CancellationToken cancellationToken
		)
	{
		cancellationToken.ThrowIfCancellationRequested();

		SendFolderResult result = new SendFolderResult();

		foreach (SingleSendFolderInformation folder in information.Folders)
		{
			cancellationToken.ThrowIfCancellationRequested();

			string localFolderPath = folder.LocalFolderPath;
			if (string.IsNullOrWhiteSpace(localFolderPath))
			{
				throw new ArgumentException("Lokaler Ordnerpfad fehlt.", "information");
			}

			string remoteFolderPath = folder.RemoteFolderPath;
			if (string.IsNullOrWhiteSpace(remoteFolderPath))
			{
				throw new ArgumentException("Remote-Ordnerpfad fehlt.", "information");
			}

			// The full path is passed as both base and current folder, so the relative part for
			// the top level is empty.
			string fullLocalFolderPath = Path.GetFullPath(localFolderPath);
			await doSendOneFolderAsync(fullLocalFolderPath, fullLocalFolderPath, remoteFolderPath, cancellationToken).ConfigureAwait(false);
		}

		return result;
	}

	/// <summary>
	/// Recurses depth-first: the files of a folder are sent before its subfolders are visited.
	/// </summary>
	private async Task doSendOneFolderAsync(string? baseLocalFolderPath
		, string? localFolderPath
		, string? baseRemoteFolderPath
		, CancellationToken cancellationToken
		)
	{
		FileInfo[] localFiles = ZspIOHelper.GetFiles(localFolderPath, "*");

		foreach (FileInfo localFile in localFiles)
		{
			cancellationToken.ThrowIfCancellationRequested();

			// Strips the base prefix to get the relative subfolder; for example, base C:\in and
			// folder C:\in\img give \img, which is then joined onto the remote base.
			string localPathToAdd = localFolderPath!.Substring(baseLocalFolderPath!.Length);
			string remoteFolder = ZspPathHelper.CombineVirtual(baseRemoteFolderPath, localPathToAdd);

			SendFileInformation fileInformation = new SendFileInformation();
			fileInformation.Files.Add(new SingleSendFileInformation
			{
				LocalFilePath = localFile.FullName,
				RemoteFolderPath = remoteFolder
			});
			// Each file goes through SendFileAsync as its own one-file request.
			await SendFileAsync(fileInformation, cancellationToken).ConfigureAwait(false);
		}

		DirectoryInfo[] subFolders = ZspIOHelper.GetDirectories(localFolderPath, "*");
		foreach (DirectoryInfo subFolder in subFolders)
		{
			cancellationToken.ThrowIfCancellationRequested();

			await doSendOneFolderAsync(baseLocalFolderPath, subFolder.FullName, baseRemoteFolderPath, cancellationToken)
				.ConfigureAwait(false);
		}
	}

	protected override async Task<DownloadFolderResult> DoDownloadFolderAsync(DownloadFolderInformation information
		, CancellationToken cancellationToken
		)
	{
		cancellationToken.ThrowIfCancellationRequested();

		DownloadFolderResult result = new DownloadFolderResult();

		foreach (SingleDownloadFolderInformation folderInformation in information.Folders)
		{
			cancellationToken.ThrowIfCancellationRequested();

			// Lists the remote folder recursively with pattern *.* and downloads each result one
			// after another.
			RemoteFileInfo[] remoteFiles = await _hosting!.GetRemoteFilesAsync(folderInformation.RemoteFolderPath, "*.*", recursive: true, cancellationToken)
				.ConfigureAwait(continueOnCapturedContext: false);
			foreach (RemoteFileInfo remoteFile in remoteFiles)
			{
				cancellationToken.ThrowIfCancellationRequested();

				// The local target mirrors the remote relative layout; getLocalDownloadFolder
				// throws if that target would leave the local folder.
				string basePath = getLocalDownloadFolder(folderInformation.LocalFolderPath, remoteFile.RelativeFilePathToRoot);
				if (!Directory.Exists(basePath))
				{
					Directory.CreateDirectory(basePath);
				}
				await _hosting!.DownloadFileAsync(remoteFile.RelativeFilePathToRoot, basePath, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				cancellationToken.ThrowIfCancellationRequested();
			}
		}

		return result;
	}

	protected override async Task<DownloadFileResult> DoDownloadFileAsync(DownloadFileInformation information
		, CancellationToken cancellationToken
		)
	{
		cancellationToken.ThrowIfCancellationRequested();

		DownloadFileResult result = new DownloadFileResult();

		foreach (SingleDownloadFileInformation fileInformation in information.Files)
		{
			cancellationToken.ThrowIfCancellationRequested();

			// The path is split on backslashes, and the folder part is turned back to forward
			// slashes for the service; for example, /docs/a.txt gives folder /docs and name a.txt.
			string backslash = fileInformation.RemoteFilePath.Replace('/', '\\');
			string remoteFileName = ZspPathHelper.GetFileNameFromFilePath(backslash);
			string remoteFolderPath = ZspPathHelper.GetDirectoryPathNameFromFilePath(backslash).Replace('\\', '/');
			// The file name serves as the search pattern and the search is recursive, so a file
			// with the same name in a subfolder is downloaded too.
			RemoteFileInfo[] remoteFiles = await _hosting!.GetRemoteFilesAsync(remoteFolderPath, remoteFileName, recursive: true, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
			foreach (RemoteFileInfo remoteFile in remoteFiles)
			{
				cancellationToken.ThrowIfCancellationRequested();

				string basePath = getLocalDownloadFolder(fileInformation.LocalFolderPath, remoteFile.RelativeFilePathToRoot);
				if (!Directory.Exists(basePath))
				{
					Directory.CreateDirectory(basePath);
				}
				await _hosting!.DownloadFileAsync(remoteFile.RelativeFilePathToRoot, basePath, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
				cancellationToken.ThrowIfCancellationRequested();
			}
		}

		return result;
	}

	/// <summary>
	/// Returns the local folder for a remote file, which is the local root joined with the remote
	/// relative path minus the file name; for example, root D:\out and docs/a.txt give D:\out\docs.
	/// </summary>
	private static string getLocalDownloadFolder(string? localFolderPath, string relativeFilePathToRoot)
	{
		string basePath = ZspPathHelper.GetDirectoryPathNameFromFilePath(
			ZspPathHelper.Combine(localFolderPath, relativeFilePathToRoot.Replace('/', '\\')));

		// Empty paths resolve to the current directory because GetFullPath rejects an empty
		// string.
		string fullRoot = Path.GetFullPath(string.IsNullOrEmpty(localFolderPath) ? "." : localFolderPath);
		string fullBase = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
		string relative = Path.GetRelativePath(fullRoot, fullBase);
		// A relative result of "..", a result starting with ".." plus a separator, or a rooted
		// result means the target is not beneath the root, as with a remote path ../x.txt; such an
		// entry stops the whole download.
		if (relative == ".."
			|| relative.StartsWith(".." + Path.DirectorySeparatorChar, StringComparison.Ordinal)
			|| relative.StartsWith(".." + Path.AltDirectorySeparatorChar, StringComparison.Ordinal)
			|| Path.IsPathRooted(relative))
		{
			throw new InvalidOperationException("Remote-Dateipfad liegt außerhalb des lokalen Ordners: " + relativeFilePathToRoot);
		}

		return basePath;
	}

	protected override Task<BrowseFolderChildFoldersResult> DoBrowseFolderChildFoldersAsync(BrowseFolderChildFoldersInformation information
		, CancellationToken cancellationToken
		)
	{
		cancellationToken.ThrowIfCancellationRequested();

		// Folder browsing is not offered, which matches SupportsFolderBrowsing being false in the
		// configuration.
		throw new NotSupportedException();
	}

	protected override async Task<RemoveFileResult> DoRemoveFileAsync(RemoveFileInformation information, CancellationToken cancellationToken)
	{
		cancellationToken.ThrowIfCancellationRequested();

		RemoveFileResult result = new RemoveFileResult();

		cancellationToken.ThrowIfCancellationRequested();

		await _hosting!.RemoveFilesAsync(new List<string>(information.RemoteFilePaths).ToArray(), cancellationToken).ConfigureAwait(false);

		return result;
	}

	protected override async Task<FileExistsResult> DoFileExistsAsync(FileExistsInformation information
		, CancellationToken cancellationToken
		)
	{
		cancellationToken.ThrowIfCancellationRequested();

		FileExistsResult fileExistsResult = new FileExistsResult();

		fileExistsResult.Exists = await _hosting!.FileExistsAsync(information.RemoteFilePath, cancellationToken).ConfigureAwait(false);

		return fileExistsResult;
	}

	protected override async Task<RemoveFolderResult> DoRemoveFolderAsync(RemoveFolderInformation information
		, CancellationToken cancellationToken
		)
	{
		cancellationToken.ThrowIfCancellationRequested();

		RemoveFolderResult result = new RemoveFolderResult();

		cancellationToken.ThrowIfCancellationRequested();

		// OnlyIfEmpty is forwarded unchanged, so the client decides how non-empty folders are
		// handled.
		await _hosting!.RemoveFoldersAsync(
			new List<string>(information.RemoteFolderPaths).ToArray()
			, information.OnlyIfEmpty
			, cancellationToken
			).ConfigureAwait(continueOnCapturedContext: false);

		return result;
	}

	protected override async Task<ChmodResult> DoChmodAsync(ChmodInformation information
		, CancellationToken cancellationToken
		)
	{
		cancellationToken.ThrowIfCancellationRequested();

		ChmodResult result = new ChmodResult();

		// Chmod is sent as a named service command, and a null path or mode becomes an empty
		// string so the dictionary never holds null values.
		await _hosting!.ExecuteCommandAsync(new HostingCommandInformation
		{
			CommandName = "Chmod",
			Parameter = new Dictionary<string, string>
			{
				["RemotePath"] = information.RemotePath ?? string.Empty,
				["Mode"] = information.Mode ?? string.Empty
			}
		}, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

		return result;
	}

	protected override async Task<ExecuteCommandResult> DoExecuteCommandAsync(ExecuteCommandInformation information
		, CancellationToken cancellationToken
		)
	{
		cancellationToken.ThrowIfCancellationRequested();

		ExecuteCommandResult result = new ExecuteCommandResult();

		foreach (string command in information.Commands)
		{
			cancellationToken.ThrowIfCancellationRequested();

			// Each command string is sent as a command name without parameters, one awaited call
			// at a time, so a failure skips the remaining commands.
			await _hosting!.ExecuteCommandAsync(new HostingCommandInformation
			{
				CommandName = command
			}, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
		}

		return result;
	}

	protected override Task<CloseResult> DoCloseAsync(CloseInformation information, CancellationToken cancellationToken)
	{
		cancellationToken.ThrowIfCancellationRequested();

		CloseResult result = new CloseResult();

		// Only forgets the client; operations after this point need a new open.
		_hosting = null;

		return Task.FromResult(result);
	}

	/// <summary>
	/// Bridges the client's progress callbacks to the owner's sink and exposes the token as
	/// WantCancel.
	/// </summary>
	private sealed class HostingUploadProgressNotify : IClientUploadProgressNotify, IClientProgressNotify
	{
		private ProducerHostingEngine _owner;

		private CancellationToken _cancellationToken;

		public bool WantCancel
		{
			get
			{
				return _cancellationToken.IsCancellationRequested;
			}
		}

		public HostingUploadProgressNotify(ProducerHostingEngine owner, CancellationToken cancellationToken)
		{
			_owner = owner;
			_cancellationToken = cancellationToken;
		}

		public void ReportUploadProgress(HostingClientUploadProgressInfo progress)
		{
			PublishingEventSinkUploadProgressArgs args = new PublishingEventSinkUploadProgressArgs
			{
				Phase = mapPhase(progress.Phase),
				ProcessedBytes = progress.ProcessedBytes,
				TotalBytes = progress.TotalBytes,
				ProcessedFiles = progress.ProcessedFiles,
				TotalFiles = progress.TotalFiles
			};
			// Progress is dropped when the owner has no sink.
			_owner.Sink?.OnUploadProgress(_owner, args);
		}

		/// <summary>
		/// Maps each known phase to the publishing phase of the same name; any other value is
		/// reported as UploadingFile.
		/// </summary>
		private static PublishingUploadProgressPhase mapPhase(HostingClientUploadProgressPhase phase)
		{
			PublishingUploadProgressPhase publishingUploadProgressPhase;
			switch (phase)
			{
			case HostingClientUploadProgressPhase.PreparingPackage:
				publishingUploadProgressPhase = PublishingUploadProgressPhase.PreparingPackage;
				break;
			case HostingClientUploadProgressPhase.UploadingPackage:
				publishingUploadProgressPhase = PublishingUploadProgressPhase.UploadingPackage;
				break;
			case HostingClientUploadProgressPhase.UploadingFile:
				publishingUploadProgressPhase = PublishingUploadProgressPhase.UploadingFile;
				break;
			case HostingClientUploadProgressPhase.ProcessingOnServer:
				publishingUploadProgressPhase = PublishingUploadProgressPhase.ProcessingOnServer;
				break;
			default:
				publishingUploadProgressPhase = PublishingUploadProgressPhase.UploadingFile;
				break;
			}
			return publishingUploadProgressPhase;
		}
	}
}

}
