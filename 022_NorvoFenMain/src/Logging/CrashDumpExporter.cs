/*
 * Copies every file in a per-user crash dump folder under local application data into a
 * caller-supplied folder and yields the full path of each copy. The method is an iterator, so
 * nothing runs until the caller starts enumerating the result. That includes creating the target
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces.Licensing;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Licensings;
using NorvoFen.RuntimeBase.Net;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Logging
{
	public static class CrashDumpExporter
	{
		/// <summary>
		/// Recomputed on each access. It resolves to a fixed subfolder under the local application
		/// data folder, which may not exist.
		/// </summary>
		private static DirectoryInfo crashDumpsFilePath
		{
			get
			{
				var localAppDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				var result = ZspPathHelper.CombineDirectory(localAppDataFolderPath, "NorvoFen17CrashDumps");
				return result;
			}
		}

		public static IEnumerable<String> ExportToFolder(DirectoryInfo tempFolderPath)
		{
			tempFolderPath.CheckCreate();

			{
				// With no dump folder, the sequence is simply empty.
				if (crashDumpsFilePath.Exists)
				{
					foreach (var crashDumpFilePath in crashDumpsFilePath.SafeGetFiles())
					{
						var destinationPath = tempFolderPath.CombineFile(crashDumpFilePath.Name);
						// Overwrite is enabled, so a second export into the same folder replaces
						// the earlier copies instead of throwing.
						crashDumpFilePath.CopyTo(destinationPath, true);
						yield return destinationPath.FullName;
					}
				}
			}
		}
	}
}
