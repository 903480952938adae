/*
 * Keeps a per-project-folder list of recently used pages for inserting new pages, stored as JSON
 * in the project's dynamic user settings under a key built from the folder ID. Each public method
 * reads the list anew from settings, and the adding and removing methods write it back and flush
 * at once. Missing, empty or invalid JSON counts as an empty list, and nothing is read or written
 * while no project is loaded.
 */
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using MoreLinq.Extensions;

namespace NorvoFen.Main.Pages.UI.InsertNewPage.Mru;

public sealed class InsertNewPageMruHelper
{
	/// <summary>
	/// Stored shape of an entry; DateAdded sets the order later reported to callers.
	/// </summary>
	private sealed class InternalMruEntryModel
	{
		public required int PageId { get; init; }
		public DateTime? LastUsed { get; init; }
		public DateTime? DateAdded { get; init; }
	}

	private const int DefaultMaxMruEntries = 10;
	private const string MruKeyTemplate = "InsertNewPageMru-ProjectFolder-{0}";

	private int MaxMruEntries
	{
		// Read from persisted settings on each access, falling back to 10 when the value is absent
		// or not convertible.
		get => PersistanceHelper.RestoreValue("NewPageMruListMaxEntries", DefaultMaxMruEntries).ToInt32(DefaultMaxMruEntries);
	}

	public void AddMruEntry(int pageId, int projectFolderId)
	{
		if (pageId <= 0)
		{
			return;
		}

		var project = MainHost.Instance.Project;
		if (!project.IsLoaded)
		{
			return;
		}

		var mostRecentlyUseForCurrentFolderSerialized = project.SettingsDynamicUser[getMruKey(projectFolderId)] as string;

		var mostRecentlyUseForCurrentFolder = new System.Collections.Generic.List<InternalMruEntryModel>();
		if (!string.IsNullOrEmpty(mostRecentlyUseForCurrentFolderSerialized) &&
			mostRecentlyUseForCurrentFolderSerialized.IsValidJson())
		{
			// Invalid stored JSON is not read here but is overwritten by the list written below.
			mostRecentlyUseForCurrentFolder = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<InternalMruEntryModel>>(mostRecentlyUseForCurrentFolderSerialized) ?? new System.Collections.Generic.List<InternalMruEntryModel>();
		}

		// Both timestamps are reset, so re-adding a page that is already listed moves it to the
		// end as the newest entry.
		InternalMruEntryModel newMruEntry = new()
		{
			PageId = pageId,
			LastUsed = DateTime.Now,
			DateAdded = DateTime.Now
		};

		// Remove the existing entry for this page
		mostRecentlyUseForCurrentFolder.RemoveAll(x => x.PageId == newMruEntry.PageId);

		// Add the new entry
		mostRecentlyUseForCurrentFolder.Add(newMruEntry);

		// Keep only the max entries
		if (mostRecentlyUseForCurrentFolder.Count > MaxMruEntries)
		{
			// Entries are appended in order of use, so trimming drops from the front: with a
			// maximum of 10 and 11 entries, Skip(1) removes the oldest.
			mostRecentlyUseForCurrentFolder = mostRecentlyUseForCurrentFolder
				.Skip(mostRecentlyUseForCurrentFolder.Count - MaxMruEntries)
				.ToList();
		}

		// Store back
		project.SettingsDynamicUser[getMruKey(projectFolderId)] = Newtonsoft.Json.JsonConvert.SerializeObject(mostRecentlyUseForCurrentFolder);
		project.SettingsDynamicUser.Flush();
	}

	/// <summary>
	/// Each folder has its own settings key, so the lists of different folders never mix.
	/// </summary>
	private string getMruKey(int projectFolderId)
	{
		return string.Format(MruKeyTemplate, projectFolderId);
	}

	public bool HasMruEntries(int projectFolderId)
	{
		var project = MainHost.Instance.Project;
		if (!project.IsLoaded)
		{
			return false;
		}

		var mostRecentlyUseForCurrentFolderSerialized = project.SettingsDynamicUser[getMruKey(projectFolderId)] as string;
		if (string.IsNullOrEmpty(mostRecentlyUseForCurrentFolderSerialized) ||
			!mostRecentlyUseForCurrentFolderSerialized.IsValidJson())
		{
			return false;
		}

		var mostRecentlyUseForCurrentFolder = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<InternalMruEntryModel>>(mostRecentlyUseForCurrentFolderSerialized) ?? new System.Collections.Generic.List<InternalMruEntryModel>();

		// Only positive page IDs count, matching what GetMruEntries returns.
		return mostRecentlyUseForCurrentFolder
			.Any(x => x.PageId > 0);
	}

	public System.Collections.Generic.IEnumerable<InsertNewPageMruEntryModel> GetMruEntries(int projectFolderId)
	{
		var project = MainHost.Instance.Project;
		if (!project.IsLoaded)
		{
			return [];
		}

		var mostRecentlyUseForCurrentFolderSerialized = project.SettingsDynamicUser[getMruKey(projectFolderId)] as string;
		if (string.IsNullOrEmpty(mostRecentlyUseForCurrentFolderSerialized) ||
			!mostRecentlyUseForCurrentFolderSerialized.IsValidJson())
		{
			return [];
		}

		var mostRecentlyUseForCurrentFolder = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<InternalMruEntryModel>>(mostRecentlyUseForCurrentFolderSerialized) ?? new System.Collections.Generic.List<InternalMruEntryModel>();

		// Sorted by DateAdded with the oldest first, where an entry without DateAdded sorts before
		// all others. OrderPosition gets the zero-based rank, so three entries yield 0, 1 and 2.
		var entryModels = mostRecentlyUseForCurrentFolder
			.Where(x => x.PageId > 0)
			.OrderBy(x => x.DateAdded)
			.Select((item, index) => (Index: index, Item: item))
			.Select(x => new InsertNewPageMruEntryModel()
			{
				PageId = x.Item.PageId,
				OrderPosition = x.Index,
				LastUsed = x.Item.LastUsed
			})
			.ToList();

		return entryModels;
	}

	public void RemoveMruEntry(int projectFolderId, int pageId)
	{
		var project = MainHost.Instance.Project;
		if (!project.IsLoaded)
		{
			return;
		}

		var mostRecentlyUseForCurrentFolderSerialized = project.SettingsDynamicUser[getMruKey(projectFolderId)] as string;
		if (string.IsNullOrEmpty(mostRecentlyUseForCurrentFolderSerialized) ||
			!mostRecentlyUseForCurrentFolderSerialized.IsValidJson())
		{
			return;
		}

		var mostRecentlyUseForCurrentFolder = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<InternalMruEntryModel>>(mostRecentlyUseForCurrentFolderSerialized) ?? new System.Collections.Generic.List<InternalMruEntryModel>();

		mostRecentlyUseForCurrentFolder.RemoveAll(x => x.PageId == pageId);
		// Written back and flushed even when no entry matched.
		project.SettingsDynamicUser[getMruKey(projectFolderId)] = Newtonsoft.Json.JsonConvert.SerializeObject(mostRecentlyUseForCurrentFolder);
		project.SettingsDynamicUser.Flush();
	}
}
