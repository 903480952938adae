using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;

namespace NorvoFen.Main.PageContent.UI.Symlink.CopyToPages;

/// <summary>
/// Returned by the copy-to-pages picker only when it is confirmed.
/// </summary>
public sealed class SymlinkCopyToPagesComponentResult
{
	public bool SavedChanges { get; init; }

	public bool AddToTop { get; init; }

	public bool MustRebuildPage { get; init; }

	public int AddedCount { get; init; }

	public int RemovedCount { get; init; }

	/// <remarks>
	/// Wieviel Seiten man pro Mal maximal hinzufügen darf.
	/// </remarks>
	public int MaxToAdd { get; init; }

	/// <remarks>
	/// Wurde pro Mal (<see cref="MaxToAdd"/>) überschritten.
	/// </remarks>
	public EntitySymlinkMassCopyToPagesNotCopiedResultItem[]? NotCopiedInfos { get; init; }

	/// <summary>
	/// Defaults to empty arrays so callers can enumerate without null checks.
	/// </summary>
	public int[] PageIdsToAdd { get; init; } = Array.Empty<int>();

	public int[] PageIdsToRemove { get; init; } = Array.Empty<int>();
}
