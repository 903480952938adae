/*
 * Packs a project report into one zip archive and uploads it. Send makes zip backups of the
 * upgraded and original project folders and gathers log files unless a valid receiver is given. It
 * adds upgrade leftovers, upgrader logs, errors and end-user infos, then calls doSend. doSend
 * compresses everything and uploads it with HighLevelManager. One
 * ProjectSendingGuiNotifyInteractions object serves every step: it gives the cancel button, the
 * cancel checks and the status text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;
using ZetaShortPaths;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Sys;
using System.Text;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.Logging;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;

using QuickUploader.WebApiAccessor;
using QuickUploader.WebApiAccessor.Models;

using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.Main.AppHost;

using IoPath = System.IO.Path;
using static NorvoFen.Main.ProjectSending.SendingProgressStatisticsHelper;

namespace NorvoFen.Main.ProjectSending;

public static class ProjectSendingController
{
	/// <summary>
	/// Projekt mittels Upload-API senden. Achtung: Das Projekt
	/// wird im laufenden Betrieb gesendet, man kann deshalb währenddessen nicht
	/// im GUI arbeiten.
	/// </summary>
	public static async Task Send(Control owner, ProjectSendInformation info)
	{


		var path1 = info.UpgradePerformResult?.ProjectBasePath ?? string.Empty;
		var path2 = info.UpgradePerformResult?.OriginalSourceProjectBasePath ?? string.Empty;
		// Both paths are compared case-insensitively with trailing backslashes removed, so
		// "C:\Proj\" and "c:\proj" count as one folder and get one backup; without an upgrade
		// result both are empty and the second backup is skipped too.
		var backupSkip = path1.TrimEnd('\\').EqualsNoCase(path2.TrimEnd('\\'));

		// A valid receiver address means the report goes to that address, so log collection is
		// skipped below and doSend uploads without a password.
		var isAlternativeReceiver = info.ReceiverEMail.IsValidEMailAddress();

		info.GuiNotifyLog?.EnableCancelButton?.Invoke(true);
		using var backupFile = new ZetaFileDeleter(
			(await createProjectBackupAsync(info.UpgradePerformResult?.ProjectBasePath, info.GuiNotifyLog?.GetCancelable(), info.IncludeAssets))?.ResultingFileOrFolderPath);
		using var backupFile2 = new ZetaFileDeleter(
			backupSkip ? null
				: (await createProjectBackupAsync(info.UpgradePerformResult.OriginalSourceProjectBasePath, info.GuiNotifyLog.GetCancelable(), info.IncludeAssets))?.ResultingFileOrFolderPath);

		using var tlfc = new TempLogFileCollector();
		// With a valid receiver the archive starts empty; otherwise it starts with the log files
		// TempLogFileCollector gathers for the exception to report.
		var compressInfos = isAlternativeReceiver ? new CompressHeterogeneousInfos() : tlfc.Collect(info.Exception);
		compressInfos.AddFile(backupFile.FilePath);
		if (backupFile2.FilePath != null)
		{
			compressInfos.AddFile(backupFile2.FilePath);
		}


		// A folder left by a failed upgrade goes under "_PartiallyConverted" in the archive with
		// all its files and subfolders.
		if (info.UpgradePerformResult?.TemporaryProjectOnErrorFolderPath != null)
		{
			compressInfos.AddFolder(info.UpgradePerformResult.TemporaryProjectOnErrorFolderPath,
				deepMode: DeepMode.AllFilesAndFolder,
				pathSave: PathSaveMode.None,
				archiveBasePath: "_PartiallyConverted");
		}

		if (info.UpgradePerformResult?.AdditionalFilesToSendDuringProjectReporting != null)
		{
			compressInfos.AddFiles(
				info.UpgradePerformResult.AdditionalFilesToSendDuringProjectReporting,
				archiveBasePath: "zpupgrader-logs");
		}

		// The text is only added when there is at least one error or warning, since getResultText
		// returns an empty string for an empty list.
		var resultText = info.UpgradePerformResult == null ? null : getResultText(info.UpgradePerformResult);
		if (!string.IsNullOrEmpty(resultText))
		{
			compressInfos.AddString(resultText, archivePath: "upgrade-result.txt");
		}

		var endUserInfos = info.UpgradePerformResult?.EndUserInfos;
		if (!string.IsNullOrEmpty(endUserInfos))
		{
			compressInfos.AddString(endUserInfos, archivePath: "enduser-infos.txt");
		}


		// The upload title names the project by the last segment of ProjectBasePath, falling back
		// to the original source path when that is null.
		await doSend(owner, compressInfos,
			info.SenderEMail, info.ReceiverEMail,
			info.AdditionalRemarks,
			info.IsFromManualAction,
			ZspPathHelper.GetFileNameFromFilePath(info.UpgradePerformResult?.ProjectBasePath ?? info.UpgradePerformResult?.OriginalSourceProjectBasePath),
			info.GuiNotifyLog);
		return;
	}


	private static async Task doSend(Control owner, CompressHeterogeneousInfos compressInfos,
		string senderEMail, string receiverEMail, string additionalRemarks, bool isFromManualAction,
		string projectFolderName, ProjectSendingGuiNotifyInteractions guiNotifyLog)
	{


		var isAlternativeReceiver = receiverEMail.IsValidEMailAddress();
		// The message always starts with the sender address and a blank line; user remarks follow
		// with trailing periods trimmed and one period added, so "See log..." becomes "See log.".
		string additionalRemarksVar = $"E-Mail-Adresse: mailto:{senderEMail}{System.Environment.NewLine}{System.Environment.NewLine}";
		if (!string.IsNullOrEmpty(additionalRemarks))
		{
			// Anmerkung
			additionalRemarksVar += $@"Weitere Anmerkungen:{"\r\n"}{additionalRemarks.TrimEnd('.')}.";
		}


		// Datei für den Push erzeugen.
		using var tfc = new ZetaTemporaryFileCreator(".zip");
		{
			// Null entries and entries lacking both a file path and a relative path are dropped
			// before compressing.
			compressInfos.RemoveAll(ci => ci == null || (string.IsNullOrEmpty(ci.FilePath) && string.IsNullOrEmpty(ci.RelativeFilePath)));


			guiNotifyLog?.EnableCancelButton?.Invoke(true);
			CompressionHelper.CompressHeterogeneousToFile(
				compressInfos,
				guiNotifyLog?.GetCancelable(),
				tfc.FilePath);


			// Api aufbauen
			var si = new ServerInformation()
			{
				ApiKey = "YOUR_API_KEY",
				EMail = "uploader@support.example",
				Proxy = WebServiceManager.Current.WebProxy,
				BaseUrl = "https://upload-api.example/",
				RequestTimeoutSeconds = 1200, // 20 Minuten bis der Upload endet
				LoggingSink = new UploadLoggingSink()
			};
			var hlm = new HighLevelManager(si);


			// Whole megabytes rounded down with a floor of 1: a 500 KB zip shows as 1 MB, a 5.9 MB
			// zip as 5 MB; the progress estimate turns this rounded value back into bytes.
			var sizeMB = Math.Max(1, ZspIOHelper.GetFileLength(tfc.FilePath) / 1024L / 1024L);

			// Senden.
			var start = DateTime.Now;  // Wichtig für die zeitlichen Schätzungen für die Progressbar (s. u.)
			await ProxyProtect.DoProxyProtectAsync(owner, new ProxyProtect.ProxyMethodToProtectDelegateAsync(async () =>
			{
				guiNotifyLog?.GuiNotifyLog?.Invoke($"Sende {sizeMB} MB…");
				// Without a valid receiver the report goes to the fixed reporting address with the
				// fixed password; the title tells a manual send from one after an update error.
				await hlm.UploadFilesOrFolders(
					filesOrFoldersToZip: [tfc.FilePath],
					filesForPromoArchive: [],
					title: isFromManualAction
						? $@"NorvoFen {ProducerAssemblyInformation.ApplicationBuildVersionShort} — Projekt „{projectFolderName}“ manuell gesendet"
						: $@"NorvoFen {ProducerAssemblyInformation.ApplicationBuildVersionShort} — Projekt „{projectFolderName}“ mit Update-Fehler",
					additionalMessage: additionalRemarksVar.Trim(),
					recipientEMailAddresses: isAlternativeReceiver ? [receiverEMail] : ["project-reports@support.example"],
					language: "de",
					passwordHandling: new()
					{
						Use = !isAlternativeReceiver,
						Password = ZulKnownSettings.ZulPassword,
						PasswordMode = UploadPasswordMode.Fixed
					},
					showProgress: true,
					progress: async (pi) =>
					{
						// Each progress report first invokes the cancel check, then posts percent,
						// size and, once measurable, rate and remaining time.
						guiNotifyLog?.CheckCancel?.Invoke();


						await Task.CompletedTask;
						var stats = CalculateProgressStatistics(start, pi.ProgressPercentage, sizeMB * 1024 * 1024);
						guiNotifyLog?.GuiNotifyLog?.Invoke(stats.IsEmpty()
							? $"{pi.ProgressPercentage}% — Sende {sizeMB} MB…"
							: $"{pi.ProgressPercentage}% — Sende {sizeMB} MB ({stats.MBPerSecond:0.00} MB/s, {stats.RemainingFormatted()} verbleibend)…");
					},
					zipFileName: "Daten" + IoPath.GetExtension(tfc.FilePath),
					uploaderEmail: senderEMail);
			}));
		}
	}


	/// <summary>
	/// Lists each error or warning as "[Type] Text" plus a blank line; the final Trim drops the
	/// trailing blank lines and yields an empty string when there are no entries.
	/// </summary>
	private static string getResultText(WebProjectUpgradePerformResult upgradePerformResult)
	{


		StringBuilder sb = new StringBuilder();
		foreach (var entry in upgradePerformResult.ErrorsAndWarnings)
		{
			sb.AppendLine("[" + entry.Type + "] " + entry.Text);
			sb.AppendLine();
		}

		return sb.ToString().Trim();
	}




	/// <summary>
	/// Returns null for an empty path. Otherwise it loads the project and writes a zip backup to
	/// the temp folder with templates and user layouts, media only when includeAssets is set, and
	/// no publishing, online download or reopening.
	/// </summary>
	private static async Task<CoreBackupResult>
		createProjectBackupAsync(string projectBasePath, Zeta.VoyagerLibrary.Core.Common.IO.Cancelable progress, bool includeAssets)
	{


		if (string.IsNullOrEmpty(projectBasePath))
		{
			return null;
		}

		var wpr = MainHost.Instance.SimpleLoadWebProject(projectBasePath);



		var informationCbk = new CoreBackupInformation()
		{
			BackupDestinationFolderPath = new DirectoryInfo(ZspPathHelper.GetTempDirectoryPath()),
			CopyWholeProjectRootTree = true,
			IncludeCurrentLayout = true,
			IncludeMedia = includeAssets,
			IncludeTemplates = true, // Ja, Bugs müssen soweit reproduzierbar sein.
			WantBackupUserLayoutsAndWidgets = true, // Ja, Bugs müssen soweit reproduzierbar sein.
			WantPublishToWebServer = false, // Nicht veröffentlichen!
			DownloadOnlineData = false, // Nicht veröffentlichen!
			ReopenProjectAfterBackup = false,
			KeepDestination = true,
			Progress = progress,
		};



		var controller = new CoreBackupController(wpr,
			MainHost.Instance,
			MainHost.Instance,
			MainHost.Instance.LayoutAndVariantLocator,
			new NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets.ZipFileBackupTargetWriter(MainHost.Instance, wpr));
		var result = await controller.CreateBackupAsync(informationCbk);
		return result;
	}
}
