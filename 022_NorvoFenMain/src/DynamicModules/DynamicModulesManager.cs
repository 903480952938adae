/*
 * Makes sure a dynamic module's files are present locally and current, and returns the folder that
 * holds them. A folder configured in the application settings wins outright. Otherwise the module
 * lives under the downloaded dynamic code folder. Its local version is read from ModuleVersion.dll
 * and sent with environment data to the server through DynamicModulesRestAccess. When the server
 * reports an outdated version, or the local folder is empty, the package is downloaded into the
 * folder, with one retry if the folder is still empty. Cancellation is checked between steps by
 * throwing through CancelHelper.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.DynamicModules
{
	public static class DynamicModulesManager
	{
		public static DirectoryInfo CheckAndDownloadModule(string moduleName, Cancelable cancelable)
		{
			// A configured folder is used only when it exists and holds files; no server check or
			// download happens for it.
			DirectoryInfo gitFolderPath = getAltFolderPath(moduleName);
			if (gitFolderPath != null && gitFolderPath.Exists && !gitFolderPath.IsEmpty())
			{
				return gitFolderPath;
			}

			// Baue Prüfungsinfo
			DynamicCodeLoaderInformation info = new DynamicCodeLoaderInformation();
			info.EnvironmentInfo = GetUpdateCheckInfo();
			info.ModuleName = moduleName;

			DirectoryInfo folderPath = ZspPathHelper.CombineDirectory(((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.DownloadedDynamicCodeBaseFolderPath?.FullName, moduleName);
			if (folderPath != null && folderPath.Exists)
			{
				// Without ModuleVersion.dll the request carries no local version, so a missing or
				// new folder sends none.
				FileInfo versionDllInfo = ZspPathHelper.CombineFile(folderPath.FullName, "ModuleVersion.dll");
				if (versionDllInfo != null && versionDllInfo.Exists)
				{
					info.HaveVersionNumber = NorvoFen.RuntimeBase.Files.FileVersionHelper.GetAssemblyVersion(versionDllInfo.FullName).ToString();
					info.HaveVersionDate = versionDllInfo.LastWriteTime;
				}
			}

			CancelHelper.CheckThrowCancel(cancelable);

			// Only a folder that already existed and was empty forces a download. The value is
			// computed before CheckCreate, so a folder created just now does not count.
			bool forceRedownload = folderPath != null && folderPath.Exists && folderPath.IsEmpty();
			folderPath.CheckCreate();
			if (forceRedownload)
			{
				LogAndTraceHelper.LogWarn($"Dynamisches Modul „{moduleName}“ liegt lokal in leerem Ordner „{folderPath.FullName}“. Erzwinge Neu-Download.");
				NorvoFen.RuntimeBase.Files.ProducerFileHelper.SafeDeleteDirectoryContents(folderPath);
			}

			DynamicModulesRestAccess access = new DynamicModulesRestAccess();
			DynamicCodeLoaderResult result = access.CheckDownloadModule(info);
			CancelHelper.CheckThrowCancel(cancelable);
			// When a download is forced but the server reports the version as up to date,
			// downloadModule only logs a warning and returns, leaving the folder empty for the
			// retry below.
			if (result.YourVersionIsUpToDate == false || forceRedownload)
			{
				downloadModule(moduleName, folderPath, result, cancelable);
			}

			// The retry request is rebuilt without HaveVersionNumber and HaveVersionDate, and
			// downloadModule runs regardless of the first result. A folder that is still empty
			// afterwards ends in the exception below.
			if (folderPath != null && folderPath.IsEmpty())
			{
				LogAndTraceHelper.LogWarn($"Modulordner „{folderPath.FullName}“ für dynamisches Modul „{moduleName}“ ist nach dem Download leer. Versuche einmaligen Neu-Download.");
				NorvoFen.RuntimeBase.Files.ProducerFileHelper.SafeDeleteDirectoryContents(folderPath);

				CancelHelper.CheckThrowCancel(cancelable);
				result = access.CheckDownloadModule(new DynamicCodeLoaderInformation
				{
					EnvironmentInfo = GetUpdateCheckInfo(),
					ModuleName = moduleName
				});
				CancelHelper.CheckThrowCancel(cancelable);
				downloadModule(moduleName, folderPath, result, cancelable);
			}

			if (folderPath != null && folderPath.IsEmpty())
			{
				throw new Exception($"Ordner '{folderPath}' für Modul '{moduleName}' ist leer. Vermutlich ist der Download fehlgeschlagen.");
			}

			return folderPath;
		}

		/// <summary>
		/// The folder contents are deleted before the download starts, so no files from the
		/// previous version remain beside the new ones.
		/// </summary>
		private static void downloadModule(string moduleName, DirectoryInfo folderPath, DynamicCodeLoaderResult result, Cancelable cancelable)
		{
			if (result.YourVersionIsUpToDate == true)
			{
				LogAndTraceHelper.LogWarn($"Dynamisches Modul „{moduleName}“ wurde als aktuell gemeldet, obwohl lokal keine gültigen Dateien vorliegen.");
				return;
			}
			// The status text shows the size rounded to a whole number; the delegate ignores the
			// round type and precision arguments.
			CancelHelper.CheckThrowCancel(cancelable, $"Downloade {StringHelper.FormatFileSize(result.ContentFileSize, delegate (double d, StringHelper.RoundType _, int _)
			{
				return Math.Round(d);
			})}…");
			NorvoFen.RuntimeBase.Files.ProducerFileHelper.SafeDeleteDirectoryContents(folderPath);
			folderPath.CheckCreate();

			using (ZetaTemporaryFileCreator temporaryDownload = WebServiceManager.Current.DownloadTemporaryFile(result.DirectDownloadFromUrl, cancelable))
			{
				// A .zip package (matched case-insensitively) is unpacked into the folder; any
				// other file is copied in under ContentFileName, overwriting an existing file of
				// that name.
				if (result.ContentFileName.EndsWithNoCase(".zip"))
				{
					Zeta.VoyagerLibrary.Core.Common.IO.Compression.DecompressionHelper.DecompressFolder(temporaryDownload.FilePath, folderPath.FullName);
				}
				else
				{
					// Both paths are made absolute and the base gets a trailing separator. A name
					// such as "..\x.dll", or a sibling folder such as "ModA2" beside "ModA", then
					// fails the prefix test and throws instead of writing outside the module
					// folder.
					string expectedTempPath = Path.GetFullPath(ZspPathHelper.Combine(folderPath.FullName, result.ContentFileName));
					string moduleBaseFolder = Path.GetFullPath(folderPath.FullName);
					if (!moduleBaseFolder.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
					{
						moduleBaseFolder += Path.DirectorySeparatorChar;
					}
					if (!expectedTempPath.StartsWith(moduleBaseFolder, StringComparison.OrdinalIgnoreCase))
					{
						throw new Exception($"Dateiname '{result.ContentFileName}' für Modul '{moduleName}' liegt außerhalb des Modulordners '{folderPath.FullName}'.");
					}
					System.IO.File.Copy(temporaryDownload.FilePath, expectedTempPath, true);
				}
				CancelHelper.CheckThrowCancel(cancelable, string.Empty);
			}
		}

		/// <summary>
		/// Reads the appSettings key "dynModulePath." plus the module name and expands macros in
		/// two passes; a missing or empty value returns null.
		/// </summary>
		private static DirectoryInfo getAltFolderPath(string moduleName)
		{
			string folderPath = Zeta.VoyagerLibrary.Core.Logging.LogCentral.ExpandFilePathMacros(System.Configuration.ConfigurationManager.AppSettings["dynModulePath." + moduleName] ?? string.Empty);
			if (!string.IsNullOrEmpty(folderPath))
			{
				return new DirectoryInfo(MainHost.Instance.HighLevelExpandParameters(folderPath));
			}
			return null;
		}

		/// <summary>
		/// Collects the license key, runtime version, UI language, build version and date,
		/// cultures, OS and bitness for the server's check.
		/// </summary>
		private static NorvoFen.RuntimeBusinessLogic.DynamicModules.SafeApplicationEnvironmentInformation GetUpdateCheckInfo()
		{
			NorvoFen.RuntimeBusinessLogic.DynamicModules.SafeApplicationEnvironmentInformation info = new NorvoFen.RuntimeBusinessLogic.DynamicModules.SafeApplicationEnvironmentInformation();
			info.LicenseKey = NorvoFen.LicensingV17.LicenseManager.Instance.CurrentKey;
			info.NetVersion = Environment.Version.ToString();
			info.UsedUILanguage3 = MainHost.Instance.UsedUILanguage2;
			info.VersionDate = NorvoFen.RuntimeBase.App.ProducerAssemblyInformation.ApplicationBuildDate;
			info.VersionNo = NorvoFen.RuntimeBase.App.ProducerAssemblyInformation.ApplicationBuildVersion.ToString();
			info.CurrentCultureLCID = System.Globalization.CultureInfo.CurrentCulture.LCID;
			info.CurrentUICultureLCID = System.Globalization.CultureInfo.CurrentUICulture.LCID;
			info.OS = System.Environment.OSVersion.VersionString;
			info.Is64BitOperatingSystem = Environment.Is64BitOperatingSystem;
			info.Is64BitProcess = Environment.Is64BitProcess;
			return info;
		}
	}
}
