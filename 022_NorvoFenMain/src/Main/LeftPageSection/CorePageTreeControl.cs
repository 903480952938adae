/*
 * Shows the current project's pages and project folders as a DevExpress tree, reading them from
 * MainHost.Instance.Project.PageManager. Fill clears the tree and rebuilds the top level: when
 * there is exactly one project folder its pages become the root nodes, otherwise the folders do.
 * Deeper levels are loaded only when a node expands, through dummy child nodes and
 * OnRefreshDynamicChildren. Every node's Tag is a NodeTagWrapper holding the node type and the
 * page or folder ID, and the selection properties, the search, the moves and drag and drop all
 * read it. Each handled selection change rebuilds the cached SelectionInfo and saves the selected
 * path in the user settings. Moves by command or drag and drop write the new parent or order
 * position back to the pages and store them.
 */
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.RuntimeBase.BusinessLogicLayer;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;
using NorvoFen.Main.App;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System;
using NorvoFen.CommonInterfaces;
using System.Linq;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Hierarchy;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.CommandRouting;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.AppHost;
using ZetaAsync;

namespace NorvoFen.Main.Main.LeftPageSection
{
    /// <summary>
    /// Tree control that lists the pages and project folders of the current project.
    /// </summary>
    public partial class CorePageTreeControl : MyMainFormTreeList, IExtendedTreeTraverser
    {
        #region Fields

        /// <summary>
        /// Filled on first read of SelectionInfo and replaced by CalculateSelectionInfo on each
        /// handled AfterSelect. Nothing here sets it back to null, so after the first read it is
        /// only refreshed through selection handling.
        /// </summary>
        private ExtendedPageTreeSelectionInformation _cacheForSelectionInfo;
        /// <summary>
        /// Header control passed to the last Fill call, kept so Refill can reuse it. populateRoot
        /// writes the project title into its Text. It stays null until Fill has been called with a
        /// panel.
        /// </summary>
        private Control _myWebsiteHeaderBoxPanel;
        /// <summary>
        /// Container for designer components. Dispose releases it only when it is non-null.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Constructors

        public CorePageTreeControl()
        {
            // Wires the expand, collapse, key and mouse handlers before any runtime setup runs.
            InitializeComponent();

            // Runtime-only setup is skipped in the designer, because it touches the shared image
            // list and the drag options.
            if (!DesignModeHelper.IsDesignMode)
            {
                dragAndDropCtor();

                SelectImageList = TreeImageResourceHelper.MainImageList;

                // Double-click does not toggle expansion. Together with the two double-click
                // overrides below, a double-click on a node's select image does nothing.
                OptionsBehavior.AllowExpandOnDblClick = false;
                OptionsFind.AllowFindPanel = false;
            }
        }

        #endregion

        #region Overridden (highlevel)

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // The hit test uses the live cursor position rather than the event arguments, so it
            // reports the element under the pointer when the event is handled.
            TreeListHitInfo hi = CalcHitInfo(PointToClient(Cursor.Position));

            if (hi.HitInfoType == HitInfoType.SelectImage)
            {
                // Swallowing the event here keeps the base class from acting on a double-click
                // over the select image.
                return;
            }

            base.OnMouseDoubleClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // Same guard as OnMouseDoubleClick, applied to the plain DoubleClick event so neither
            // path reaches the base class for the select image.
            TreeListHitInfo hi = CalcHitInfo(PointToClient(Cursor.Position));

            if (hi.HitInfoType == HitInfoType.SelectImage)
            {
                return;
            }

            base.OnDoubleClick(e);
        }

        #endregion

        #region Interface

        /// <summary>
        /// Gets or sets a value indicating whether [ignore selection changes].
        /// </summary>
        /// <value>
        /// <c>true</c> if [ignore selection changes]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IgnoreSelectionChanges { get; set; }

        /// <summary>
        /// Gets a value indicating whether the selected element is a page.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsPageSelected
        {
            // Assumes every node's Tag is a NodeTagWrapper; the cast and NodeType read expect a
            // non-null wrapper on the selected node.
            get { return SelectedNode != null && ((NodeTagWrapper)SelectedNode.Tag).NodeType == TreeSelectionMode.Page; }
        }

        /// <summary>
        /// Gets a value indicating whether a project folder is selected.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsProjectFolderSelected
        {
            get { return SelectedNode != null && ((NodeTagWrapper)SelectedNode.Tag).NodeType == TreeSelectionMode.ProjectFolder; }
        }

        /// <summary>
        /// Gets the selected page. NULL denotes no page selected.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPage SelectedPage
        {
            get
            {
                if (IsPageSelected)
                {
                    // A missing tag falls back to ID 0 before the lookup in PageManager.
                    return MainHost.Instance.Project.PageManager.GetPageByID(((NodeTagWrapper)SelectedNode?.Tag)?.ID ?? 0);
                }

                // When a project folder is selected it is returned as well, because a
                // WebProjectFolder is assignable to WebPage. The result is null only when nothing,
                // or a node of another type, is selected.
                return IsProjectFolderSelected ? SelectedProjectFolder : null;
            }
        }

        /// <summary>
        /// Gets the selected project folder. NULL denotes no project folder selected.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebProjectFolder SelectedProjectFolder
        {
            get
            {
                // Returns a folder only when the selected node's tag says ProjectFolder; for pages
                // and empty selection the result is null.
                return IsProjectFolderSelected
                           ? MainHost.Instance.Project.PageManager.GetProjectFolderByID(((NodeTagWrapper)SelectedNode?.Tag)?.ID ?? 0)
                           : null;
            }
        }

        /// <summary>
        /// Gets the selection information.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExtendedPageTreeSelectionInformation SelectionInfo
        {
            get
            {
                // Computed lazily on first access; afterwards the value set by the last handled
                // selection change is returned.
                if (_cacheForSelectionInfo == null)
                {
                    CalculateSelectionInfo();
                }

                return _cacheForSelectionInfo;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedPageID
        {
            // Returns the tag ID of whatever node is selected, project folders included, and 0
            // when nothing is selected or the node has no tag. SelectPage compares against it to
            // skip reselecting the current node.
            get { return ((NodeTagWrapper)this.SelectedNode?.Tag)?.ID ?? 0; }
        }

        /// <summary>
        /// Gets the type of the root node.
        /// </summary>
        internal TreeRootMode RootMode { get; private set; }

        #endregion

        #region Private properties

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CorePageTreeControl"/> is in simple mode.
        /// </summary>
        /// <value><c>true</c> if simple; otherwise, <c>false</c>.</value>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSimpleMode
        {
            // Only handleAfterSelect reads this, to skip saving the selected path to user
            // settings.
            private get;

            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether AfterSelect events shall be invoked delayed or directly.
        /// </summary>
        /// <value><c>true</c> if AfterSelect events is invoked delayed; otherwise, <c>false</c>.</value>
        public bool UseDelayedAfterSelect { get; set; }

        #endregion

        /// <summary>
        /// Determines wether a traversal shall be continued on the subtree of hte given node.
        /// </summary>
        /// <param name="traverseInfo">The node for determination.</param>
        void IExtendedTreeTraverser.TraverseNode(ExtendedTreeTraverseInfo traverseInfo)
        {
            // Callback used by Traverse in GetNodeByPage. The RecurseFindInfo passed as the
            // traversal tag carries the wanted ID in and the found node out; any other tag stops
            // the traversal at once.
            var findInfo = traverseInfo.Tag as RecurseFindInfo;

            if (findInfo != null)
            {
                NodeTagWrapper nodeTag = (NodeTagWrapper)traverseInfo.Node?.Tag;
                // Nodes without a tag count as ID 0, so they can only match a search for ID 0.
                int             actItemIDToCheck = nodeTag?.ID ?? 0;

                if (findInfo.PageID == actItemIDToCheck)
                {
                    findInfo.FoundItem = traverseInfo.Node;
                    // A match records the node and stops the whole traversal, so the first
                    // matching node visited wins.
                    traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Stop;
                }
                else
                {
                    // A node that does not match has its children skipped, so the search does not
                    // go below it.
                    traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.DoNotExploreSubtree;
                }
            }
            else
            {
                traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Stop;
            }
        }

        #region TreeView things

        /// <summary>
        /// Moves the page behind sourceNode under the page behind targetParentNode, or under the
        /// first active visible project folder when no target is given. The new parent is stored
        /// first, then the tree is updated to match. Returns true only when the page was moved, and
        /// false when the target lies inside the source subtree or the page is missing or empty.
        /// </summary>
        public bool MoveTo(TreeListNode sourceNode, TreeListNode targetParentNode, TreeList targetTree)
        {
            if (sourceNode == null)
            {
                throw new ArgumentNullException(nameof(sourceNode));
            }

            WebProject project = MainHost.Instance.Project;
            WebPage page = project.PageManager.GetPageByID(((NodeTagWrapper)sourceNode.Tag).ID);
            WebPage newParentPage = targetParentNode == null
                                   ? project.PageManager.GetFirstProjectFolder(PageActiveMode.Active, PageVisibleMode.Visible)
                                   : project.PageManager.GetPageByID(((NodeTagWrapper)targetParentNode.Tag).ID);

            bool returnValue = false;

            // Refuses a drop whose target is inside the dragged subtree, which would make a page
            // its own ancestor.
            if (!ExtendedTreeListControl.IsChildNodeOf(targetParentNode, sourceNode)
                && page != null && !page.IsEmpty)
            {
                page.ParentPage = newParentPage;
                // Appends the page after its new siblings. For example, if the highest child
                // position under the new parent is 4, the page gets 5.
                page.OrderPosition = project.PageManager.GetMaxChildPosition(newParentPage) + 1;
                // A project folder parent lends its own ID; a page parent passes on its
                // ProjectFolderID; with no parent the value is 0.
                page.ProjectFolderID = newParentPage != null && newParentPage.IsProjectFolder ? newParentPage.ID : newParentPage?.ProjectFolderID ?? 0;
                page.Store();

                // The return value of CheckRefreshDynamicChildren decides how the tree is updated.
                // On false the node is moved in place; on true the node is dropped and the target
                // is expanded instead.
                var actualNodeAndParentNodeOpen = !CheckRefreshDynamicChildren(targetParentNode);

                if (actualNodeAndParentNodeOpen)
                {
                    // With no target node the tree node stays where it is; only its icon,
                    // visibility and selection are updated.
                    if (targetParentNode != null)
                    {
                        sourceNode.MoveNodeToNewParent(targetParentNode);
                    }

                    // The icon is recomputed from the stored page, since the new parent can change
                    // which image applies.
                    sourceNode.ImageIndex = TreeImageResourceHelper.GetImageIndex(page);
                    sourceNode.EnsureVisible();
                    ((ExtendedTreeListControl)targetTree).SelectedNode = sourceNode;
                }
                else
                {
                    // The source node is removed rather than moved. Expanding the target then
                    // shows the page again among the children loaded from the page data.
                    sourceNode.RemoveNode();
                    targetParentNode.EnsureVisible();
                    ((ExtendedTreeListControl)targetTree).SelectedNode = targetParentNode;

                    if (targetParentNode != null)
                    {
                        targetParentNode.Expanded = true;
                    }
                }

                returnValue = true;
            }

            return returnValue;
        }

        public void Clear()
        {
            // Clearing the nodes changes the selection. The flag stops that empty selection from
            // being written to user settings by StoreCurrentPageSelection.
            IgnoreSelectionChanges = true;
            try
            {
                this.Nodes.Clear();
            }
            finally
            {
                IgnoreSelectionChanges = false;
            }
        }

        public void Refill()
        {
            // Rebuilds the tree with the header panel from the last Fill. Before any Fill, the
            // panel is null and no header text is set.
            Fill(_myWebsiteHeaderBoxPanel);
        }

        public void Fill(Control myWebsiteHeaderBoxPanel)
        {
            // The order of steps matters. The panel is remembered for Refill, the tree is rebuilt
            // while selection changes are ignored, and only then is the final selection chosen and
            // announced once.
            _myWebsiteHeaderBoxPanel = myWebsiteHeaderBoxPanel;
            IgnoreSelectionChanges = true;
            try
            {
                Nodes.Clear();
                populateRoot();
            }
            finally
            {
                IgnoreSelectionChanges = false;
            }

            selectFirstPage();
            // Raised directly after the suppression ends, so SelectionInfo and the stored path
            // reflect the node picked by selectFirstPage.
            this.OnAfterSelectDelayed(EventArgs.Empty);
        }

        /// <summary>
        /// Walks at most three levels down the chain of first children and selects the first node
        /// that is a page or has no tag. For example, folder, folder, page selects the page.
        /// Folder, folder, folder falls back to the top node. A folder whose first child is a
        /// folder with no children selects that child.
        /// </summary>
        private void selectFirstPage()
        {
            if (Nodes.Count > 0)
            {
                TreeListNode first = Nodes[0];
                NodeTagWrapper tag = (NodeTagWrapper)first.Tag;

                if (tag == null || tag.NodeType == TreeSelectionMode.Page)
                {
                    SelectedNode = first;
                }
                else
                {
                    if (first.Nodes.Count > 0)
                    {
                        TreeListNode second = first.Nodes[0];
                        NodeTagWrapper tag2 = (NodeTagWrapper)second.Tag;
                        if (tag2 == null || tag2.NodeType == TreeSelectionMode.Page)
                        {
                            SelectedNode = second;
                        }
                        else
                        {
                            if (second.Nodes.Count > 0)
                            {
                                TreeListNode third = second.Nodes[0];
                                NodeTagWrapper tag3 = (NodeTagWrapper)third.Tag;
                                if (tag3 == null || tag3.NodeType == TreeSelectionMode.Page)
                                {
                                    SelectedNode = third;
                                }
                                else
                                {
                                    SelectedNode = first;
                                }
                            }
                            else
                            {
                                SelectedNode = second;
                            }
                        }
                    }
                    else
                    {
                        SelectedNode = first;
                    }
                }
            }
        }

        /// <summary>
        /// Handlers get a page ID and return true to omit that node. It is consulted by
        /// FillFromOther and when dynamic children are loaded.
        /// </summary>
        public event OmittableNodeInsertCheckerEvent OmittableNodeInsertChecker;

        /// <summary>
        /// Copies the root nodes of another tree into this one, leaving out nodes the
        /// OmittableNodeInsertChecker rejects. Drag and drop is turned off while copying and set
        /// back to its previous value afterwards. Selection changes are ignored for the duration.
        /// Roots without a tag are always copied.
        /// </summary>
        public void FillFromOther(CorePageTreeControl other, bool expandRootChilds)
        {
            bool oldAllowDragAndDrop = AllowDragAndDrop;
            AllowDragAndDrop = false;
            IgnoreSelectionChanges = true;
            try
            {
                this.Nodes.Clear();
                foreach (TreeListNode item in other.Nodes)
                {
                    if (OmittableNodeInsertChecker == null || item.Tag == null || !OmittableNodeInsertChecker(((NodeTagWrapper) item.Tag).ID))
                    {
                        TreeListNode newNode = TreeListNodeExtensionMethods.CloneInsertNode(other, item, this, null);

                        if (OmittableNodeInsertChecker != null)
                        {
                            // Prunes rejected nodes below the copied root. The root itself was
                            // already checked before cloning, so the return value is not needed
                            // here.
                            doCheckFillFromOther(newNode);
                        }
                    }
                }

                foreach (TreeListNode actNode in this.Nodes)
                {
                    // Every copied root is expanded; with expandRootChilds its direct children are
                    // expanded too, one level only.
                    actNode.Expanded = true;

                    if (expandRootChilds)
                    {
                        foreach (TreeListNode originalProjectFolderNode in actNode.Nodes)
                        {
                            originalProjectFolderNode.Expanded = true;
                        }
                    }
                }
            }
            finally
            {
                IgnoreSelectionChanges = false;
            }

            AllowDragAndDrop = oldAllowDragAndDrop;
        }

        /// <summary>
        /// Returns true when the node itself is rejected, leaving its removal to the caller.
        /// Otherwise it prunes rejected children recursively and returns false. A rejected node is
        /// removed whole, so its descendants are not checked.
        /// </summary>
        private bool doCheckFillFromOther(TreeListNode node)
        {
            if (node.Tag != null && OmittableNodeInsertChecker != null )
            {
                if (OmittableNodeInsertChecker(((NodeTagWrapper)node.Tag).ID))
                {
                    return true;
                }
            }

            // Rejected children are collected into a list before removal so the child collection
            // is not changed while it is being enumerated.
            var nodesToRemove = node.Nodes.Where(doCheckFillFromOther).ToList();
            foreach (var nodeToRemove in nodesToRemove)
            {
                nodeToRemove.RemoveNode();
            }

            return false;
        }

        public void ForceSelectionChangedCurrentSelection()
        {
        }

        /// <summary>
        /// Selects a page.
        /// </summary>
        /// <param name="information">
        ///     The <see cref="PageSelectInformation">information</see> about how to select the page. 
        /// </param>
        /// <returns>
        ///     True when page was selected, false otherwise.
        /// </returns>
        public bool SelectPage(PageSelectInformation information)
        {
            // Acts only for a positive page ID that differs from the current selection and only
            // while the project is loaded; in every other case it returns false. It walks the
            // stored path from the top, finding each page's node below the previous one and
            // loading its dynamic children, so the target node exists before the final search.
            bool didSelect = false;
            if (information.PageID > 0 && information.PageID != this.SelectedPageID)
            {
                if (MainHost.Instance.Project.IsLoaded)
                {
                    try
                    {
                        // get path (from root page to submostpage) and select
                        IList<WebPage> pathToRootPages = MainHost.Instance.Project.PageManager.GetPathToRootPagesIgnoreProjectFolders(information.PageID);
                        if (pathToRootPages != null && pathToRootPages.Count > 0)
                        {
                            bool processProjectFolders;
                            TreeListNode actParentNode = null;

                            // Only the two known root modes are handled; any other value throws
                            // out of the method.
                            switch (RootMode)
                            {
                                case TreeRootMode.Simplified:
                                    processProjectFolders = false;
                                    break;

                                case TreeRootMode.SimplifiedMultipleProjectFolders:
                                    processProjectFolders = true;
                                    break;

                                default:
                                    throw new ArgumentOutOfRangeException();
                            }

                            // In Simplified mode the first path entry is skipped, because there
                            // the tree's top level holds the folder's pages rather than a folder
                            // node. For example, the path folder, A, B visits A then B. In the
                            // other mode it visits the folder, A, then B.
                            for (int index = processProjectFolders ? 0 : 1; index < pathToRootPages.Count; ++index)
                            {
                                var wpage = pathToRootPages[index];

                                // Each lookup is hinted with the node found one level up, keeping
                                // the search within the branch already opened.
                                var vpage = GetNodeByPage(wpage, actParentNode);
                                // Loads the children of the node just found so the next path entry
                                // can be located beneath it.
                                CheckRefreshDynamicChildren(vpage);
                                actParentNode = vpage;
                            }

                            if (actParentNode == null)
                            {
                                // When the loop found nothing, for example a path of one entry in
                                // Simplified mode, the search starts from the first root node.
                                actParentNode = this.Nodes[0];
                            }

                            // now select the right page
                            didSelect = selectPageByIDHelper(information, actParentNode);
                        }
                    }
                    finally
                    {
                        // Clears the ignore flag on every exit path, whatever its value was before
                        // the call.
                        IgnoreSelectionChanges = false;
                    }
                }
            }

            return didSelect;
        }

        public void UpdateChildPage(WebPage page)
        {
            // Looks under the selected node first and falls back to a search from the tree root.
            TreeListNode treeNode = GetNodeByPage(page, this.SelectedNode) ?? GetNodeByPage(page, null);
            if (treeNode != null)
            {
                UpdateChildPage(treeNode, page);
            }
        }

        public void UpdateChildPage(TreeListNode treeNode, WebPage page)
        {
            if (treeNode != null)
            {
                // Refreshes the display name in column 0 and both icon indexes from the page data.
                treeNode[0] = WebPageNameTreeHelper.MakePageName(page);
                treeNode.ImageIndex = treeNode.SelectImageIndex = TreeImageResourceHelper.GetImageIndex(page);

                // The node's tag ID must equal the page ID; otherwise a ZpMainException is thrown.
                if (((NodeTagWrapper)treeNode.Tag).ID != page?.ID)
                {
                    throw new ZpMainException($"The tree node page ID ({((NodeTagWrapper)treeNode.Tag).ID}) must be the same as the page ID ({page?.ID}) to update.");
                }
            }
        }

        /// <summary>
        /// Inserts a child page at the specified <see cref="TreeListNode">parent tree node</see>.
        /// </summary>
        /// <param name="parentTreeNode">The parent tree node or NULL if no parent node (root node).</param>
        /// <param name="page">The page to insert.</param>
        /// <returns>The new <see cref="TreeListNode">tree node</see>.</returns>
        public TreeListNode InsertChildPage(TreeListNode parentTreeNode, IWebPage page)
        {
            // Creates a node under parentTreeNode, or at root level when it is null. Pages of type
            // Default are tagged Page and all other types ProjectFolder.
            if (page == null)
            {
                throw new ArgumentNullException("page");
            }

            TreeListNode newNode = this.CreateNewNode(parentTreeNode, WebPageNameTreeHelper.MakePageName(page), new NodeTagWrapper { NodeType = page.Type == PageType.Default ? TreeSelectionMode.Page : TreeSelectionMode.ProjectFolder, ID = page.ID });
            ((NodeTagWrapper)newNode.Tag).ConnectedNode = newNode;
            // The node and select icons are set to the same index so the image does not change
            // when the node is selected.
            newNode.ImageIndex = newNode.SelectImageIndex = TreeImageResourceHelper.GetImageIndex(page);

            return newNode;
        }

        /// <summary>
        /// Gets the node by page.
        /// </summary>
        /// <param name="page">The page for dedicate node search.</param>
        /// <param name="hintParentNode">
        ///     An optional hint parent tree node that points a tree node it is expected in its subtree are either dynamic nodes (recommended) or already loaded.
        /// </param>
        /// <returns>The located node or <c>null</c> if no node found.</returns>
        public TreeListNode GetNodeByPage(WebPage page, TreeListNode hintParentNode = null)
        {
            // A null or empty page maps to the first root node, so the tree is expected to have at
            // least one node. Otherwise it searches the whole tree, or from hintParentNode when
            // one is given, and returns null when no node has the page ID.
            if (page == null || page.IsEmpty)
            {
                return this.Nodes[0];
            }
            else
            {
                var findInfo = new RecurseFindInfo { PageID = page.ID };

                if (hintParentNode == null)
                {
                    Traverse(this, findInfo);
                }
                else
                {
                    Traverse(hintParentNode, this, findInfo);
                }

                return findInfo.FoundItem;
            }
        }

        /// <summary>
        /// Deletes the selected node.
        /// </summary>
        public void RemoveSelectedNode()
        {
            // Removes only the tree node; the page data behind it is not touched.
            TreeListNode currentNode = this.SelectedNode;
            if (currentNode != null)
            {
                currentNode.RemoveNode();
            }
        }

        #endregion

        /// <summary>
        /// Stores TreeSelectionMode.None with no ID when nothing is selected. Otherwise it stores
        /// the node type, ID and node from the selected node's tag.
        /// </summary>
        private void CalculateSelectionInfo()
        {
            TreeListNode currentNode = SelectedNode;
            if (currentNode == null)
            {
                _cacheForSelectionInfo = new ExtendedPageTreeSelectionInformation(TreeSelectionMode.None, null);
            }
            else
            {
                NodeTagWrapper nodeTag = (NodeTagWrapper) currentNode.Tag;
                _cacheForSelectionInfo = new ExtendedPageTreeSelectionInformation(nodeTag.NodeType, nodeTag.ID, currentNode);
            }
        }

        #region Extension methods

        private void populateRoot()
        {
            // Drag and drop is switched on at every rebuild, whatever state FillFromOther left it
            // in.
            AllowDragAndDrop = true;

            var project = MainHost.Instance.Project;

            var projectFolders = MainHost.Instance.Project.PageManager.GetAllVisualPageInfoProjectFolders();
            // Exactly one project folder gives Simplified, where that folder's pages sit at the
            // top level. Zero or several give SimplifiedMultipleProjectFolders, where each folder
            // is a root node; with zero folders the tree stays empty.
            RootMode = projectFolders.Count == 1 ? TreeRootMode.Simplified : TreeRootMode.SimplifiedMultipleProjectFolders;

            switch (RootMode)
            {
                case TreeRootMode.Simplified:
                    {
                        if (_myWebsiteHeaderBoxPanel != null)
                        {
                            _myWebsiteHeaderBoxPanel.Text = project.SettingsGeneral.Title;
                        }

                        if (projectFolders.Count > 0)
                        {
                            // add page nodes
                            var visualProjectFolder = projectFolders[0];

                            var childPages = MainHost.Instance.Project.PageManager.GetVisualPageInfosByParentID(visualProjectFolder.ID);
                            foreach (var childPage in childPages)
                            {
                                // Every root node here is tagged as a Page, whatever the child's
                                // own page type. A child that is null gets ID 0.
                                var actChildNode = this.CreateNewNode(null, WebPageNameTreeHelper.MakePageName(childPage), TreeImageResourceHelper.GetImageIndex(childPage), new NodeTagWrapper { NodeType = TreeSelectionMode.Page, ID = childPage?.ID ?? 0 });
                                ((NodeTagWrapper)actChildNode.Tag).ConnectedNode = actChildNode;

                                VisualPageInfo actPage = childPage as VisualPageInfo;

                                if (actPage != null && actPage.HasChildPages)
                                {
                                    // The dummy child gives the node an expander. The real
                                    // children are loaded by OnRefreshDynamicChildren when it
                                    // first expands.
                                    ExtendedTreeListControl.AddDynamicChildDummyNode(actChildNode);
                                }
                            }
                        }

                        break;
                    }

                case TreeRootMode.SimplifiedMultipleProjectFolders:
                    {
                        if (_myWebsiteHeaderBoxPanel != null)
                        {
                            _myWebsiteHeaderBoxPanel.Text = project.SettingsGeneral.Title;
                        }

                        // add project folders
                        foreach (var projectFolder in projectFolders)
                        {
                            // Folder nodes use the image keyed root in the shared image list;
                            // pages get their icon from the page data.
                            var actNode = this.CreateNewNode(null, projectFolder.Name, TreeImageResourceHelper.IndexOfKey(TreeImageResourceHelper.MainImageList, "root"), new NodeTagWrapper { NodeType = TreeSelectionMode.ProjectFolder, ID = projectFolder.ID });
                            ((NodeTagWrapper)actNode.Tag).ConnectedNode = actNode;

                            // Only folders with child pages get the dummy child, so empty folders
                            // show no expander.
                            if (projectFolder.HasChildPages)
                            {
                                ExtendedTreeListControl.AddDynamicChildDummyNode(actNode);
                            }
                        }

                        break;
                    }

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // expand root
            if (Nodes.Count > 0)
            {
                var firstNode = Nodes[0];
                var firstNodeType = ((NodeTagWrapper) firstNode.Tag).NodeType;

                // The first root is expanded before its child count is read, so the count reflects
                // the children present after that expansion.
                firstNode.Expanded = true;

                TreeListNode selectNode;
                // For a project folder with children, its first child is expanded and selected;
                // otherwise the first root itself is selected. This runs while Fill still ignores
                // selection changes.
                if (firstNodeType == TreeSelectionMode.ProjectFolder && firstNode.Nodes.Count > 0)
                {
                    var secondNode = firstNode.Nodes[0];
                    secondNode.Expanded = true;

                    selectNode = secondNode;
                }
                else
                {
                    selectNode = firstNode;
                }

                this.SelectedNode = selectNode;
            }

            {
                var currentViewOptions = OptionsView;

                // Both known modes show the root lines; any other RootMode throws.
                switch (RootMode)
                {
                    case TreeRootMode.Simplified:
                        currentViewOptions.ShowRoot = true;
                        break;
                    case TreeRootMode.SimplifiedMultipleProjectFolders:
                        currentViewOptions.ShowRoot = true;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #region Protection against double-click handling

        private void protectDoubleClickOnNode(BeforeExpandEventArgs a)
        {
        }

        private void protectDoubleClickOnNode(BeforeCollapseEventArgs a)
        {
        }

        #endregion

        internal int GetPageIDForNode(TreeListNode node)
        {
            // Returns 0 for a null node or a node without a tag.
            return ((NodeTagWrapper)node?.Tag)?.ID ?? 0;
        }

        protected override void OnRefreshDynamicChildren(RefreshExtendedTreeDynamicChildrenEventArgs args)
        {
            // The base class runs first, then the children of the expanding node are read from
            // PageManager using the node's tag ID.
            base.OnRefreshDynamicChildren(args);

            var childPages = MainHost.Instance.Project.PageManager.GetVisualPageInfosByParentID(((NodeTagWrapper)args.Node?.Tag)?.ID ?? 0);
            foreach (IWebPage childPage in childPages)
            {
                if (OmittableNodeInsertChecker != null)
                {
                    // Children rejected by OmittableNodeInsertChecker are not inserted, so the
                    // same filter applies at every depth as nodes load.
                    if (OmittableNodeInsertChecker(childPage?.ID ?? 0))
                    {
                        continue;
                    }
                }

                // Unlike populateRoot, InsertChildPage chooses the tag type from each child's page
                // type.
                TreeListNode actChildNode = this.InsertChildPage(args.Node, childPage);

                VisualPageInfo actPage = childPage as VisualPageInfo;

                if (actPage != null && actPage.HasChildPages)
                {
                    // Each child that has children of its own gets a dummy node, so loading
                    // continues lazily one level per expansion.
                    ExtendedTreeListControl.AddDynamicChildDummyNode(actChildNode);
                }
            }
        }

        /// <summary>
        /// Depth-first, pre-order search over node, its descendants and its following siblings. For
        /// example, A with children A1 and A2, followed by sibling B, is checked in the order A,
        /// A1, A2, B. Only nodes already in the tree are visited. A node whose tag is not a
        /// NodeTagWrapper ends the search at that level.
        /// </summary>
        private bool selectPageByIDHelper(PageSelectInformation information, TreeListNode node)
        {
            while (true)
            {
                if (!(node?.Tag is NodeTagWrapper pagePlaceholder))
                {
                    break;
                }

                int inodeid = pagePlaceholder.ID;

                if (information.PageID == inodeid)
                {
                    // The tree is focused before the node is selected.
                    this.Focus();
                    this.SelectedNode = node;
                    return true;
                }

                if (node.Nodes.Count > 0)
                {
                    // someone is here - dive in first
                    if (selectPageByIDHelper(information, node.Nodes[0]))
                    {
                        return true;
                    }
                }

                node = node.NextNode;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Moves a node one step up or down among its siblings and renumbers their order positions
        /// from 0 in the new tree order. Only pages whose position changed are stored. A node
        /// without siblings leaves everything unchanged. The work runs inside the scope returned by
        /// the access check for editing the moved page.
        /// </summary>
        public void DoMovePage(TreeListNode treeNode, MoveDirection direction)
        {
            if (treeNode == null)
            {
                throw new ArgumentNullException(nameof(treeNode), @"The tree node to move is NULL but must be non-NULL.");
            }

            // Root nodes take their siblings from the tree; other nodes take them from their
            // parent.
            TreeListNodes nodes = treeNode.ParentNode == null ? treeNode.TreeList.Nodes : treeNode.ParentNode.Nodes;
            if (nodes.Count > 1)
            {
                int id = ((NodeTagWrapper)treeNode.Tag).ID;

                WebPage page = MainHost.Instance.Project.PageManager.GetPageByID(id);
                using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, page))
                {
                    switch (direction)
                    {
                        case MoveDirection.Up:
                            this.MoveItemUpByOne(treeNode);
                            break;

                        case MoveDirection.Down:
                            this.MoveItemDownByOne(treeNode);
                            break;

                        default:
                            throw new ArgumentOutOfRangeException(nameof(direction));
                    }

                    List<WebPage> pagesChanged = new List<WebPage>();

                    int index = 0;
                    // Positions follow the tree order after the move. For example, siblings A at
                    // 0, B at 1 and C at 2, with C moved up, become A, C, B. C gets 1 and B gets
                    // 2, and only those two are stored.
                    foreach (TreeListNode actNode in nodes)
                    {
                        WebPage actPage = MainHost.Instance.Project.PageManager.GetPageByID(((NodeTagWrapper)actNode.Tag).ID);

                        if (actPage != null && actPage.OrderPosition != index)
                        {
                            actPage.OrderPosition = index;
                            pagesChanged.Add(actPage);
                        }

                        ++index;
                    }

                    index = 0;
                    foreach (var actPageChanged in pagesChanged)
                    {
                        // Only the last changed page gets a callback. After its queued store, it
                        // triggers the BuildWebsiteCurrentPage command for the moved page on the
                        // UI thread, and only if that command is enabled.
                        if (index == pagesChanged.Count - 1)
                        {
                            actPageChanged.StoreOrderPosition(new OrderPositionStoreInformation { PostExecuteCallback = new ThreadQueuePostExecuteCallback(_ =>
                            {
                                FormHelper.InvokeOnUiThread(this, InvokeMode.InvokeAsynchronously, () => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                                                                    AppCommandTypes.BuildWebsiteCurrentPage, 
                                                                    new UICommandArgs().SetValue("page", page)));
                            }), AsynchronousMode = AsynchronousMode.ThreadQueue, StoreInformation = StoreInformation.All});
                        }
                        else
                        {
                            // The other stores are queued on the thread queue without a callback.
                            actPageChanged.StoreOrderPosition(new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.ThreadQueue, StoreInformation = StoreInformation.All });
                        }

                        ++index;
                    }

                    ((ExtendedTreeListControl)treeNode.TreeList).SelectedNode = treeNode;
                }
            }
        }

        /// <summary>
        /// Stores the current page selection.
        /// </summary>
        public void StoreCurrentPageSelection()
        {
            // Saves the selected node's path as a string array in the project's dynamic user
            // settings. The key is built from the control's Name, so instances with different
            // names keep separate entries. Nothing is stored while changes are ignored or when the
            // path is null.
            if (!IgnoreSelectionChanges)
            {
                string[] pathStrings = CurrentSelectedNodePath;
                if (pathStrings != null)
                {
                    PersistanceHelper.SerializeValue(MainHost.Instance.Project.SettingsDynamicUser, Name + ".PageTreeUserControl.SelectedNodePath", pathStrings);
                }
            }
        }

        private void CorePageTreeControlNew_BeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            // Calls the expand guard overload, which has an empty body.
            this.protectDoubleClickOnNode(e);
        }

        private void CorePageTreeControlNew_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            this.protectDoubleClickOnNode(e);

            if (e.CanCollapse)
            {
                // Only reached when the base would already allow the collapse. Project folder
                // nodes may collapse in both known root modes, other nodes keep the incoming
                // value, and an unknown RootMode throws.
                TreeSelectionMode nodeType = ((NodeTagWrapper)e.Node.Tag).NodeType;

                e.CanCollapse = nodeType == TreeSelectionMode.ProjectFolder
                                    ? RootMode switch
                                    {
                                        TreeRootMode.Simplified => true,
                                        TreeRootMode.SimplifiedMultipleProjectFolders => true,
                                        _ => throw new ArgumentOutOfRangeException($"RootMode: „{RootMode}“.")
                                    }
                                    : e.CanCollapse;
            }
        }

        /// <summary>
        /// Exactly one of the two after-select hooks does the handling, chosen by
        /// UseDelayedAfterSelect. The base event is raised in both cases.
        /// </summary>
        protected override void OnAfterSelectDelayed(EventArgs args)
        {
            if (UseDelayedAfterSelect)
            {
                handleAfterSelect();
            }

            base.OnAfterSelectDelayed(args);
        }

        private void handleAfterSelect()
        {
            // The cache is rebuilt before the path is stored, so SelectionInfo already matches the
            // new node when later code reads it.
            CalculateSelectionInfo();

            if (!IsSimpleMode)
            {
                StoreCurrentPageSelection();
            }
        }

        protected override void OnAfterSelect(EventArgs args)
        {
            if (!UseDelayedAfterSelect)
            {
                handleAfterSelect();
            }

            base.OnAfterSelect(args);
        }

        private void CorePageTreeControlNew_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu opens only on a plain right click while the tree is in its regular state,
            // not during editing or dragging.
            TreeList tree = (TreeList)sender;

            // Show menu only if the right mouse button is clicked.
            if (e.Button == MouseButtons.Right && ModifierKeys == Keys.None && tree != null && tree.State == TreeListState.Regular)
            {
                // Get the mouse position.
                Point point = tree.PointToClient(Cursor.Position);

                // Determine whether the mouse position is over the node.
                TreeListHitInfo hi = tree.CalcHitInfo(point);
                switch (hi.HitInfoType)
                {
                    case HitInfoType.Row:
                    case HitInfoType.StateImage:
                    case HitInfoType.SelectImage:
                    case HitInfoType.Cell:
                    case HitInfoType.RowPreview:
                        // Clicking a row, its images, a cell or the preview first selects that
                        // node, so the menu applies to the clicked node. A click elsewhere keeps
                        // the current selection and still shows the menu.
                        if (hi.Node != null)
                        {
                            this.SelectedNode = hi.Node;
                        }

                        break;
                }

                PopupMenu popupMenu = this.getContextPopupMenuToShow();
                if (popupMenu != null)
                {
                    // Nothing is shown when no subscriber supplied a menu.
                    popupMenu.ShowPopup(Cursor.Position);
                }
            }
        }

        #region Context popup menu

        /// <summary>
        /// Handlers of ContextPopupMenuShowNeedMenu set PopupMenu to the menu that should appear.
        /// </summary>
        public class ContextPopupMenuShowEventArgs : EventArgs
        {
            public PopupMenu PopupMenu { get; set; }
        }

        public event EventHandler<ContextPopupMenuShowEventArgs> ContextPopupMenuShowNeedMenu; 

        private PopupMenu getContextPopupMenuToShow()
        {
            // Invoking the multicast delegate runs every subscriber with the same args object, so
            // the last handler that sets PopupMenu wins. The result is null when nobody
            // subscribed.
            return this.ContextPopupMenuShowNeedMenu?.Apply(i =>
                                                                {
                                                                    var args = new ContextPopupMenuShowEventArgs();
                                                                    i(this, args);
                                                                    return args;
                                                                })?.PopupMenu;
        }

        #endregion

        #region Keyboard handling (move go to parent and go to child)

        private void CorePageTreeControlNew_KeyDown(object sender, KeyEventArgs e)
        {
            var focusedNode = this.FocusedNode;

            if (focusedNode != null)
            {
                // KeyData includes modifier keys, so only plain Left and Right presses match.
                switch (e.KeyData)
                {
                    case Keys.Left:
                        // Left collapses an expanded node and marks the key handled. On a
                        // collapsed node it moves focus to the parent without marking the key
                        // handled.
                        if (focusedNode.Expanded)
                        {
                            focusedNode.Expanded = false;
                            e.Handled = true;
                        }
                        else
                        {
                            var parentNode = focusedNode.ParentNode;
                            if (parentNode != null)
                            {
                                this.FocusedNode = parentNode;
                            }
                        }
                        break;
                    case Keys.Right:
                        // Right expands a collapsed node and marks the key handled. On an expanded
                        // node with children it moves focus to the first child.
                        if (focusedNode.Expanded)
                        {
                            if (focusedNode.HasChildren)
                            {
                                this.FocusedNode = focusedNode.Nodes[0];
                            }
                        }
                        else
                        {
                            focusedNode.Expanded = true;
                            e.Handled = true;
                        }

                        break;
                }
            }
        }
        #endregion

        protected override IExtendedTreeHierarchy GetParentHierarchyItem(TreeListNode newParentNode)
        {
            // A drop at root level in Simplified mode gets the first active visible project folder
            // as its parent hierarchy item, because root nodes there are that folder's pages. In
            // the other mode it gets no parent.
            if (newParentNode == null)
            {
                if (RootMode == TreeRootMode.Simplified)
                {
                    return new ExtendedTreeHierarchyWrapper(MainHost.Instance.Project.PageManager.GetFirstProjectFolder(PageActiveMode.Active, PageVisibleMode.Visible));
                }

                return null;
            }
            else
            {
                return base.GetParentHierarchyItem(newParentNode);
            }
        }

        /// <summary>
        /// Wraps a page hierarchy item so it can be handed to the tree as an
        /// IExtendedTreeHierarchy. Every member forwards to the wrapped item and returns 0, an
        /// empty string or null when none is wrapped.
        /// </summary>
        private sealed class ExtendedTreeHierarchyWrapper : IExtendedTreeHierarchy, IHierarchy
        {
            private IHierarchy _hierarchy;

            public ExtendedTreeHierarchyWrapper(IHierarchy hierarchy)
            {
                _hierarchy = hierarchy;
            }

            void IExtendedTreeHierarchy.SetAndStoreNewParent(IExtendedTreeHierarchy parent)
            {
                // The parent is cast to IHierarchy, so it must implement that interface; the
                // wrapper itself does.
                _hierarchy?.SetAndStoreNewParent((IHierarchy)parent);
            }

            int IHierarchy.HierarchyItemID => _hierarchy?.HierarchyItemID ?? 0;

            string IHierarchy.HierarchyItemTypeName => _hierarchy?.HierarchyItemTypeName ?? string.Empty;

            IHierarchy IHierarchy.ParentHierarchyItem => _hierarchy?.ParentHierarchyItem;

            IHierarchy[] IHierarchy.ChildHierarchyItems => _hierarchy?.ChildHierarchyItems;

            string IHierarchy.ParentHierarchyIDs => _hierarchy?.ParentHierarchyIDs ?? string.Empty;

            int IHierarchy.ParentHierarchyItemID => _hierarchy?.ParentHierarchyItemID ?? 0;

            void IHierarchy.RecalculateParentHierarchyIDs()
            {
                _hierarchy?.RecalculateParentHierarchyIDs();
            }

            void IHierarchy.SetAndStoreNewParent(IHierarchy parent)
            {
                _hierarchy?.SetAndStoreNewParent(parent);
            }
        }

        /// <summary>
        /// Carries the wanted page ID into TraverseNode and the matching node back out; FoundItem
        /// stays null when no node matched.
        /// </summary>
        private sealed class RecurseFindInfo
        {
            public int PageID { get; init; }

            public TreeListNode FoundItem { get; set; }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, before the base class cleans
            // up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Hooks the expand, collapse, key and mouse handlers inside the begin and end init pair.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // CorePageTreeControl
            // 
            this.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.CorePageTreeControlNew_BeforeExpand);
            this.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.CorePageTreeControlNew_BeforeCollapse);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CorePageTreeControlNew_KeyDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CorePageTreeControlNew_MouseUp);
            ((ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        #region Drag and drop

        private void dragAndDropCtor()
        {
            // In Advanced mode the drag reports whether the drop lands before, after or as a
            // child; getDropOperationType maps that position.
            this.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Advanced;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowDragAndDrop
        {
            // true maps to single-node dragging and false turns dragging off; the getter reports
            // any mode other than None as enabled.
            get => OptionsDragAndDrop.DragNodesMode != DragNodesMode.None;

            set => OptionsDragAndDrop.DragNodesMode = value ? DragNodesMode.Single : DragNodesMode.None;
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            DXDragEventArgs dxDragEventArgs = this.GetDXDragEventArgs(e);

            // The base runs first, and the effect is set afterwards from the page rules.
            base.OnDragEnter(e);

            // Only drags that carry a TreeListNode are accepted; any other data gives no effect.
            if ((e.Data?.GetDataPresent(typeof(TreeListNode)) ?? false))
            {
                Point treePoint = PointToClient(new Point(e.X, e.Y));
                TreeListHitInfo hi = CalcHitInfo(treePoint);

                LogAndTraceHelper.LogInfo($"[D&D] - OnDragEnter - Hit type = „{hi.HitInfoType}“ ({DateTime.Now.Ticks})");

                var targetNode = hi.Node;
                NodeTagWrapper targetWrapper = (NodeTagWrapper)targetNode?.Tag;

                MyTreeListNodeList myTreeListNodeList = SelectedNodes;

                // Each selected node is checked in turn. A target inside a dragged subtree, or a
                // target refusing any node, ends with no effect. When all pass, the effect is the
                // one returned for the last node.
                foreach (TreeListNode node in myTreeListNodeList)
                {
                    if (ExtendedTreeListControl.IsChildNodeOf(targetNode, node))
                    {
                        e.Effect = DragDropEffects.None;

                        LogAndTraceHelper.LogInfo($"[D&D] - OnDragEnter - Setting e.Effect to „{e.Effect}“ ({DateTime.Now.Ticks})");
                        return;
                    }

                    NodeTagWrapper nodeData = (NodeTagWrapper)node.Tag;

                    var dropOperationType = getDropOperationType(dxDragEventArgs.DragInsertPosition);

                    // With no node under the cursor there is no target wrapper and the effect is
                    // None.
                    e.Effect = targetWrapper?.CanDropOntoMe(nodeData, dropOperationType) ?? DragDropEffects.None;

                    LogAndTraceHelper.LogInfo($"[D&D] - OnDragEnter - Setting e.Effect to „{e.Effect}“ ({DateTime.Now.Ticks})");

                    if (e.Effect == DragDropEffects.None)
                    {
                        return;
                    }
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
                LogAndTraceHelper.LogInfo($"[D&D] - OnDragEnter - Setting e.Effect to „{e.Effect}“ ({DateTime.Now.Ticks})");
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            DXDragEventArgs dxDragEventArgs = this.GetDXDragEventArgs(e);

            // While dragging is turned off, the effect is cleared before the base handler runs.
            if (this.OptionsDragAndDrop.DragNodesMode == DragNodesMode.None)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            base.OnDragOver(e);

            var dropOperationType = getDropOperationType(dxDragEventArgs.DragInsertPosition);

            if (e.Data.GetDataPresent(typeof(TreeListNode)))
            {
                Point treePoint = PointToClient(new Point(e.X, e.Y));
                TreeListHitInfo hi = CalcHitInfo(treePoint);
                var targetNode = hi.Node;

                // Hovering over empty space gives no effect.
                if (targetNode == null)
                {
                    LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{dropOperationType}“, node = NULL ({DateTime.Now.Ticks})");
                    e.Effect = DragDropEffects.None;
                    return;
                }

                LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{dropOperationType}“, node = „{targetNode.GetDisplayText(0)}“ ({DateTime.Now.Ticks})");

                MyTreeListNodeList myTreeListNodeList = SelectedNodes;

                foreach (TreeListNode node in myTreeListNodeList)
                {
                    NodeTagWrapper destinationNodeData = (NodeTagWrapper)targetNode.Tag;
                    NodeTagWrapper sourceNodeData = (NodeTagWrapper)node.Tag;

                    if (ExtendedTreeListControl.IsChildNodeOf(targetNode, node))
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    else
                    {
                        // The target's tag decides, from the dragged node's tag and the insert
                        // position, whether the drop is allowed; a refusal ends the loop at once.
                        e.Effect = destinationNodeData.CanDropOntoMe(sourceNodeData, dropOperationType);

                        if (e.Effect == DragDropEffects.None)
                        {
                            return;
                        }
                    }
                }
            }
            else
            {
                LogAndTraceHelper.LogInfo($"[D&D] - OnDragOver - Drop operation type = „{dropOperationType}“, NO TREELISTNODE data ({DateTime.Now.Ticks})");
                e.Effect = DragDropEffects.None;
            }
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TreeListNode)))
            {
                DXDragEventArgs dxDragEventArgs = this.GetDXDragEventArgs(e);

                Point p = PointToClient(new Point(e.X, e.Y));
                TreeListHitInfo hi = CalcHitInfo(p);

                var targetNode = hi.Node;
                NodeTagWrapper destinationNodeData = (NodeTagWrapper)targetNode.Tag;

                MyTreeListNodeList myTreeListNodeList = SelectedNodes;

                NodeTagWrapper sourceNodeData = null;
                var dropOperationType = getDropOperationType(dxDragEventArgs.DragInsertPosition);

                if (myTreeListNodeList.Count > 0)
                {
                    // Only the first selected node is checked and passed on.
                    var firstTreeNodeToInsert = myTreeListNodeList[0]; //// hint: HandleDropOntoMe already handles the other nodes

                    NodeTagWrapper wantToInsertData =
                        (NodeTagWrapper)firstTreeNodeToInsert.Tag;

                    if (!ExtendedTreeListControl.IsChildNodeOf(targetNode, firstTreeNodeToInsert))
                    {
                        // sourceNodeData is set only when the target is outside the dragged
                        // subtree and accepts the node. Otherwise it stays null and is passed as
                        // null to HandleDropOntoMe.
                        if (destinationNodeData.CanDropOntoMe(wantToInsertData, dropOperationType) != DragDropEffects.None)
                        {
                            sourceNodeData = wantToInsertData;
                        }
                    }
                }

                using (new WaitCursor())
                {
                    // Sorting and repainting are deferred while the drop changes the tree, and are
                    // resumed in reverse order in the finally block.
                    BeginSort();

                    BeginUpdate();
                    try
                    {
                        destinationNodeData.HandleDropOntoMe(sourceNodeData, dropOperationType);

                        if (sourceNodeData != null)
                        {
                            WebPage webPage = MainHost.Instance.Project.PageManager.GetPageByID(sourceNodeData.ID);
                            // The moved node's icon is refreshed from the page after the drop
                            // through its ConnectedNode back-reference, since the new parent can
                            // change the image.
                            sourceNodeData.ConnectedNode.ImageIndex = sourceNodeData.ConnectedNode.SelectImageIndex =
                                                                      TreeImageResourceHelper.GetImageIndex(webPage);
                        }
                    }
                    finally
                    {
                        EndUpdate();
                        EndSort();
                    }
                }
            }

            // The effect is cleared after every drop, including drops that carried no tree node.
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Maps the DevExpress insert position to the tree's drop type. None counts as Before, and
        /// any unknown value throws. Each call is traced.
        /// </summary>
        private static ExtendedTreeDropOperationType getDropOperationType(DragInsertPosition direction)
        {
            Trace.TraceInformation($"[DRAGINSERTPOSITION] {direction}.");

            ExtendedTreeDropOperationType dragDirection;

            switch (direction)
            {
                case DragInsertPosition.None:
                case DragInsertPosition.Before:
                    dragDirection = ExtendedTreeDropOperationType.Before;
                    break;
                case DragInsertPosition.After:
                    dragDirection = ExtendedTreeDropOperationType.After;
                    break;
                case DragInsertPosition.AsChild:
                    dragDirection = ExtendedTreeDropOperationType.AsChild;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return dragDirection;
        }

        #endregion
    }
}
