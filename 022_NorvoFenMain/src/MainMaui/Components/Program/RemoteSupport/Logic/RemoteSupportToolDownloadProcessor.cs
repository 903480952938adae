/*
 * Finds, downloads and starts a remote support executable, and runs the "RemoteSupport" online
 * command whenever it cannot do so. The local lookup uses the first .exe in a RemoteSupportTool
 * folder under the downloaded dynamic code base folder, and it creates that folder on every call.
 * StartProcessingAsync runs the download on a thread-pool task and copies the temporary file to
 * rs.exe in that folder. It then starts rs.exe through the shell. Download or start failures are
 * logged, stored in the result's Exception and answered by the online command. Cancellation is
 * rethrown to the caller instead of being recorded.
 */
using System.Diagnostics;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Program.ManualUpdating.Logic;
using NorvoFen.Main.UpdateProgram;
using NorvoFen.Main.WebAccess;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Program.RemoteSupport.Logic;

/// <summary>
/// RemoteSupportToolDownloadProcessor helper class.
/// </summary>
internal sealed class RemoteSupportToolDownloadProcessor
{
	public bool IsPresentLocally()
	{
		var path = GetLocalFilePath();
		// The null check runs first, so File.Exists never sees a null path.
		return (path != null) && File.Exists(path);
	}

	public void StartLocally()
	{
		var path = GetLocalFilePath();
		if ((path == null) || !File.Exists(path))
		{
			// When the tool is missing, the online command is used and nothing is downloaded.
			MainHost.Instance.ExecuteOnlineCommand("RemoteSupport");
			return;
		}

		MainHost.Instance.ShellExecute(path);
	}

	private string GetLocalFolderPath()
	{
		var path = ZspPathHelper.Combine(MainHost.Instance.FolderStorageManager.DownloadedDynamicCodeBaseFolderPath?.FullName, "RemoteSupportTool");
		// This creates the folder if it is missing and does nothing if it exists, so a path lookup
		// can create an empty folder.
		Directory.CreateDirectory(path);
		return path;
	}

	public string GetDownloadUrl()
	{
		return @"https://downloads.example/rs";
	}

	private string? GetLocalFilePath()
	{
		var path = GetLocalFolderPath();
		if (path == null)
		{
			return null;
		}
		var allFiles = Directory.GetFiles(path, "*.exe");
		// Any .exe counts, not only rs.exe, and when there are several, the one the enumeration
		// returns first is used.
		var firstLocalFilePath = allFiles.FirstOrDefault();
		return firstLocalFilePath;
	}

	public async Task<RemoteSupporDownloadingProcessorResult> StartProcessingAsync(
		CancellationToken ct,
		Func<string, CancellationToken, Task> onProgress
	)
	{
		// Task.Run unwraps the async lambda into a Task of the result. If ct is already cancelled,
		// the task is cancelled before the download starts.
		var result = await Task.Run(() => StartProcessingInternal(GetDownloadUrl(), ct, onProgress), ct);
		return result;
	}

	private async Task<RemoteSupporDownloadingProcessorResult> StartProcessingInternal(
		string directDownloadUrl,
		CancellationToken ct,
		Func<string, CancellationToken, Task> onProgress
	)
	{
		ct.ThrowIfCancellationRequested();

		RemoteSupporDownloadingProcessorResult result = new RemoteSupporDownloadingProcessorResult();
		var client = WebServiceManager.Current.CheckUpdateWS;
		bool error = false;

		string? localPath = null;

		var info = ManualProgramUpdateCheckingProcessor.getUpdateCheckInfoAll();

		try
		{
			localPath = ZspPathHelper.Combine(GetLocalFolderPath(), "rs.exe");
			using (var setup = await WebServiceManager.Current.DownloadTemporaryFile(directDownloadUrl, ct))
			{
				// The copy happens inside the using block, so the temporary file still exists
				// while it is copied, and an existing rs.exe is overwritten.
				File.Copy(setup.FilePath, localPath, true);
			}
		}
		catch (OperationCanceledException)
		{
			// Cancellation propagates so the calling component can close itself, instead of being
			// recorded as an error.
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
			// After a failed download, the online command is the only action taken, and rs.exe is
			// not started.
			MainHost.Instance.ExecuteOnlineCommand("RemoteSupport");
		}
		else
		{
			var processStartInfo = new ProcessStartInfo
			{
				FileName = localPath,
				UseShellExecute = true,
			};

			try
			{
				// UseShellExecute lets the shell launch the executable. A failure here is logged
				// as a warning, not an error.
				Process.Start(processStartInfo);
			}
			catch (Exception ex)
			{
				LogAndTraceHelper.LogWarn(ex, "Error starting remote support, calling URL instead.");
				result.Exception = ex;
				MainHost.Instance.ExecuteOnlineCommand("RemoteSupport");
			}
		}
		return result;
	}
}
