/*
 * Shows a checkable page tree for choosing which pages a symlinked element is copied to, plus a
 * combo box that chooses insertion at the start or the end. Initialize must run first: it fills
 * the tree and unlocks the PagesToCopyToHolder getter. CalculateNonVisuals then seeds the holder
 * and snapshots it, and CalculateVisuals copies the holder's state into the tree's check boxes.
 * After that, each check change goes through pageTreeView_AfterCheckNode into
 * CheckStateTreeTraverser, which updates nodes and the holder and then raises StateChanged.
 * ChecksChangedByUser compares the holder with the snapshot, and Close saves the combo choice.
 */
#region Imports directives
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Main.MainMaui.ContentOperations.Symlink.Show;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Common;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using NorvoFen.Main.App;
using NorvoFen.Main.Properties;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Common;
#endregion

namespace NorvoFen.Main.PageContent.Symlink
{
public class SymlinkCopyToPagesUserControl : DevExpressXtraUserControlBase
{
	/// <summary>
	/// Set by Initialize. The PagesToCopyToHolder getter throws until this is true.
	/// </summary>
	private bool _isInitialized;
	/// <summary>
	/// Guards the call order: CalculateNonVisuals runs once, and it must run before
	/// CalculateVisuals.
	/// </summary>
	private bool _calculatedNonVisuals;
	private bool _calculatedVisuals;
	private SymlinkShowInformation _information;
	/// <summary>
	/// Taken right after the holder is seeded. ChecksChangedByUser compares the current state
	/// against it.
	/// </summary>
	private PagesToCopyToHolderSnapshot _initialSnapshot;
	/// <summary>
	/// Created lazily by the PagesToCopyToHolder getter.
	/// </summary>
	private PagesToCopyToHolder _pagesToCopyToHolder;

	#region Constructions
	public SymlinkCopyToPagesUserControl()
	{
		InitializeComponent();
		// Runtime-only tree setup: no selection images and no drag and drop.
		if (!DesignModeHelper.IsDesignMode)
		{
			pageTreeView.SelectImageList = null;
			pageTreeView.AllowDrop = false;
			pageTreeView.AllowDragAndDrop = false;
			pageTreeView.ConfigureWantDrawAsInDialogTreeSimple(true);
		}
	}

	/// <summary>
	/// Marks every page whose content already points to the original element, plus the original
	/// page itself, as pages to copy to. It needs Initialize first, because it reads _information
	/// and the holder. Calling it a second time throws.
	/// </summary>
	public void CalculateNonVisuals()
	{
		if (_calculatedNonVisuals)
		{
			throw new Exception("Die Non-Visuals wurden bereits berechnet.");
		}
		List<int> checkPageIDs = EntitySymlinkHelper.GetPageIDsWithContentThatPointToEntity(_information.Project!, _information.OriginalElementID, _information.OriginalElementType).ToList();
		checkPageIDs.Add(_information.OriginalPageID);
		PagesToCopyToHolder.SetAllPageIDsToSelect(checkPageIDs);

		// Snapshotting after seeding makes ChecksChangedByUser report false until the user
		// actually changes a check.
		_initialSnapshot = PagesToCopyToHolder.TakeSnapshot();
		_calculatedNonVisuals = true;
	}

	public void CalculateVisuals()
	{
		if (!_calculatedNonVisuals)
		{
			throw new Exception("Zuerst müssen die Non-Visuals berechnet werden.");
		}
		if (_calculatedVisuals)
		{
			throw new Exception("Die Visuals wurden bereits berechnet.");
		}
		// Auto-propagation is turned off while the traverser sets each node on its own, so one
		// node's state cannot cascade into its parents or children. The finally block restores the
		// previous flags even if the traversal throws.
		bool autoCheckChilds = pageTreeView.AutoCheckChilds;
		bool autoCheckParents = pageTreeView.AutoCheckParents;
		pageTreeView.AutoCheckChilds = false;
		pageTreeView.AutoCheckParents = false;
		try
		{
			InitializingTreeTraverser traverser = new InitializingTreeTraverser(this);
			pageTreeView.Traverse(traverser, null);
		} 
		finally
		{
			pageTreeView.AutoCheckChilds = autoCheckChilds;
			pageTreeView.AutoCheckParents = autoCheckParents;
		}
		_calculatedVisuals = true;
	}
	#endregion

	#region Members
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public PagesToCopyToHolder PagesToCopyToHolder
	{
		// Throws through checkThrowInitialized if this is read before Initialize.
		get
		{
			if (_pagesToCopyToHolder == null)
			{
				checkThrowInitialized();
				_pagesToCopyToHolder = new PagesToCopyToHolder();
			}
			return _pagesToCopyToHolder;
		}
	}
	#endregion

	#region Methods
	/// <summary>
	/// With onlyOneNode false and no ID filter, the traversal visits the node and all its
	/// descendants, loading dynamic children as it goes. Each visited node takes checkState, except
	/// that the original page is never unchecked.
	/// </summary>
	private void DeepSetChildNodesCheckState(DevExpress.XtraTreeList.Nodes.TreeListNode node, CheckState checkState)
	{
		IExtendedTreeTraverser traverser = new CheckStateTreeTraverser(this, checkState, null, _information.OriginalPageID, false);
		pageTreeView.Traverse(node, traverser, null);
		OnStateChanged(EventArgs.Empty);
	}

	/// <summary>
	/// With onlyOneNode true, the traverser returns Skip after the first node, so only the given
	/// node changes.
	/// </summary>
	private void SetNodeCheckState(DevExpress.XtraTreeList.Nodes.TreeListNode node, CheckState checkState)
	{
		IExtendedTreeTraverser traverser = new CheckStateTreeTraverser(this, checkState, null, _information.OriginalPageID, true);
		pageTreeView.Traverse(node, traverser, null);
		OnStateChanged(EventArgs.Empty);
	}
	#endregion

	#region Events
	[Category("Behavior")]
	[Description("Called when a state (checked/unchecked) has changed.")]
	public event EventHandler StateChanged;

	/// <summary>
	/// Notifies listeners first and then refreshes this control's UI.
	/// </summary>
	private void OnStateChanged(EventArgs e)
	{
		StateChanged?.Invoke(this, e);
		PerformUpdateUI(null);
	}
	#endregion

	#region UI stuff
	/// <summary>
	/// The base update runs only when the information object allows it for this control's
	/// UuiController.
	/// </summary>
	public override void DoUpdateUI(UpdateUIInformation information)
	{
		if (information.CanDoUpdateUI(UuiController))
		{
			base.DoUpdateUI(information);
		}
	}
	#endregion

	#region Initialize
	private void InitializeSimple()
	{
		_isInitialized = true;
	}

	/// <summary>
	/// Fills the tree and selects the first root node, if there is one. The order in which the
	/// combo items are added matters: index 0 is "top" and index 1 is "end", which WantAddToTop
	/// relies on.
	/// </summary>
	internal void Initialize(SymlinkShowInformation information)
	{
		_information = information;
		InitializeSimple();

		pageTreeView.Fill(null);
		if (pageTreeView.Nodes.Count > 0)
		{
			pageTreeView.SelectedNode = pageTreeView.Nodes[0];
		}

		// Create the items for the locationComboBoxEdit
		locationComboBoxEdit.Properties.Items.Add(new InsertLocation() { Name = "Am Anfang einfügen", Top = true });
		locationComboBoxEdit.Properties.Items.Add(new InsertLocation() { Name = "Am Ende einfügen", Top = false });
		// Restore the last selection
		locationComboBoxEdit.SelectedIndex = ConvertHelper.ToInt32(PersistanceHelper.RestoreValue("locationComboBoxEdit.SelectedIndex", 0), 0);
		_isInitialized = true;
	}

	/// <summary>
	/// Combo box item. ToString supplies the text shown. WantAddToTop reads the selected index, not
	/// Top.
	/// </summary>
	internal sealed class InsertLocation
	{
		public string Name { get; set; }
		public bool Top { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}

	private void checkThrowInitialized()
	{
		if (!_isInitialized)
		{
			throw new ZpMainException(Resources.Str_UIBuildPublish_ClassHasNotYetBeenInitialized);
		}
	}
	#endregion

	#region public void Close()
	/// <summary>
	/// Saves the selected index under the same key that Initialize restores, so the next use starts
	/// with the same choice.
	/// </summary>
	public void Close()
	{
		PersistanceHelper.SaveValue("locationComboBoxEdit.SelectedIndex", locationComboBoxEdit.SelectedIndex);
	}
	#endregion

	#region public bool WantAddToTop
	/// <summary>
	/// Index 0 is the "insert at start" item, which Initialize adds first.
	/// </summary>
	public bool WantAddToTop
	{
		get
		{
			return locationComboBoxEdit.SelectedIndex == 0;
		}
	}
	#endregion

	#region public bool ChecksChangedByUser
	/// <summary>
	/// True once the holder no longer matches the snapshot from CalculateNonVisuals, which must
	/// therefore have run.
	/// </summary>
	public bool ChecksChangedByUser
	{
		get
		{
			return this.PagesToCopyToHolder.TakeSnapshot().IsSameAs(_initialSnapshot) == false;
		}
	}
	#endregion

	#region Visual stuff
	/// <summary>
	/// Derives the node's check from the holder, then applies the bold marking.
	/// </summary>
	private void updateNodeVisualStyle(DevExpress.XtraTreeList.Nodes.TreeListNode node)
	{
		NodeTagWrapper tag = (NodeTagWrapper)node.Tag;
		node.CheckState =
			this.PagesToCopyToHolder.WantCopy(tag.ID) ? CheckState.Checked : CheckState.Unchecked;
		updateNodeVisualStyleColor(node);
	}

	/// <summary>
	/// Only the original page is drawn bold.
	/// </summary>
	private void updateNodeVisualStyleColor(DevExpress.XtraTreeList.Nodes.TreeListNode node)
	{
		NodeTagWrapper tag = (NodeTagWrapper)node.Tag;
		bool isOriginalPage = _information.OriginalPageID == tag.ID;
		((MyTreeList)node.TreeList).SetNodeBold(node, isOriginalPage);
	}
	#endregion

	#region Event methods
	private void pageTreeView_AfterSelect(object sender, EventArgs eventArgs)
	{
		PerformUpdateUI(null);
	}

	/// <summary>
	/// Children loaded on demand take their check state from the holder, so nodes expanded later
	/// match the current selection.
	/// </summary>
	private void pageTreeView_AfterRefreshDynamicChilds(object sender, AfterRefreshExtendedTreeDynamicChildrenEventArgs e)
	{
		foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in e.Node.Nodes)
		{
			updateNodeVisualStyle(child);
		}
	}

	private void SetToBuildPageAndAllChildren(DevExpress.XtraTreeList.Nodes.TreeListNode treeNode)
	{
		DeepSetChildNodesCheckState(treeNode, CheckState.Checked);
	}

	private void SetToBuildPage(DevExpress.XtraTreeList.Nodes.TreeListNode treeNode)
	{
		SetNodeCheckState(treeNode, CheckState.Checked);
	}

	private void SetNotToBuildPageAndAllChildren(DevExpress.XtraTreeList.Nodes.TreeListNode treeNode)
	{
		DeepSetChildNodesCheckState(treeNode, CheckState.Unchecked);
	}

	private void SetNotToBuildPage(DevExpress.XtraTreeList.Nodes.TreeListNode treeNode)
	{
		SetNodeCheckState(treeNode, CheckState.Unchecked);
	}

	/// <summary>
	/// A checked node is about to be unchecked here. Refusing this for the original page keeps it
	/// checked at all times.
	/// </summary>
	private void PageTreeView_BeforeCheckNode(object sender, DevExpress.XtraTreeList.CheckNodeEventArgs e)
	{
		if (e.Node.Checked)
		{
			NodeTagWrapper tag = (NodeTagWrapper)e.Node.Tag;
			if (_information.OriginalPageID == tag.ID)
			{
				e.CanCheck = false;
			}
		}
	}

	/// <summary>
	/// A plain click applies the new state to the node and its whole subtree; with Ctrl held, only
	/// the clicked node changes. StateChanged is raised inside the helpers and again at the end of
	/// this handler. BeginUpdate and EndUpdate batch the redraws, and the finally block guarantees
	/// EndUpdate runs.
	/// </summary>
	private void pageTreeView_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs args)
	{
		pageTreeView.BeginUpdate();
		try
		{
			if ((ModifierKeys & Keys.Control) == 0)
			{
				if (args.Node.CheckState == CheckState.Checked)
				{
					SetToBuildPageAndAllChildren(args.Node);
				}
				else
				{
					SetNotToBuildPageAndAllChildren(args.Node);
				}
			}
			else
			{
				if (args.Node.CheckState == CheckState.Checked)
				{
					SetToBuildPage(args.Node);
				}
				else
				{
					SetNotToBuildPage(args.Node);
				}
			}
			OnStateChanged(EventArgs.Empty);
		} 
		finally
		{
			pageTreeView.EndUpdate();
		}
	}
	#endregion

	#region Named inner types
	/// <summary>
	/// Applies one check state during a tree traversal and mirrors every change into the parent's
	/// holder.
	/// </summary>
	private sealed class CheckStateTreeTraverser : IExtendedTreeTraverser
	{
		private SymlinkCopyToPagesUserControl _parent;
		private CheckState _checkState;
		private IntCollection _compareAgainsPageIDs;
		private int _originalPageID;
		private bool _onlyOneNode;

		public CheckStateTreeTraverser(SymlinkCopyToPagesUserControl parent, CheckState checkState, IntCollection compareAgainsPageIDs, int originalPageID, bool onlyOneNode)
		{
			_parent = parent;
			_checkState = checkState;
			_compareAgainsPageIDs = compareAgainsPageIDs;
			_originalPageID = originalPageID;
			_onlyOneNode = onlyOneNode;
		}

		/// <summary>
		/// With no ID filter, every visited node is a candidate; otherwise only nodes whose IDs are
		/// in the filter. Only nodes that actually change update the holder, and any state other
		/// than Unchecked counts as "copy". Example: unchecking a parent whose subtree holds
		/// original page 5 unchecks every node except 5, so the holder keeps page 5.
		/// </summary>
		public void TraverseNode(ExtendedTreeTraverseInfo info)
		{
			CorePageTreeControl treeListView = _parent.pageTreeView;
			NodeTagWrapper tag = (NodeTagWrapper)info.Node.Tag;

			bool wasChanged = false;
			if (IntCollection.IsNullOrEmpty(_compareAgainsPageIDs))
			{
				bool canChangeCheck = doesCanChangeCheck(info.Node);
				if (canChangeCheck)
				{
					info.Node.CheckState = _checkState;
					wasChanged = true;
				}
			}
			else
			{
				if (_compareAgainsPageIDs.Contains(tag.ID) && doesCanChangeCheck(info.Node))
				{
					info.Node.CheckState = _checkState;
					wasChanged = true;
				}
			}
			if (wasChanged)
			{
				PagesToCopyToHolder holder = _parent.PagesToCopyToHolder;
				holder.WantCopy(tag.ID, _checkState != CheckState.Unchecked);
			}
			// Loads dynamic children before the traversal continues, so a deep set reaches nodes
			// that were not expanded yet.
			if (!_onlyOneNode)
			{
				treeListView.CheckRefreshDynamicChildren(info.Node);
			}
			// Skip ends a single-node change at the node itself; Normal continues into the
			// children.
			info.TreeTraversalContinueType =
				_onlyOneNode ? ExtendedTreeTraversalContinueType.Skip : ExtendedTreeTraversalContinueType.Normal;
		}

		private bool doesCanChangeCheck(DevExpress.XtraTreeList.Nodes.TreeListNode node)
		{
			bool result;
			if (_checkState == CheckState.Unchecked)
			{
				// If want unchecked, then don't allow original page to change, only synced pages are allowed.
				NodeTagWrapper tag = (NodeTagWrapper)node.Tag;
				result = _originalPageID != tag.ID;
			}
			else
			{
				// If want checked, then allow all pages to change their check state.
				result = true;
			}
			return result;
		}
	}

	/// <summary>
	/// Performs the first pass that copies the holder into the tree for CalculateVisuals.
	/// </summary>
	private sealed class InitializingTreeTraverser : IExtendedTreeTraverser
	{
		private SymlinkCopyToPagesUserControl _parent;

		public InitializingTreeTraverser(SymlinkCopyToPagesUserControl parent)
		{
			_parent = parent;
		}

		/// <summary>
		/// Page nodes take their check state from the holder. Every other node, including one with
		/// a null tag, is unchecked, gets the default fore color, and is bold only if its ID equals
		/// the original page's.
		/// </summary>
		public void TraverseNode(ExtendedTreeTraverseInfo info)
		{
			CorePageTreeControl treeListView = (CorePageTreeControl)info.Node.TreeList;
			NodeTagWrapper tag = (NodeTagWrapper)info.Node.Tag;
			if (tag != null && tag.NodeType == TreeSelectionMode.Page)
			{
				_parent.updateNodeVisualStyle(info.Node);
			}
			else
			{
				NodeTagWrapper staticData = (NodeTagWrapper)info.Node.Tag;
				bool isOriginalPage = staticData != null && _parent._information.OriginalPageID == staticData.ID;
				treeListView.SetNodeBold(info.Node, isOriginalPage);
				treeListView.SetNodeForeColor(info.Node, Color.Empty);
				info.Node.CheckState = CheckState.Unchecked;
			}
			info.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Normal;
		}
	}
	#endregion

	#region FormerDesignerCode
	/// <summary>
	/// Disposes the designer's component container before the base cleanup.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	#endregion

	#region Designer generated code
	/// <summary>
	/// AutoCheckChilds and AutoCheckParents start out false here, so propagation comes from
	/// pageTreeView_AfterCheckNode rather than from the tree itself.
	/// </summary>
	private void InitializeComponent()
	{
		pageTreeView = new CorePageTreeControl();
		treeListColumn1 = new TreeListColumn();
		locationComboBoxEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
		myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
		((System.ComponentModel.ISupportInitialize)pageTreeView).BeginInit();
		((System.ComponentModel.ISupportInitialize)locationComboBoxEdit.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
		myFormMainContentTablePanel1.SuspendLayout();
		SuspendLayout();
		//
		// pageTreeView
		//
		pageTreeView.AutoCheckChilds = false;
		pageTreeView.AutoCheckParents = false;
		myFormMainContentTablePanel1.SetColumn(pageTreeView, 0);
		pageTreeView.Columns.AddRange(new TreeListColumn[] { treeListColumn1 });
		pageTreeView.Dock = DockStyle.Fill;
		pageTreeView.EnableNavigationList = false;
		pageTreeView.Font = new Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		pageTreeView.LeftPadding = 0;
		pageTreeView.Location = new Point(0, 0);
		pageTreeView.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
		pageTreeView.Name = "pageTreeView";
		pageTreeView.NoItemsMessage = "Keine Elemente";
		pageTreeView.OptionsBehavior.AllowExpandOnDblClick = false;
		pageTreeView.OptionsBehavior.Editable = false;
		pageTreeView.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.Click;
		pageTreeView.OptionsFind.AllowIncrementalSearch = true;
		pageTreeView.OptionsSelection.EnableAppearanceFocusedCell = false;
		pageTreeView.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
		pageTreeView.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
		pageTreeView.OptionsView.ShowColumns = false;
		pageTreeView.OptionsView.ShowHorzLines = false;
		pageTreeView.OptionsView.ShowIndentAsRowStyle = true;
		pageTreeView.OptionsView.ShowIndicator = false;
		pageTreeView.OptionsView.ShowVertLines = false;
		myFormMainContentTablePanel1.SetRow(pageTreeView, 0);
		pageTreeView.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
		pageTreeView.ShowNoItemsMessage = false;
		pageTreeView.Size = new Size(168, 121);
		pageTreeView.TabIndex = 0;
		pageTreeView.UseDelayedAfterSelect = false;
		pageTreeView.AfterRefreshExtendedDynamicChildren += new AfterRefreshExtendedTreeDynamicChildsEventHandler(pageTreeView_AfterRefreshDynamicChilds);
		pageTreeView.AfterSelect += new EventHandler(pageTreeView_AfterSelect);
		pageTreeView.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(PageTreeView_BeforeCheckNode);
		pageTreeView.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(pageTreeView_AfterCheckNode);
		//
		// treeListColumn1
		//
		treeListColumn1.Caption = "treeListColumn1";
		treeListColumn1.FieldName = "treeListColumn1";
		treeListColumn1.MinWidth = 49;
		treeListColumn1.Name = "treeListColumn1";
		treeListColumn1.Visible = true;
		treeListColumn1.VisibleIndex = 0;
		treeListColumn1.Width = 108;
		//
		// locationComboBoxEdit
		//
		myFormMainContentTablePanel1.SetColumn(locationComboBoxEdit, 0);
		locationComboBoxEdit.DisplayMember = null;
		locationComboBoxEdit.Dock = DockStyle.Bottom;
		locationComboBoxEdit.Location = new Point(0, 128);
		locationComboBoxEdit.Margin = new System.Windows.Forms.Padding(0);
		locationComboBoxEdit.Name = "locationComboBoxEdit";
		locationComboBoxEdit.Properties.AllowFocused = false;
		locationComboBoxEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		locationComboBoxEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
		locationComboBoxEdit.Properties.Appearance.Options.UseFont = true;
		locationComboBoxEdit.Properties.Appearance.Options.UseForeColor = true;
		locationComboBoxEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
		locationComboBoxEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
		locationComboBoxEdit.Properties.AutoHeight = false;
		locationComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		locationComboBoxEdit.Properties.DropDownRows = 20;
		locationComboBoxEdit.Properties.NullValuePrompt = null;
		locationComboBoxEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.OnEmptyEditValueAndFocused;
		locationComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		myFormMainContentTablePanel1.SetRow(locationComboBoxEdit, 1);
		locationComboBoxEdit.Size = new Size(168, 30);
		locationComboBoxEdit.TabIndex = 1;
		//
		// myFormMainContentTablePanel1
		//
		myFormMainContentTablePanel1.AutoSize = true;
		myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F) });
		myFormMainContentTablePanel1.Controls.Add(pageTreeView);
		myFormMainContentTablePanel1.Controls.Add(locationComboBoxEdit);
		myFormMainContentTablePanel1.Dock = DockStyle.Fill;
		myFormMainContentTablePanel1.Location = new Point(0, 0);
		myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
		myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F) });
		myFormMainContentTablePanel1.Size = new Size(168, 158);
		myFormMainContentTablePanel1.TabIndex = 2;
		//
		// SymlinkCopyToPagesUserControl
		//
		Appearance.BackColor = Color.FromArgb(250, 250, 250);
		Appearance.Font = new Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		Appearance.ForeColor = Color.FromArgb(79, 79, 79);
		Appearance.Options.UseBackColor = true;
		Appearance.Options.UseFont = true;
		Appearance.Options.UseForeColor = true;
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(myFormMainContentTablePanel1);
		Name = "SymlinkCopyToPagesUserControl";
		Size = new Size(168, 158);
		((System.ComponentModel.ISupportInitialize)pageTreeView).EndInit();
		((System.ComponentModel.ISupportInitialize)locationComboBoxEdit.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).EndInit();
		myFormMainContentTablePanel1.ResumeLayout(false);
		myFormMainContentTablePanel1.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Filled in Initialize; its node tags are NodeTagWrapper instances.
	/// </summary>
	private CorePageTreeControl pageTreeView;
	private TreeListColumn treeListColumn1;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit locationComboBoxEdit;
	private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myFormMainContentTablePanel1;
	#endregion
}
}
