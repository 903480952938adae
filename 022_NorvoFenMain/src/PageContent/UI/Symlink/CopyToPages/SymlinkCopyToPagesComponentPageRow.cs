/*
 * Wraps a compact page view model as one row of the copy-to-pages selection, forwarding its
 * identity and display fields and holding the row's check state.
 */
using NorvoFen.Main.Pages.Models;

namespace NorvoFen.Main.PageContent.UI.Symlink.CopyToPages;

internal sealed class SymlinkCopyToPagesComponentPageRow
{
	public SymlinkCopyToPagesComponentPageRow(WebPageCompactViewModel page)
	{
		Page = page;
	}

	public int Id => Page.Id;
	public int? ParentId => Page.ParentId;

	/// <summary>
	/// Falls back through the tree-node name, NameOrTitle, and Name, ending with an empty string.
	/// </summary>
	public string Name => Page.VisualNameForTreeNode ?? Page.NameOrTitle ?? Page.Name ?? string.Empty;

	public string? IconCssClass => Page.IconCssClass;

	public bool IsProjectFolder => Page.IsProjectFolder;

	public bool IsOriginalPage { get; set; }

	public bool IsInitiallyChecked { get; set; }

	public bool IsChecked { get; set; }

	public WebPageCompactViewModel Page { get; }

	/// <summary>
	/// The row of the original page cannot be toggled.
	/// </summary>
	public bool CanInteract => !IsOriginalPage;

	/// <summary>
	/// Project folders cannot be persisted.
	/// </summary>
	public bool CanPersist => !IsProjectFolder;
}
