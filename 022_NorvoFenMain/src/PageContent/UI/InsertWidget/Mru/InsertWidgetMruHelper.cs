/*
 * Keeps a most-recently-used list of insert widget items in the loaded project's per-user dynamic
 * settings, as JSON under one key. Adding reads the list, removes any entry with the same name,
 * puts the new one first, caps the list at ten, then writes and flushes it. The two read methods
 * parse the same JSON and skip entries with empty names. No loaded project, or JSON that is
 * missing or invalid, gives no entries instead of an error.
 */
using Newtonsoft.Json;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.InsertWidget.Infos;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.PageContent.UI.InsertWidget.Mru;

using MoreLinq.Extensions;

public sealed class InsertWidgetMruHelper
{
    /// <summary>
    /// Stored shape of one entry; its rank is only its position in the JSON list.
    /// </summary>
    private sealed class InternalMruEntryModel
    {
        public required string SymbolicName { get; init; }
        public DateTime? LastUsed { get; init; }
    }

    private const int MaxMruEntries = 10;
    private const string MruKey = "InsertWidgetMru";

    public void AddMruEntry(InsertWidgetItemInfoModel style)
    {
        if (style == null)
        {
            return;
        }

        var webProject = MainHost.Instance.Project;
        if (!webProject.IsLoaded)
        {
            return;
        }

        
        // The cast gives null when the setting is missing or not a string, and such a list starts
        // empty.
        string? mruJson = webProject.SettingsDynamicUser [MruKey] as string;
        List<InternalMruEntryModel> workingList = [];
        if (!string.IsNullOrEmpty(mruJson) && NorvoFenJsonHelper.IsValidJson(mruJson))
        {
            workingList = JsonConvert.DeserializeObject<List<InternalMruEntryModel>> (mruJson) ?? [];
        }

        // An item without element information is stored under an empty name, which the read
        // methods skip.
        var newEntry = new InternalMruEntryModel
        {
            SymbolicName = style.ElementInformation?.Name ?? string.Empty,
            LastUsed = DateTime.Now,
        };
        // Removing the old entry before inserting keeps each name once: stored [A, B, C] plus B
        // becomes [B, A, C].
        workingList.RemoveAll(x => x.SymbolicName == newEntry.SymbolicName);
        workingList.Insert(0, newEntry);

        // With eleven entries after the insert, the first ten are kept and the oldest one is
        // dropped.
        if (workingList.Count > MaxMruEntries)
        {
            workingList = workingList.Take(MaxMruEntries).ToList();
        }

        webProject.SettingsDynamicUser [MruKey] = JsonConvert.SerializeObject(workingList);
        // Flush persists the changed setting.
        webProject.SettingsDynamicUser.Flush();
    }

    public bool HasMruEntries()
    {
        var webProject = MainHost.Instance.Project;
        if (!webProject.IsLoaded)
        {
            return false;
        }

        var mruJson = webProject.SettingsDynamicUser [MruKey] as string;
        if (string.IsNullOrEmpty(mruJson) || !NorvoFenJsonHelper.IsValidJson(mruJson))
        {
            return false;
        }

        var workingList = JsonConvert.DeserializeObject<List<InternalMruEntryModel>> (mruJson) ?? [];
        // True only when at least one entry has a non-empty name.
        return workingList.Any(x => !string.IsNullOrEmpty(x.SymbolicName));
    }

    public IEnumerable<InsertWidgetMruEntryModel> GetMruEntries()
    {
        var webProject = MainHost.Instance.Project;
        if (!webProject.IsLoaded)
        {
            return [];
        }

        
        var mruJson = webProject.SettingsDynamicUser [MruKey] as string;
        if (string.IsNullOrEmpty(mruJson) || !NorvoFenJsonHelper.IsValidJson(mruJson))
        {
            return [];
        }

        List<InternalMruEntryModel> workingList = JsonConvert.DeserializeObject<List<InternalMruEntryModel>> (mruJson) ?? [];
        // Empty names are filtered out before Index numbers the entries, so positions stay
        // consecutive: stored [A, "", B] gives A at 0 and B at 1.
        return workingList.Where(x => !string.IsNullOrEmpty(x.SymbolicName)).Index().Select(x => new InsertWidgetMruEntryModel
        {
            SymbolicName = x.Value.SymbolicName,
            OrderPosition = x.Key,
            LastUsed = x.Value.LastUsed
        }).ToList();
    }
}
