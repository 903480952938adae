/*
 * Shows the shop's categories as a tree and lets the user work on them. Root categories are loaded
 * from the shop context into a view-model collection that is bound to the tree. From there the
 * user can create, edit, delete, toggle active and drag categories, and can narrow the tree with a
 * filter text that applies after a timer delay. Each change is stored through a controller inside
 * ShopStoreHelper.ProtectStore, then patched into the bound collection in place instead of
 * reloading it, and PerformUpdateUI brings the menu items' enabled state in line with the
 * selection. Initialize must come before the Load handler fills the lists, and callers read the
 * single checked category through GetSelectedCategory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using MoreLinq;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.Categories;

public partial class MainShopCategoriesControl : DevExpressXtraUserControlBase
{
    /// <summary>
    /// Taken from the current skin in the constructor. The gray color marks inactive categories and
    /// the normal color active ones; both stay at their defaults in design mode.
    /// </summary>
    private readonly Color _grayForeColor;
    private readonly Color _normalForeColor;
    /// <summary>
    /// The last trimmed, lowercased filter text that the timer applied. A tick with the same text
    /// does nothing; the clear button resets this to empty.
    /// </summary>
    private string _previousFilter;
    /// <summary>
    /// Set by Initialize and read when the lists are filled, to select and mark that category.
    /// </summary>
    private ShopCategoryModel _initialCategoryToSelect;
    /// <summary>
    /// Becomes true once InitiallyFillLists runs; after that, Initialize throws.
    /// </summary>
    private bool _initiallyFillListsCalled;
    private bool _selectMode;
    /// <summary>
    /// Re-entrancy guard for the single-check logic in categoriesTreeList_AfterCheckNode, since
    /// unchecking other nodes raises that event again.
    /// </summary>
    private bool _insideAfterNodeCheck;
    /// <summary>
    /// The trimmed filter that CustomRowFilter tests against; null means every node is shown.
    /// </summary>
    private string _filter;

    public MainShopCategoriesControl()
    {
        // Skin lookups and the popup close helper are skipped in the designer. The helper is
        // created for the context menu and not kept in a field.
        InitializeComponent();
        if (!DesignModeHelper.IsDesignMode)
        {
            _grayForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
            _normalForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
            new PopupMenuCloseHelper(contextPopupMenu);
        }
    }

    private void notifyNeedUpdateUI()
    {
        // Marks the UI as needing an update and then runs that update right away, instead of
        // waiting for a later pass.
        NotifyNeedUpdateUI();
        PerformUpdateUI();
    }

    /// <summary>
    /// Order matters here. The lists are filled first, which selects a node, and PerformUpdateUI
    /// runs last so the menu items match that selection.
    /// </summary>
    private void MainShopCategoriesControl_Load(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            InitiallyFillLists();
            FillItemToControls();
            PerformUpdateUI();
        }
    }

    /// <summary>
    /// Enable rules: Delete and Aktiv/inaktiv need at least one selected node, while Edit needs
    /// exactly one. With two nodes selected, Delete and toggle are enabled and Edit is disabled.
    /// Nothing changes unless CanDoUpdateUI allows it.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
            buttonDelete.Enabled = categoriesTreeList.SelectionCount > 0;
            buttonSetActiveInactive.Enabled = categoriesTreeList.SelectionCount > 0;
            buttonEdit.Enabled = categoriesTreeList.SelectionCount == 1;
        }
    }

    /// <summary>
    /// Must be called before InitiallyFillLists, or it throws. Select mode only turns off hot
    /// tracking here.
    /// </summary>
    public void Initialize(ShopCategoryModel initialCategoryToSelect, bool selectMode)
    {
        if (_initiallyFillListsCalled)
            throw new ZpMainException("Zu spät initialisiert.");
        _initialCategoryToSelect = initialCategoryToSelect;
        _selectMode = selectMode;
        if (_selectMode)
            categoriesTreeList.WantHotTrack = false;
    }

    /// <summary>
    /// After the grid is filled, picks a selection. With no initial category, the first root node
    /// is selected. Otherwise the whole tree is searched by Id (a null Id counts as 0), and the
    /// first match is selected and stops the search; if nothing matches, the first root node is
    /// used. An empty tree gets no selection.
    /// </summary>
    public override void InitiallyFillLists()
    {
        _initiallyFillListsCalled = true;
        base.InitiallyFillLists();
        fillGrid();
        if (categoriesTreeList.Nodes.Any())
        {
            if (_initialCategoryToSelect == null)
            {
                categoriesTreeList.Nodes[0].Selected = true;
                return;
            }
            bool any = false;
            categoriesTreeList.Traverse((ExtendedTreeTraverser)(info =>
            {
                var viewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(info.Node);
                if (viewModel.Model.Id == _initialCategoryToSelect.Id.GetValueOrDefault())
                {
                    any = true;
                    info.Node.Selected = true;
                    info.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.StopTraversal;
                }
            }));
            if (!any)
                categoriesTreeList.Nodes[0].Selected = true;
        }
    }

    /// <summary>
    /// Rebinds the tree to fresh root categories wrapped in view models, using ID and ParentID as
    /// key and parent fields, and expands every node. The selection preserver restores the
    /// selection when the rebinding is done.
    /// </summary>
    private void fillGrid()
    {
        using (new TreeListSelectionPreserver(categoriesTreeList))
        {
            categoriesTreeList.DataSource = new ShopCategoryViewViewModelCollection(new ShopCategoryInListController(MainHost.Instance.ShopContext).GetRootCategories().Select<ShopCategoryInListModel, ShopCategoryViewViewModel>((Func<ShopCategoryInListModel, ShopCategoryViewViewModel>)(m => new ShopCategoryViewViewModel(m))).ToList<ShopCategoryViewViewModel>());
            categoriesTreeList.KeyFieldName = "ID";
            categoriesTreeList.ParentFieldName = "ParentID";
            categoriesTreeList.ExpandAll();
            if (_initialCategoryToSelect != null)
            {
                // Marks the initial category's view model as selected. ResetItem on its owning
                // collection makes the bound tree re-read that one row.
                categoriesTreeList.Traverse((ExtendedTreeTraverser)(ti =>
                {
                    var viewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(ti.Node);
                    if (_initialCategoryToSelect.Id.GetValueOrDefault() != viewModel.ID)
                        return;
                    viewModel.IsSelected = true;
                    viewModel.Owner.ResetItem(viewModel.Owner.IndexOf(viewModel));
                    ti.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.StopTraversal;
                }));
            }
        }
        // Runs after the preserver's scope ends, so the current filter text is applied again to
        // the reloaded data.
        applyFilter();
    }

    /// <summary>
    /// Switches filtering on or off from the trimmed filter text. Empty or whitespace-only text
    /// turns filtering off, clears _filter and hides the clear button; any other text turns it on
    /// and shows the button. ActiveFilter is cleared in both cases, so only CustomRowFilter decides
    /// which nodes are visible, and FilterNodes then runs it over the tree.
    /// </summary>
    private void applyFilter()
    {
        string str = filterTextBox.Text.Trim();
        if (string.IsNullOrEmpty(str))
        {
            categoriesTreeList.OptionsBehavior.EnableFiltering = false;
            categoriesTreeList.ActiveFilter.Clear();
            _filter = null;
            filterTextBox.Properties.Buttons[0].Visible = false;
        }
        else
        {
            categoriesTreeList.OptionsBehavior.EnableFiltering = true;
            categoriesTreeList.ActiveFilter.Clear();
            _filter = str;
            filterTextBox.Properties.Buttons[0].Visible = true;
        }
        categoriesTreeList.FilterNodes();
    }

    /// <summary>
    /// Decides each node's visibility and always marks the event handled. With no filter, every
    /// node is visible. With a filter, a node shows only if its FilterSearchString value passes
    /// ContainsNoCase against _filter, so a node whose search string is null or empty is hidden.
    /// </summary>
    private void CategoriesTreeList_CustomRowFilter(object sender, CustomRowFilterEventArgs e)
    {
        if (string.IsNullOrEmpty(_filter))
        {
            e.Visible = true;
            e.Handled = true;
        }
        else
        {
            string str = e.Node[filterSearchStringColumn.FieldName]?.ToString();
            e.Visible = !string.IsNullOrEmpty(str) && str.ContainsNoCase(_filter);
            e.Handled = true;
        }
    }

    /// <summary>
    /// Creates a top-level category, initialized with parent 0. If the dialog returns anything but
    /// OK, nothing is stored. After storing, the list model is read back by the model's Id and
    /// appended to the root collection, so the tree is not reloaded.
    /// </summary>
    private void buttonNewMainCategory_Click(object sender, EventArgs e)
    {
        using (var shopCategoryEditForm = new ShopCategoryEditForm())
        {
            var shopContext = MainHost.Instance.ShopContext;
            var categoryModel = new ShopCategoryModel().Initialize(shopContext, 0);
            shopCategoryEditForm.Initialize(categoryModel);
            if (shopCategoryEditForm.ShowDialog(this) != DialogResult.OK)
                return;
            ShopStoreHelper.ProtectStore((Action)(() => new ShopCategoryController(shopContext).Store(categoryModel)));
            var inListController = new ShopCategoryInListController(shopContext);
            ShopCategoryInListModel model = inListController.GetCategoryById(categoryModel.Id.GetValueOrDefault());
            ((ShopCategoryViewViewModelCollection)categoriesTreeList.DataSource).Add(new ShopCategoryViewViewModel(model));
            PerformUpdateUI();
        }
    }

    /// <summary>
    /// Creates a child of the selected node's category. EnsureChildrenPresent runs before the store
    /// and before Children.Add, so the new view model has a collection to join.
    /// </summary>
    private void buttonNewChildCategory_ItemClick(object sender, ItemClickEventArgs e)
    {
        var parentViewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(categoriesTreeList.SelectedNode);
        using (var shopCategoryEditForm = new ShopCategoryEditForm())
        {
            var shopContext = MainHost.Instance.ShopContext;
            var categoryModel = new ShopCategoryModel().Initialize(shopContext, parentViewModel.Model.Id);
            shopCategoryEditForm.Initialize(categoryModel);
            if (shopCategoryEditForm.ShowDialog(this) != DialogResult.OK)
                return;
            parentViewModel.EnsureChildrenPresent();
            ShopStoreHelper.ProtectStore((Action)(() => new ShopCategoryController(shopContext).Store(categoryModel)));
            var inListController = new ShopCategoryInListController(shopContext);
            ShopCategoryInListModel model = inListController.GetCategoryById(categoryModel.Id.GetValueOrDefault());
            parentViewModel.Children.Add(new ShopCategoryViewViewModel(model));
            // Expands the parent and moves the selection to its last node, which is the child just
            // appended, so the new category ends up selected.
            categoriesTreeList.SelectedNode.Expanded = true;
            categoriesTreeList.SelectedNode = categoriesTreeList.SelectedNode.LastNode;
            PerformUpdateUI();
        }
    }

    /// <summary>
    /// Loads the full category model by Id before the dialog opens. After OK, the article Ids come
    /// from the form, and the category store and the article assignment run inside a single
    /// ProtectStore call. ResetItem then repaints the row.
    /// </summary>
    private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
    {
        var viewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(categoriesTreeList.SelectedNode);
        var shopContext = MainHost.Instance.ShopContext;
        var categoryController = new ShopCategoryController(shopContext);
        ShopCategoryModel cm = categoryController.GetCategoryById(viewModel.Model.Id);
        using (var shopCategoryEditForm = new ShopCategoryEditForm())
        {
            shopCategoryEditForm.Initialize(cm);
            if (shopCategoryEditForm.ShowDialog(this) != DialogResult.OK)
                return;
            var ids = shopCategoryEditForm.GetArticleIds();
            ShopStoreHelper.ProtectStore((Action)(() =>
            {
                categoryController.Store(cm);
                var shopArticleController = new ShopArticleController(shopContext);
                shopArticleController.SetArticlesForCategory(cm, ids);
            }));
            viewModel.Owner.ResetItem(viewModel.Owner.IndexOf(viewModel));
            PerformUpdateUI();
        }
    }

    /// <summary>
    /// Asks for confirmation first, with No as the default button. The prompt tells the user that
    /// articles and subcategories go too. Only after Yes is the category deleted by Id and its view
    /// model removed from its owning collection, which takes it out of the tree.
    /// </summary>
    private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
    {
        var viewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(categoriesTreeList.SelectedNode);
        DialogResult dialogResult = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation()
        {
            Owner = (IWin32Window)this,
            Text = "Möchten Sie die Kategorie wirklich endgültig löschen?\r\n\r\nEnthaltene Artikel und Unterkategorien werden ebenfalls gelöscht.",
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Question,
            DefaultButton = MessageBoxDefaultButton.Button2
        }.SetButtonText(DialogResult.Yes, "Kategorie löschen").SetButtonText(DialogResult.No, Resources.CancelButton));
        if (dialogResult != DialogResult.Yes)
            return;
        using (new WaitCursor(this))
        {
            var controller = new ShopCategoryController(MainHost.Instance.ShopContext);
            controller.DeleteCategoryById(viewModel.Model.Id);
            viewModel.Owner.Remove(viewModel);
            PerformUpdateUI();
        }
    }

    private void categoriesTreeList_AfterCheckNode(object sender, NodeEventArgs e)
    {
        // Runs for unchecks as well, so the menu state follows every check change.
        PerformUpdateUI();
        // Keeps at most one checked node. When a node becomes checked, every other checked node is
        // unchecked. The flag stops the nested AfterCheckNode calls from running this block again.
        if (!e.Node.Checked || _insideAfterNodeCheck)
            return;
        _insideAfterNodeCheck = true;
        categoriesTreeList.CheckedNodes.Where<TreeListNode>((Func<TreeListNode, bool>)(n => n != e.Node)).ForEach<TreeListNode>((Action<TreeListNode>)(n => n.Checked = false));
        _insideAfterNodeCheck = false;
    }

    /// <summary>
    /// The store toggles the category's active flag, and the local model is flipped the same way
    /// instead of being reloaded. ResetItem then repaints the row, so NodeCellStyle switches it
    /// between gray and normal text.
    /// </summary>
    private void buttonSetActiveInactive_ItemClick(object sender, ItemClickEventArgs e)
    {
        var viewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(categoriesTreeList.SelectedNode);
        var shopContext = MainHost.Instance.ShopContext;
        var categoryController = new ShopCategoryController(shopContext);
        ShopStoreHelper.ProtectStore((Action)(() => categoryController.ToggleActive(viewModel.Model.Id)));
        viewModel.Model.IsActive = !viewModel.Model.IsActive;
        viewModel.Owner.ResetItem(viewModel.Owner.IndexOf(viewModel));
        PerformUpdateUI();
    }

    private void filterTextBox_EditValueChanged(object sender, EventArgs e)
    {
        // Restarts the timer on each change, so the filter is applied only after typing pauses.
        filterTimer.Stop();
        filterTimer.Start();
    }

    /// <summary>
    /// Clears the filter at once instead of waiting for the timer. The pending tick is stopped, and
    /// _previousFilter is reset so the next text typed is not skipped as unchanged.
    /// </summary>
    private void filterTextBox_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        filterTextBox.Text = string.Empty;
        filterTextBox.Properties.Buttons[0].Visible = false;
        filterTimer.Stop();
        _previousFilter = string.Empty;
        applyFilter();
    }

    private void filterTimer_Tick(object sender, EventArgs e)
    {
        // Stopping the timer makes each tick fire once. Text that is unchanged after trimming and
        // lowercasing is skipped; for example, "Wein " after "wein" gives "wein" both times, so
        // the second tick does nothing.
        filterTimer.Stop();
        string str = filterTextBox.Text.Trim().ToLowerInvariant();
        if (_previousFilter == str)
            return;
        _previousFilter = str;
        SuspendLayout();
        applyFilter();
        ResumeLayout(false);
    }

    private void categoriesTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
    {
        // Inactive categories are drawn in the skin's disabled text color, active ones in the
        // normal dialog text color.
        var viewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(e.Node);
        e.Appearance.ForeColor = viewModel.Model.IsActive ? _normalForeColor : _grayForeColor;
    }

    private void categoriesTreeList_SelectionChanged(object sender, EventArgs e)
    {
        PerformUpdateUI();
    }

    private void categoriesTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
        PerformUpdateUI();
    }

    private void categoriesTreeList_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
    {
        // Shows the menu only when the click hits a node. That node becomes the selection first,
        // so the menu items act on it.
        TreeListHitInfo hit = categoriesTreeList.CalcHitInfo(e.Point);
        if (hit.Node == null)
            return;
        categoriesTreeList.SelectedNode = hit.Node;
        contextPopupMenu.ShowPopup(Control.MousePosition);
    }

    private void categoriesTreeList_SingleClick(object sender, SingleClickEventArgs e)
    {
        // The UI is updated first so buttonEdit.Enabled reflects the current selection. A click
        // with exactly one node selected then opens the edit dialog.
        PerformUpdateUI();
        if (!buttonEdit.Enabled)
            return;
        buttonEdit.PerformClick();
    }

    private void categoriesTreeList_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
    {
        // Opens the same context menu from the tree's hover icon, at the screen position the event
        // reports.
        contextPopupMenu.ShowPopup(e.ScreenPosition);
    }

    /// <summary>
    /// Sets the initial drop effect. Data that is not a TreeListNode is refused. For each selected
    /// node, a target lying under that node gives None; otherwise the effect comes from the
    /// target's CanDropOntoMe for the insert position. A missing target also gives None. The loop
    /// stops at the first None, so the final effect is either that None or the result for the last
    /// node checked.
    /// </summary>
    private void categoriesTreeList_DragEnter(object sender, DragEventArgs e)
    {
        DXDragEventArgs dragArgs = categoriesTreeList.GetDXDragEventArgs(e);
        if (!e.Data.GetDataPresent(typeof(TreeListNode)))
        {
            e.Effect = DragDropEffects.None;
        }
        else
        {
            Point clientPoint = categoriesTreeList.PointToClient(new Point(e.X, e.Y));
            TreeListHitInfo hitInfo = categoriesTreeList.CalcHitInfo(clientPoint);
            LogAndTraceHelper.LogInfo($"[D&D] - OnDragEnter - Hit type = „{hitInfo.HitInfoType}“ ({DateTime.Now.Ticks})");
            TreeListNode targetNode = hitInfo.Node;
            var targetViewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(targetNode);
            foreach (TreeListNode selectedNode in categoriesTreeList.SelectedNodes)
            {
                if (ExtendedTreeListControl.IsChildNodeOf(targetNode, selectedNode))
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                var selectedViewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(selectedNode);
                ExtendedTreeDropOperationType operationType = getDropOperationType(dragArgs.DragInsertPosition);
                e.Effect = targetViewModel != null ? targetViewModel.CanDropOntoMe(selectedViewModel, operationType) : DragDropEffects.None;
                if (e.Effect == DragDropEffects.None)
                    break;
            }
        }
    }

    /// <summary>
    /// Recomputes the effect while the pointer moves. Unlike DragEnter, it uses the dragged node
    /// and the target from the DevExpress drag arguments, not the selection. A null target, or a
    /// target under the dragged node, gives None; anything else is left to CanDropOntoMe. Each step
    /// is logged with tick stamps.
    /// </summary>
    private void categoriesTreeList_DragOver(object sender, DragEventArgs e)
    {
        LogAndTraceHelper.LogInfo($"[D&D] - /############# - OnDragOver - Entering „{e.Effect}“ ({DateTime.Now.Ticks})");
        DXDragEventArgs dxDragEventArgs = categoriesTreeList.GetDXDragEventArgs(e);
        var operationType = getDropOperationType(dxDragEventArgs.DragInsertPosition);
        if (e.Data.GetDataPresent(typeof(TreeListNode)))
        {
            TreeListNode targetNode = dxDragEventArgs.TargetNode;
            if (targetNode == null)
            {
                LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{operationType}“, node = NULL ({DateTime.Now.Ticks})");
                e.Effect = DragDropEffects.None;
            }
            else
            {
                LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{operationType}“, node = „{targetNode.GetDisplayText(0)}“ ({DateTime.Now.Ticks})");
                TreeListNode node = dxDragEventArgs.Node;
                if (ExtendedTreeListControl.IsChildNodeOf(targetNode, node))
                {
                    LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Not allowing drop (A), source node = „{node.GetDisplayText(0)}“, destination node = „{targetNode.GetDisplayText(0)}“ ({DateTime.Now.Ticks})");
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    var targetViewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(targetNode);
                    var category = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(node);
                    e.Effect = targetViewModel.CanDropOntoMe(category, operationType);
                    if (e.Effect == DragDropEffects.None)
                        LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Not allowing drop (B), node = „{targetNode.GetDisplayText(0)}“ ({DateTime.Now.Ticks})");
                }
            }
        }
        else
        {
            LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{operationType}“, NO TREELISTNODE data ({DateTime.Now.Ticks})");
            e.Effect = DragDropEffects.None;
        }
        LogAndTraceHelper.LogInfo($"[D&D] - \\############# - OnDragOver - Returning with effect „{e.Effect}“ ({DateTime.Now.Ticks})");
    }

    /// <summary>
    /// Checks the drop again: nodeForDrop is the dragged node only if the target is not under it
    /// and CanDropOntoMe allows the drop, and it stays null otherwise. The target node's
    /// HandleDropOntoMe does the move between BeginSort/BeginUpdate and their ends. The finally
    /// block closes both even if the drop throws, and the effect is reset to None at the end.
    /// </summary>
    private void categoriesTreeList_DragDrop(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(typeof(TreeListNode)))
        {
            DXDragEventArgs dragArgs = categoriesTreeList.GetDXDragEventArgs(e);
            TreeListNode targetNode = dragArgs.TargetNode;
            var targetViewModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(targetNode);
            TreeListNode node = dragArgs.Node;
            TreeListNode nodeForDrop = null;
            var operationType = getDropOperationType(dragArgs.DragInsertPosition);
            if (node != null)
            {
                var draggedModel = (ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(node);
                if (!ExtendedTreeListControl.IsChildNodeOf(targetNode, node) && targetViewModel.CanDropOntoMe(draggedModel, operationType) != DragDropEffects.None)
                    nodeForDrop = node;
            }
            using (new WaitCursor(WaitCursorOption.InstanceControlEnabled))
            {
                categoriesTreeList.BeginSort();
                categoriesTreeList.BeginUpdate();
                try
                {
                    targetNode.HandleDropOntoMe(nodeForDrop, categoriesTreeList, operationType);
                }
                finally
                {
                    categoriesTreeList.EndUpdate();
                    categoriesTreeList.EndSort();
                }
            }
        }
        e.Effect = DragDropEffects.None;
    }

    /// <summary>
    /// Maps the insert position to a drop operation: None and AsChild become AppendTo, Before
    /// becomes InsertBefore, After becomes InsertAfter, and any other value throws.
    /// </summary>
    private static ExtendedTreeDropOperationType getDropOperationType(DragInsertPosition direction)
    {
        Trace.TraceInformation($"[DRAGINSERTPOSITION] {direction}.");
        switch (direction)
        {
            case DragInsertPosition.None:
            case DragInsertPosition.AsChild:
                return ExtendedTreeDropOperationType.AppendTo;
            case DragInsertPosition.Before:
                return ExtendedTreeDropOperationType.InsertBefore;
            case DragInsertPosition.After:
                return ExtendedTreeDropOperationType.InsertAfter;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Returns null when no node is checked. Otherwise it returns the first checked node's
    /// category, loaded fresh by Id through the controller instead of taken from the list model.
    /// </summary>
    public ShopCategoryModel GetSelectedCategory()
    {
        if (categoriesTreeList.CheckedNodes.Count <= 0)
            return null;
        ShopCategoryInListModel model = ((ShopCategoryViewViewModel)categoriesTreeList.GetDataRecordByNode(categoriesTreeList.CheckedNodes.First<TreeListNode>())).Model;
        var shopContext = MainHost.Instance.ShopContext;
        var controller = new ShopCategoryController(shopContext);
        return controller.GetCategoryById(model.Id);
    }
}
