// Stands in for the product maker's backend server: the rule by which the download requests of
// every element kind are answered.
namespace NorvoFenBackend;

/// <summary>
/// One element the client names in a download request.
/// </summary>
internal sealed record ElementRequest(string? Id, string? FolderName, string? HaveVersion, bool IsIncomplete, bool UseOnlyWhileCheckingForNew);

/// <summary>
/// The answer for one element: its newest version and, unless the client's one is up to date or
/// only the existence was asked for, its content.
/// </summary>
internal sealed record ElementAnswer(string Id, string FolderName, string Version, byte[]? Content, bool UpToDate);

internal static class ElementCheck
{
    /// <summary>
    /// An element the client has in an older version (or incomplete) gets the newest file; one
    /// it has in the newest version gets "up to date"; one the store doesn't know gets no answer.
    /// An element named only for the check for new ones is not updated. With
    /// <paramref name="addNew"/> the store's other elements are handed out as new ones.
    /// </summary>
    public static List<ElementAnswer> Check(
        ElementStore store,
        IEnumerable<ElementRequest>? requested,
        bool addNew,
        bool onlyCheckForExist = false,
        bool wantSingleElementOnly = false)
    {
        var requests = (requested ?? []).ToList();
        var answers = new List<ElementAnswer>();

        foreach (var request in wantSingleElementOnly ? requests.Take(1) : requests)
        {
            if (request.UseOnlyWhileCheckingForNew) continue;

            // The widget checks of the programs name a widget by its folder only (empty ID).
            var newest = store.Newest(string.IsNullOrWhiteSpace(request.Id) ? request.FolderName : request.Id);
            if (newest == null) continue;

            var upToDate = !request.IsIncomplete && VersionComparer.Instance.Compare(request.HaveVersion, newest.Version) >= 0;
            answers.Add(new ElementAnswer(
                newest.Id,
                string.IsNullOrEmpty(request.FolderName) ? newest.Id : request.FolderName,
                newest.Version,
                upToDate || onlyCheckForExist ? null : newest.ReadContent(),
                upToDate));
        }

        if (addNew && !wantSingleElementOnly)
        {
            var known = new HashSet<string>(requests.Select(r => r.Id ?? string.Empty), StringComparer.OrdinalIgnoreCase);
            foreach (var id in store.Ids.Where(i => !known.Contains(i)))
            {
                var newest = store.Newest(id)!;
                answers.Add(new ElementAnswer(newest.Id, newest.Id, newest.Version, onlyCheckForExist ? null : newest.ReadContent(), false));
            }
        }

        return answers;
    }
}
