/*
 * Shows the current project's pages as an indented tree inside a modal, lets the user move rows by
 * drag and drop, and on OK writes each changed page's parent, project folder and order position
 * back to the page. The flat `nodes` list is the shared state: the tree exists only through each
 * node's ParentId and OrderPosition, and every render, drop check and save reads from it. A drag
 * sets `draggedNodeId`, drag-enter events set the hover fields that drive the CSS, and `drop`
 * checks the move with `canDrop`, re-parents the node and renumbers its new siblings.
 * `didOkOrCancel` ensures that closing the popup or disposing the component without OK or Cancel
 * results in a single cancel.
 */
using System.Globalization;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.UI.Reordering;

public sealed partial class PageTreeReorderComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Flat list of every loaded page; parent/child links are only the ParentId values, so edits to
	/// a node here are what get saved.
	/// </summary>
	private readonly List<PageTreeReorderNode> nodes = new();
	private bool initialized;
	/// <summary>
	/// Set before closing, so OnPopupClosed and DisposeAsync don't send a second cancel after OK or
	/// Cancel.
	/// </summary>
	private bool didOkOrCancel;
	private int? draggedNodeId;
	private int? dragHoverNodeId;
	private DropKind? dragHoverKind;

	[Parameter]
	public int SelectedPageId { get; set; }

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	private bool wasModified => nodes.Any(node => node.WasModified);

	/// <summary>
	/// A null id compares false, so drop zones show only while a drag is in progress.
	/// </summary>
	private bool showDropZones => draggedNodeId > 0;

	/// <summary>
	/// Rebuilt on every read, which also reassigns each node's Level.
	/// </summary>
	private IReadOnlyList<PageTreeReorderNode> visibleRows => buildVisibleRows();

	protected override void OnParametersSet()
	{
		base.OnParametersSet();

		// Loads only once, so later parameter changes don't rebuild `nodes` and discard moves the
		// user has made.
		if (initialized)
		{
			return;
		}

		initialized = true;
		loadNodes();
	}

	private void loadNodes()
	{
		WebProject project = MainHost.Instance.Project;

		if (!project.IsLoaded)
		{
			return;
		}

		var projectFolders = project.PageManager.GetAllVisualPageInfoProjectFolders();
		int? projectFolderId = null;
		// Only with exactly one project folder is the page list restricted to that folder;
		// otherwise null is passed.
		if (projectFolders.Count is 1)
		{
			projectFolderId = projectFolders.First().ID;
		}

		List<WebPage> pages = project.PageManager
						.GetAllPagesFlat(projectFolderId)
						.Where(page => page is not null)
						.Select(page => page!)
						.ToList();

		nodes.Clear();
		nodes.AddRange(pages.Select(page => PageTreeReorderNode.FromPage(page, SelectedPageId)));
	}

	private IReadOnlyList<PageTreeReorderNode> buildVisibleRows()
	{
		var idSet = nodes.Select(node => node.Id).ToHashSet();
		List<PageTreeReorderNode> result = new();
		// A node whose parent is not in the list counts as a root, so it still appears at the top
		// level; ties in OrderPosition are broken by Id for a stable order.
		List<PageTreeReorderNode> roots = nodes
						.Where(node => node.ParentId is null ||
									   !idSet.Contains(node.ParentId.Value))
						.OrderBy(node => node.OrderPosition)
						.ThenBy(node => node.Id)
						.ToList();

		foreach (PageTreeReorderNode root in roots)
		{
			addNodeAndChildren(result, root, 0);
		}

		return result;
	}

	private void addNodeAndChildren(List<PageTreeReorderNode> result, PageTreeReorderNode node, int level)
	{
		// Depth from the root, used by getRowIndentStyle for indentation.
		node.Level = level;
		result.Add(node);

		foreach (PageTreeReorderNode child in nodes
										.Where(n => n.ParentId == node.Id)
										.OrderBy(n => n.OrderPosition)
										.ThenBy(n => n.Id))
		{
			addNodeAndChildren(result, child, level + 1);
		}
	}

	private void OnDragStart(PageTreeReorderNode row)
	{
		draggedNodeId = row.Id;
		clearDragHover();
	}

	private void OnDragEnd()
	{
		draggedNodeId = null;
		clearDragHover();
	}

	private void OnDropZoneDragEnter(PageTreeReorderNode row, DropKind kind)
	{
		dragHoverNodeId = row.Id;
		dragHoverKind = kind;
	}

	private void OnRowDragEnter(PageTreeReorderNode row)
	{
		if (CanDropInside(row))
		{
			dragHoverNodeId = row.Id;
			dragHoverKind = DropKind.Inside;
		}
		else
		{
			clearDragHover();
		}
	}

	private void DropBefore(PageTreeReorderNode target) => drop(target, DropKind.Before);
	private void DropInside(PageTreeReorderNode target) => drop(target, DropKind.Inside);
	private void DropAfter(PageTreeReorderNode target) => drop(target, DropKind.After);

	private void drop(PageTreeReorderNode target, DropKind kind)
	{
		if (draggedNodeId is not int sourceId)
		{
			return;
		}

		PageTreeReorderNode? source = nodes.FirstOrDefault(node => node.Id == sourceId);
		// An invalid drop still ends the drag and clears the highlight.
		if (source is null || !canDrop(source, target, kind))
		{
			draggedNodeId = null;
			clearDragHover();
			return;
		}

		// Inside makes the target the new parent; Before and After make the source a sibling of
		// the target.
		int? newParentId = kind is DropKind.Inside
			? target.Id
			: target.ParentId;

		source.ParentId = newParentId;
		// Project folders keep their own folder id; a moved page and its page descendants take the
		// folder of the new parent, or keep their current one at the top level.
		if (!source.IsProjectFolder)
		{
			updateProjectFolderForSubtree(source, getProjectFolderIdForParent(newParentId, source.ProjectFolderId));
		}

		// The source is excluded so that its old position doesn't affect the insert index.
		List<PageTreeReorderNode> siblings = nodes
						.Where(node => node.Id != source.Id &&
									   node.ParentId == newParentId)
						.OrderBy(node => node.OrderPosition)
						.ThenBy(node => node.Id)
						.ToList();

		int insertIndex;
		switch (kind)
		{
			case DropKind.Before:
				// Example: with siblings A, B, C, dropping before B gives index 1, between A and
				// B; a missing target (-1) is clamped to 0.
				insertIndex = Math.Max(0, siblings.FindIndex(node => node.Id == target.Id));
				break;
			case DropKind.After:
				// Example: after B gives 2; a missing target appends at the end.
				insertIndex = siblings.FindIndex(node => node.Id == target.Id) is var targetIndex && targetIndex is < 0
					? siblings.Count
					: targetIndex + 1;
				break;
			default:
				// Inside always appends as the last child.
				insertIndex = siblings.Count;
				break;
		}

		if (insertIndex < 0)
		{
			insertIndex = siblings.Count;
		}
		siblings.Insert(Math.Min(insertIndex, siblings.Count), source);

		// Rewrites positions 0..n-1 for the whole new sibling group, so only the relative order
		// matters.
		for (int i = 0; i < siblings.Count; i++)
		{
			siblings[i].OrderPosition = i;
		}

		draggedNodeId = null;
		clearDragHover();
	}

	private void SelectRow(PageTreeReorderNode row)
	{
		foreach (PageTreeReorderNode node in nodes)
		{
			node.IsSelected = node.Id == row.Id;
		}
	}

	private void SelectRowOnKeyDown(PageTreeReorderNode row, KeyboardEventArgs args)
	{
		if (args.Key is "Enter" or " ")
		{
			SelectRow(row);
		}
	}

	private bool CanDropBefore(PageTreeReorderNode target)
	{
		return canDrop(target, DropKind.Before);
	}

	private bool CanDropAfter(PageTreeReorderNode target)
	{
		return canDrop(target, DropKind.After);
	}

	private bool CanDropInside(PageTreeReorderNode target)
	{
		return canDrop(target, DropKind.Inside);
	}

	/// <summary>
	/// Hides a before-zone when the previous visible row is a sibling that already shows an
	/// after-zone, since both would mean the same slot; e.g. for sibling rows A, B only A's
	/// after-zone is shown.
	/// </summary>
	private bool CanShowDropBefore(PageTreeReorderNode target, int visibleRowIndex, IReadOnlyList<PageTreeReorderNode> rows)
	{
		if (!CanDropBefore(target))
		{
			return false;
		}

		if (visibleRowIndex <= 0)
		{
			return true;
		}

		PageTreeReorderNode previous = rows[visibleRowIndex - 1];
		return previous.ParentId != target.ParentId || !CanDropAfter(previous);
	}

	private bool canDrop(PageTreeReorderNode target, DropKind kind)
	{
		if (draggedNodeId is not int sourceId)
		{
			return false;
		}

		PageTreeReorderNode? source = nodes.FirstOrDefault(node => node.Id == sourceId);
		return source is not null && canDrop(source, target, kind);
	}

	private bool canDrop(PageTreeReorderNode source, PageTreeReorderNode target, DropKind kind)
	{
		if (source.Id == target.Id)
		{
			return false;
		}

		// A project folder can only be reordered among other folders, never nested or placed among
		// pages.
		if (source.IsProjectFolder)
		{
			return target.IsProjectFolder && (kind is DropKind.Before or DropKind.After);
		}

		// A page can't become a sibling of a folder; next to a folder only Inside is allowed.
		if (kind is DropKind.Before or DropKind.After && target.IsProjectFolder)
		{
			return false;
		}

		int? newParentId = kind is DropKind.Inside
			? target.Id
			: target.ParentId;

		// Rejects a move that would put a node under itself or its own subtree.
		return newParentId != source.Id &&
			   !isDescendantOf(newParentId, source.Id);
	}

	private bool isDescendantOf(int? possibleDescendantId, int ancestorId)
	{
		// Walks up the parent chain; it ends at a null parent or at an id that is not in `nodes`.
		while (possibleDescendantId is not null)
		{
			int id = possibleDescendantId.Value;
			if (id == ancestorId)
			{
				return true;
			}

			possibleDescendantId = nodes.FirstOrDefault(node => node.Id == id)?.ParentId;
		}

		return false;
	}

	private int? getProjectFolderIdForParent(int? parentId, int? fallbackProjectFolderId)
	{
		// A null or non-positive parent means the top level, so the node keeps its fallback
		// folder.
		if (parentId is null or <= 0)
		{
			return fallbackProjectFolderId;
		}

		PageTreeReorderNode? parent = nodes.FirstOrDefault(node => node.Id == parentId.Value);
		if (parent is null)
		{
			// If the parent is not in the list, its id itself is returned as the folder id.
			return parentId;
		}

		// A folder parent gives its own id; a page parent passes on its folder.
		return parent.IsProjectFolder
			? parent.Id
			: parent.ProjectFolderId;
	}

	private void updateProjectFolderForSubtree(PageTreeReorderNode source, int? projectFolderId)
	{
		source.ProjectFolderId = projectFolderId;
		// Nested project folders are skipped, so they and their subtrees keep their own folder
		// ids.
		foreach (PageTreeReorderNode child in nodes.Where(node => node.ParentId == source.Id &&
																	  !node.IsProjectFolder))
		{
			updateProjectFolderForSubtree(child, projectFolderId);
		}
	}

	private string getRowCssClass(PageTreeReorderNode row)
	{
		List<string> classes = new(){"zp-page-reorder__row"};

		if (row.IsSelected)
		{
			classes.Add("is-selected");
		}

		classes.Add("is-draggable");

		if (draggedNodeId == row.Id)
		{
			classes.Add("is-dragging");
		}

		// Highlights only if dropping inside is allowed when the row is rendered.
		if (dragHoverNodeId == row.Id &&
			dragHoverKind is DropKind.Inside &&
			CanDropInside(row))
		{
			classes.Add("is-drop-inside");
		}

		return string.Join(" ", classes);
	}

	private string getDropZoneCssClass(PageTreeReorderNode row, DropKind kind)
	{
		List<string> classes = new(){"zp-page-reorder__drop-zone"};

		if (dragHoverNodeId == row.Id &&
			dragHoverKind == kind)
		{
			classes.Add("is-active");
		}

		return string.Join(" ", classes);
	}

	private static string getRowIndentStyle(PageTreeReorderNode row)
	{
		// Invariant culture keeps the CSS value a plain integer whatever the UI culture.
		return $"--zp-page-reorder-level: {row.Level.ToString(CultureInfo.InvariantCulture)};";
	}

	private static string getDropBeforeText(PageTreeReorderNode row)
	{
		return $"Vor „{row.Text}“ ablegen";
	}

	private static string getDropAfterText(PageTreeReorderNode row)
	{
		return $"Nach „{row.Text}“ ablegen";
	}

	private void clearDragHover()
	{
		dragHoverNodeId = null;
		dragHoverKind = null;
	}

	private async Task HidePopupOK()
	{
		try
		{
			// If saving throws, the exception is reported and the modal stays open; pages stored
			// before the failure stay stored.
			storeChanges();
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(new PageTreeReorderComponentResult
			{
				WasModified = wasModified,
			}));
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
		}
	}

	private void storeChanges()
	{
		List<PageTreeReorderNode> changedNodes = nodes.Where(node => node.WasModified).ToList();
		if (changedNodes.Count <= 0)
		{
			return;
		}

		WebProject project = MainHost.Instance.Project;
		foreach (PageTreeReorderNode node in changedNodes)
		{
			var page = project.PageManager.GetPageByID(node.Id);
			// Pages that can't be found or are empty are skipped.
			if (page is null || page.IsEmpty)
			{
				continue;
			}

			// The edits and Store run inside the scope returned by the edit access check.
			using (project.AccessControlCentral.Check(AccessOperation.Edit, page))
			{
				// A null parent or folder is written as 0, which getProjectFolderIdForParent also
				// reads as the top level.
				page.SetParentPageId(node.ParentId ?? 0);
				page.ProjectFolderID = node.ProjectFolderId ?? 0;
				page.OrderPosition = node.OrderPosition;
				page.Store(StoreInformation.All);
			}
		}
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync(new PageTreeReorderComponentResult());
	}

	/// <summary>
	/// Closing the popup without OK or Cancel is turned into a cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	public async ValueTask DisposeAsync()
	{
		// Disposal without OK or Cancel also sends the cancel result.
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Before and After make the source a sibling of the target; Inside makes it the target's last
	/// child.
	/// </summary>
	private enum DropKind
	{
		Before,
		Inside,
		After,
	}
}
