/*
 * Holds the flattened state of one page-tree node: its identity and hierarchy IDs, display texts,
 * the flags that choose its icon, and the precomputed IconCssClass. It has no behaviour and is
 * filled through the FillFromOther extension.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.ViewModels;

public sealed class WebPageCompactViewModel
{
	public int Id { get; set; }
	public int? ParentId { get; set; }
	public int? ProjectFolderId { get; set; }
	public string? Name { get; set; }
	public string? VisualNameForTreeNode { get; set; }
	public bool		IsRootPage { get; set; }
	public bool		HasUrl { get; set; }
	public bool Active { get; set; }
	public bool Visible { get; set; }
	public bool HideInTree { get; set; }
	public bool IsTemplatePage { get; set; }
	public string? Title { get; set; }
	public string? NameOrTitle { get; set; }
	public PageType Type { get; set; }
	public bool IsProjectFolder { get; set; }
	public string? FileName { get; set; }
	public string? FileType { get; set; }
	public string? IconCssClass { get; set; }
	/// <summary>
	/// Primary sort key in SortIntelli, with Id breaking ties.
	/// </summary>
	public int OrderPosition { get; set; }


}
