/*
 * Shows the project's page tree with check boxes that choose which pages a build includes, and
 * keeps a BuildPageDirtyInMemoryManager in step with each check change. Initialize fills the tree
 * while leaving out inactive pages, then walks it once so the check marks mirror the manager's
 * build set. Until InitializeSimple or Initialize has run, reading PageDirtyManager throws. User
 * check clicks, the build-all and build-none calls and the context menu each run a tree traverser
 * from the companion partial file, which updates node check states and the manager together;
 * afterwards StateChanged is raised and the UI is refreshed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.BuildPublish.Extended;

public sealed partial class ExtendedBuildPageTreeUserControl : DevExpressXtraUserControlBase
{
    [SuppressMessage("ReSharper", "ReplaceWithSingleCallToFirstOrDefault", Justification = "Do not refactor")]
    public ExtendedBuildPageTreeUserControl()
    {
        InitializeComponent();

        // This tree setup runs only at runtime: no selection images, no drag and drop, and the
        // dialog-style drawing.
        if (!DesignModeHelper.IsDesignMode)
        {
            pageTreeView.SelectImageList = null;
            pageTreeView.AllowDrop = false;
            pageTreeView.AllowDragAndDrop = false;
            pageTreeView.ConfigureWantDrawAsInDialogTreeSimple(true);
        }
    }


    #region Properties

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UniqueIntCollection? AllPageIDsToBuild
    {
        get
        {
            // Returning null here keeps the designer away from the PageDirtyManager getter, which
            // throws until the control is initialized.
            if (DesignModeHelper.IsDesignMode)
            {
                return null;
            }

            return PageDirtyManager.AllPageIDsToBuild;
        }
    }

    /// <summary>
    /// This property has no design-mode guard, unlike AllPageIDsToBuild, so reading it before
    /// initialization throws through PageDirtyManager.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int AllPageIDsToBuildCount => PageDirtyManager.AllPageIDsToBuildCount;

    /// <summary>
    /// Initialize captures this collection once. The tree's OmittableNodeInsertChecker lambda reads
    /// it, so it must be set before Fill runs.
    /// </summary>
    private IntCollection _inactivePageIDs;

    private bool _isInitialized;


    [AllowNull]
    [MaybeNull]
    private BuildPageDirtyInMemoryManager _pageDirtyManager;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BuildPageDirtyInMemoryManager PageDirtyManager
    {
        get
        {
            // The manager is created lazily on first access, and only after initialization. A new
            // manager starts from its own defaults until SetAllPageIDsToBuild replaces its build
            // set.
            if (_pageDirtyManager is null)
            {
                checkThrowInitialized();
                _pageDirtyManager = new BuildPageDirtyInMemoryManager();
            }

            return _pageDirtyManager;
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsInitialized => _isInitialized;

    #endregion


    #region Tree manipulator functions

    /// <summary>
    /// Runs a CheckStateTreeTraverser over node and its whole subtree. For each node it sets the
    /// check state and marks the page to build or not in the manager, then raises StateChanged.
    /// </summary>
    private void DeepSetChildNodesCheckState(TreeListNode node, CheckState checkState)
    {
        IExtendedTreeTraverser traverser = new CheckStateTreeTraverser(this, checkState, null, onlyOneNode: false);
        pageTreeView.Traverse(node, traverser);

        OnStateChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Works like DeepSetChildNodesCheckState, but onlyOneNode makes the traverser skip children,
    /// so only node itself and its page change.
    /// </summary>
    private void SetNodeCheckState(TreeListNode node, CheckState checkState)
    {
        IExtendedTreeTraverser traverser = new CheckStateTreeTraverser(this, checkState, null, onlyOneNode: true);
        pageTreeView.Traverse(node, traverser);

        OnStateChanged(EventArgs.Empty);
    }


    /// <summary>
    /// The buildState argument sets the direction: Dirty marks the subtree dirty and checked, while
    /// Clean marks it clean and unchecked.
    /// </summary>
    private void MarkPageAndAllChildPagesAsDirty(TreeListNode node,PageBuildState buildState)
    {
        IExtendedTreeTraverser traverser = new DirtyStateTreeTraverser(this, buildState);
        pageTreeView.Traverse(node, traverser);

        OnStateChanged(EventArgs.Empty);
    }

    #endregion

    #region UI Update Interface

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // The base UI update runs only when the information allows it for this control's
        // UuiController.
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    #endregion



    #region Public

    /// <summary>
    /// Only sets the flag, which enables PageDirtyManager without filling the tree.
    /// </summary>
    public void InitializeSimple()
    {
        _isInitialized = true;
    }



    public void Initialize()
    {
        // The flag is set first because the initializing traversal below reads PageDirtyManager,
        // which throws while the flag is false.
        InitializeSimple();

        _inactivePageIDs =
            MainHost.Instance.Project.PageManager.GetAllInactivePageIDs().ToIntCollection();
        // The tree consults this checker while filling; it answers true for any page ID in the
        // inactive set.
        pageTreeView.OmittableNodeInsertChecker +=
            pageID => _inactivePageIDs.Contains(pageID);

        pageTreeView.Fill(null);


        // Automatic parent and child check propagation is off while the traversal sets each node's
        // state one by one, so one node does not overwrite its relatives. The finally block
        // restores the previous settings even if the traversal throws.
        bool isAutoCheckChilds = pageTreeView.AutoCheckChilds;
        bool isAutoCheckParents = pageTreeView.AutoCheckParents;

        pageTreeView.AutoCheckChilds = false;
        pageTreeView.AutoCheckParents = false;

        try
        {
            InitializingTreeTraverser traverser = new InitializingTreeTraverser(this);
            pageTreeView.Traverse(traverser);
        }
        finally
        {
            pageTreeView.AutoCheckChilds = isAutoCheckChilds;
            pageTreeView.AutoCheckParents = isAutoCheckParents;
        }


        // An empty tree leaves the selection untouched.
        if (pageTreeView.Nodes.Count > 0)
            pageTreeView.SelectedNode = pageTreeView.Nodes[0];

        _isInitialized = true;
    }


    /// <summary>
    /// Checks every root's subtree, so every page shown is marked to build. StateChanged fires once
    /// per root node.
    /// </summary>
    public void SetToBuildAll()
    {
        foreach (TreeListNode node in pageTreeView.Nodes)
        {
            DeepSetChildNodesCheckState(node, CheckState.Checked);
        }
    }

    public void SetToBuildNone()
    {
        foreach (TreeListNode node in pageTreeView.Nodes)
        {
            DeepSetChildNodesCheckState(node, CheckState.Unchecked);
        }
    }

    private void SetToBuildPageAndAllChildren(TreeListNode treeNode)
    {
        DeepSetChildNodesCheckState(treeNode, CheckState.Checked);
    }

    private void SetToBuildPage(TreeListNode treeNode)
    {
        SetNodeCheckState(treeNode, CheckState.Checked);
    }

    private void SetNotToBuildPageAndAllChildren(TreeListNode treeNode)
    {
        DeepSetChildNodesCheckState(treeNode, CheckState.Unchecked);
    }

    private void SetNotToBuildPage(TreeListNode treeNode)
    {
        SetNodeCheckState(treeNode, CheckState.Unchecked);
    }


    /// <summary>
    /// Replaces the manager's whole build set. This needs initialization because it goes through
    /// PageDirtyManager.
    /// </summary>
    public void SetAllPageIDsToBuild(UniqueIntCollection allPageIDsToBuild)
    {
        PageDirtyManager.AllPageIDsToBuild = allPageIDsToBuild;

    }

    public void ReflectDirtyStatesToDB()
    {
        PageDirtyManager.ReflectDirtyStatesToDB();
    }

    #endregion


    #region Events


    #region Event StateChanged

    [Category("Behavior")]
    [Description("Called when a state (dirty/checked) has changed.")]
    public event EventHandler? StateChanged;

    /// <summary>
    /// Subscribers are notified first, then this control's UI state is refreshed.
    /// </summary>
    private void OnStateChanged(EventArgs e)
    {
        StateChanged?.Invoke(this, e);
        PerformUpdateUI();
    }

    #endregion

    #endregion


    /// <summary>
    /// Only resets bold. A null node, or a node without a tree, makes the call do nothing.
    /// </summary>
    private static void updateNodeVisualStyleColor(TreeListNode node)
    {
        ((ExtendedTreeListControl?)(MyTreeList?)node?.TreeList)?.SetNodeBold(node, false);
    }


    /// <summary>
    /// The check mark follows the manager. For example, with a build set of {12, 40}, a node whose
    /// wrapper ID is 40 becomes Checked and one with ID 7 becomes Unchecked. A node without a
    /// wrapper is looked up as ID 0.
    /// </summary>
    private void updateNodeVisualStyle(TreeListNode node)
    {
        var nodewrapper = (NodeTagWrapper?)node?.Tag;

        if (node is not null)
        {
            node.CheckState = PageDirtyManager.AllPageIDsToBuild.Contains(nodewrapper?.ID ?? 0) ?
                CheckState.Checked : CheckState.Unchecked;

            updateNodeVisualStyleColor(node!);
        }
    }

    private void checkThrowInitialized()
    {
        // PageDirtyManager uses this guard, so the manager is never created before Initialize or
        // InitializeSimple.
        if (_isInitialized is false)
        {
            throw new ZpMainException(
                Resources.Str_UIBuildPublish_ClassHasNotYetBeenInitialized);
        }
    }

    private void pageTreeView_AfterSelect(object sender, EventArgs eventArgs) =>
        PerformUpdateUI();

    /// <summary>
    /// Children loaded on demand appear after Initialize's walk, so each one gets its check mark
    /// and style from the manager here.
    /// </summary>
    private void pageTreeView_AfterRefreshDynamicChilds(object sender, AfterRefreshExtendedTreeDynamicChildrenEventArgs e)
    {
        TreeListNodes? nodes = e.Node?.Nodes;
        if (nodes is not null)
        {
            foreach (TreeListNode node in nodes)
            {
                updateNodeVisualStyle(node);
            }
        }
    }

    #region Control Event Handling

    private void pageTreeView_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs args)
    {
        // EndUpdate sits in the finally block, so redrawing resumes even if a step throws.
        pageTreeView.BeginUpdate();


        try
        {
            // A plain click applies the node's new state to its whole subtree; with Ctrl held,
            // only the clicked node changes. For example, unchecking a parent with three child
            // pages unmarks all four, while Ctrl plus uncheck unmarks just the parent.
            if (ModifierKeys.HasFlag(Keys.Control) is false)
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

    #region ContextMenuStrip


    private void markPageAndAllChildPagesAsDirtyToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        MarkPageAndAllChildPagesAsDirty(pageTreeView.SelectedNode, PageBuildState.Dirty);
    }

    private void markPageAndAllChildPagesAsCleanToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
        MarkPageAndAllChildPagesAsDirty(pageTreeView.SelectedNode, PageBuildState.Clean);
    }



    /// <summary>
    /// The popup is cancelled while nothing is selected, so the two menu handlers only run with a
    /// selected node.
    /// </summary>
    private void pagesContextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
        e.Cancel = pageTreeView.SelectedNode is null;
    }

    #endregion

    /// <summary>
    /// The tree asks for its context menu through this event, and this control always supplies
    /// popupMenu1.
    /// </summary>
    private void pageTreeView_ContextPopupMenuShowNeedMenu(object? sender, CorePageTreeControl.ContextPopupMenuShowEventArgs e)
    {
        e.PopupMenu = popupMenu1;
    }
}
