/*
 * Keeps a most-recently-used list of file or folder paths, stored as one string under the given
 * storage key. Every operation loads the whole list, changes it and saves it back whole. Loading
 * drops empty entries and cuts the list to the configured maximum. Adding moves a path to the
 * front, matched case-insensitively, but only while the file or folder exists; otherwise the path
 * is just taken out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.Websites.UI;
using NorvoFen.BackendRuntime.IO;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;

namespace NorvoFen.Main.Websites.Mru;

public class MruController
{
	#region Constructors and Destructors

	public MruController(IPersistentPairStorage storage, string storageKey)
	{
		_storage = storage;
		_storageKey = storageKey;
	}

	#endregion Constructors and Destructors


	#region Constants

	private const int defMaxMruItems = 24;

	private const string Sep = "###~~~###";

	#endregion Constants


	#region Fields

	private IPersistentPairStorage _storage;

	private string _storageKey;

	#endregion Fields


	/// <summary>
	/// Gets the maximum number of MRU items.
	/// </summary>
	private static int MruMaxMruItems
	{
		get
		{
			// The stored setting is read with defMaxMruItems, 24, as its default.
			return ConvertHelper.ToInt32(PersistanceHelper.RestoreValue("mru.maxItems", defMaxMruItems), defMaxMruItems);
		}
	}

	private string[] coreLoadMruProjectFiles()
	{
		string combined = ConvertHelper.ToString(PersistanceHelper.RestoreValue(_storage, _storageKey, string.Empty), string.Empty) ?? string.Empty;
		List<string> paths = new List<string>(combined.Split(new string[] { Sep }, StringSplitOptions.RemoveEmptyEntries));

		// Trims from the end, so with a maximum of 24 and 30 stored paths, the last 6 are dropped.
		while (paths.Count > MruMaxMruItems)
		{
			paths.RemoveAt(paths.Count - 1);
		}

		return paths.ToArray();
	}

	private void coreStoreMruProjectFiles(string[] paths)
	{
		// Null or empty input saves an empty string, which loads back as an empty list because
		// empty entries are removed.
		string combined = (paths == null || paths.Length <= 0) ? string.Empty : string.Join(Sep, paths);

		PersistanceHelper.SaveValue(_storage, _storageKey, combined);
	}

	/// <summary>
	/// Fuegt eine neue Projektdatei der MRU-Liste hinzu.
	/// </summary>
	/// <param name="fileOrFolder">wird die Datei oder das Verzeichnis hinzugefuegt.</param>
	public void AddMruProjectFile(ZspFileOrDirectoryInfo fileOrFolder)
	{
		string addName = fileOrFolder?.FullName;

		if (!string.IsNullOrEmpty(addName))
		{
			List<string> paths = new List<string>(coreLoadMruProjectFiles());

			for (int i = 0; i < paths.Count; ++i)
			{
				if (string.Compare(paths[i], addName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					paths.RemoveAt(i);
					// Only the first match is removed.
					break;
				}
			}

			// A path that no longer exists is removed above but not inserted again, so adding it
			// purges it from the list.
			if (File.Exists(addName) || Directory.Exists(addName))
			{
				paths.Insert(0, addName);
			}

			coreStoreMruProjectFiles(paths.ToArray());
		}
	}

	public void Clear()
	{
		coreStoreMruProjectFiles(Array.Empty<string>());
	}

	public string[] SafeGetFiles()
	{
		return new List<string>(coreLoadMruProjectFiles()).ToArray();
	}

	public void RemoveFile(string projectPathFullName)
	{
		if (string.IsNullOrEmpty(projectPathFullName))
		{
			return;
		}

		List<string> all_paths = coreLoadMruProjectFiles()?.ToList() ?? new List<string>();
		// Removes every case-insensitive match, not only the first.
		all_paths.RemoveAll(path => string.Equals(path, projectPathFullName, StringComparison.OrdinalIgnoreCase));

		coreStoreMruProjectFiles(all_paths.ToArray());
	}

}
