/*
 * Records the page IDs to add to and remove from, and compares two such records. IsSameAs treats
 * null and empty snapshots alike, then compares the add and remove lists by length and membership,
 * ignoring order.
 */
#pragma warning disable CS1591

using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NorvoFen.RuntimeBase.Collections;

namespace NorvoFen.Main.PageContent.Symlink;

[DebuggerDisplay("Added = {AddIDs}, removed = {RemoveIDs}")]
#pragma warning disable CA1815
public sealed class PagesToCopyToHolderSnapshot
{
    public int[]? AddIDs { get; set; }

    public int[]? RemoveIDs { get; set; }
}
#pragma warning restore CA1815

public static class PagesToCopyToHolderSnapshotExtensions
{
    /// <summary>
    /// A null snapshot counts as empty, as does one whose two arrays are each null or zero-length,
    /// e.g. AddIDs = null with RemoveIDs = [].
    /// </summary>
    private static bool IsEmpty(this PagesToCopyToHolderSnapshot? s) => (s == null) || ((s.RemoveIDs?.Length ?? 0) <= 0 && (s.AddIDs?.Length ?? 0) <= 0);

    public static bool IsSameAs(this PagesToCopyToHolderSnapshot? me, PagesToCopyToHolderSnapshot? other)
    {
        // Two empty snapshots are equal even when one is null and the other holds empty arrays.
        if ((me == null || me.IsEmpty()) && (other == null || other.IsEmpty()))
        {
            return true;
        }

        // Exactly one side empty means they differ.
        if (me == null || me.IsEmpty() || other == null || other.IsEmpty())
        {
            return false;
        }

        var myAddIDs = me.AddIDs ?? [];
        var otherAddIDs = other.AddIDs ?? [];

        if (myAddIDs.Length != otherAddIDs.Length)
        {
            return false;
        }

        if (!AreListsSame(myAddIDs, otherAddIDs))
        {
            return false;
        }

        var myRemoveIDs = me.RemoveIDs ?? [];
        var otherRemoveIDs = other.RemoveIDs ?? [];

        if (myRemoveIDs.Length != otherRemoveIDs.Length)
        {
            return false;
        }

        if (!AreListsSame(myRemoveIDs, otherRemoveIDs))
        {
            return false;
        }

        return true;
    }

    private static bool AreListsSame(IEnumerable<int> a, IEnumerable<int> b)
    {
        // Collects the elements of a that match no element of b, so order does not matter; the
        // length checks in IsSameAs complete the comparison.
        var q = a.Where(p => b.All(l => p != l));
        return q.None();
    }
}
#pragma warning restore CS1591
