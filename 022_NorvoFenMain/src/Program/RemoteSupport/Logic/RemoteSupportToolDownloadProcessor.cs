/*
 * Downloads a remote support executable into a subfolder of the downloaded dynamic code folder and
 * launches it. Whenever no local executable exists, the download fails or the process cannot
 * start, it falls back to the host's "RemoteSupport" online command. Callers check
 * IsPresentLocally and call StartLocally first. StartProcessingAsync runs the download on the
 * thread pool and reports failures other than cancellation through the returned result rather than
 * by throwing.
 */
using System.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.ManualUpdating.Logic;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using ZetaShortPaths;

namespace NorvoFen.Main.Program.RemoteSupport.Logic;

internal sealed class RemoteSupportToolDownloadProcessor
{
    /// <summary>
    /// Any .exe in the folder counts, not just the file the download writes, and a null path
    /// becomes empty so File.Exists returns false.
    /// </summary>
    public bool IsPresentLocally()
    {
        string? localFilePath = GetLocalFilePath() ?? string.Empty;
        return File.Exists(localFilePath);
    }

    public void StartLocally()
    {
        string? localFilePath = GetLocalFilePath();
        if (string.IsNullOrEmpty(localFilePath) || File.Exists(localFilePath) == false)
        {
            MainHost.Instance.ExecuteOnlineCommand("RemoteSupport", null);
            return;
        }
        MainHost.Instance.ShellExecute(localFilePath);
    }

    /// <summary>
    /// Creates the folder on every call, so every path lookup also makes sure the folder exists.
    /// </summary>
    private string? GetLocalFolderPath()
    {
        string? localFolderPath = ZspPathHelper.Combine(MainHost.Instance.FolderStorageManager.DownloadedDynamicCodeBaseFolderPath?.FullName, "RemoteSupportTool");
        Directory.CreateDirectory(localFolderPath);
        return localFolderPath;
    }

    public string? GetDownloadUrl()
    {
        return "https://remote-support.example/rs";
    }

    private string? GetLocalFilePath()
    {
        string? localFolderPath = GetLocalFolderPath();
        if (localFolderPath == null)
            return null;

        // Takes the first match in whatever order the file system returns, so with several
        // executables the one that gets started is not fixed.
        string[] executeableFiles = Directory.GetFiles(localFolderPath, "*.exe");
        return executeableFiles.FirstOrDefault();
    }


    public async Task<RemoteSupporDownloadingProcessorResult> StartProcessingAsync(CancellationToken ct, Func<string, CancellationToken, Task>? onProgress)
    {
        // Task.Run unwraps the async delegate's task. If ct is already cancelled, the delegate
        // never runs and the returned task is cancelled.
        var ret = await Task.Run(() => StartProcessingInternal(GetDownloadUrl() ?? string.Empty, ct, onProgress), ct);
        return ret;
    }

    private async Task<RemoteSupporDownloadingProcessorResult> StartProcessingInternal(string directDownloadUrl, CancellationToken ct, Func<string, CancellationToken, Task>? ON_PROGRESS)
    {
        ct.ThrowIfCancellationRequested();
        var result = new RemoteSupporDownloadingProcessorResult();
        bool error = false;
        string? localPath = null;

        UpdatePresentCheckInformation? updatePresentCheckInfo = ManualProgramUpdateCheckingProcessor.getUpdateCheckInfoAll(false);
        try
        {
            localPath = ZspPathHelper.Combine(GetLocalFolderPath(), "rs.exe");
            using (Zeta.VoyagerLibrary.Core.Common.IO.ZetaTemporaryFileCreator tempSetupFile =
            await WebServiceManager.Current
            .DownloadTemporaryFile(directDownloadUrl, ct))
            {
                // Overwrites any earlier copy, and the copy must finish inside the using block
                // because the temporary file object is disposed when the block ends.
                File.Copy(tempSetupFile.FilePath!, localPath, true);
            }
        }
        catch (OperationCanceledException)
        {
            // Cancellation is rethrown so the component's cancel handling sees it, while other
            // errors are kept in the result.
            throw;
        }
        catch (Exception ex)
        {
            LogAndTraceHelper.LogError(ex, "Error downloading setup of new version.");
            error = true;
            result.Exception = ex;
        }

        if (error)
        {
            MainHost.Instance.ExecuteOnlineCommand("RemoteSupport", null);
        }
        else
        {
            // If no error was recorded, the try block ran to completion, so localPath was
            // assigned.
            var processInfo = new System.Diagnostics.ProcessStartInfo(localPath!)
            {
                UseShellExecute = true
            };
            try
            {
                System.Diagnostics.Process.Start(processInfo);
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogWarn(ex, "Error starting remote support, calling URL instead.");
                result.Exception = ex;
                MainHost.Instance.ExecuteOnlineCommand("RemoteSupport", null);
            }
        }

        return result;
    }
}
