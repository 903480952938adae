/*
 * Shows a project's image albums (asset categories of type Image) as nodes in a DevExpress tree,
 * and lets the user create, rename and delete albums and move or add images to them. Each node
 * stores its WebAssetCategory in Tag and the display name in its first cell. The tree fills
 * lazily: most accessors call checkInitialize, which loads from the project's asset manager while
 * the tree is empty, and Refill clears and reloads, restoring a selection. Dropped files, imports
 * and pastes change image assets, then raise events so the hosting form reloads, focuses and
 * selects in its image list. When the form closes, the selected album's ID is saved under
 * CategoryPersistanceKey.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using MoreLinq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.MiscTools;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using System.IO;
using System.Diagnostics;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.BaseImaging;
using ZetaShortPaths;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using DevExpress.XtraEditors;
using NorvoFen.Main.Assets.Files.Other;

namespace NorvoFen.Main.Assets.Images.Main
{
    public class AlbumTreeControl : ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        #region Private fields

        /// <summary>
        /// Set while initialize runs. Reading SelectedAlbum there calls checkInitialize again while
        /// the tree is still empty, and this flag makes that nested call return instead of
        /// recursing or adding duplicate nodes.
        /// </summary>
        private bool _isInsideInitialize;

        // enabler
        private MainPageTreeEnabler _treeEnabler;

        // settings
        private bool _onlyShowAlbumsWithImage;

        #endregion

        #region Public constants
        
        /// <summary>
        /// Key under which form_Closing stores the selected album's ID through PersistanceHelper.
        /// </summary>
        public const string CategoryPersistanceKey = "LastSelectedFileAssetAlbumID";

        #endregion

        #region Constructor - Destructor - Methods

        /// <summary>
        /// InitializeComponent must run first because it creates the tree and popup menu used
        /// below. In the designer none of the runtime wiring happens. CanShowContextMenu is set
        /// after setEnableMainPageTree so its setter can pass the value on to
        /// _treeEnabler.AllowHoverMenu; set earlier, it would only reach the backing field.
        /// </summary>
        public AlbumTreeControl()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                new PopupMenuCloseHelper(popupMenu);
                setEnableMainPageTree();
                categoriesTreeView.AllowDrop = true;
                categoriesTreeView.DragOver += listBox_DragOver;
                categoriesTreeView.DragDrop += listBox_DragDrop;
                CanShowContextMenu = true;
            }
        }

        /// <summary>
        /// Creates the enabler and subscribes to its context-menu and hover-icon events before
        /// attaching it to the tree, so no request is missed.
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
        /// Opens the popup at the screen point the enabler supplies. popupMenu_BeforePopup can
        /// still cancel it when CanShowContextMenu is false.
        /// </summary>
        private void pageTreeEnabler_NeedShowContextMenu(object sender, MainPageTreeEnablerNeedShowContextMenuEventArgs e)
        {
            if (popupMenu != null && e != null)
            {
                popupMenu.ShowPopup(e.ContextMenuScreenLocation);
            }
        }

        /// <summary>
        /// Asks for the hover icon on every node, with no condition.
        /// </summary>
        private void pageTreeEnabler_WantShowHoverIcon(object sender, MainPageTreeEnablerWantShowHoverIconEventArgs e)
        {
            e.Show = true;
        }

        /// <summary>
        /// Allows a move only over a node other than the selected album, and only when the dragged
        /// data holds at least one existing file. Both checks re-read the data and touch the file
        /// system on every DragOver event.
        /// </summary>
        private void listBox_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = isValidDragDestination(e) && isValidDragSource(e) ? DragDropEffects.Move : DragDropEffects.None;
        }

        /// <summary>
        /// Runs the same checks again, then moves each dropped file's image asset into the album
        /// under the cursor. Assets are matched by working-copy file name only, so a drop of
        /// "C:\x\abc.jpg" looks up "abc.jpg" and ignores the folder. Files with no matching asset,
        /// or already in the target album, are skipped.
        /// </summary>
        private void listBox_DragDrop(object sender, DragEventArgs e)
        {
            Trace.TraceInformation(e.ToStringOrDefault());
            if (isValidDragDestination(e) && isValidDragSource(e))
            {
                using (new WaitCursor(this, WaitCursorOption.ShortSleep)) 
                {
                    var project = AppHost.MainHost.Instance.Project;
                    List<int> importedImageAssetIDs = new List<int>();
                    bool importedItems = false;
                    var imagePaths = tryGetFilePaths(e);
                    foreach(var filePath in imagePaths)
                    {
                        var imageAsset = project.AssetManager.GetImageAssetByWorkingCopyFileName(new FileInfo(filePath).Name);
                        // Recomputed for each file from the same drop point, so every file in one
                        // drop goes to the same node.
                        var destinationNode = categoriesTreeView.GetNodeAt(categoriesTreeView.PointToClient(new Point(e.X, e.Y)));
                        var destinationAlbum = destinationNode?.Tag as WebAssetCategory;
                        if (imageAsset != null && destinationAlbum != null && destinationAlbum.ID != imageAsset.CategoryID)
                        {
                            // Edit access is checked for each asset before its CategoryID is
                            // changed and stored.
                            using (project.AccessControlCentral.Check(AccessOperation.Edit, imageAsset))
                            {
                                imageAsset.CategoryID = destinationAlbum.ID;
                                imageAsset.Store();
                                importedItems = true;
                                importedImageAssetIDs.Add(imageAsset.ID);
                            }
                        }
                    }
                    // True exactly when at least one asset was moved, which is also when
                    // importedImageAssetIDs is non-empty.
                    if (importedItems)
                    {
                        // The destination always differs from the selected album, which is the one
                        // the image list shows, so moved assets are removed from that view. If the
                        // control is hosted in another form type, nothing is removed.
                        var imageListForm = FindForm() as AssetManagementImagesForm;
                        if (imageListForm != null)
                        {
                            var imageListView = imageListForm.ImageListView;
                            imageListView.UnderlyingListView.RemoveFromView(importedImageAssetIDs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the paths in the FileDrop data that are non-empty and exist as files. Folders
        /// fail File.Exists and are left out. A null event, missing data or a non-file drag gives
        /// an empty array, never null.
        /// </summary>
        private static string[] tryGetFilePaths(DragEventArgs e)
        {
            List<string> result = new List<string>();
            if (e?.Data != null)
            {
                var dataObject = e.Data.GetData(DataFormats.FileDrop) as string[];
                if(dataObject != null)
                {
                    dataObject.ForEach(s =>
                    {
                        if (!string.IsNullOrEmpty(s) && File.Exists(s))
                        {
                            result.Add(s);
                        }
                    });
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// A valid source needs at least one existing file path, as filtered by tryGetFilePaths.
        /// </summary>
        private bool isValidDragSource(DragEventArgs e)
        {
            var imagePaths = tryGetFilePaths(e);
            bool result = imagePaths.Length > 0;
            return result;
        }

        /// <summary>
        /// e.X and e.Y are screen coordinates, so they are converted to tree client coordinates
        /// before the hit test. Dropping on empty space, or on the album that is already selected,
        /// is rejected.
        /// </summary>
        private bool isValidDragDestination(DragEventArgs e)
        {
            var destinationNode = categoriesTreeView.GetNodeAt(categoriesTreeView.PointToClient(new Point(e.X, e.Y)));
            var destinationAlbum = destinationNode?.Tag as WebAssetCategory;
            bool result = destinationAlbum != null && SelectedAssetCategoryID != destinationAlbum.ID ;
            return result;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Returns 0 when nothing is selected. The setter maps 0 or a negative value to null, and
        /// an ID the tree lacks falls through to "not found". In both cases the first node gets
        /// selected, so setting 0 selects the top album rather than clearing the selection.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedAssetCategoryID
        {
            get
            {
                checkInitialize();
                var selected = SelectedAlbum;
                var result = !selected.IsNullOrEmpty() ? selected.ID : 0;
                return result;
            }
            set
            {
                checkInitialize();
                SelectedAlbum = value <= 0 ? null : AppHost.MainHost.Instance.Project.AssetManager.GetAssetCategoryByID(value);
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedItemsCount
        {
            get
            {
                int result = this.categoriesTreeView.SelectionCount;
                return result;
            }
        }

        /// <summary>
        /// Counts the tree's root node collection, which is where addCategoryToTree puts every
        /// album.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemsCount
        {
            get
            {
                int result = categoriesTreeView.Nodes.Count;
                return result;
            }
        }

        /// <summary>
        /// Kept apart from _treeEnabler so the value is still stored when the enabler has not been
        /// created, as in design mode.
        /// </summary>
        private bool _canShowContextMenu;
        
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanShowContextMenu
        {
            get { return _canShowContextMenu; }
            set
            {
                _canShowContextMenu = value;
                if(_treeEnabler != null)
                {
                    _treeEnabler.AllowHoverMenu = value;
                }
            }
        }

        /// <summary>
        /// Import targets a single album, so exactly one selected node is required.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanImport
        {
            get
            {
                bool result = (this.categoriesTreeView.SelectionCount == 1);
                return result;
            }
        }
        
        /// <summary>
        /// Matches the two sources PerformPasteFromClipboard can handle: a bitmap on the Windows
        /// clipboard, or image-asset data placed by ProducerClipboard.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanPasteFromClipboard
        {
            get
            {
                var result = System.Windows.Forms.Clipboard.ContainsImage() || ProducerClipboard.IsImageAssetOnClipboard;
                return result;
            }
        }

        /// <summary>
        /// Runs a UI update first so the button's Enabled state reflects the current selection,
        /// then reports it. GetCanNew and GetCanDelete work the same way.
        /// </summary>
        [Browsable(false)]
        public bool GetCanRename()
        {
            PerformUpdateUI(null);
            return buttonRename.Enabled;
        }

        /// <summary>
        /// DoUpdateUI enables New whenever it runs, so this is true unless the update was skipped
        /// or an earlier state remains.
        /// </summary>
        [Browsable(false)]
        public bool GetCanNew()
        {
            PerformUpdateUI(null);
            return buttonNew.Enabled;
        }

        [Browsable(false)]
        public bool GetCanDelete()
        {
            PerformUpdateUI(null);
            return buttonDelete.Enabled;
        }

        /// <summary>
        /// The getter returns null in the designer and when no node is selected. The cast assumes
        /// every node's Tag is a WebAssetCategory, which holds for nodes made by addCategoryToTree.
        /// The private setter selects by ID. With null, an unknown ID or an empty tree, it selects
        /// the first root node, or none if there are no nodes.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebAssetCategory SelectedAlbum
        {
            get
            {
                if (DesignModeHelper.IsDesignMode)
                {
                    return null;
                }
                checkInitialize();
                var result = (WebAssetCategory)categoriesTreeView.SelectedNode?.Tag;
                return result;
            }
            private set
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    checkInitialize();
                    if (value == null)
                    {
                        categoriesTreeView.SelectedNode = 
                            categoriesTreeView.Nodes.Count <= 0 ? null : categoriesTreeView.Nodes[0];
                    }
                    else
                    {
                        var found = false;
                        // Matches on ID rather than object identity, because the value may be a
                        // separate instance, such as the one SelectedAssetCategoryID fetches from
                        // the asset manager. Traversal stops at the first match.
                        categoriesTreeView.Traverse(traverseInfo =>
                        {
                            var category = (WebAssetCategory) traverseInfo.Node.Tag;
                            if (category.ID == value.ID)
                            {
                                categoriesTreeView.SelectedNode = traverseInfo.Node;
                                found = true;
                                traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Stop;
                            }
                            else
                            {
                                traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.GoOn;
                            }
                        });
                        if (!found)
                        {
                            categoriesTreeView.SelectedNode =
                                categoriesTreeView.Nodes.Count <= 0 ? null : categoriesTreeView.Nodes[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Names already used by sibling albums of the selected node, or by the top level when
        /// nothing is selected; the given name is left out so a rename can keep its own name.
        /// </summary>
        private string[] getForbiddenNames(string ignore)
        {
            // Column 0 holds each album's UINameIntelligent, set by addCategoryToTree and
            // updateCategoryInTree. Example: siblings "A" and "B" with ignore "A" give ["B"]. A
            // null or empty ignore keeps every name.
            var nodes = this.categoriesTreeView.SelectedNode?.ParentNode == null
                ? this.categoriesTreeView.Nodes
                : this.categoriesTreeView.SelectedNode.ParentNode.Nodes;
            string[] forbiddenNames = nodes
                .Where(item => string.IsNullOrEmpty(ignore) || item[0].ToString() != ignore)
                .Select(item => item[0].ToString()).ToArray();
            return forbiddenNames;
        }

        /// <summary>
        /// Does nothing when the update controller refuses the update. Rename and Delete need a
        /// selected node, while New is always allowed.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                var selectedNode = categoriesTreeView.SelectedNode;
                var hasSelected = (selectedNode != null);
                buttonRename.Enabled = hasSelected;
                buttonDelete.Enabled = hasSelected;
                buttonNew.Enabled = true;
            }
        }

        /// <summary>
        /// Only an actual change rebuilds the tree, and the rebuild passes no ID, so the previous
        /// selection is restored where possible.
        /// </summary>
        [DefaultValue(false)]
        public bool OnlyShowAlbumsWithImage
        {
            get
            {
                return _onlyShowAlbumsWithImage;
            }
            set
            {
                if (value != _onlyShowAlbumsWithImage)
                {
                    _onlyShowAlbumsWithImage = value;
                    Refill();
                }
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Clears every node and reloads. An ID above 0 selects that album. Otherwise initialize
        /// falls back to whatever SelectedAlbum reports once the nodes are cleared.
        /// </summary>
        public void Refill(int selectCategoryID = 0)
        {
            categoriesTreeView.Nodes.Clear();
            initialize(selectCategoryID);
        }

        /// <summary>
        /// Loads the albums only if the tree has no nodes. If the filter leaves no albums, the tree
        /// stays empty and each later checkInitialize queries the project again.
        /// </summary>
        public void Initialize()
        {
            checkInitialize();
        }

        private void checkInitialize()
        {
            if (this.categoriesTreeView.Nodes.Count <= 0)
            {
                initialize();
            }
        }

        /// <summary>
        /// Reentry is blocked by _isInsideInitialize, and the flag is reset in finally, so a failed
        /// load does not lock out later calls.
        /// </summary>
        private void initialize(int selectCategoryID = 0)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                if (!_isInsideInitialize)
                {
                    _isInsideInitialize = true;
                    try
                    {
                        // Read before any node is added so the selection can be restored
                        // afterwards. This read goes through checkInitialize, which the flag turns
                        // into a no-op.
                        WebAssetCategory selectedCategory = SelectedAlbum;

                        List<WebAssetCategory> categories = AppHost.MainHost.Instance.Project.AssetManager
                            .GetAssetCategoriesByType((AssetType.Image));
                        // A null list from the asset manager leaves the tree empty rather than
                        // failing.
                        if(categories != null)
                        {
                            foreach (var category in categories)
                            {
                                // With OnlyShowAlbumsWithImage set, albums whose HasImages is
                                // false are not added.
                                if(!OnlyShowAlbumsWithImage || category.HasImages())
                                {
                                    addCategoryToTree(category);
                                }
                            }
                        }

                        // An explicit ID goes through the SelectedAssetCategoryID setter, which
                        // looks the album up in the project and selects its node by ID.
                        if (selectCategoryID > 0)
                        {
                            SelectedAssetCategoryID = selectCategoryID;
                        }
                        else
                        {
                            SelectedAlbum = selectedCategory;
                        }
                    }
                    finally
                    {
                        _isInsideInitialize = false;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a root-level node (parent null) with the name, the category icon and the
        /// category as Tag. It returns the node so callers can select it.
        /// </summary>
        private TreeListNode addCategoryToTree(WebAssetCategory category)
        {
            var blockRoot = TreeListNodeExtensionMethods.CreateNewNode(this.categoriesTreeView, null, category.UINameIntelligent, this.categoryImageIndex, category);
            return blockRoot;
        }

        /// <summary>
        /// Refreshes an existing node in place after a rename, keeping its position and selection.
        /// </summary>
        private void updateCategoryInTree(WebAssetCategory category, TreeListNode node)
        {
            node[0] = category.UINameIntelligent;
            node.ImageIndex = this.categoryImageIndex;
            node.Tag = category;
        }

        /// <summary>
        /// Looks up the "category" image that InitializeComponent adds to treeImageList. The lookup
        /// runs again on each access.
        /// </summary>
        private int categoryImageIndex
        {
            get
            {
                var result = TreeImageResourceHelper.IndexOfKey(this.treeImageList, "category");
                return result;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Each notify method below copies the handler to a local before invoking it.
        /// SelectedAlbumChanged fires on focus changes and after an import into the same album.
        /// </summary>
        public event EventHandler SelectedAlbumChanged;
        public event EventHandler NeedReloadFilesList;
        public event EventHandler NeedFocusImageList;
        public event EventHandler<NeedSelectImageInListEventArgs> NeedSelectImageInList;

        private void notifyNeedReloadFilesList()
        {
            EventHandler handler = NeedReloadFilesList;
            handler?.Invoke(this, EventArgs.Empty);
        }

        private void notifyFocusImageList()
        {
            EventHandler handler = NeedFocusImageList;
            handler?.Invoke(this, EventArgs.Empty);
        }

        private void notifySelectedAlbumChanged()
        {
            EventHandler handler = SelectedAlbumChanged;
            handler?.Invoke(this, EventArgs.Empty);
        }

        private void notifySelectImageInList(int imageAssetID)
        {
            EventHandler<NeedSelectImageInListEventArgs> handler = this.NeedSelectImageInList;
            handler?.Invoke(this, new NeedSelectImageInListEventArgs(imageAssetID));
        }

        #endregion

        #region - Button actions -

        /// <summary>
        /// PerformClick raises the button's ItemClick, so these go through the same handlers as the
        /// popup menu, including their preconditions.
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
        /// Expects a selected node, which CanImport checks. The import may report a different
        /// target album in ImportToCategory. In that case the tree is rebuilt with that album
        /// selected; otherwise listeners are told the album changed. Either way the list reloads,
        /// gets focus and selects the first imported image.
        /// </summary>
        public void PerformImport()
        {
            TreeListNode node = this.categoriesTreeView.SelectedNode;
            WebAssetCategory category = (WebAssetCategory)node.Tag;
            var importResult = AssetManagementImagesUIHelper.FullImportImagesIntoAlbum(category);
            if (importResult != null)
            {
                var importedImageAssetIDs = importResult.ImportedImageAssetIDs;
                if (importedImageAssetIDs != null && importedImageAssetIDs.Count > 0)
                {
                    if (category != null && importResult.ImportToCategory.ID != category.ID)
                    {
                        Refill(importResult.ImportToCategory.ID);
                    }
                    else
                    {
                        notifySelectedAlbumChanged();
                    }
                    notifyNeedReloadFilesList();
                    notifyFocusImageList();
                    notifySelectImageInList(importedImageAssetIDs[0]);
                }
            }
        }

        /// <summary>
        /// Handles a right-click with no modifier keys while the tree is in its regular state. A
        /// hit on a row, cell, expand button or image first selects that node, so the menu's
        /// commands act on it. The menu opens even over empty space, where Rename and Delete follow
        /// the existing selection.
        /// </summary>
        private void CorePageTreeControlNew_MouseUp(object sender, MouseEventArgs e)
        {
            TreeList tree = (TreeList)sender;
            if (e.Button == MouseButtons.Right && ModifierKeys == Keys.None && tree.State == TreeListState.Regular)
            {
                Point screenPoint = Control.MousePosition;
                Point clientPoint = tree.PointToClient(screenPoint);
                TreeListHitInfo hitInfo = tree.CalcHitInfo(clientPoint);
                HitInfoType infoType = hitInfo.HitInfoType;
                if (infoType == HitInfoType.Row || infoType == HitInfoType.Button || infoType == HitInfoType.StateImage || infoType == HitInfoType.SelectImage || infoType == HitInfoType.Cell)
                {
                    if (hitInfo.Node != null)
                    {
                        categoriesTreeView.SelectedNode = hitInfo.Node;
                    }
                }
                popupMenu.ShowPopup(screenPoint);
            }
        }

        /// <summary>
        /// Builds an unsaved Image category and checks the name against the existing names at the
        /// selected node's level. On OK it is stored, added and selected. On Cancel the object is
        /// dropped and nothing is stored.
        /// </summary>
        private void buttonNew_Click(object sender, ItemClickEventArgs e)
        {
            var category = new WebAssetCategory(AppHost.MainHost.Instance.Project)
            {
                Type = AssetType.Image
            };

            string[] forbiddenNames = this.getForbiddenNames(null);

            using (EditNameForm form = new EditNameForm())
            {
                form.Initialize(true, category, forbiddenNames, null);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    category.Store();
                    categoriesTreeView.SelectedNode = addCategoryToTree(category);
                    this.PerformUpdateUI(null);
                }
            }
        }

        /// <summary>
        /// Relies on a selected node, which DoUpdateUI requires before enabling Rename. The dialog
        /// edits a clone, so Cancel leaves the real category unchanged. The album's own name is
        /// excluded from the forbidden list so it can be kept as is.
        /// </summary>
        private void buttonRename_Click(object sender, ItemClickEventArgs e)
        {
            TreeListNode node = this.categoriesTreeView.SelectedNode;
            WebAssetCategory category = (WebAssetCategory)node.Tag;
            WebAssetCategory clone = (WebAssetCategory)category.Clone(StoreInformation.All);

            string[] forbiddenNames = this.getForbiddenNames(category.UINameIntelligent);

            using (EditNameForm form = new EditNameForm())
            {
                form.Initialize(false, clone, forbiddenNames, null);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    category.CopyFrom(clone);
                    category.Store();
                    updateCategoryInTree(category, node);
                    this.PerformUpdateUI(null);
                }
            }
        }

        /// <summary>
        /// An album that still holds assets is not deleted. The count picks the resource: 1 uses
        /// the singular text, and 3 uses the plural text formatted with "3". The refusal is raised
        /// as a MessageBoxException and never reaches the confirmation.
        /// </summary>
        private void buttonDelete_Click(object sender, ItemClickEventArgs e)
        {
            var node = this.categoriesTreeView.SelectedNode;
            var category = (WebAssetCategory)node.Tag;

            var count = AppHost.MainHost.Instance.Project.AssetManager.CountAssetsInCategory(category);
            if (count > 0)
            {
                string msg = (count == 1 
                    ? Resources.Str_UIAssets_CannotDeleteAlbum1 
                    : Resources.Str_UIAssets_CannotDeleteAlbum2Plus);
                msg = string.Format(msg, count);
                throw new MessageBoxException(msg, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The confirmation defaults to the second button (No), so pressing Enter does not
            // delete.
            var boxInfo = new MyMessageBoxInformation
            {
                Owner = this,
                Text = Resources.Str_UIAssets_ConfirmDeleteAlbum,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2
            }.SetButtonText(DialogResult.Yes, Resources.SR_DeleteAlbum)
            .SetButtonText(DialogResult.No, Resources.SR_Cancel);

            if (AppHost.MainHost.Instance.MessageBoxShow(boxInfo) == DialogResult.Yes)
            {
                // The category is deleted before its node is removed, and the button states are
                // then refreshed because the selection may have changed.
                category.Delete();
                node.RemoveNode();
                this.PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// Adds an image to the selected album from one of two clipboard sources, in the same order
        /// CanPasteFromClipboard checks them. Both branches expect SelectedAlbum to be set.
        /// </summary>
        public void PerformPasteFromClipboard()
        {
            WebProject project = AppHost.MainHost.Instance.Project;
            if (System.Windows.Forms.Clipboard.ContainsImage())
            {
                var image = System.Windows.Forms.Clipboard.GetImage();
                if (image == null)
                {
                    throw new ZpMainException(Resources.NoImageOnClipboard);
                }
                using (new WaitCursor(this))
                {
                    // The bitmap is written to a temp file with a suggested extension, because the
                    // import controller copies from a file. It is deleted in finally even if
                    // creating the asset fails.
                    var tempFileInfo = PathHelper.GetTempFileName(
                        ImageHelper.SuggestFileExtension(image));
                    ZetaImagingLoaderSaver savable = new ZetaImagingLoaderSaver();
                    savable.SaveImage(tempFileInfo, (Bitmap)image);
                    try
                    {
                        WebImageAsset imageAsset = new WebImageAsset(project);
                        WebImageAssetImportController.Copy(imageAsset, tempFileInfo);
                        WebAssetCategory assetCategory = this.SelectedAlbum;
                        imageAsset.CategoryID = assetCategory.ID;
                        // A new GUID serves as both name and ObjectID, so each pasted image gets
                        // distinct values.
                        imageAsset.Name = Guid.NewGuid().ToString();
                        imageAsset.ObjectID = imageAsset.Name;
                        // Set to the number of assets already in the album before this one is
                        // stored. An album of five images gives position 5.
                        imageAsset.OrderPosition = project.AssetManager
                            .CountAssetsInCategory(assetCategory);
                        imageAsset.Compression = project.SettingsImages.DefaultCompression;
                        imageAsset.Store();
                        this.notifyNeedReloadFilesList();
                        this.notifySelectImageInList(imageAsset.ID);
                    }
                    finally
                    {
                        ZspSafeFileOperations.SafeDeleteFile(tempFileInfo.FullName);
                    }
                }
            }
            else if (ProducerClipboard.IsImageAssetOnClipboard)
            {
                using (new WaitCursor(this))
                {
                    // The app's clipboard data points at a recycler folder. The item there is
                    // imported into the selected album. The clipboard is then cleared and the
                    // recycler entry deleted, so the same item cannot be pasted twice.
                    ModelProducerImageAssetsClipboard clipboardTool = ProducerClipboard.GetImageAssetsFromClipboard();
                    RecyclerItemDeserializationController deserializer = new RecyclerItemDeserializationController(project);
                    var recyclerController = new RecyclerController(project);
                    var deletedItemModel = recyclerController.GetDeletedItem(new DirectoryInfo(clipboardTool.RecyclerFolderPath));
                    var asset = deserializer.ImportImageAsset(deletedItemModel, this.SelectedAlbum);
                    System.Windows.Forms.Clipboard.Clear();
                    recyclerController.DeleteDeletedItem(deletedItemModel);
                    this.notifyNeedReloadFilesList();
                    this.notifySelectImageInList(asset.ID);
                }
            }
        }

        /// <summary>
        /// Cancels the menu when context menus are disabled. Otherwise the button states are
        /// refreshed before the menu is shown.
        /// </summary>
        private void popupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            if(!this.CanShowContextMenu)
            {
                e.Cancel = true;
                return;
            }
            this.PerformUpdateUI(null);
        }

        #endregion

        /// <summary>
        /// Each focus change notifies listeners and updates button states.
        /// </summary>
        private void categoriesTreeView_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            notifySelectedAlbumChanged();
            this.PerformUpdateUI(null);
        }

        /// <summary>
        /// A double click renames the selected album when menus are allowed and Rename is enabled.
        /// The designer turns off expand-on-double-click so the two actions do not clash.
        /// </summary>
        private void categoriesTreeView_DoubleClick(object sender, EventArgs e)
        {
            PerformUpdateUI(null);
            if(this.CanShowContextMenu) 
            {
                if (buttonRename.Enabled)
                {
                    buttonRename.PerformClick();
                }
            }
        }
        
        /// <summary>
        /// The form is looked up at Load, when the control has a parent form. Its Closing event is
        /// used to save the selection.
        /// </summary>
        private void AlbumTreeControl_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                PerformUpdateUI(null);
                var form = FindForm();
                if (form != null)
                {
                    form.Closing += form_Closing;
                }
            }
        }

        /// <summary>
        /// Saves only when an album is selected. With no selection, nothing is written and any
        /// earlier stored value stays as it was.
        /// </summary>
        private void form_Closing(object sender, CancelEventArgs e)
        {
            var node = categoriesTreeView.SelectedNode;
            var category = (WebAssetCategory) node?.Tag;
            if (category != null)
            {
                PersistanceHelper.SaveValue(CategoryPersistanceKey, category.ID);
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree.MyMainFormTreeList categoriesTreeView;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.Utils.SvgImageCollection treeImageList;
        private DevExpress.XtraBars.BarButtonItem buttonNew;
        private DevExpress.XtraBars.BarButtonItem buttonRename;
        private DevExpress.XtraBars.BarButtonItem buttonDelete;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu popupMenu;

        /// <summary>
        /// The bar manager, image collection, tree and popup menu were created with the components
        /// container, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: one bar manager owns the three buttons, which the popup menu lists, with
        /// Delete starting its own group. The tree has a single column for the album name and uses
        /// treeImageList for its node icons. Nodes are not editable in place, and their click,
        /// double-click and mouse-up events go to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlbumTreeControl));
            this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.buttonNew = new DevExpress.XtraBars.BarButtonItem();
            this.buttonRename = new DevExpress.XtraBars.BarButtonItem();
            this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
            this.treeImageList = new DevExpress.Utils.SvgImageCollection(this.components);
            this.categoriesTreeView = new NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree.MyMainFormTreeList(this.components);
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.popupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoriesTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonNew,
            this.buttonRename,
            this.buttonDelete});
            this.barManager.MaxItemId = 4;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(150, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 150);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(150, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 150);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(150, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 150);
            // 
            // buttonNew
            // 
            this.buttonNew.Caption = "Neu";
            this.buttonNew.Id = 0;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNew_Click);
            // 
            // buttonRename
            // 
            this.buttonRename.Caption = "Umbenennen";
            this.buttonRename.Id = 1;
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonRename_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Caption = "Löschen";
            this.buttonDelete.Id = 2;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDelete_Click);
            // 
            // treeImageList
            // 
            this.treeImageList.Add("category", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("treeImageList.category"))));
            // 
            // categoriesTreeView
            // 
            this.categoriesTreeView.AutoCheckChilds = false;
            this.categoriesTreeView.AutoCheckParents = false;
            this.categoriesTreeView.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.categoriesTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoriesTreeView.EnableNavigationList = false;
            this.categoriesTreeView.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.categoriesTreeView.LeftPadding = 0;
            this.categoriesTreeView.Location = new System.Drawing.Point(0, 0);
            this.categoriesTreeView.Name = "categoriesTreeView";
            this.categoriesTreeView.NoItemsMessage = "Keine Elemente";
            this.categoriesTreeView.OptionsBehavior.AllowExpandOnDblClick = false;
            this.categoriesTreeView.OptionsBehavior.Editable = false;
            this.categoriesTreeView.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.categoriesTreeView.OptionsFind.AllowIncrementalSearch = true;
            this.categoriesTreeView.SelectImageList = this.treeImageList;
            this.categoriesTreeView.ShowNoItemsMessage = false;
            this.categoriesTreeView.Size = new System.Drawing.Size(150, 150);
            this.categoriesTreeView.TabIndex = 4;
            this.categoriesTreeView.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.categoriesTreeView_FocusedNodeChanged);
            this.categoriesTreeView.DoubleClick += new System.EventHandler(this.categoriesTreeView_DoubleClick);
            this.categoriesTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CorePageTreeControlNew_MouseUp);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.MinWidth = 33;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 92;
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDelete, true)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu_BeforePopup);
            // 
            // AlbumTreeControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.categoriesTreeView);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "AlbumTreeControl";
            this.Load += new System.EventHandler(this.AlbumTreeControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoriesTreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
