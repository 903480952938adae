/*
 * Makes sure a dynamic module's files are in a local folder and returns that folder. If the app
 * settings name a folder under dynModulePath.<name> and it exists, that folder is returned without
 * any download. Otherwise the module lives in a subfolder named after it below the
 * downloaded-dynamic-code base folder. The server is asked whether the local version, read from
 * ModuleVersion.dll, is current, and downloadModule replaces the folder contents when it is not.
 * An empty folder triggers one new download, and the cancel token is checked between steps.
 */
using System.Configuration;
using System.IO;

using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.Scheduler.Logic;
using NorvoFen.Scheduler.AppHost;
using NorvoFen.LicensingV17;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using Zeta.VoyagerLibrary.Core.Tools.Text;

using ZetaShortPaths;

namespace NorvoFen.Scheduler.DynamicModules
{
	public static class DynamicModulesManager
	{
		/// <summary>
		/// Prüft, ob das angegebene dynamische Modul lokal vorhanden ist. Fehlt es, wird es vom Backend-Server geladen.
		/// </summary>
		/// <param name="moduleName">Name des gewünschten dynamischen Moduls.</param>
		/// <param name="cancelable">Möglichkeit, den Download des dynamischen Moduls zu canceln.</param>
		public static DirectoryInfo? CheckAndDownloadModule(string moduleName, Cancelable? cancelable)
		{
			var altFolderPath = getAltFolderPath(moduleName);
			if (altFolderPath != null && altFolderPath.Exists)
			{
				return altFolderPath;
			}

			LogAndTraceHelper.LogInfo((string.IsNullOrEmpty(altFolderPath?.FullName)
				? "Kein Lokaler alternativer Ordner für dynamisches Modul \"" + moduleName + "\" angegeben. Beginne mit Download."
				: $"Lokaler alternativer Ordner \"{altFolderPath}\" für dynamisches Module \"{moduleName}\" wurde nicht gefunden. Beginne mit Download."));

			var information = new DynamicCodeLoaderInformation
			{
				EnvironmentInfo = GetUpdateCheckInfo(),
				ModuleName = moduleName,
			};

			var folderPath = ZspPathHelper.CombineDirectory(
				((IGlobalFolderEnvironment)SchedulerHost.Current).FolderStorageManager.DownloadedDynamicCodeBaseFolderPath.FullName,
				moduleName);

			// Version number and date are sent only when ModuleVersion.dll exists; otherwise no
			// local version is reported.
			if (folderPath != null && folderPath.Exists)
			{
				var moduleVersionDllFile = folderPath.CombineFile("ModuleVersion.dll");
				if (moduleVersionDllFile != null && moduleVersionDllFile.Exists)
				{
					information.HaveVersionNumber = FileVersionHelper.GetAssemblyVersion(moduleVersionDllFile.FullName).ToString();
					information.HaveVersionDate = moduleVersionDllFile.LastWriteTime;
				}
			}

			CancelHelper.CheckThrowCancel(cancelable);

			// Emptiness is captured before CheckCreate, so a folder that did not exist yet is not
			// flagged here. It is caught instead by the server's answer or by the emptiness check
			// after the download.
			bool localFolderIsEmpty = folderPath.Exists && folderPath.IsEmpty();
			folderPath.CheckCreate();
			if (localFolderIsEmpty)
			{
				LogAndTraceHelper.LogWarn($"Dynamisches Modul „{moduleName}“ liegt lokal in leerem Ordner „{folderPath.FullName}“. Erzwinge Neu-Download.");

				ProducerFileHelper.SafeDeleteDirectoryContents(folderPath);
			}

			var restAccess = new DynamicModulesRestAccess();
			var prepareDownloadResult = restAccess.CheckDownloadModule(information);

			CancelHelper.CheckThrowCancel(cancelable);

			// downloadModule is also entered for an empty folder, but if the server still reports
			// the version as current it only logs a warning and leaves the folder empty, which the
			// retry below handles.
			if (!prepareDownloadResult.YourVersionIsUpToDate || localFolderIsEmpty)
			{
				downloadModule(moduleName, folderPath, prepareDownloadResult, cancelable);
			}

			if (folderPath.IsEmpty())
			{
				LogAndTraceHelper.LogWarn($"Modulordner „{folderPath.FullName}“ für dynamisches Modul „{moduleName}“ ist nach dem Download leer. Versuche einmaligen Neu-Download.");
				ProducerFileHelper.SafeDeleteDirectoryContents(folderPath);

				CancelHelper.CheckThrowCancel(cancelable);
				// Unlike the first request, the retry request carries no HaveVersionNumber or
				// HaveVersionDate.
				prepareDownloadResult = restAccess.CheckDownloadModule(new DynamicCodeLoaderInformation
				{
					EnvironmentInfo = GetUpdateCheckInfo(),
					ModuleName = moduleName,
				});

				CancelHelper.CheckThrowCancel(cancelable);
				downloadModule(moduleName, folderPath, prepareDownloadResult, cancelable);
			}

			// After at most two download attempts, an empty folder is treated as a failed
			// download.
			if (folderPath.IsEmpty())
			{
				throw new Exception($"Ordner '{folderPath}' für Modul '{moduleName}' ist leer. Vermutlich ist der Download fehlgeschlagen.");
			}

			return folderPath;
		}

		private static void downloadModule(string moduleName, DirectoryInfo folderPath, DynamicCodeLoaderResult result, Cancelable? cancelable)
		{
			// A download happens only for an outdated result; a current result here means the
			// caller came in only because the folder was empty.
			if (result.YourVersionIsUpToDate)
			{
				LogAndTraceHelper.LogWarn("Dynamisches Modul „" + moduleName + "“ wurde als aktuell gemeldet, obwohl lokal keine gültigen Dateien vorliegen.");
				return;
			}

			CancelHelper.CheckThrowCancel(
				cancelable,
				"Downloade " + StringHelper.FormatFileSize(result.ContentFileSize, (d, _, _) => Math.Round(d, 0)) + "…");
			// Old contents are removed first so that files from an earlier version do not mix with
			// the new ones.
			ProducerFileHelper.SafeDeleteDirectoryContents(folderPath);

			folderPath.CheckCreate();

			using (var tfc = WebServiceManager.Current.DownloadTemporaryFile(result.DirectDownloadFromUrl, cancelable))
			{
				// A .zip content file is extracted into the folder; any other file is copied in
				// under its server-given name, overwriting an existing one. The temporary download
				// file is disposed when the using block ends.
				if (result.ContentFileName.EndsWithNoCase(".zip"))
				{
					DecompressionHelper.DecompressFolder(tfc.FilePath, folderPath.FullName);
				}
				else
				{
					var tempPath = ZspPathHelper.Combine(folderPath.FullName, result.ContentFileName);
					File.Copy(tfc.FilePath, tempPath, true);
				}

				CancelHelper.CheckThrowCancel(cancelable, string.Empty);
			}
		}

		/// <summary>
		/// Reads the optional override path from app settings, for example key
		/// dynModulePath.upgrade for module upgrade, and expands scheduler parameters in it.
		/// Returns null when the key is missing or empty.
		/// </summary>
		private static DirectoryInfo? getAltFolderPath(string moduleName)
		{
			var altFolder = ConfigurationManager.AppSettings["dynModulePath." + moduleName];
			if (!string.IsNullOrEmpty(altFolder))
			{
				return new DirectoryInfo(SchedulerHost.Current.HighLevelExpandParameters(altFolder));
			}

			return null;
		}

		/// <summary>
		/// Erstellt einen "SafeApplicationEnvironmentInformation" für den Dynamic-Code-Loader.
		/// </summary>
		private static SafeApplicationEnvironmentInformation GetUpdateCheckInfo()
		{
			return new SafeApplicationEnvironmentInformation
			{
				LicenseKey = LicenseManager.Instance.CurrentKey,
				NetVersion = Environment.Version.ToString(),
				UsedUILanguage3 = SchedulerHost.Current.UsedUILanguage2,
				VersionDate = NorvoFen.RuntimeBase.App.ProducerAssemblyInformation.ApplicationBuildDate,
				VersionNo = NorvoFen.RuntimeBase.App.ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
				CurrentCultureLCID = System.Globalization.CultureInfo.CurrentCulture.LCID,
				CurrentUICultureLCID = System.Globalization.CultureInfo.CurrentUICulture.LCID,
				OS = Environment.OSVersion.VersionString,
				Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
				Is64BitProcess = Environment.Is64BitProcess,
			};
		}
	}
}
