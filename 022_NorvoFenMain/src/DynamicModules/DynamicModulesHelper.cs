/*
 * Ensures a proxy connection, has DynamicModulesManager bring a module's folder up to date, and
 * then picks the executable to run from that folder. The executable is chosen in a fixed order:
 * for the "upgrade" module a known console upgrader, then the file named by an exeinfo.json
 * pattern, then any .exe. Files ending in .vshost.exe are always skipped. The result is a full
 * path, or null after an error is logged when no executable is found.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.DynamicModules
{
	internal static class DynamicModulesHelper
	{
		public static string CheckAndDownloadModule(string moduleName, Cancelable cancelable = null)
		{
			NorvoFen.Main.WebAccess.ProxyEnsurer.EnsureProxyConnected($"„{moduleName}“-Modul-Download", true);

			DirectoryInfo folderPath = DynamicModulesManager.CheckAndDownloadModule(moduleName, cancelable);
			return findExe(moduleName, folderPath);
		}

		/// <summary>
		/// Each stage falls through to the next when its file is missing, so an absent, invalid or
		/// empty exeinfo.json just leads to the *.exe fallback.
		/// </summary>
		private static string findExe(string moduleName, DirectoryInfo result)
		{
			if (moduleName.EqualsNoCase("upgrade"))
			{
				FileInfo exeFileInfo = findExe(result, "zpupgrader-console.exe");
				if (exeFileInfo != null && exeFileInfo.Exists)
				{
					return exeFileInfo.FullName;
				}
			}

			{
				FileInfo exeInfoFile = result.CombineFile("exeinfo.json");
				if (exeInfoFile != null && exeInfoFile.Exists)
				{
					string jsonContent = ZetaShortPaths.FileInfoExtensions.ReadAllText(exeInfoFile);
					if (NorvoFenJsonHelper.IsValidJson(jsonContent))
					{
						DxnamicModuleExecutableInfo exeInfo = JsonConvert.DeserializeObject<DxnamicModuleExecutableInfo>(jsonContent);
						if (exeInfo != null && string.IsNullOrEmpty(exeInfo.ExeFilterIncludeName) == false)
						{
							FileInfo exeFileInfo = findExe(result, exeInfo.ExeFilterIncludeName);
							if (exeFileInfo != null && exeFileInfo.Exists)
							{
								return exeFileInfo.FullName;
							}
						}
					}
				}
			}

			FileInfo fallbackExeFileInfo = findExe(result, "*.exe");
			if (fallbackExeFileInfo == null)
			{
				LogAndTraceHelper.LogError($"Keine EXE-Datei im Modul „{result?.FullName}“ gefunden.");
				return null;
			}
			return fallbackExeFileInfo.FullName;
		}

		private static FileInfo findExe(DirectoryInfo folder, string searchPattern)
		{
			if (folder == null)
			{ return null; }

			// A null folder yields null; otherwise the result is the first match in the order
			// SafeGetFiles returns.
			return folder.SafeGetFiles(searchPattern).FirstOrDefault(e => e.Name.EndsWithNoCase(".vshost.exe") == false);
		}
	}
}
