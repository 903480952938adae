/*
 * Turns the layout-tags.txt file in the injected layout folder into a flat list of tree items.
 * Each non-blank line becomes one item, numbered from 1. Lines that start with a tab become
 * children of the most recent line without one, so only two levels are formed. After reading, each
 * item gets a slash-separated path of names from its root down, built by following ParentId links
 * through the same list.
 */
using System.IO;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Websites.UI.Creation.TemplateSelection.BusinessLogic;

public static class TreeItemViewModelHelper
{
	private static TreeItemViewModel GetParent(this TreeItemViewModel model, IEnumerable<TreeItemViewModel> all = null)
	{
		// When no list is given, the file is read again; BuildFullTagPath always passes the list,
		// so the file is read only once per ReadFileToModels call.
		var list = all?.ToList() ?? ReadFileToModels();
		return list.FirstOrDefault(m => m.Id == model.ParentId);
	}

	private static string BuildFullTagPath(TreeItemViewModel model, IList<TreeItemViewModel> all)
	{
		if (model == null)
			return null;

		var sb = new System.Text.StringBuilder();
		// Walks upward, prepending each name, so a child "Shop" under "Business" gives
		// "Business/Shop". The walk stops when no item has the parent's Id, as with ParentId 0.
		while (model != null && !string.IsNullOrEmpty(model.Name))
		{
			if (sb.Length > 0)
				sb.Insert(0, '/');

			sb.Insert(0, model.Name);

			model = model.GetParent(all);
		}

		return sb.ToString();
	}

	public static List<TreeItemViewModel> ReadFileToModels()
	{
		var folders = MainHost.Instance.FolderStorageManager;
		var filepath = folders.InjectedLayoutFolder.CombineFile("layout-tags.txt")?.FullName ?? string.Empty;

		var result = doReadFileToModels(filepath);

		foreach (var item in result)
		{
			item.FullTagPath = BuildFullTagPath(item, result);
		}

		return result;
	}

	private static List<TreeItemViewModel> doReadFileToModels(string filePath)
	{
		var result = new List<TreeItemViewModel>();
		var lineIndex = 0;
		var lastParentId = 0;

		foreach (var line in File.ReadLines(filePath))
		{
			if (string.IsNullOrWhiteSpace(line)) continue;

			// Only a leading tab counts as indentation; a line that starts with spaces becomes a
			// top-level item once trimmed.
			var isSubcategory = line.StartsWith('\t');
			var name = line.Trim(); // Entfernt nur Tabulatoren und Whitespace

			// Counted after blank lines are skipped, so Ids have no gaps and the first kept line
			// gets Id 1 and IsFirst.
			lineIndex++;

			// A tab-indented line that comes before any top-level line gets ParentId 0, so the
			// path walk treats it as a top-level item.
			var model = new TreeItemViewModel
			{
				IsFirst = lineIndex == 1,
				Name = name,
				Id = lineIndex,
				ParentId = isSubcategory ? lastParentId : 0 // Unterkategorie gehört zur letzten Hauptkategorie
			};

			result.Add(model);

			if (!isSubcategory)
			{
				lastParentId = lineIndex; // Hauptkategorie wird zur aktuellen Parent-ID
			}
		}

		return result;
	}
}
