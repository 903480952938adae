/*
 * Publishes to a file-system target by copying files with ordinary file APIs, optionally after
 * opening a network connection with the configured credentials. A FileConfiguration must be stored
 * through Configure before any operation that reads Configuration. Open sets up the connection,
 * the Do operations copy, list, test or delete paths, and close or dispose restore the connection.
 * Folder trees are copied through FileHelper, which skips hidden and system entries, and
 * destination folders found or created during sends are remembered for the life of the engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SyvaZa.Runtime.Helper;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;
using ZetaShortPaths;

namespace SyvaZa.Runtime.Protocols.FileProtocol
{
  public class FileEngine: BasePublishingEngine
  {
    /// <summary>
    /// Network connection set up in DoOpenAsync and restored in DoCloseAsync and DoDispose; every
    /// call on it is made under a lock on this same object, so Use and Restore never overlap.
    /// </summary>
    private readonly NetworkConnection _imp = new NetworkConnection();
    /// <summary>
    /// Folders already known to exist, so repeated sends into the same folder skip the disk check.
    /// Entries are compared as exact strings, so differently cased spellings of one folder are
    /// cached separately.
    /// </summary>
    private readonly List<string> _ensuredExistingPaths;


    /// <summary>
    /// Constructor to get the context from the base program.
    /// </summary>
    /// <param name="eventSink">Context from the base program.</param>
    public FileEngine(IPublishingEventSink eventSink)
    {
      Sink = eventSink;
      _ensuredExistingPaths = new List<string>();
    }

    /// <summary>
    /// Reading this before Configure has stored a FileConfiguration throws
    /// InvalidOperationException, so open and file removal fail on an unconfigured engine.
    /// </summary>
    private FileConfiguration Configuration
    {
      get => base.Configuration as FileConfiguration
             ?? throw new InvalidOperationException("FileEngine muss vor der Verwendung mit FileConfiguration konfiguriert werden.");
      set => base.Configuration =
               value ?? throw new ArgumentNullException(nameof(value));
    }

    public void Configure(FileConfiguration configuration)
    {
      ArgumentNullException.ThrowIfNull(configuration);
      Configuration = configuration;
    }

    /// <summary>
    /// Entry point used through the base type; any other configuration type, such as an FTP one, is
    /// rejected with ArgumentException instead of being stored.
    /// </summary>
    public override void Configure(BasePublishingConfiguration configuration)
    {
      ArgumentNullException.ThrowIfNull(configuration);
      if (configuration is not FileConfiguration typedConfiguration)
      {
        throw new ArgumentException("Expected FileConfiguration.", nameof(configuration));
      }

      Configure(typedConfiguration);
    }
    protected override object DoGetImplementation()
    {
      return this;
    }
    /// <summary>
    /// Runs synchronously and returns a completed task; the connection is touched only when
    /// UseImpersonation is set.
    /// </summary>
    protected override Task<OpenResult> DoOpenAsync(
      OpenInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      OpenResult result = new OpenResult();
      if (Configuration.UseImpersonation)
      {
        lock (_imp)
        {
          _imp.Use(Configuration.RemoteName, Configuration.UserName,
            Configuration.Password);
        }
      }

      return Task.FromResult(result);
    }
    /// <summary>
    /// Copies the files one after another, creating each remote folder on first use, and raises
    /// start, chunk progress, end and batch progress events per file in that order; the first
    /// failure ends the batch.
    /// </summary>
    protected override async Task<SendFileResult> DoSendFileAsync(SendFileInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      SendFileResult result = new();
      List<string> alreadySentFiles = new();

      foreach (SingleSendFileInformation fileInformation in information.Files)
      {
        cancellationToken.ThrowIfCancellationRequested();

        try
        {
          // Forward slashes become the platform separator, so on Windows /htdocs/img turns into
          // \htdocs\img before it is used as a path and as the cache key.
          string remoteFolderPath = fileInformation.RemoteFolderPath.Replace('/', Path.DirectorySeparatorChar);
          if (!ensureDirectoryCreatedDuringSendFile(remoteFolderPath))
          {
            return result;
          }
          // Only the local file name is kept, so C:\site\logo.png sent to \htdocs\img is written
          // as logo.png inside \htdocs\img; FileMode.Create below overwrites an existing file
          // there.
          string destinationFilePath = ZspPathHelper.Combine(remoteFolderPath, ZspPathHelper.GetFileNameFromFilePath(fileInformation.LocalFilePath));

          Sink?.OnStartUpload(this, EventArgs.Empty);
          // The start time is taken before either stream opens, so TransferDuration includes
          // opening both files as well as the copy.
          DateTime startDate = DateTime.Now;
          
          using (FileStream sourceStream = new FileStream(fileInformation.LocalFilePath, FileMode.Open, FileAccess.Read, FileShare.None, 128 * 1024, FileOptions.SequentialScan | FileOptions.Asynchronous))
          {
            using (FileStream destinationStream = new FileStream(destinationFilePath, FileMode.Create, FileAccess.Write, FileShare.None, 128 * 1024, FileOptions.SequentialScan | FileOptions.Asynchronous))
            {
              // Copies in 128 KiB (131072-byte) chunks and writes only the bytes actually read. A
              // 300 KiB file needs at least three reads with data, each raising OnUploadProgress,
              // before a read returning 0 ends the loop.
              byte[] buffer = new byte[128 * 1024];
              int bytesRead;
              while ((bytesRead = await sourceStream.ReadAsync(buffer.AsMemory(0, 128 * 1024), cancellationToken).ConfigureAwait(false)) > 0)
              {
                await destinationStream.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationToken).ConfigureAwait(false);
                Sink?.OnUploadProgress(this, EventArgs.Empty);
              }
            }
          }
          

          DateTime endDate = DateTime.Now;
          if (Sink != null)
          {
            // Path and size for the end event are read from the local source file; the length is
            // cast to int.
            FileInfo fi = new FileInfo(fileInformation.LocalFilePath);
            PublishingEventSinkEndUploadArgs eventArgs = new PublishingEventSinkEndUploadArgs()
            {
              Files = [
                new PublishingEventSinkEndUploadArgs.OneFile() { LocalFilePath = fi, RemoteFilePath = destinationFilePath, FileSize = (int)fi.Length }
              ],
              TransferDuration = endDate - startDate
            };
            Sink?.OnEndUpload(this, eventArgs);
          }
          // Added only after the copy and the end event, so this list names exactly the files
          // finished before a failure.
          alreadySentFiles.Add(fileInformation.LocalFilePath);
          Sink?.OnBatchUploadProgress(this, EventArgs.Empty);
        }
        catch (OperationCanceledException)
        {
          // Cancellation passes through unchanged so the caller sees it as cancellation rather
          // than as a SendFileException.
          throw; // propagate to host
        }
        catch (Exception exception)
        {
          // Any other failure ends the batch: if the third of five files fails, the array holds
          // the first two local paths and the original exception is kept as the inner cause.
          throw new SendFileException(alreadySentFiles.ToArray(), exception);
        }
      }

      return result;
    }

    /// <summary>
    /// Copies each local tree into its remote path only when that remote folder already exists;
    /// folders whose remote path is missing are passed over without error.
    /// </summary>
    protected override Task<SendFolderResult> DoSendFolderAsync(
      SendFolderInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      SendFolderResult result = new();

      foreach (SingleSendFolderInformation folderInformation in information.Folders)
      {
        cancellationToken.ThrowIfCancellationRequested();

        if (Directory.Exists(folderInformation.RemoteFolderPath))
        {
          FileHelper.CopyFolderTree(new DirectoryInfo(folderInformation.LocalFolderPath),
            new DirectoryInfo(folderInformation.RemoteFolderPath),
            (arg1, arg2) =>
            {
              return !FileHelper.IsSystemOrHiddenFile(new FileInfo(arg1));
            },
            (arg1, arg2) =>
            {
              return !FileHelper.IsSystemOrHiddenFolder(new DirectoryInfo(arg1));
            });
        }
      }

      return Task.FromResult(result);
    }
    /// <summary>
    /// Same as DoSendFolderAsync with the direction swapped: the remote tree is copied into the
    /// local folder when the remote folder exists, and the filters test the remote entries.
    /// </summary>
    protected override Task<DownloadFolderResult> DoDownloadFolderAsync(
      DownloadFolderInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      DownloadFolderResult result = new();

      foreach (SingleDownloadFolderInformation folderInformation in information.Folders)
      {
        cancellationToken.ThrowIfCancellationRequested();

        if (Directory.Exists(folderInformation.RemoteFolderPath))
        {
          FileHelper.CopyFolderTree(new DirectoryInfo(folderInformation.RemoteFolderPath),
            new DirectoryInfo(folderInformation.LocalFolderPath),
            (arg1, arg2) =>
            {
              return !FileHelper.IsSystemOrHiddenFile(new FileInfo(arg1));
            },
            (arg1, arg2) =>
            {
              return !FileHelper.IsSystemOrHiddenFolder(new DirectoryInfo(arg1));
            });
        }
      }

      return Task.FromResult(result);
    }

    protected override Task<DownloadFileResult> DoDownloadFileAsync(
  DownloadFileInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      DownloadFileResult result = new DownloadFileResult();

      foreach (SingleDownloadFileInformation fileInfo in information.Files)
      {
        cancellationToken.ThrowIfCancellationRequested();

        // Missing remote files are skipped silently; existing ones are copied under their own name
        // into the local folder, overwriting a local file of that name.
        if (File.Exists(fileInfo.RemoteFilePath))
        {
          File.Copy(fileInfo.RemoteFilePath, ZspPathHelper.Combine(fileInfo.LocalFolderPath, ZspPathHelper.GetFileNameFromFilePath(fileInfo.RemoteFilePath)), true);
        }
      }

      return Task.FromResult(result);
    }

    /// <summary>
    /// Lists only the direct subfolders; HasChildFolders reads one level further into each, so
    /// listing n folders reads n+1 directories.
    /// </summary>
    protected override Task<BrowseFolderChildFoldersResult> DoBrowseFolderChildFoldersAsync(
      BrowseFolderChildFoldersInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      BrowseFolderChildFoldersResult result = new();

      foreach (DirectoryInfo directory in ZspIOHelper.GetDirectories(information.RemoteFolderPath, "*"))
      {
        cancellationToken.ThrowIfCancellationRequested();

        SingleBrowseFolderChildFoldersResult singleResult =
          new()
          {
            FolderName = directory.Name,
            FolderPath = directory.FullName,
            HasChildFolders = hasChildFolders(directory)
          };
        result.Folders.Add(singleResult);
      }

      return Task.FromResult(result);
    }

    private static bool hasChildFolders(DirectoryInfo directory)
    {
      return directory.GetDirectories().Length > 0;
    }

    /// <summary>
    /// Checks the cache, then the disk, and otherwise creates the folder; found and created paths
    /// are both cached. Creation errors are not caught here and reach DoSendFileAsync, which wraps
    /// them in SendFileException.
    /// </summary>
    private bool ensureDirectoryCreatedDuringSendFile(string remoteFolderPath)
    {
      if (_ensuredExistingPaths.Contains(remoteFolderPath))
      {
        return true;
      }

      if (Directory.Exists(remoteFolderPath))
      {
        _ensuredExistingPaths.Add(remoteFolderPath);
        return true;
      }

      bool result = doCreateDirectory(remoteFolderPath);
      return result;
    }

    private bool doCreateDirectory(string remoteFolderPath)
    {
      // Directory.CreateDirectory also creates missing parent folders.
      Directory.CreateDirectory(remoteFolderPath);

      _ensuredExistingPaths.Add(remoteFolderPath);
      return true;
    }

    /// <summary>
    /// Missing files are skipped. After a delete only the immediate parent is considered, so
    /// emptying \htdocs\a\b can remove b but leaves an empty a behind.
    /// </summary>
    protected override Task<RemoveFileResult> DoRemoveFileAsync(
      RemoveFileInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      RemoveFileResult result = new();

      foreach (string fileName in information.RemoteFilePaths)
      {
        cancellationToken.ThrowIfCancellationRequested();

        FileInfo fileInfo = new FileInfo(fileName);
        if (fileInfo.Exists)
        {
          fileInfo.Delete();
          DirectoryInfo? folder = fileInfo.Directory;
          if (folder != null && folder.IsEmpty() && isRoot(folder) == false)
          {
            folder.SafeDelete();
          }
        }
      }

      return Task.FromResult(result);
    }

    private bool isRoot(DirectoryInfo folder)
    {
      FileConfiguration configuration = Configuration;
      // With an empty ServerFolder nothing counts as root, so any parent folder left empty by a
      // removal may be deleted.
      if (String.IsNullOrEmpty(configuration.ServerFolder))
      {
        return false;
      }
      return folder.EqualsNoCase(configuration.ServerFolder);
    }

    protected override Task<FileExistsResult> DoFileExistsAsync(
      FileExistsInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      string remoteFileName = information.RemoteFilePath;
      // File.Exists also reports false for a directory path, so a folder at this path counts as
      // not existing.
      return Task.FromResult(new FileExistsResult() {Exists = File.Exists(remoteFileName) });
    }

    protected override Task<RemoveFolderResult> DoRemoveFolderAsync(
      RemoveFolderInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      RemoveFolderResult result = new();

      foreach (string folderName in information.RemoteFolderPaths)
      {
        cancellationToken.ThrowIfCancellationRequested();

        // With OnlyIfEmpty false each folder is deleted with all its contents; with it true a
        // folder holding any file or subfolder is left in place without error.
        if (information.OnlyIfEmpty == false ||
            (ZspIOHelper.GetFiles(folderName, "*").Length == 0
             && ZspIOHelper.GetDirectories(folderName, "*").Length == 0))
        {
          Directory.Delete(folderName, true);
        }
      }

      return Task.FromResult(result);
    }

    protected override Task<ChmodResult> DoChmodAsync(
      ChmodInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();
      throw new NotImplementedException();
    }

    protected override Task<ExecuteCommandResult> DoExecuteCommandAsync(
      ExecuteCommandInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();
      throw new NotImplementedException();
    }
    protected override Task<CloseResult> DoCloseAsync(
      CloseInformation information, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      CloseResult result = new();

      // Soft cast instead of the Configuration property, so closing an engine that was never
      // configured does not throw.
      FileConfiguration? configuration = base.Configuration as FileConfiguration;
      if (configuration is not null && configuration.UseImpersonation)
      {
        lock (_imp)
        {
          _imp.Restore();
        }
      }

      return Task.FromResult(result);
    }

    protected override void DoDispose()
    {
      base.DoDispose();

      // Restores the connection the same way as DoCloseAsync after the base cleanup, also
      // tolerating a missing configuration.
      FileConfiguration? configuration = base.Configuration as FileConfiguration;
      if (configuration is not null && configuration.UseImpersonation)
      {
        lock (_imp)
        {
          _imp.Restore();
        }
      }
    }
  }
}
