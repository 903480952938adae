/*
 * Turns a dynamic module name into the full path of one executable inside it. The manager first
 * makes sure the module folder is present locally and downloads it when needed. The search then
 * tries three sources in order: the fixed upgrader file names (only for the module named upgrade),
 * the file named in exeinfo.json, and finally any .exe in the folder. The first match that exists
 * wins. A module with no match ends in a FileNotFoundException rather than a null return.
 */
using System.IO;
using System.Linq;

using Newtonsoft.Json;

using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;

using Zeta.VoyagerLibrary.Core.Common.IO;

using ZetaShortPaths;

namespace NorvoFen.Scheduler.DynamicModules
{
	internal static class DynamicModulesHelper
	{
		/// <summary>
		/// Prüft, ob das angegebene dynamische Modul lokal vorhanden ist. Fehlt es, wird es vom Backend-Server geladen.
		/// </summary>
		/// <param name="moduleName">Name des gewünschten dynamischen Moduls.</param>
		/// <param name="cancelable">Möglichkeit, den Download des dynamischen Moduls zu canceln.</param>
		/// <param name="preferConsoleVersion">Ziehe ggf. die Konsolen-Version vor.</param>
		public static string CheckAndDownloadModule(
			string moduleName,
			Cancelable? cancelable = null,
			bool? preferConsoleVersion = null)
		{
			var rootFolder = DynamicModulesManager.CheckAndDownloadModule(moduleName, cancelable);

			string? exeFilePath = findExe(moduleName, rootFolder, preferConsoleVersion);
			// findExe returns null only after logging an error, so the caller gets both a log
			// entry and this exception.
			if (string.IsNullOrWhiteSpace(exeFilePath))
			{
				throw new FileNotFoundException($"Im dynamischen Modul „{moduleName}“ wurde keine passende EXE-Datei gefunden. Modulordner: „{rootFolder?.FullName}“.");
			}

			return exeFilePath;
		}

		private static string? findExe(string moduleName, DirectoryInfo? result, bool? preferConsoleVersion)
		{
			if (moduleName.EqualsNoCase("upgrade"))
			{
				// The console upgrader is tried first unless the console version is explicitly
				// declined with false; both null and true put it ahead. If neither name matches,
				// the search falls through to the generic steps below.
				var exeNamesUncheckedOrCheckedFirst = preferConsoleVersion == false
					? new[] { "zpupgrader.exe", "zpupgrader-console.exe" }
					: new[] { "zpupgrader-console.exe", "zpupgrader.exe" };
				foreach (var exeName in exeNamesUncheckedOrCheckedFirst)
				{
					FileInfo? exeFileInfo = findExe(result, exeName);
					if (exeFileInfo != null && exeFileInfo.Exists)
					{
						return exeFileInfo.FullName;
					}
				}
			}

			FileInfo? exeFileFromInfoFile = findExeFromInfoFile(result);
			if (exeFileFromInfoFile != null && exeFileFromInfoFile.Exists)
			{
				return exeFileFromInfoFile.FullName;
			}

			FileInfo? globalExeFileInfo = findExe(result, "*.exe");
			if (globalExeFileInfo != null && globalExeFileInfo.Exists)
			{
				return globalExeFileInfo.FullName;
			}

			LogAndTraceHelper.LogError($"Keine EXE-Datei im dynamischen Modul „{moduleName}“ unter „{result?.FullName}“ gefunden.");
			return null;
		}

		private static FileInfo? findExeFromInfoFile(DirectoryInfo? result)
		{
			FileInfo? infoFile = result.CombineFile("exeinfo.json");
			if (infoFile == null || !infoFile.Exists)
			{
				return null;
			}

			string json = infoFile.ReadAllText();
			if (!NorvoFenJsonHelper.IsValidJson(json))
			{
				return null;
			}

			var info = JsonConvert.DeserializeObject<DxnamicModuleExecutableInfo>(json);
			if (!string.IsNullOrWhiteSpace(info?.ExeFilterIncludeName))
			{
				return findExe(result, info.ExeFilterIncludeName);
			}

			return null;
		}

		private static FileInfo? findExe(DirectoryInfo? folder, string searchPattern)
		{
			if (folder == null)
			{
				return null;
			}

			// Takes the first match for the pattern and skips files ending in .vshost.exe. When
			// the folder holds several *.exe files, the order in which SafeGetFiles returns them
			// decides which one wins.
			return folder
				.SafeGetFiles(searchPattern)
				.FirstOrDefault(e => !e.Name.EndsWithNoCase(".vshost.exe"));
		}
	}
}
