using MoreLinq;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Content;


public enum ColumnViewListItemTypedSelectionMode
{
	Normal,
	RemoveExplicitChildren,
	UnwindAll,
};

/// <summary>
/// Nur die obersten Elemente...bei Mode=UnwindAll hingegen alle
/// </summary>
/// <remarks>Apr 2025: Nicht nur 1 pro Array</remarks>
// ReSharper disable once InconsistentNaming
public static class ColumnViewListItemTypedSelectionExtensions
{
	/// <summary>
	/// Nur für die ELTERNARTIKEL prüfen
	/// </summary>
	public static bool IsNoSymlinkAtAll(
		this ColumnViewListItemTypedSelection sel)
	{
		var any = false;

		any |= sel.Articles?.Any(e => e.IsSymlinkIntelligent())
		       ?? false;

		if (any)
			return false;

		any |= sel.Columns?.Any(e => e.IsSymlinkIntelligent())
		       ?? false;

		if (any)
			return false;

		any |= sel.Paragraphs?.Any(e => e.IsSymlinkIntelligent())
		       ?? false;

		if (any)
			return false;

		// The last group is reached only when the other three found no symlink; a null Containers
		// array yields true, so an empty selection counts as link-free.
		return !sel.Containers?.Any(e => e.IsSymlinkIntelligent())
		       ?? true;
	}

	/// <summary>
	/// Nur für die KINDARTIKEL prüfen, 3. Bsp. "Neuen Artikel hinzufügen" links
	/// </summary>
	public static bool IsNoSymlinkChildAtAll(
		this ColumnViewListItemTypedSelection sel)
	{
		var any = false;

		any |= sel.Articles?.Any(e => e.IsImplicitSymlink())
		       ?? false;

		if (any)
			return false;

		any |= sel.Columns?.Any(e => e.IsImplicitSymlink())
		       ?? false;

		if (any)
			return false;

		any |= sel.Paragraphs?.Any(e => e.IsImplicitSymlink())
		       ?? false;

		if (any)
			return false;

		// Same shape as above, but tests implicit symlinks; a selection with all four arrays null
		// returns true.
		return !sel.Containers?.Any(e => e.IsImplicitSymlink())
		       ?? true;
	}


	public static bool IsOfOneTypeOnly(
		this ColumnViewListItemTypedSelection sel)
	{
		var anyCount = 0;

		if (sel.Containers?.Any() ?? false)
			anyCount++;
		if (sel.Paragraphs?.Any() ?? false)
			anyCount++;
		if (sel.Columns?.Any() ?? false)
			anyCount++;
		if (sel.Articles?.Any() ?? false)
			anyCount++;

		// zero ist hier akzeptiert
		return anyCount <= 1;
	}

	public static bool IsEmpty(
		this ColumnViewListItemTypedSelection sel)
	{
		var anyCount = 0;

		if (sel.Containers?.Any() ?? false)
			anyCount++;
		if (sel.Paragraphs?.Any() ?? false)
			anyCount++;
		if (sel.Columns?.Any() ?? false)
			anyCount++;
		if (sel.Articles?.Any() ?? false)
			anyCount++;

		// True only when all four groups are null or empty.
		return anyCount <= 0;
	}

	//
	// Das Folgende dürfte es so fast zweimal geben: einmal in der TreeView, 
	// für die Selektion des ganzen Bereichs (mit allen Kindern, einmal Extension-Methode)
	// und einmal in der ListView für die Selektion innerhalb einer Seite 
	// (nur ausgewählte, deshalb die einfache Extension-Methode im Client-Code)
	//
	
	public static ColumnViewListItemTypedSelection ColumnViewListItemTypedSelection(
		this OneColumnSingleTreeItem item,
		ColumnViewListItemTypedSelectionMode mode)
	{
		// A null item gives an empty selection with all four arrays left at their defaults, and
		// the mode is then never checked.
		if (item != null)
			return new List<OneColumnSingleTreeItem> {item}
				.ColumnViewListItemTypedSelection(mode);

		return new ColumnViewListItemTypedSelection();
	}

	/// <summary>
	/// Einkaufsliste, HashTable zum suchen und so doppele vermeiden :-S
	/// </summary>
	private static ColumnViewListItemTypedSelection ColumnViewListItemTypedSelection(
		this IEnumerable<OneColumnSingleTreeItem> items,
		ColumnViewListItemTypedSelectionMode mode)
	{
		// ReSharper disable once SuggestVarOrType_Elsewhere
		var enumerable = items?.ToList() ?? [];

		// Each entity type lands in its own HashSet, so an entity picked twice, or reached again
		// through unwinding, appears once in the result.
		var list = enumerable;

		var container = list
			.Select(i => i.Entity)
			.OfType<NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core.WebContainer>()
			.ToHashSet();

		var paragraphs = list
			.Select(i => i.Entity)
			.OfType<NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph>()
			.ToHashSet();

		var columns = list
			.Select(i => i.Entity)
			.OfType<NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core.WebParagraphColumn>()
			.ToHashSet();

		var articles = list
			.Select(i => i.Entity)
			.OfType<NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle>()
			.ToHashSet();

		switch (mode)
		{
			default:
				// Any value outside the three defined modes throws here, before any result is
				// built.
				throw new ArgumentOutOfRangeException(nameof(mode), mode, null);

			case ColumnViewListItemTypedSelectionMode.UnwindAll:
				// Order matters: containers add paragraphs first, then the enlarged paragraph set
				// adds columns, then columns add articles, so one selected container pulls in its
				// whole subtree.
				container.ForEach(e =>
				{
					paragraphs.UnionWith(e.Paragraphs ?? []);
				});
				paragraphs.ForEach(e =>
				{
					columns.UnionWith(e.Columns ?? []);
				});
				columns.ForEach(e =>
				{
					// ReSharper disable once PossibleMultipleEnumeration
					articles.UnionWith(e.GetArticles());
				});
				// UnwindAll then skips the trimming below and returns every level, parents and
				// children together.
				goto case ColumnViewListItemTypedSelectionMode.Normal;

			// der obere Teil ohne das Gerümpel drunter
			case ColumnViewListItemTypedSelectionMode.RemoveExplicitChildren:
				// ReSharper disable once PossibleMultipleEnumeration
				articles.RemoveWhere(e =>
				{
					// parent als der Artikel vorhanden
					if (e.ParagraphColumn != null && columns.Contains(e.ParagraphColumn))
						return true;
					// An article is dropped when its column, paragraph or that paragraph's
					// container is also selected, leaving only the topmost selected item of each
					// branch.
					if (e.Paragraph != null && paragraphs.Contains(e.Paragraph))
						return true;
					// The container is reached only through the paragraph, so an article with no
					// paragraph is checked against columns alone.
					var c = e.Paragraph?.Container;
					if (c != null && container.Contains(c))
						return true;

					return false;
				});

				// Columns are trimmed after articles, so articles were tested against the
				// untrimmed column set; an article under a column that is itself removed here
				// still goes.
				columns.RemoveWhere(e =>
				{
					// parent als der Artikel vorhanden
					if (e.Paragraph != null && paragraphs.Contains(e.Paragraph))
						return true;
					var c = e.Paragraph?.Container;
					if (c != null && container.Contains(c))
						return true;

					return false;
				});

				// Paragraphs come last for the same reason: the lower levels needed the full
				// paragraph set for their checks.
				paragraphs.RemoveWhere(e =>
				{
					// parent als der Artikel vorhanden
					if (e.Container != null && container.Contains(e.Container))
						return true;

					return false;
				});

				goto case ColumnViewListItemTypedSelectionMode.Normal;

			case ColumnViewListItemTypedSelectionMode.Normal:
				var ret = new ColumnViewListItemTypedSelection
				{
					Containers = container.ToArray(),
					Paragraphs = paragraphs.ToArray(),
					Columns = columns.ToArray(),
					Articles = articles.ToArray(),
				};

				return ret;
		}
	}
}
