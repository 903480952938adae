/*
 * Prepares the current user's storage on first start. It creates the Projects and Settings folders
 * under the user storage base folder. When the host asks for first-start operations and the
 * packaging folder exists but the user cannot write to it, it copies that folder tree into the
 * user storage base inside a long-progress shell runner. During the copy the class acts as its own
 * events sink, so its folder and file callbacks are consulted as the tree is walked.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic.Args;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.Shell.UI.UIElements;
using System.Threading.Tasks;
using System;
using System.IO;

namespace NorvoFen.Main.App;

internal sealed class FirstStartPerformer : ICopyFileEventsSink2, ICopyFileEventsSink
{
	public async Task PerformAsync()
	{
		var mainHost = MainHost.Instance;
		var folderStorageManager = mainHost?.FolderStorageManager;

		#region Create needed folders

		// Set only when a folder was actually created, so the storage cache is flushed at most
		// once and only after a change.
		bool needsFlush = false;

		DirectoryInfo? userProjectsFolderPath = folderStorageManager?.CurrentUserStorageBaseFolderPath.CombineDirectory("Projects");
		if ((userProjectsFolderPath != null) && !userProjectsFolderPath.Exists)
		{
			userProjectsFolderPath.Create();
			needsFlush = true;
		}

		DirectoryInfo? userSettingsFolderPath = folderStorageManager?.CurrentUserStorageBaseFolderPath.CombineDirectory("Settings");
		if ((userSettingsFolderPath != null) && !userSettingsFolderPath.Exists)
		{
			userSettingsFolderPath.Create();
			needsFlush = true;
		}

		if (needsFlush)
			folderStorageManager?.FlushCache();

		#endregion Create needed folders

		#region Copy from shared folder

		// The null check on folderStorageManager comes first, so mainHost is known to be non-null
		// when its flag is read.
		bool wantFirstCopy = folderStorageManager?.PackagingFolder != null
			&& mainHost!.WantPerformFirstStartOperations
			&& folderStorageManager.PackagingFolder.Exists
			&& !FolderWritePermissionChecker.HasUserWritePermissions(folderStorageManager.PackagingFolder)
			;
		if (wantFirstCopy)
		{
			DirectoryInfo? packagingSourceFolderPath = folderStorageManager!.PackagingFolder;
			DirectoryInfo packagingDestinationFolderPath = folderStorageManager!.CurrentUserStorageBaseFolderPath;

			// Both paths are lowercased and stripped of a trailing backslash before the prefix
			// test. A null path becomes an empty string, and every string starts with an empty
			// string, so a missing destination path also skips the copy.
			string? nString = packagingSourceFolderPath?.FullName.TrimEnd('\\').ToLowerInvariant();
			string? cString = packagingDestinationFolderPath?.FullName.TrimEnd('\\').ToLowerInvariant();
			// The copy runs only when the packaging folder is neither the user storage base folder
			// nor a folder beneath it.
			if (!(nString ?? string.Empty).StartsWith(cString ?? string.Empty))
			{
				await ShellLongProgressRunner.RunAsync((cancellationToken) =>
				{
					try
					{
						// Closes the open project before any files are copied into the user
						// storage.
						mainHost!.Project.Close(WaitFinishedInfo.All, false);

						// Passing this as the sink routes each folder and file through
						// OnProgressFolder and OnProgressFile.
						ProducerFileHelper.CopyFolderTree(packagingSourceFolderPath!.FullName, packagingDestinationFolderPath!.FullName, this);
					}
					catch (Exception ex)
					{
						LogAndTraceHelper.LogError(ex, "Error during first start copying.");
						// Logs the error, then rethrows so the failure still propagates out of the
						// runner.
						throw;
					}
					finally
					{
						// Runs whether or not the copy succeeded: it flushes the folder cache and
						// reloads both XML-backed persistent storages from disk.
						folderStorageManager?.FlushCache();
						((mainHost?.GlobalPersistentStorage as PersistentXmlFilePairStorage))?.RefreshFromFile();
						((mainHost?.UserPersistentStorage as PersistentXmlFilePairStorage))?.RefreshFromFile();
					}

					return Task.CompletedTask;
				}, NorvoFen.Main.Properties.Resources.InitializingFirstStartPerformer);
			}
		}

		#endregion Copy from shared folder

		// Cleared even when no copy took place.
		if (mainHost != null)
			mainHost.WantPerformFirstStartOperations = false;
	}

	/// <summary>
	/// Logs every folder visited. Returns false for hidden or system folders and true otherwise.
	/// </summary>
	bool ICopyFileEventsSink2.OnProgressFolder(DirectoryInfo sourceFolderPath, DirectoryInfo destinationFolderPath)
	{
		LogAndTraceHelper.LogInfo($"Copying for first start from folder „{sourceFolderPath}“ to folder „{destinationFolderPath}“.");

		var attributes = sourceFolderPath.Attributes;
		if (attributes.HasFlag(FileAttributes.Hidden) || attributes.HasFlag(FileAttributes.System))
			return false;

		return true;
	}

	bool ICopyFileEventsSink2.OnProgressFile(FileInfo sourceFilePath, FileInfo destinationFilePath)
	{
		LogAndTraceHelper.LogInfo($"Copying for first start from file „{sourceFilePath}“ to file „{destinationFilePath}“.");

		var attributes = sourceFilePath.Attributes;
		if (attributes.HasFlag(FileAttributes.Hidden) || attributes.HasFlag(FileAttributes.System))
			return false;

		// The name match ignores case, so "Settings.XML" also matches. Returns false when the
		// global settings file existed at startup and the destination file already exists.
		if (sourceFilePath.Name.EqualsNoCase("settings.xml"))
		{
			if (MainHost.Instance.GlobalSettingsFilePathExistsOnStartup && destinationFilePath.Exists)
				return false;
		}

		return true;
	}

	/// <summary>
	/// Byte-level progress is ignored.
	/// </summary>
	void ICopyFileEventsSink.OnProgress(string? sourcePath, int totalBytes)
	{
	}
}
