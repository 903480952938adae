using System;
using System.Collections.Generic;
using System.IO;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;

namespace NorvoFen.Main.Main.MainWindow.Mru
{
	/// <summary>
	/// Declares a service-object for singleton-usage for maintaining Most-Recent-Used
	/// files.
	/// </summary>
	public class MruController
	{
		/// <summary>
		/// The storage mechanism used by <b>this</b>.
		/// </summary>
		private readonly IPersistentPairStorage cxj;

		/// <summary>
		/// The storage key used to store data.
		/// </summary>
		private readonly string cxk;

		/// <summary>
		/// The default limit is used when the stored "mru.maxItems" value is missing or cannot be
		/// converted.
		/// </summary>
		private const int defMaxMruItems = 24;

		/// <summary>
		/// Multi-character separator joining all paths into one stored string; it is assumed never
		/// to occur inside a path.
		/// </summary>
		private const string Sep = "###~~~###";

		/// <summary>
		/// Initializes a new instance of the <see cref="MruController"/> class.
		/// </summary>
		/// <param name="storage">The storage mechanism used by <b>this</b>.</param>
		/// <param name="storageKey">The storage key used to store data.</param>
		public MruController(IPersistentPairStorage storage, string storageKey)
		{
			cxj = storage;
			cxk = storageKey;
		}

		/// <summary>
		/// Gets the mru max mru items.
		/// </summary>
		/// <value>The mru max mru items.</value>
		private static int MruMaxMruItems => Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue("mru.maxItems", defMaxMruItems), defMaxMruItems);

		/// <summary>
		/// Loads the most-recently-used related web projects.
		/// </summary>
		/// <returns>An array of most-recently-used web project path names and eventually
		/// also web project files.</returns>
		internal string[] coreLoadMruProjectFiles()
		{
			var list = new List<string>((Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToString(Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue(cxj, cxk, string.Empty), string.Empty) ?? string.Empty).Split(new[] {
				Sep
			}, StringSplitOptions.RemoveEmptyEntries));
			// Trims from the end, so the oldest entries are dropped when the limit has been
			// lowered since the last store.
			while (list.Count > MruMaxMruItems)
			{
				list.RemoveAt(list.Count - 1);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Stores the most-recently-used project data.
		/// </summary>
		/// <param name="paths">The paths.</param>
		private void coreStoreMruProjectFiles(string[] paths)
		{
			var value = paths == null || paths.Length <= 0 ? String.Empty : String.Join(Sep, paths);
			Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue(cxj, cxk, value);
		}

		/// <summary>
		/// Adds the MRU project file from a given web project file.
		/// </summary>
		/// <param name="fileOrFolder">The web project file.</param>
		public void AddMruProjectFile(ZspFileOrDirectoryInfo? fileOrFolder)
		{
			string? fileName = fileOrFolder?.FullName;
			if (!string.IsNullOrEmpty(fileName))
			{
				var files = new List<string>(coreLoadMruProjectFiles());
				for (int n = 0; n < files.Count; n++)
				{
					// Paths are compared without regard to case, so differently cased copies of a
					// path are not stored twice.
					if (string.Compare(files[n], fileName, StringComparison.OrdinalIgnoreCase) == 0)
					{
						files.RemoveAt(n);
						break;
					}
				}
				// A path that no longer exists is removed from the list and not re-added, so
				// adding it prunes stale entries.
				if (File.Exists(fileName) || Directory.Exists(fileName))
				{
					files.Insert(0, fileName);
				}
				coreStoreMruProjectFiles(files.ToArray());
			}
		}

		/// <summary>
		/// Clears the most-recently-project-list.
		/// </summary>
		public void Clear()
		{
			coreStoreMruProjectFiles(Array.Empty<string>());
		}

		/// <summary>
		/// Safes the get files.
		/// </summary>
		/// <returns>An array of the most-recently-used file names.</returns>
		public string[] SafeGetFiles()
		{
			// Returns a new array copy that callers may modify freely.
			return new List<string>(coreLoadMruProjectFiles()).ToArray();
		}
	}
}
