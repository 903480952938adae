/*
 * Shows the project's file asset categories as a tree and lets the user create, rename and delete
 * categories or paste files into the selected one. The tree is built lazily: the
 * SelectedAssetCategory and SelectedAssetCategoryID accessors call checkInitialize, which builds
 * the tree from the asset manager whenever it is empty. Selection or focus changes raise
 * SelectedAssetCategoryChanged and call PerformUpdateUI, whose DoUpdateUI enables or disables the
 * New, Rename and Delete buttons. The GetCan* methods and the context menu read those same button
 * states. Pasting imports files into the selected category, then raises NeedReloadFilesList and
 * NeedSelectFileInList so a separate file list can refresh and select the result.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Files.Other;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeGui.MiscTools;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.Files.Main
{
    public partial class FileAssetCategoriesControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        #region Fields
        /// <summary>
        /// True while initialize runs. initialize reads SelectedAssetCategory, whose getter calls
        /// checkInitialize, and the tree is still empty at that point. Without this flag that inner
        /// call would run initialize again.
        /// </summary>
        private bool _isInsideInitialize;
        /// <summary>
        /// Created only outside design mode, so members that use it must allow for null.
        /// </summary>
        private MainPageTreeEnabler _treeEnabler;
        #endregion

        #region Constructor
        public FileAssetCategoriesControl()
        {
            // Must run first, because the code below hooks into popupMenu and categoriesTreeView,
            // which are created here.
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // ReSharper disable once ObjectCreationAsStatement
                new PopupMenuCloseHelper(popupMenu);

                setEnableMainPageTree();
            }
        }

        /// <summary>
        /// Subscribes to the enabler's events before attaching it to the tree, so no request sent
        /// during attachment goes unhandled.
        /// </summary>
        private void setEnableMainPageTree()
        {
            _treeEnabler = new MainPageTreeEnabler();
            _treeEnabler.NeedShowContextMenu += pageTreeEnabler_NeedShowContextMenu;
            _treeEnabler.WantShowHoverIcon += pageTreeEnabler_WantShowHoverIcon;

            _treeEnabler.Attach(categoriesTreeView, true);

            categoriesTreeView.AllowGetDataRecordByNode = true;
        }

        /// <summary>
        /// The enabler supplies a screen position, and the popup opens there. popupMenu_BeforePopup
        /// still decides whether it actually appears.
        /// </summary>
        private void pageTreeEnabler_NeedShowContextMenu(object? sender,
            MainPageTreeEnablerNeedShowContextMenuEventArgs? e)
        {
            if (popupMenu != null && e != null)
            {
                popupMenu.ShowPopup(e.ContextMenuScreenLocation);
            }
        }

        /// <summary>
        /// Accepts every hover-icon request from the enabler.
        /// </summary>
        private void pageTreeEnabler_WantShowHoverIcon(object? sender,
            MainPageTreeEnablerWantShowHoverIconEventArgs e)
        {
            e.Show = true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gates both the context menu (popupMenu_BeforePopup cancels it when false) and rename on
        /// double-click. The initializer writes the backing field directly, so the enabler is only
        /// updated by later assignments.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanShowContextMenu
        {
            get;
            set
            {
                field = value;

                if (_treeEnabler != null)
                {
                    _treeEnabler.AllowHoverMenu = value;
                }
            }
        } = true;

        /// <summary>
        /// Getter: returns the Tag of the selected node, or null in design mode or when nothing is
        /// selected. Setter: a null value, or a category not found in the tree, selects the first
        /// top-level node, or nothing if the tree is empty. Matching is by ID, not by reference, so
        /// a freshly loaded instance of the same category still finds its node.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebAssetCategory? SelectedAssetCategory
        {
            // ReSharper disable once UnusedMember.Global
            get
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return null;
                }

                checkInitialize();

                return (WebAssetCategory?)categoriesTreeView.SelectedNode?.Tag;
            }
            private set
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    checkInitialize();


                    if (value == null)
                    {
                        categoriesTreeView.SelectedNode = (categoriesTreeView.Nodes.Count <= 0 ? null : categoriesTreeView.Nodes[0]);

                        return;
                    }


                    var found = false;

                    // Walks every node and casts each Tag to WebAssetCategory. This relies on
                    // every node in this control being created with a category as its Tag.
                    categoriesTreeView.Traverse(traverseInfo =>
                    {
                        var assetItems = (WebAssetCategory)traverseInfo.Node.Tag;

                        if (assetItems.ID == value.ID)
                        {
                            categoriesTreeView.SelectedNode = traverseInfo.Node;

                            found = true;
                            // Stops the walk at the first node with a matching ID.
                            traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.BreakContinueSilently;

                            return;
                        }


                        traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Continue;
                    });


                    if (!found)
                    {
                        categoriesTreeView.SelectedNode = (categoriesTreeView.Nodes.Count <= 0 ? null : categoriesTreeView.Nodes[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Getter returns 0 when no category is selected. Setter maps 0 or a negative value to
        /// null, which selects the first top-level node. Any other value is looked up through the
        /// asset manager and then matched by ID. Example: setting 12 selects the node whose
        /// category has ID 12, or the first root node if none has it.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedAssetCategoryID
        {
            // ReSharper disable once UnusedMember.Global
            get
            {
                checkInitialize();


                var webAssetCategory = SelectedAssetCategory;

                return !EmptyHelper.IsNullOrEmpty(webAssetCategory) ? webAssetCategory.ID : 0;
            }
            set
            {
                checkInitialize();


                SelectedAssetCategory = (value <= 0 ? null : MainHost.Instance.Project.AssetManager.GetAssetCategoryByID(value));
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Calls PerformUpdateUI before reading the Enabled flag, so the answer reflects the
        /// current selection rather than the last refresh.
        /// </summary>
        [Browsable(false)]
        // ReSharper disable once UnusedMember.Global
        public bool GetCanRename()
        {
            PerformUpdateUI();


            return buttonRename.Enabled;
        }

        [Browsable(false)]
        // ReSharper disable once UnusedMember.Global
        public bool GetCanNew()
        {
            PerformUpdateUI();


            return buttonNew.Enabled;
        }

        [Browsable(false)]
        // ReSharper disable once UnusedMember.Global
        public bool GetCanDelete()
        {
            PerformUpdateUI();


            return buttonDelete.Enabled;
        }

        /// <summary>
        /// Covers the same two sources that PerformPasteFromClipboard handles: a file drop list on
        /// the Windows clipboard, or a file asset on the application's own clipboard.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        // ReSharper disable once UnusedMember.Global
        public bool CanPasteFromClipboard =>
            System.Windows.Forms.Clipboard.ContainsFileDropList() || ProducerClipboard.IsFileAssetOnClipboard;

        private string[] getForbiddenNames(string? ignore)
        {
            // Names must be unique only among siblings, so for a new folder the list holds the
            // names of the children of the selected node, the node under which it is created, and
            // for a rename the names of the selected node's siblings. With no selection, the
            // top-level nodes are used.
            TreeListNodes treeListNodes = (categoriesTreeView.SelectedNode == null
                ? categoriesTreeView.Nodes
                : ignore == null
                    ? categoriesTreeView.SelectedNode.Nodes
                    : (categoriesTreeView.SelectedNode.ParentNode?.Nodes ?? categoriesTreeView.Nodes));


            // When renaming, the current name is removed from the list so the user can keep it.
            // The comparison uses the first column's text with an ordinal, case-sensitive match.
            // Example: siblings "Bilder" and "Docs", renaming "Docs", gives ["Bilder"].
            return treeListNodes.Where(item => (string.IsNullOrEmpty(ignore) || item[0].ToString() != ignore))
                .Select(item => item[0].ToString()).ToArray();
        }

        /// <summary>
        /// With no selection, all three buttons are disabled. A top-level node, or any node with
        /// children, cannot be renamed or deleted. New is enabled for any selected node, because
        /// the new category goes under it. Example: a leaf below a root enables all three buttons;
        /// a root with children enables only New.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                var focusedNode = categoriesTreeView.SelectedNode;


                if (focusedNode == null)
                {
                    buttonRename.Enabled = false;
                    buttonDelete.Enabled = false;
                    buttonNew.Enabled = false;
                }
                else
                {
                    var isRoot = focusedNode.ParentNode == null;
                    var hasChilds = focusedNode.Nodes.Count > 0;


                    buttonRename.Enabled = !isRoot && !hasChilds;
                    buttonDelete.Enabled = !isRoot && !hasChilds;
                    buttonNew.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Routes the call through the button so the same click handler runs as for the menu item.
        /// </summary>
        public void PerformRename()
        {
            buttonRename.PerformClick();
        }

        public void PerformNew()
        {
            buttonNew.PerformClick();
        }

        public void PerformDelete()
        {
            buttonDelete.PerformClick();
        }

        /// <summary>
        /// A file drop list takes precedence over the application clipboard. Each branch raises
        /// NeedReloadFilesList and then asks for the resulting asset to be selected.
        /// </summary>
        public void PerformPasteFromClipboard()
        {
            var webProject = MainHost.Instance.Project;


            if (System.Windows.Forms.Clipboard.ContainsFileDropList())
            {
                var fileDropList = System.Windows.Forms.Clipboard.GetFileDropList();

                if (fileDropList.Count > 0)
                {
                    using (new WaitCursor(this))
                    {
                        WebFileAsset? lastAsset = null;

                        // Each path is imported into the category selected at the time of the
                        // call. Only the last asset imported is remembered for selection
                        // afterwards, and the list is reloaded once, after the loop.
                        foreach (var s in fileDropList)
                        {
                            // ReSharper disable once AssignNullToNotNullAttribute
                            lastAsset = AssetManagementFilesUIHelper.ImportOneFile(new FileInfo(s), SelectedAssetCategory);
                        }


                        notifyNeedReloadFilesList();

                        if (lastAsset != null)
                        {
                            notifySelectFileInList(lastAsset.ID);
                        }
                    }
                }
            }
            else if (ProducerClipboard.IsFileAssetOnClipboard)
            {
                using (new WaitCursor(this))
                {
                    // This clipboard entry points to a recycler folder. The item is read from that
                    // folder and imported into the selected category before it is deleted, so the
                    // import runs while its data still exists.
                    var clipboardFile = ProducerClipboard.GetFileAssetsFromClipboard();

                    var deserializeController = new RecyclerItemDeserializationController(webProject);


                    var deletedItemFileAsset = (new RecyclerController(webProject)).GetDeletedItem(new DirectoryInfo(clipboardFile.RecyclerFolderPath));

                    var newFileAsset = deserializeController.ImportFileAsset(deletedItemFileAsset, SelectedAssetCategory);


                    // The Windows clipboard is cleared and the recycler entry is removed after the
                    // import, so the pasted asset exists only in its new category.
                    System.Windows.Forms.Clipboard.Clear();


                    // Delete recycler assets
                    new RecyclerController(webProject).DeleteDeletedItem(deletedItemFileAsset);


                    notifyNeedReloadFilesList();
                    notifySelectFileInList(newFileAsset.ID);
                }
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Carries the ID of a file asset that a listening file list should select.
        /// </summary>
        public event EventHandler<NeedSelectFileInListEventArgs>? NeedSelectFileInList;

        private void notifySelectFileInList(int fileAssetID)
        {
            NeedSelectFileInList?.Invoke(this, new NeedSelectFileInListEventArgs(fileAssetID));
        }

        /// <summary>
        /// Rebuilds the tree from scratch through doFillTree, then expands every top-level node.
        /// initialize builds the same structure but expands each whole subtree instead.
        /// </summary>
        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();


            categoriesTreeView.Nodes.Clear();


            var assetCategories = MainHost.Instance.Project.AssetManager.GetRootAssetCategories(AssetType.File);

            foreach (var assetCategory in assetCategories)
            {
                doFillTree(assetCategory, null);
            }

            // Alle ROOT-Knoten aufklappen
            foreach (TreeListNode node in categoriesTreeView.Nodes)
            {
                node.Expanded = true;
            }
        }

        /// <summary>
        /// Depth-first: each category's node is created before its children, so a child always has
        /// a parent node to attach to.
        /// </summary>
        private void doFillTree(WebAssetCategory category, TreeListNode? parentNode)
        {
            var node = addCategoryToTree(category, parentNode);


            var childCategories = category.ChildCategories;

            foreach (var childCategory in childCategories)
            {
                doFillTree(childCategory, node);
            }
        }

        /// <summary>
        /// Root categories are shown with a fixed resource caption instead of their own name. A
        /// child added directly under a root node expands that root, which also makes a new
        /// category created under a root visible.
        /// </summary>
        private TreeListNode addCategoryToTree(WebAssetCategory category, TreeListNode? parentNode)
        {
            // ReSharper disable once UseObjectOrCollectionInitializer
            if (parentNode == null)
            {
                // ReSharper disable once SuspiciousTypeConversion.Global
                var node1 = categoriesTreeView.CreateNewNode(null, Resources.Str_UIAssets_RootNodeText, categoryImageIndex, category);

                node1.Expanded = true;


                return node1;
            }

            var node = categoriesTreeView.CreateNewNode(parentNode, category.UINameIntelligent, categoryImageIndex, category);

            if (parentNode.ParentNode == null)
            {
                parentNode.Expanded = true;
            }



            return node;
        }

        /// <summary>
        /// Updates the existing node in place, rewriting column 0, the image and the Tag, so the
        /// node keeps its position and its children.
        /// </summary>
        private void updateCategoryInTree(WebAssetCategory category, TreeListNode node)
        {
            node.SetValue(0, category.UINameIntelligent);
            node.ImageIndex = categoryImageIndex;
            node.Tag = category;
        }

        public event EventHandler? SelectedAssetCategoryChanged;

        public event EventHandler? NeedReloadFilesList;

        private void notifyNeedReloadFilesList()
        {
            NeedReloadFilesList?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Both this handler and the focused-node handler raise SelectedAssetCategoryChanged and
        /// refresh the button states.
        /// </summary>
        private void categoriesTreeView_AfterSelect(object sender, EventArgs eventArgs)
        {
            SelectedAssetCategoryChanged?.Invoke(this, EventArgs.Empty);
            PerformUpdateUI();
        }

        /// <summary>
        /// Counts only the direct children of the first top-level node. Returns 0 when the tree is
        /// empty.
        /// </summary>
        public int CountRootChilds()
        {
            var treeListNodes = categoriesTreeView.Nodes;
            return treeListNodes.Count <= 0 ? 0 : treeListNodes[0].Nodes.Count;
        }

        /// <summary>
        /// Clears the tree first so that initialize builds it again from the asset manager.
        /// </summary>
        public void Refill()
        {
            categoriesTreeView.Nodes.Clear();


            initialize();
        }

        /// <summary>
        /// An empty tree is treated as not yet loaded. If the project has no root file categories,
        /// the tree stays empty and every call runs initialize again.
        /// </summary>
        private void checkInitialize()
        {
            if (categoriesTreeView.Nodes.Count <= 0)
            {
                initialize();
            }
        }

        /// <summary>
        /// Does nothing in design mode or when called again while already running. It remembers the
        /// selection, builds one root node per root category with all descendants, expands
        /// everything, and then restores the selection by ID. The finally block resets the flag
        /// even if building throws, so later calls are not blocked.
        /// </summary>
        private void initialize()
        {
            var isDesignMode = DesignModeHelper.IsDesignMode;
            // ReSharper disable once ConditionIsAlwaysTrueOrFalseAccordingToNullableAPIContract
            var alreadyInsideTheMethod = _isInsideInitialize;


            if (isDesignMode || alreadyInsideTheMethod)
            {
                return;
            }

            _isInsideInitialize = true;

            try
            {
                // This read goes through checkInitialize while the tree is still empty. The guard
                // flag makes the nested initialize call return at once.
                var selectedCategory = SelectedAssetCategory;


                var assetManager = MainHost.Instance.Project.AssetManager;

                foreach (var category in assetManager.GetRootAssetCategories(AssetType.File))
                {
                    #region "Tab: Files"
                    var node = categoriesTreeView.CreateNewNode(null, Resources.Str_UIAssets_RootNodeText, categoryImageIndex, category);


                    doAddRelativeFolders(category, node);

                    node.ExpandAll();
                    #endregion
                }

                SelectedAssetCategory = selectedCategory;
            }
            finally
            {
                _isInsideInitialize = false;
            }
        }
        #endregion

        #region "Hilfsmethoden"
        /// <summary>
        /// Looked up by the key "category" in treeImageList each time it is read.
        /// </summary>
        private int categoryImageIndex => TreeImageResourceHelper.IndexOfKey(treeImageList, "category");

        /// <summary>
        /// Recurses depth-first, creating each child's node before descending into that child's own
        /// children.
        /// </summary>
        private void doAddRelativeFolders(WebAssetCategory parentCategory, TreeListNode parentNode)
        {
            var childAssets = parentCategory.ChildCategories;

            foreach (var childAsset in childAssets)
            {
                var node = categoriesTreeView.CreateNewNode(parentNode, childAsset.UINameIntelligent, categoryImageIndex, childAsset);


                // rekursiv: Child Items holen
                doAddRelativeFolders(childAsset, node);
            }
        }
        #endregion


        #region Control Events
        /// <summary>
        /// The deletion is refused while the category's folder on disk holds files or subfolders,
        /// and the message names what must be removed first. Example: two files and no subfolders
        /// gives the "files" message. A folder that does not exist skips this check. The node's own
        /// children are checked next, and only then is the user asked to confirm, with No as the
        /// default button.
        /// </summary>
        private void buttonDelete_Click(object sender, ItemClickEventArgs e)
        {
            var node = categoriesTreeView.SelectedNode;
            var webAssetCategory = (WebAssetCategory)node.Tag;


            if (webAssetCategory.SourceFolderAbsolute.Exists)
            {
                if (webAssetCategory.SourceFolderAbsolute.SafeGetDirectories().Length != 0 || webAssetCategory.SourceFolderAbsolute.SafeGetFiles().Length != 0)
                {
                    var containsSubDir = webAssetCategory.SourceFolderAbsolute.SafeGetDirectories().Length != 0;
                    var containsFile = webAssetCategory.SourceFolderAbsolute.SafeGetFiles().Length != 0;

                    // Sicherheitsfrage: Entsprechende Fehlermeldung ausgeben.
                    throw (containsSubDir
                        ? (containsFile ? new MessageBoxException($"Bitte löschen Sie zuerst alle Dateien und enthaltenen Ordner in diesem Ordner.", MessageBoxButtons.OK, MessageBoxIcon.Warning) : new MessageBoxException($"Bitte löschen Sie zuerst alle enthaltenen Ordner in diesem Ordner.", MessageBoxButtons.OK, MessageBoxIcon.Warning))
                        : new MessageBoxException($"Bitte löschen Sie zuerst alle Dateien in diesem Ordner.", MessageBoxButtons.OK, MessageBoxIcon.Warning));
                }
            }


            if (node.Nodes.Count > 0)
            {
                throw new ZpMainException(Resources.NoNodeSelectedToDelete);
            }


            if (MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = Resources.Str_UIAssets_DoYouReallyWantToDeleteThisFolder,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2
            }
                .SetButtonText(DialogResult.Yes, Resources.SR_ButtonDeleteFolder)
                .SetButtonText(DialogResult.No, Resources.SR_Cancel)
            ) != DialogResult.Yes)
            {
                return;
            }


            // The category is deleted first and the node removed after it, so the tree only
            // changes once the deletion has returned without an exception.
            webAssetCategory.Delete();
            node.RemoveNode();


            PerformUpdateUI();
        }

        /// <summary>
        /// The new category is created before the dialog opens and is only stored if the user
        /// confirms with OK. Name uniqueness is checked against the children of the selected node.
        /// This assumes a node is selected, which DoUpdateUI requires before enabling New.
        /// </summary>
        private void buttonNew_Click(object sender, ItemClickEventArgs e)
        {
            var newCategory = new WebAssetCategory(MainHost.Instance.Project)
            {
                Type = AssetType.File
            };

            var forbiddenNames = getForbiddenNames(null);


            using (var form = new EditNameForm())
            {
                form.Initialize(true, newCategory, forbiddenNames, null);

                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    var parent = (WebAssetCategory)categoriesTreeView.SelectedNode.Tag;


                    newCategory.Parent = parent;
                    newCategory.Store();


                    // The new node is selected, which fires the selection handlers and moves focus
                    // to the new category.
                    categoriesTreeView.SelectedNode = addCategoryToTree(newCategory, categoriesTreeView.SelectedNode);


                    PerformUpdateUI();
                }
            }
        }

        /// <summary>
        /// Refreshes the button states first so Enabled reflects the node just clicked. The
        /// designer turns off expand on double-click, so a double-click only starts a rename, and
        /// only when the context menu is allowed and the node may be renamed.
        /// </summary>
        private void categoriesTreeView_DoubleClick(object sender, EventArgs e)
        {
            PerformUpdateUI();
            if (CanShowContextMenu && buttonRename.Enabled)
            {
                buttonRename.PerformClick();
            }
        }

        /// <summary>
        /// Top-level nodes cannot be collapsed, so the root always stays open.
        /// </summary>
        private void categoriesTreeView_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            if (e.Node.ParentNode == null)
            {
                e.CanCollapse = false;
            }
        }

        /// <summary>
        /// Reacts only to a plain right click while the tree is in its regular state. If the click
        /// lands on part of a row, that node is selected first. Otherwise the selection stays as it
        /// was. The popup is requested either way, and popupMenu_BeforePopup may still cancel it.
        /// </summary>
        private void CorePageTreeControlNew_MouseUp(object sender, MouseEventArgs e)
        {
            var myTreeList = (TreeList)sender;


            if (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None && myTreeList.State == TreeListState.Regular)
            {
                var hitPoint = myTreeList.PointToClient(MousePosition);
                var hitInfo = myTreeList.CalcHitInfo(hitPoint);


                switch (hitInfo.HitInfoType)
                {
                    case HitInfoType.Row:
                    case HitInfoType.SelectImage:
                    case HitInfoType.Cell:
                    case HitInfoType.RowPreview:
                    case HitInfoType.RowFooter:
                        if (hitInfo.Node != null)
                        {
                            categoriesTreeView.SelectedNode = hitInfo.Node;
                        }
                        break;
                }


                popupMenu.ShowPopup(MousePosition);
            }
        }

        /// <summary>
        /// The dialog edits a clone, so the live category is untouched unless the user confirms
        /// with OK. On OK, the changes are copied back, stored, and the existing node is updated in
        /// place. The current name is excluded from the forbidden names. A root node passes the
        /// fixed root caption to the dialog, other nodes pass null.
        /// </summary>
        private void buttonRename_Click(object sender, ItemClickEventArgs e)
        {
            var node = categoriesTreeView.SelectedNode;
            var oldedCategory = (WebAssetCategory)node.Tag;
            var newCategory = (WebAssetCategory)oldedCategory.Clone(StoreInformation.All);
            var forbiddenNames = getForbiddenNames(oldedCategory.UINameIntelligent);


            using (var form = new EditNameForm())
            {
                // ReSharper disable once ConditionIsAlwaysTrueOrFalseAccordingToNullableAPIContract
                var rootCategoryText = node.ParentNode == null ? Resources.Str_UIAssets_RootNodeText : null;

                form.Initialize(false, newCategory, forbiddenNames, rootCategoryText);

                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    oldedCategory.CopyFrom(newCategory);
                    oldedCategory.Store();


                    updateCategoryInTree(oldedCategory, node);


                    PerformUpdateUI();
                }
            }
        }

        /// <summary>
        /// Cancels the menu when CanShowContextMenu is false. Otherwise it refreshes the button
        /// states so the menu items match the current selection.
        /// </summary>
        private void popupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            if (CanShowContextMenu)
            {
                PerformUpdateUI();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Mirrors categoriesTreeView_AfterSelect, so a focus change reaches subscribers even when
        /// it arrives through this event.
        /// </summary>
        private void categoriesTreeView_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            SelectedAssetCategoryChanged?.Invoke(this, EventArgs.Empty);
            PerformUpdateUI();
        }
        #endregion
    }
}
