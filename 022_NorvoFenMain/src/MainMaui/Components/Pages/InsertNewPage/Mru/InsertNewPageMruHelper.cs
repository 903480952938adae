/*
 * Keeps a list of recently used pages for each project folder, stored as JSON in the loaded
 * project's dynamic user settings. Every method reads the JSON under the folder's key. AddMruEntry
 * and RemoveMruEntry rewrite it and flush, while HasMruEntries and GetMruEntries only read.
 * Without a loaded project, each method does nothing or returns an empty result.
 */
using MoreLinq.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage.Mru;

public sealed class InsertNewPageMruHelper
{
	private const int DefaultMaxMruEntries = 10;
	private const string MruKeyTemplate = "InsertNewPageMru-ProjectFolder-{0}";

	/// <summary>
	/// Read from persisted settings on every access, with 10 as the default for both the restore
	/// and the conversion.
	/// </summary>
	private int MaxMruEntries => ConvertHelper.ToInt32(PersistanceHelper.RestoreValue("NewPageMruListMaxEntries", DefaultMaxMruEntries), DefaultMaxMruEntries);

	public void AddMruEntry(int pageId, int projectFolderId)
	{
		if(pageId <= 0)
		{
			return;
		}

		var project = MainHost.Instance.Project;
		if(!project.IsLoaded)
		{
			return;
		}

		// Read existing MRU items
		var storedValue = project.SettingsDynamicUser[this.getMruKey(projectFolderId)] as string;
		var mruItems = new List<InternalMruEntryModel>();

		if(!string.IsNullOrEmpty(storedValue) && NorvoFenJsonHelper.IsValidJson(storedValue))
		{
			mruItems = JsonConvert.DeserializeObject<List<InternalMruEntryModel>>(storedValue) ?? new List<InternalMruEntryModel>();
		}

		// Create new entry
		var newEntry = new InternalMruEntryModel
		{
			PageId = pageId,
			LastUsed = DateTime.Now,
			DateAdded = DateTime.Now,
		};

		// Remove existing entry with same ID (if exists)
		mruItems.RemoveAll(x => x.PageId == newEntry.PageId);

		// Add new entry at beginning
		mruItems.Insert(0, newEntry);

		// Limit to configured maximum
		if(mruItems.Count > this.MaxMruEntries)
		{
			// The list is newest first, so truncation drops the oldest tail. For example, with a
			// maximum of 10, adding an eleventh page drops the last entry. A re-added page moves
			// to the front with a fresh DateAdded.
			mruItems = mruItems.Take(this.MaxMruEntries).ToList();
		}

		// Store updated list
		project.SettingsDynamicUser[this.getMruKey(projectFolderId)] = JsonConvert.SerializeObject(mruItems);
		project.SettingsDynamicUser.Flush();
	}

	private string getMruKey(int projectFolderId)
	{
		// One key per project folder, so each folder keeps a separate list.
		return string.Format(MruKeyTemplate, projectFolderId);
	}

	public bool HasMruEntries(int projectFolderId)
	{
		var project = MainHost.Instance.Project;
		if(!project.IsLoaded)
		{
			return false;
		}

		var storedValue = project.SettingsDynamicUser[this.getMruKey(projectFolderId)] as string;
		if(string.IsNullOrEmpty(storedValue) || !NorvoFenJsonHelper.IsValidJson(storedValue))
		{
			return false;
		}

		var mruItems = JsonConvert.DeserializeObject<List<InternalMruEntryModel>>(storedValue) ?? new List<InternalMruEntryModel>();
		// Uses the same PageId > 0 filter as GetMruEntries, so it is true exactly when that method
		// would return entries.
		return mruItems.Any(x => x.PageId > 0);
	}

	public IEnumerable<InsertNewPageMruEntryModel> GetMruEntries(int projectFolderId)
	{
		var project = MainHost.Instance.Project;
		if(!project.IsLoaded)
		{
			return Array.Empty<InsertNewPageMruEntryModel>();
		}

		var storedValue = project.SettingsDynamicUser[this.getMruKey(projectFolderId)] as string;
		if(string.IsNullOrEmpty(storedValue) || !NorvoFenJsonHelper.IsValidJson(storedValue))
		{
			return Array.Empty<InsertNewPageMruEntryModel>();
		}

		var mruItems = JsonConvert.DeserializeObject<List<InternalMruEntryModel>>(storedValue) ?? new List<InternalMruEntryModel>();

		// Entries come out oldest added first, and OrderPosition is the rank after filtering. For
		// example, stored [C added t3, B t2, A t1] becomes A=0, B=1, C=2. Entries without a
		// DateAdded sort ahead of dated ones.
		var result = mruItems
			.Where(x => x.PageId > 0)
			.OrderBy(x => x.DateAdded)
			.Index()
			.Select(x => new InsertNewPageMruEntryModel
			{
				PageId = x.Item.PageId,
				OrderPosition = x.Index,
				LastUsed = x.Item.LastUsed,
			}).ToList();

		return result;
	}

	public void RemoveMruEntry(int projectFolderId, int pageId)
	{
		var project = MainHost.Instance.Project;
		if(!project.IsLoaded)
		{
			return;
		}

		var storedValue = project.SettingsDynamicUser[this.getMruKey(projectFolderId)] as string;
		if(string.IsNullOrEmpty(storedValue) || !NorvoFenJsonHelper.IsValidJson(storedValue))
		{
			// Unlike AddMruEntry, this leaves invalid stored JSON untouched.
			return;
		}

		var mruItems = JsonConvert.DeserializeObject<List<InternalMruEntryModel>>(storedValue) ?? new List<InternalMruEntryModel>();
		mruItems.RemoveAll(x => x.PageId == pageId);

		// Store updated list
		project.SettingsDynamicUser[this.getMruKey(projectFolderId)] = JsonConvert.SerializeObject(mruItems);
		project.SettingsDynamicUser.Flush();
	}

	private sealed class InternalMruEntryModel
	{
		public required int PageId { get; init; }

		public DateTime? LastUsed { get; init; }

		public DateTime? DateAdded { get; init; }
	}
}
