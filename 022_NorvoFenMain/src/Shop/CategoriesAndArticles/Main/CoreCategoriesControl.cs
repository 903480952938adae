/*
 * Shows the shop's category hierarchy in a tree and lets the user create, edit, delete, toggle,
 * reorder and sort within categories. fillGrid binds root categories as ShopCategoryViewViewModel
 * rows, with a model-less "all articles" row inserted first, and most handlers map tree nodes back
 * to those rows through GetDataRecordByNode. Create, edit, toggle and delete write through the
 * shop controllers first and then patch the bound row in place instead of reloading the tree.
 * Callers must call Initialize before NotifyFormShown, which fills the tree and selects the
 * initial category. Selection changes and sort menu clicks leave the control only as the
 * SelectedCategoryChanged and NeedSortArticles events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Shop.Categories;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBase.Configuration;
using System.Collections.Generic;
using System.Diagnostics;
using NorvoFen.Main.App;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.Main.Shop.CategoriesAndArticles.Main
{
	public partial class CoreCategoriesControl : DevExpressXtraUserControlBase
	{
		#region Fields

		/// <summary>
		/// Routes context menu requests and hover icon queries from the tree to the handlers in
		/// this class.
		/// </summary>
		private MainPageTreeEnabler _treeEnabler;
		/// <summary>
		/// Category that NotifyFormShown selects after filling; stored by Initialize.
		/// </summary>
		private ShopCategoryModel _initialCategoryToSelect;
		/// <summary>
		/// Set by NotifyFormShown; once true, Initialize throws because the initial selection has
		/// already been applied.
		/// </summary>
		private bool _initiallyFillListsCalled;
		/// <summary>
		/// Stored by Initialize together with the initial category.
		/// </summary>
		private bool _selectMode;

		#endregion

		#region Constructor

		/// <summary>
		/// Builds the designer layout, then wires runtime-only helpers, which are skipped inside
		/// the designer.
		/// </summary>
		public CoreCategoriesControl()
		{
			InitializeComponent();

			if (!DesignModeHelper.IsDesignMode)
			{
				// The helper gets the popup menu at construction; no reference to it is kept here.
				new PopupMenuCloseHelper(popupMenu);

				//I)
				setEnableMainPageTree();
			}
		}

		//I)
		private void setEnableMainPageTree()
		{
			// Subscribes to the enabler before Attach, so it already has its handlers when it
			// starts working on the tree.
			_treeEnabler = new MainPageTreeEnabler();

			_treeEnabler.NeedShowContextMenu += pageTreeEnabler_NeedShowContextMenu;
			_treeEnabler.WantShowHoverIcon += pageTreeEnabler_WantShowHoverIcon;

			_treeEnabler.Attach(categoriesTreeList, true);

			// Enabled because the handlers in this class map nodes back to their view models
			// through GetDataRecordByNode.
			categoriesTreeList.AllowGetDataRecordByNode = true;
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Opens the popup at the screen point the enabler supplies, but never for the "all
		/// articles" row, which has no category to act on.
		/// </summary>
		private void pageTreeEnabler_NeedShowContextMenu(object sender, MainPageTreeEnablerNeedShowContextMenuEventArgs e)
		{
			if (popupMenu != null && e != null)
			{
				if (!IsFilterNodeSelected)
				{
					popupMenu.ShowPopup(e.ContextMenuScreenLocation);
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Always true, so the popup's cancel check depends only on whether the "all articles" row
		/// is selected.
		/// </summary>
		[DefaultValue(true)]
		private bool AllowCrud
		{
			get { return true; }
		}


		/// <summary>
		/// Each of these Can properties except CanNewCategory needs a real category behind the
		/// selected node; CanNewCategory is always true.
		/// </summary>
		public bool CanNewArticle
		{
			get { return SelectedCategory != null; }
		}

		public bool CanImportArticles
		{
			get { return SelectedCategory != null; }
		}

		public bool CanEditCategory
		{
			get { return SelectedCategory != null; }
		}

		public bool CanNewCategory
		{
			get { return true; }
		}

		public bool CanDeleteCategory
		{
			get { return SelectedCategory != null; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised from FocusedNodeChanged, not from SelectionChanged, so multi-select changes
		/// without a focus change do not fire it.
		/// </summary>
		public event EventHandler SelectedCategoryChanged;

		#endregion

		#region Private methods

		/// <summary>
		/// Decides by the row's IsFilterNode flag, unlike IsFilterNode(TreeListNode), which decides
		/// by the node's position.
		/// </summary>
		public bool IsFilterNodeSelected
		{
			get { return isFilterNode(categoriesTreeList.SelectedNode); }
		}

		/// <summary>
		/// Returns false for a null node or a row without a view model, so callers need no null
		/// check.
		/// </summary>
		private bool isFilterNode(TreeListNode node)
		{
			if (node == null)
			{
				return false;
			}
			ShopCategoryViewViewModel mapItem = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(node);
			bool res = mapItem?.IsFilterNode ?? false;
			return res;
		}

		/// <summary>
		/// Reloads the category from ShopCategoryController on every get rather than returning the
		/// cached row model, so callers see stored data; an id of 0 is passed when the row or its
		/// model is null.
		/// </summary>
		public ShopCategoryModel SelectedCategory
		{
			get
			{
				TreeListNode node = categoriesTreeList.SelectedNode;
				if (node == null)
				{
					return null;
				}

				ShopCategoryViewViewModel mapItem = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(categoriesTreeList.SelectedNode);
				var sTyp = new ShopCategoryController(MainHost.Instance.ShopContext);
				return sTyp.GetCategoryById(mapItem?.Model?.Id ?? 0);
			}
		}

		/// <summary>
		/// Raises SelectedCategoryChanged with empty arguments.
		/// </summary>
		private void notifySelectedCategoryChanged()
		{
			SelectedCategoryChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// At run time, attaches a fresh tree enabler without the flag the constructor passes, runs
		/// the base fill hooks and refreshes button states.
		/// </summary>
		private void CoreCategoriesControl_Load(object sender, EventArgs e)
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				if (!DesignModeHelper.IsDesignMode)
				{
					_treeEnabler = new MainPageTreeEnabler();
					_treeEnabler.Attach(categoriesTreeList, false);
				}

				InitiallyFillLists();
				FillItemToControls();

				PerformUpdateUI();
			}
		}

		/// <summary>
		/// Recomputes menu state from the selection count: with two nodes selected, new child,
		/// delete and toggle stay enabled, edit is disabled and the sort submenu is hidden.
		/// </summary>
		public override void DoUpdateUI(UpdateUIInformation information)
		{
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);
				buttonNewChildCategory.Enabled = categoriesTreeList.SelectionCount > 0;
				buttonDelete.Enabled = categoriesTreeList.SelectionCount > 0;
				buttonSetActiveInactive.Enabled = categoriesTreeList.SelectionCount > 0;
				buttonEdit.Enabled = categoriesTreeList.SelectionCount == 1;
				buttonSortArticles.SetVisible(categoriesTreeList.SelectionCount == 1 && !IsFilterNodeSelected);
			}
		}

		/// <summary>
		/// Only stores the arguments; the selection happens later in NotifyFormShown.
		/// </summary>
		public void Initialize(ShopCategoryModel initialCategoryToSelect, bool selectMode)
		{
			if (_initiallyFillListsCalled)
			{
				throw new ZpMainException("Zu spät initialisiert.");
			}
			_initialCategoryToSelect = initialCategoryToSelect;
			_selectMode = selectMode;
		}

		/// <summary>
		/// Marks initialization as done before filling, so any later Initialize call throws.
		/// </summary>
		public void NotifyFormShown()
		{
			_initiallyFillListsCalled = true;
			base.InitiallyFillLists();
			fillGrid();
			selectNodeByContent(_initialCategoryToSelect, true);
		}

		/// <summary>
		/// Walks the whole tree, skipping the position-based filter row, and selects the first node
		/// whose model Id equals the requested Id, stopping the walk there.
		/// </summary>
		private void selectNodeByContent(ShopCategoryModel categoryToSelect, bool selectFirstNodeIfNone)
		{
			if ((categoryToSelect != null) && categoriesTreeList.Nodes.Any())
			{
				bool found = false;
				categoriesTreeList.Traverse(
					info =>
					{
						if (!IsFilterNode(info.Node))
						{
							ShopCategoryViewViewModel mapItem = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(info.Node);
							if (mapItem.Model.Id == categoryToSelect.Id.GetValueOrDefault())
							{
								info.Node.Selected = true;
								found = true;
								info.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Stop;
							}
						}
					});

				// Nodes[1] is the first root after the "all articles" row that fillGrid inserts at
				// index 0.
				if (selectFirstNodeIfNone && !found)
				{
					categoriesTreeList.Nodes[1].Selected = true;
				}
			}
			else if (selectFirstNodeIfNone && categoriesTreeList.Nodes.Count() > 1)
			{
				categoriesTreeList.Nodes[1].Selected = true;
			}

			// Scrolls and expands so the chosen node can be seen.
			TreeListNode selectedNode = categoriesTreeList.SelectedNode;
			selectedNode?.EnsureVisible();
		}

		/// <summary>
		/// Rebuilds the tree data source from the root categories while TreeListSelectionPreserver
		/// keeps the current selection.
		/// </summary>
		private void fillGrid()
		{
			using (new TreeListSelectionPreserver(categoriesTreeList))
			{
				var controller = new ShopCategoryInListController(MainHost.Instance.ShopContext);
				var allCategories = controller.GetRootCategories().Select(m => new ShopCategoryViewViewModel(m)).ToList();

				//insert "all articles" node

				ShopCategoryViewViewModel filterNode = new ShopCategoryViewViewModel(null);
				// A view model with a null model at index 0 becomes the "all articles" row that
				// both IsFilterNode checks recognise.
				allCategories.Insert(0, filterNode);

				categoriesTreeList.DataSource = new ShopCategoryViewViewModelCollection(allCategories);

				// The tree builds parent and child links from the ID and ParentID fields of the
				// view models.
				categoriesTreeList.KeyFieldName = @"ID";
				categoriesTreeList.ParentFieldName = @"ParentID";
				categoriesTreeList.ExpandAll();
			}

			applyFilter();
			// Clears the shop context's in-memory cache after the tree has been rebuilt.
			MainHost.Instance.ShopContext.InMemCache.Clear();
		}

		private void applyFilter()
		{
		}

		private void buttonNewChildCategory_ItemClick(object sender, ItemClickEventArgs e)
		{
			PerformNewChildCategory();
		}

		private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
		{
			PerformEditCategory();
		}

		private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			PerformDeleteCategory();
		}

		/// <summary>
		/// Toggles the stored flag first, then flips the local copy so the row matches without a
		/// reload.
		/// </summary>
		private void buttonSetActiveInactive_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Toggle aktiv/inaktiv
			ShopCategoryViewViewModel mapItem = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(categoriesTreeList.SelectedNode);

			ShopContext shopContext = MainHost.Instance.ShopContext;

			var cc = new ShopCategoryController(shopContext);

			ShopStoreHelper.ProtectStore(() => cc.ToggleActive(mapItem.Model.Id));

			// Model austauschen
			mapItem.Model.IsActive = !mapItem.Model.IsActive;
			// ResetItem makes the bound row refresh, so GetSelectImage picks the "normal" or
			// "inactive" image anew.
			mapItem.Owner.ResetItem(mapItem.Owner.IndexOf(mapItem));
			PerformUpdateUI();
		}

		/// <summary>
		/// Selection changes only refresh button states; focus changes also raise
		/// SelectedCategoryChanged.
		/// </summary>
		private void categoriesTreeList_SelectionChanged(object sender, EventArgs e)
		{
			PerformUpdateUI();
		}

		private void categoriesTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			PerformUpdateUI();
			notifySelectedCategoryChanged();
		}

		/// <summary>
		/// Position test: true only for a root node with no previous sibling, the slot fillGrid
		/// fills with the "all articles" row; a null node throws here.
		/// </summary>
		private bool IsFilterNode(TreeListNode node)
		{
			return (node.ParentNode == null) && (node.PrevNode == null);
		}

		/// <summary>
		/// Checks every selected node against the target under the mouse and allows a drop only if
		/// none of them is refused.
		/// </summary>
		private void categoriesTreeList_DragEnter(object sender, DragEventArgs e)
		{
			var v = categoriesTreeList.GetDXDragEventArgs(e);
			if (e.Data.GetDataPresent(typeof(TreeListNode)))
			{
				// Drag coordinates are in screen space; they are converted before hit-testing the
				// tree.
				var targetPt = PointToClient(new Point(e.X, e.Y));
				var hit = categoriesTreeList.CalcHitInfo(targetPt);
				LogAndTraceHelper.LogInfo($"[D&D Shop-Cat-Tree] - OnDragEnter - Hit type = „{hit.HitInfoType}“ ({DateTime.Now.Ticks})");

				TreeListNode targetNode = hit.Node; //targetNode that is pointed at at current moment
				ShopCategoryViewViewModel targetModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(targetNode);

				bool isFilterNodeTarget = targetNode != null && IsFilterNode(targetNode);

				//not into the added empty node (all articles)
				if (targetNode == null || isFilterNodeTarget)
				{
					e.Effect = DragDropEffects.None;
					return;
				}

				// process all currently selected nodes:
				//###  as soon as we find one node that cannot be dropped into the current target, we return with "DragDropEffects.None" #####################
				var wl = categoriesTreeList.SelectedNodes;
				// Each node may end the check with None; if none does, the effect of the last node
				// stays in place.
				foreach (TreeListNode node in wl)
				{
					bool isFilterNodeSource = IsFilterNode(node);

					//not the added empty node (all articles)
					if (isFilterNodeSource)
					{
						e.Effect = DragDropEffects.None;
						return;
					}

					// source node parent may not be target node
					if (ExtendedTreeListControl.IsChildNodeOf(targetNode, node))
					{
						e.Effect = DragDropEffects.None;
						return;
					}

					ShopCategoryViewViewModel sourceModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(node);

					// Maps the grid's insert position (before, after, as child) to the operation
					// CanDropOntoMe checks.
					ExtendedTreeDropOperationType dropOperationType = getDropOperationType(v.DragInsertPosition);

					e.Effect = targetModel?.CanDropOntoMe(sourceModel, dropOperationType) ?? DragDropEffects.None;

					//bail early
					if (e.Effect == DragDropEffects.None)
					{
						return;
					}
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Re-evaluates the drop while the mouse moves, checking only the single dragged node from
		/// the DevExpress drag arguments, and logs each decision.
		/// </summary>
		private void categoriesTreeList_DragOver(object sender, DragEventArgs e)
		{
			LogAndTraceHelper.LogInfo($"[D&D Shop-Cat-Tree] - /############# - OnDragOver - Entering „{e.Effect}“ ({DateTime.Now.Ticks})");

			var v = categoriesTreeList.GetDXDragEventArgs(e);
			ExtendedTreeDropOperationType dropOperationType = getDropOperationType(v.DragInsertPosition);
			if (e.Data.GetDataPresent(typeof(TreeListNode)))
			{
				TreeListNode targetNode = v.TargetNode; //targetNode that is pointed at at current moment
				if (targetNode == null)
				{
					LogAndTraceHelper.LogInfo($"[D&D Shop-Cat-Tree] - OnDragOver - Drop operation type = „{dropOperationType}“, node = NULL ({DateTime.Now.Ticks})");
					e.Effect = DragDropEffects.None;
				}
				else if (IsFilterNode(targetNode))
				{
					LogAndTraceHelper.LogInfo($"[D&D Shop-Cat-Tree] - OnDragOver - Drop operation type = „{dropOperationType}“, node = FILTER NODE ({DateTime.Now.Ticks})");
					e.Effect = DragDropEffects.None;
				}
				else
				{
					LogAndTraceHelper.LogInfo($"[D&D Shop-Cat-Tree] - OnDragOver - Drop operation type = „{dropOperationType}“, node = „{targetNode.GetDisplayText(0)}“ ({DateTime.Now.Ticks})");

					// source node parent may not be target node
					TreeListNode draggedNode = v.Node;
					// Same relation test as in DragEnter: the drop is refused when
					// IsChildNodeOf(target, dragged) reports true.
					if (ExtendedTreeListControl.IsChildNodeOf(targetNode, draggedNode))
					{
						LogAndTraceHelper.LogInfo($"[D&D Shop-Cat-Tree] - OnDragOver - Not allowing drop (A), source node = „{draggedNode.GetDisplayText(0)}“, destination node = „{targetNode.GetDisplayText(0)}“ ({DateTime.Now.Ticks})");
						e.Effect = DragDropEffects.None;
					}
					else
					{
						ShopCategoryViewViewModel targetModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(targetNode);
						ShopCategoryViewViewModel sourceModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(draggedNode);
						e.Effect = targetModel.CanDropOntoMe(sourceModel, dropOperationType);
						if (e.Effect == DragDropEffects.None)
						{
							LogAndTraceHelper.LogInfo($"[D&D Shop-Cat-Tree] - OnDragOver - Not allowing drop (B), node = „{targetNode.GetDisplayText(0)}“ ({DateTime.Now.Ticks})");
						}
					}
				}
			}
			else
			{
				LogAndTraceHelper.LogInfo($"[D&D Shop-Cat-Tree] - OnDragOver - Drop operation type = „{dropOperationType}“, NO TREELISTNODE data ({DateTime.Now.Ticks})");
				e.Effect = DragDropEffects.None;
			}
			LogAndTraceHelper.LogInfo($"[D&D Shop-Cat-Tree] - \\############# - OnDragOver - Returning with effect „{e.Effect}“ ({DateTime.Now.Ticks})");
		}

		/// <summary>
		/// Repeats the filter-row, relation and CanDropOntoMe checks, then lets the target node
		/// carry out the move.
		/// </summary>
		private void categoriesTreeList_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(TreeListNode)))
			{
				var v = categoriesTreeList.GetDXDragEventArgs(e);
				TreeListNode targetNode = v.TargetNode;
				ShopCategoryViewViewModel targetModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(targetNode);

				TreeListNode sourceNode = v.Node;
				bool isFilterNodeSource = IsFilterNode(sourceNode);
				bool isFilterNodeTarget = IsFilterNode(targetNode); //not into the added empty node (all articles)

				if (!isFilterNodeSource && !isFilterNodeTarget)
				{
					TreeListNode parentNode = null;
					ExtendedTreeDropOperationType dropOperationType = getDropOperationType(v.DragInsertPosition);
					if (sourceNode != null)
					{
						ShopCategoryViewViewModel sourceModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(sourceNode);
						//target node may not be source node parent
						if (!ExtendedTreeListControl.IsChildNodeOf(targetNode, sourceNode))
						{
							//target node can receive source node
							if (targetModel.CanDropOntoMe(sourceModel, dropOperationType) != DragDropEffects.None)
							{
								// parentNode stays null unless all checks pass; that value is what
								// HandleDropOntoMe receives.
								parentNode = sourceNode;
							}
						}
					}

					using (new WaitCursor(WaitCursorOption.LockControl))
					{
						// Sorting and redraw are suspended during the move and resumed in reverse
						// order in the finally block, even if the move throws.
						categoriesTreeList.BeginSort();
						categoriesTreeList.BeginUpdate();
						try
						{
							targetNode.HandleDropOntoMe(parentNode, categoriesTreeList, dropOperationType);
						}
						finally
						{
							categoriesTreeList.EndUpdate();
							categoriesTreeList.EndSort();
						}
					}
				}
			}

			// Cleared on every path, after a drop or a refusal alike.
			e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// None and AsChildNode both mean "as child of the target"; any other position throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static ExtendedTreeDropOperationType getDropOperationType(DragInsertPosition direction)
		{
			Trace.TraceInformation($"[DRAGINSERTPOSITION] {direction}.");

			switch (direction)
			{
				case DragInsertPosition.None:
				case DragInsertPosition.AsChildNode:
					return ExtendedTreeDropOperationType.AsChildOfTarget;
				case DragInsertPosition.Before:
					return ExtendedTreeDropOperationType.BeforeTarget;
				case DragInsertPosition.After:
					return ExtendedTreeDropOperationType.AfterTarget;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Creates a category whose parent is the selected node's category, then appends it under
		/// that node.
		/// </summary>
		public void PerformNewChildCategory()
		{
			ShopCategoryViewViewModel mapItem = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(categoriesTreeList.SelectedNode);

			using (var dialog = new ShopCategoryEditForm())
			{
				ShopContext shopContext = MainHost.Instance.ShopContext;

				ShopCategoryModel categoryModel = new ShopCategoryModel().Initialize(shopContext, mapItem.Model.Id);

				dialog.Initialize(categoryModel);

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// The children collection must exist before the new child is added to it.
					mapItem.EnsureChildrenPresent();

					ShopStoreHelper.ProtectStore(() => new ShopCategoryController(shopContext).Store(categoryModel));

					var cc = new ShopCategoryInListController(shopContext);

					// Re-read after storing so the row is built from the list model with the Id
					// just assigned.
					ShopCategoryInListModel inListCategoryModel = cc.GetCategoryById(categoryModel.Id.GetValueOrDefault());

					mapItem.Children.Add(new ShopCategoryViewViewModel(inListCategoryModel));
					categoriesTreeList.SelectedNode.Expanded = true;


					// After expanding, LastNode is the child just appended, which then becomes the
					// selection.
					categoriesTreeList.SelectedNode = categoriesTreeList.SelectedNode.LastNode;
					PerformUpdateUI();
				}
			}
		}

		/// <summary>
		/// Same flow as a new child, but parent id 0 and the row is appended to the root
		/// collection.
		/// </summary>
		public void PerformNewRootCategory()
		{
			using (var dialog = new ShopCategoryEditForm())
			{
				ShopContext shopContext = MainHost.Instance.ShopContext;

				ShopCategoryModel categoryModel = new ShopCategoryModel().Initialize(shopContext, 0);

				dialog.Initialize(categoryModel);

				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					ShopStoreHelper.ProtectStore(() => new ShopCategoryController(shopContext).Store(categoryModel));

					var iCtrl = new ShopCategoryInListController(shopContext);

					ShopCategoryInListModel iCat = iCtrl.GetCategoryById(categoryModel.Id.GetValueOrDefault());

					ShopCategoryViewViewModelCollection categories = (ShopCategoryViewViewModelCollection)categoriesTreeList.DataSource;
					categories.Add(new ShopCategoryViewViewModel(iCat));

					PerformUpdateUI();
				}
			}
		}

		/// <summary>
		/// Edits a freshly loaded copy of the category; the cached row only takes the new name, so
		/// other row fields stay as they were.
		/// </summary>
		public void PerformEditCategory()
		{
			ShopCategoryViewViewModel mapItem = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(categoriesTreeList.SelectedNode);
			ShopContext shopContext = MainHost.Instance.ShopContext;

			var cc = new ShopCategoryController(shopContext);

			ShopCategoryModel categoryModel = cc.GetCategoryById(mapItem.Model.Id);

			using (var editKatForm = new ShopCategoryEditForm())
			{
				editKatForm.Initialize(categoryModel);

				if (editKatForm.ShowDialog(this) == DialogResult.OK)
				{
					//write into cached view model
					mapItem.Model.CopyNameFrom(categoryModel, shopContext);

					int[] articles = editKatForm.GetArticleIds();

					// The category and its article assignment are stored inside a single
					// ProtectStore call.
					ShopStoreHelper.ProtectStore(() =>
						{
							cc.Store(categoryModel);

							var ac = new ShopArticleController(shopContext);
							ac.SetArticlesForCategory(categoryModel, articles);
						});

					// Refreshes the bound row so the tree shows the changed name.
					mapItem.Owner.ResetItem(mapItem.Owner.IndexOf(mapItem));

					PerformUpdateUI();
				}
			}
		}

		/// <summary>
		/// Asks for confirmation with No as the default button; on Yes deletes by id and removes
		/// the row from its owning collection.
		/// </summary>
		public void PerformDeleteCategory()
		{
			ShopCategoryViewViewModel mapItem = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(categoriesTreeList.SelectedNode);

			DialogResult dResult = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
			{
				Owner = this,
				Text = "Möchten Sie die Kategorie wirklich endgültig löschen?\r\n\r\nEnthaltene Artikel und Unterkategorien werden ebenfalls gelöscht.",
				Caption = RuntimeBaseConfiguration.ApplicationTitle,
				Buttons = MessageBoxButtons.YesNo,
				Icon = MessageBoxIcon.Question,
				DefaultButton = MessageBoxDefaultButton.Button2,
			}.SetButtonText(DialogResult.Yes, @"Kategorie löschen")
				.SetButtonText(DialogResult.No, Resources.CancelButton));

			if (dResult == DialogResult.Yes)
			{
				using (var _ = new WaitCursor(this))
				{
					var t = new ShopCategoryController(MainHost.Instance.ShopContext);
					t.DeleteCategoryById(mapItem.Model.Id);
					mapItem.Owner.Remove(mapItem);

					PerformUpdateUI();
				}
			}
		}

		/// <summary>
		/// Selects the row under the cursor when the click landed on a row part, then opens the
		/// popup at the mouse position even if no row was hit.
		/// </summary>
		private void CoreCategoriesControl_MouseUp(object sender, MouseEventArgs e)
		{
			TreeList treeList = (TreeList)sender;

			// only for right mouse button and when no modifier keys are pressed:
			if ((e.Button == MouseButtons.Right) && (Control.ModifierKeys == Keys.None) && (treeList.State == TreeListState.Regular))
			{
				// show popup menu at current mouse position
				// and select current mouse affected node before
				Point myPoint = treeList.PointToClient(MousePosition);
				// Hit-tests in tree client coordinates computed from the current mouse position,
				// not from the event arguments.
				TreeListHitInfo hitInfo = treeList.CalcHitInfo(myPoint);
				HitInfoType hit = hitInfo.HitInfoType;
				if ((hit == HitInfoType.Cell) || (hit == HitInfoType.StateImage) || (hit == HitInfoType.SelectImage) || (hit == HitInfoType.Row) || (hit == HitInfoType.RowIndent))
				{
					if (hitInfo.Node != null)
					{
						categoriesTreeList.SelectedNode = hitInfo.Node;
					}
				}

				popupMenu.ShowPopup(MousePosition);
			}
		}

		/// <summary>
		/// Cancels the popup when the "all articles" row is selected, and refreshes the button
		/// states every time a popup is about to open.
		/// </summary>
		private void popupMenu_BeforePopup(object sender, CancelEventArgs e)
		{
			if (!AllowCrud || IsFilterNodeSelected)
			{
				e.Cancel = true;
			}
			PerformUpdateUI();
		}

		/// <summary>
		/// Picks the node image by key: the filter row uses its own key, other rows "normal" or
		/// "inactive" according to IsActive.
		/// </summary>
		private void categoriesTreeList_GetSelectImage(object sender, GetSelectImageEventArgs e)
		{
			if (IsFilterNode(e.Node))
			{
				e.NodeImageIndex = treeImageCollection.IndexOfKey("filter");
			}
			else
			{
				ShopCategoryViewViewModel viewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(e.Node);
				e.NodeImageIndex = treeImageCollection.IndexOfKey(viewModel.Model.IsActive ? "normal" : "inactive");
			}
		}

		/// <summary>
		/// These six handlers only raise NeedSortArticles: three fields, each ascending or
		/// descending; this control sorts nothing itself.
		/// </summary>
		private void buttonSortArticlesByNameAsc_ItemClick(object sender, ItemClickEventArgs e)
		{
			notifyNeedSortArticles(SortArticleType.Name, true);
		}

		private void buttonSortArticlesByNameDesc_ItemClick(object sender, ItemClickEventArgs e)
		{
			notifyNeedSortArticles(SortArticleType.Name, false);
		}

		private void buttonSortArticlesByNoAsc_ItemClick(object sender, ItemClickEventArgs e)
		{
			notifyNeedSortArticles(SortArticleType.ArticleNumber, true);
		}

		private void buttonSortArticlesByNoDesc_ItemClick(object sender, ItemClickEventArgs e)
		{
			notifyNeedSortArticles(SortArticleType.ArticleNumber, false);
		}

		private void buttonSortArticlesByPriceAsc_ItemClick(object sender, ItemClickEventArgs e)
		{
			notifyNeedSortArticles(SortArticleType.Price, true);
		}

		private void buttonSortArticlesByPriceDesc_ItemClick(object sender, ItemClickEventArgs e)
		{
			notifyNeedSortArticles(SortArticleType.Price, false);
		}

		#endregion

		/// <summary>
		/// Passes the field and direction on to whoever handles the sort.
		/// </summary>
		private void notifyNeedSortArticles(SortArticleType type, bool asc)
		{
			NeedSortArticles?.Invoke(this, new NeedSortArticlesEventArgs(type, asc));
		}

		public event EventHandler<NeedSortArticlesEventArgs> NeedSortArticles;

		/// <summary>
		/// Hides the hover menu icon on the "all articles" row, using the data-based check.
		/// </summary>
		private void categoriesTreeList_WantShowHoverMenuIcon(object sender, WantShowHoverMenuIconEventArgs e)
		{
			e.Show = !isFilterNode(e.Node);
		}

		// hover icon
		private void pageTreeEnabler_WantShowHoverIcon(object sender, MainPageTreeEnablerWantShowHoverIconEventArgs e)
		{
			e.Show = !isFilterNode(e.Node);
		}
	}
}
