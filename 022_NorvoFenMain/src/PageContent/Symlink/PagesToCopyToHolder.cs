/*
 * Tracks per-page check states for copy targets. SetAllPageIDsToSelect seeds the pages that
 * already contain the content as checked, WantCopy toggles or adds entries, and TakeSnapshot turns
 * the difference between initial and current state into page IDs to add and to remove.
 */
#pragma warning disable CS1591

using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBase.Collections;

namespace NorvoFen.Main.PageContent.Symlink;

public sealed class PagesToCopyToHolder
{
    private readonly List<PageToCopyToInfo> _pageInfos = [];

    public bool WantCopy(int id) => _pageInfos.Any(p => p.PageID == id && p.IsChecked);

    /// <summary>
    /// An unknown ID is appended as not initially containing, so checking it puts it in the add
    /// list and unchecking it changes nothing.
    /// </summary>
    public void WantCopy(int id, bool want)
    {
        var q = _pageInfos.FirstOrDefault(p => p.PageID == id);
        if (q == null)
        {
            q = new PageToCopyToInfo { PageID = id, DoesInitiallyContain = false };
            _pageInfos.Add(q);
        }

        q.IsChecked = want;
    }

    public PagesToCopyToHolderSnapshot TakeSnapshot() => new()
    {
        AddIDs = GetAllPageIDsToAddTo(),
        RemoveIDs = GetAllPageIDsToRemoveFrom()
    };

    /// <summary>
    /// Example: a page seeded as containing and then unchecked lands here; a page seeded and still
    /// checked appears in neither list.
    /// </summary>
    public int[] GetAllPageIDsToRemoveFrom() => [.. (from p in _pageInfos where p is { IsChecked: false, DoesInitiallyContain: true } select p.PageID)];

    public int[] GetAllPageIDsToAddTo() => [.. (from p in _pageInfos where p is { IsChecked: true, DoesInitiallyContain: false } select p.PageID)];

    /// <summary>
    /// Replaces all earlier state, so any WantCopy calls made before this one are lost.
    /// </summary>
    public void SetAllPageIDsToSelect(IEnumerable<int> ids)
    {
        _pageInfos.Clear();
        _pageInfos.AddRange(from id in ids
            select new PageToCopyToInfo
            {
                PageID = id,
                IsChecked = true,
                DoesInitiallyContain = true
            });
    }
}
#pragma warning restore CS1591
