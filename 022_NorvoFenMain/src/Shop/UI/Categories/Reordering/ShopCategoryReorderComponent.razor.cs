/*
 * Loads the shop's category tree into a flat list of nodes and lets the user drag rows before,
 * after or inside other rows inside a modal, saving changed placements on OK. loadNodes fills the
 * list once, and visibleRows rebuilds the indented display order from each node's ParentId and
 * OrderPosition whenever it is read. A drag is tracked by draggedNodeId; the hover fields drive
 * drop-zone highlighting, and drop reparents the dragged node and renumbers sibling positions.
 * canDrop forbids any placement that would put a node under itself. didOkOrCancel lets close and
 * dispose fall back to a cancel result when neither button was used.
 */
using System.Collections.Generic;
using System;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.UI.Categories.Reordering;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NorvoFen.Main.Shop.UI.Categories.Reordering
{
	public sealed partial class ShopCategoryReorderComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// The tree shape lives only in each node's ParentId and OrderPosition, so every tree query
		/// filters this whole list.
		/// </summary>
		private readonly List<ShopCategoryReorderNode> nodes = new();
		/// <summary>
		/// Before and After make the dragged node a sibling of the target under the target's
		/// parent; Inside makes it the last child of the target.
		/// </summary>
		private enum DropKind
		{
			Before,
			Inside,
			After
		}

		private bool initialized;
		/// <summary>
		/// Set before closing so that OnPopupClosed and DisposeAsync do not send a second cancel.
		/// </summary>
		private bool didOkOrCancel;
		private int? draggedNodeId;
		private int? dragHoverNodeId;
		private DropKind? dragHoverKind;

		[Parameter] public int SelectedCategoryId { get; set; }

		[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;

		private ShopContext shopContext => MainHost.Instance.ShopContext
			?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

		private bool wasModified => nodes.Any(node => node.WasModified);
		/// <summary>
		/// True only while a drag with a positive node id is in progress.
		/// </summary>
		private bool showDropZones => draggedNodeId is > 0;
		/// <summary>
		/// Rebuilt from scratch on every read, which also refreshes each node's Level.
		/// </summary>
		private IReadOnlyList<ShopCategoryReorderNode> visibleRows => buildVisibleRows();

		protected override void OnParametersSet()
		{
			base.OnParametersSet();

			// Nodes load only once, so later parameter sets keep the user's unsaved rearrangement.
			if (initialized)
			{
				return;
			}

			initialized = true;
			loadNodes();
		}

		private void loadNodes()
		{
			ShopCategoryInListController controller = new(shopContext);

			// Depth-first walk: each category is added before its children, and the controller is
			// asked for children only when ChildrenCount is above zero.
			void addCategoryRows(IEnumerable<RuntimeBusinessLogic.Shop.Models.Optimized.ShopCategoryInListModel> models)
			{
				foreach (RuntimeBusinessLogic.Shop.Models.Optimized.ShopCategoryInListModel category in models)
				{
					nodes.Add(ShopCategoryReorderNode.FromModel(category, SelectedCategoryId));

					if (category.ChildrenCount > 0)
					{
						addCategoryRows(controller.GetChildCategories(category.Id));
					}
				}
			}

			// Cleared first so a repeated load cannot duplicate nodes.
			nodes.Clear();
			addCategoryRows(controller.GetRootCategories());
		}

		private IReadOnlyList<ShopCategoryReorderNode> buildVisibleRows()
		{
			HashSet<int> idSet = nodes.Select(node => node.Id).ToHashSet();
			List<ShopCategoryReorderNode> result = new();
			// A node whose parent is not in the loaded set is treated as top-level, so it is still
			// shown rather than dropped.
			List<ShopCategoryReorderNode> topLevelNodes = nodes
				.Where(node => !node.ParentId.HasValue || !idSet.Contains(node.ParentId.Value))
				.OrderBy(node => node.OrderPosition)
				.ThenBy(node => node.Id)
				.ToList();

			foreach (ShopCategoryReorderNode node in topLevelNodes)
			{
				addNodeAndChildren(result, node, 0);
			}

			return result;
		}

		private void addNodeAndChildren(List<ShopCategoryReorderNode> result, ShopCategoryReorderNode node, int level)
		{
			// Level is assigned as a side effect and later read by getRowIndentStyle: root 0,
			// child 1, grandchild 2.
			node.Level = level;
			result.Add(node);

			foreach (ShopCategoryReorderNode child in nodes
				.Where(n => n.ParentId == node.Id)
				.OrderBy(n => n.OrderPosition)
				.ThenBy(n => n.Id))
			{
				addNodeAndChildren(result, child, level + 1);
			}
		}

		private void OnDragStart(ShopCategoryReorderNode row)
		{
			draggedNodeId = row.Id;
			clearDragHover();
		}

		private void OnDragEnd()
		{
			draggedNodeId = null;
			clearDragHover();
		}

		private void OnDropZoneDragEnter(ShopCategoryReorderNode row, DropKind kind)
		{
			dragHoverNodeId = row.Id;
			dragHoverKind = kind;
		}

		/// <summary>
		/// Hover is marked only when an inside drop is legal; otherwise it is cleared so no stale
		/// highlight remains.
		/// </summary>
		private void OnRowDragEnter(ShopCategoryReorderNode row)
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

		private void DropBefore(ShopCategoryReorderNode target)
		{
			drop(target, DropKind.Before);
		}

		private void DropInside(ShopCategoryReorderNode target)
		{
			drop(target, DropKind.Inside);
		}

		private void DropAfter(ShopCategoryReorderNode target)
		{
			drop(target, DropKind.After);
		}

		private void drop(ShopCategoryReorderNode target, DropKind kind)
		{
			// A drop with no active drag does nothing.
			if (draggedNodeId is not int sourceId)
			{
				return;
			}

			ShopCategoryReorderNode? source = nodes.FirstOrDefault(node => node.Id == sourceId);
			// A rejected drop still ends the drag and clears the hover.
			if (source == null || !canDrop(source, target, kind))
			{
				draggedNodeId = null;
				clearDragHover();
				return;
			}

			int? oldParentId = source.ParentId;
			// Example: dropping After a node whose ParentId is 5 gives newParentId 5; dropping
			// Inside node 8 gives 8.
			int? newParentId = kind == DropKind.Inside ? target.Id : target.ParentId;
			source.ParentId = newParentId;

			// The source is excluded so indexes count only the other siblings.
			List<ShopCategoryReorderNode> newSiblings = nodes
				.Where(node => node.Id != source.Id && node.ParentId == newParentId)
				.OrderBy(node => node.OrderPosition)
				.ThenBy(node => node.Id)
				.ToList();

			// For Inside the target is the parent, not a sibling, so this is -1 and the switch
			// appends at the end. Example: siblings A, B, C and drop After B gives index 1, insert
			// 2, order A, B, S, C with positions 0 to 3.
			int targetIndex = newSiblings.FindIndex(node => node.Id == target.Id);
			int insertIndex = kind switch
			{
				DropKind.Before => Math.Max(0, targetIndex),
				DropKind.After => targetIndex < 0 ? newSiblings.Count : targetIndex + 1,
				_ => newSiblings.Count
			};

			newSiblings.Insert(Math.Clamp(insertIndex, 0, newSiblings.Count), source);
			for (int i = 0; i < newSiblings.Count; i++)
			{
				newSiblings[i].OrderPosition = i;
			}

			// Closes the gap left under the old parent; the new parent's group is renumbered again
			// only when it differs.
			renumberSiblings(oldParentId);
			if (oldParentId != newParentId)
			{
				renumberSiblings(newParentId);
			}

			draggedNodeId = null;
			clearDragHover();
		}

		private void SelectRow(ShopCategoryReorderNode row)
		{
			foreach (ShopCategoryReorderNode node in nodes)
			{
				node.IsSelected = node.Id == row.Id;
			}
		}

		private void SelectRowOnKeyDown(ShopCategoryReorderNode row, KeyboardEventArgs args)
		{
			// Enter or Space selects the row, mirroring a click.
			if (args.Key is "Enter" or " ")
			{
				SelectRow(row);
			}
		}

		private bool CanDropBefore(ShopCategoryReorderNode target) => canDrop(target, DropKind.Before);
		private bool CanDropAfter(ShopCategoryReorderNode target) => canDrop(target, DropKind.After);
		private bool CanDropInside(ShopCategoryReorderNode target) => canDrop(target, DropKind.Inside);

		/// <summary>
		/// The first row shows its zone whenever the drop is allowed. Otherwise the zone is hidden
		/// when the row above is a sibling that already offers an After zone, because both insert
		/// at the same position.
		/// </summary>
		private bool CanShowDropBefore(ShopCategoryReorderNode target, int visibleRowIndex, IReadOnlyList<ShopCategoryReorderNode> rows)
		{
			if (!CanDropBefore(target))
			{
				return false;
			}

			if (visibleRowIndex <= 0)
			{
				return true;
			}

			ShopCategoryReorderNode previous = rows[visibleRowIndex - 1];
			bool sameParent = previous.ParentId == target.ParentId;
			return !sameParent || !CanDropAfter(previous);
		}

		private bool canDrop(ShopCategoryReorderNode target, DropKind kind)
		{
			if (draggedNodeId is not int sourceId)
			{
				return false;
			}

			ShopCategoryReorderNode? source = nodes.FirstOrDefault(node => node.Id == sourceId);
			return source != null && canDrop(source, target, kind);
		}

		/// <summary>
		/// Rejects dropping a node onto itself and any drop whose new parent is the source or lies
		/// in its subtree, either of which would create a cycle.
		/// </summary>
		private bool canDrop(ShopCategoryReorderNode source, ShopCategoryReorderNode target, DropKind kind)
		{
			if (source.Id == target.Id)
			{
				return false;
			}

			int? newParentId = kind == DropKind.Inside ? target.Id : target.ParentId;
			return newParentId != source.Id && !isDescendantOf(newParentId, source.Id);
		}

		/// <summary>
		/// Walks upward through ParentId until it reaches the ancestor, a null parent or an unknown
		/// id. Example: chain 7 to 3 to 1 with ancestor 1 returns true; a null start returns false.
		/// </summary>
		private bool isDescendantOf(int? possibleDescendantId, int ancestorId)
		{
			while (possibleDescendantId.HasValue)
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

		/// <summary>
		/// Compacts positions to 0..n-1 while keeping the current order, with ties broken by Id.
		/// </summary>
		private void renumberSiblings(int? parentId)
		{
			List<ShopCategoryReorderNode> siblings = nodes
				.Where(node => node.ParentId == parentId)
				.OrderBy(node => node.OrderPosition)
				.ThenBy(node => node.Id)
				.ToList();

			for (int i = 0; i < siblings.Count; i++)
			{
				siblings[i].OrderPosition = i;
			}
		}

		private string getRowCssClass(ShopCategoryReorderNode row)
		{
			List<string> cssClasses = new()
			{
				"zp-shop-category-reorder__row"
			};

			if (row.IsSelected)
			{
				cssClasses.Add("is-selected");
			}

			if (!row.IsActive)
			{
				cssClasses.Add("is-inactive");
			}

			cssClasses.Add("is-draggable");

			if (draggedNodeId == row.Id)
			{
				cssClasses.Add("is-dragging");
			}

			// Rechecked here so a hover recorded earlier shows only while the drop is still legal.
			if (dragHoverNodeId == row.Id && dragHoverKind == DropKind.Inside && CanDropInside(row))
			{
				cssClasses.Add("is-drop-inside");
			}

			return string.Join(" ", cssClasses);
		}

		private string getDropZoneCssClass(ShopCategoryReorderNode row, DropKind kind)
		{
			List<string> cssClasses = new()
			{
				"zp-shop-category-reorder__drop-zone"
			};

			if (dragHoverNodeId == row.Id && dragHoverKind == kind)
			{
				cssClasses.Add("is-active");
			}

			return string.Join(" ", cssClasses);
		}

		private static string getRowIndentStyle(ShopCategoryReorderNode row)
		{
			// InvariantCulture keeps the level as plain digits for the CSS custom property.
			return "--zp-shop-category-reorder-level: " + row.Level.ToString(CultureInfo.InvariantCulture) + ";";
		}

		private static string getDropBeforeText(ShopCategoryReorderNode row)
		{
			return "Vor „" + row.Text + "“ ablegen";
		}

		private static string getDropAfterText(ShopCategoryReorderNode row)
		{
			return "Nach „" + row.Text + "“ ablegen";
		}

		private void clearDragHover()
		{
			dragHoverNodeId = null;
			dragHoverKind = null;
		}

		/// <summary>
		/// Changes are stored first; if storing throws, the exception is reported, the flag stays
		/// unset and the modal remains open.
		/// </summary>
		private async Task HidePopupOK()
		{
			try
			{
				storeChanges();
				didOkOrCancel = true;
				await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopCategoryReorderComponentResult
				{
					WasModified = wasModified
				}));
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		private void storeChanges()
		{
			// Only nodes reporting WasModified are sent, and with none the controller is never
			// created.
			List<ShopCategoryReorderNode> modifiedNodes = nodes.Where(node => node.WasModified).ToList();
			if (modifiedNodes.Count <= 0)
			{
				return;
			}

			ShopCategoryController controller = new(shopContext);
			controller.StoreTreePlacements(modifiedNodes.Select(node => new ShopCategoryController.CategoryTreePlacement
			{
				CategoryId = node.Id,
				ParentId = node.ParentId ?? 0,
				OrderPosition = node.OrderPosition
			}));
		}

		private async Task HidePopupCancel()
		{
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync(new ShopCategoryReorderComponentResult());
		}

		/// <summary>
		/// A close through any other path is turned into a cancel result.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		/// <summary>
		/// Disposal without OK or Cancel also sends the cancel result.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}
	}
}
