/*
 * Hosts the left-hand page tree and connects it to the application's command routing, so that
 * global commands such as Copy, Paste, Delete, Move and Properties act on the tree's current
 * selection. CheckCommandEnabled decides whether a command is enabled from two things: whether the
 * project is loaded and not empty, and whether a page or a project folder is selected.
 * ExecuteCommand runs a command by calling PerformClick on the matching popup menu item, so a
 * routed command and a menu click reach the same ItemClick handler. Context menus stay unavailable
 * until SetEnableMainPageTree attaches a MainPageTreeEnabler. After that,
 * configureContextMenuStrips picks a menu from the selection mode and stores it in
 * _contextPopupMenuToShow, and DoUpdateUI reads that field to set item states. Every selection
 * change goes through handleAfterSelect, while BeforeSelect can block a change through the main
 * form's change preventer.
 */
namespace NorvoFen.Main.Main.LeftPageSection
{
    using DevExpress.XtraBars;
    using DevExpress.XtraTreeList.Columns;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using NorvoFen.ExtendedControls.Core;
    using NorvoFen.ExtendedControls.Core.General.UIUpdating;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
    using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;
    using NorvoFen.LicensingV17;
    using NorvoFen.Main.AppHost;
    using NorvoFen.Main.App;
    using NorvoFen.Main.Clipboard;
    using NorvoFen.Main.CommandRouting;
    using NorvoFen.Main.CommandRouting.Core;
    using NorvoFen.Main.Shell.MainWindow;
    using NorvoFen.Main.Project.Import;
    using NorvoFen.Main.Tools;
    using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
    using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
    using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
    using LicenseManager = NorvoFen.LicensingV17.LicenseManager;

    public partial class MainPageTreeUserControl : DevExpressXtraUserControlBase, IUICommandRoutingTarget
    {
        /// <summary>
        /// When set, a double click on the tree calls this delegate and does not run the Properties
        /// command. The delegate is only consulted while context menus are allowed.
        /// </summary>
        public ExternalDoubleClickDelegate ExternalDoubleClickHandler { get; set; }

        /// <summary>
        /// The popup chosen for the current selection, or null when no menu should appear.
        /// DoUpdateUI compares it by reference against each menu field to decide which items to
        /// refresh.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu? _contextPopupMenuToShow;
        /// <summary>
        /// Stays null until SetEnableMainPageTree runs. While it is null, allowContextMenu is
        /// false, so every BeforePopup cancels and double clicks are ignored.
        /// </summary>
        private MainPageTreeEnabler? _pageTreeEnabler;
        /// <summary>
        /// DoUpdateUI sets this back to true on each pass.
        /// </summary>
        private bool _allowContextMenu = true;

        /// <summary>
        /// Designer container. barManager and all four popup menus are created with it, so Dispose
        /// releases them together.
        /// </summary>
        private IContainer? components = null;
        private MyBarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private MyPopupMenu projectFolderPopupMenu;
        private MyPopupMenu pagePopupMenu;
        private BarButtonItem projectFolderPropertiesToolStripMenuItem;
        private BarButtonItem insertNewPageToProjectFolderToolStripMenuItem;
        private BarButtonItem pasteToProjectFolderToolStripMenuItem;
        private BarButtonItem deleteProjectFolderToolStripMenuItem;
        private BarSubItem projectFolderMoreToolStripMenuItem;
        private BarButtonItem moveProjecFolderUpToolStripMenuItem;
        private BarButtonItem moveProjecFolderDownToolStripMenuItem;
        private BarSubItem insertToolStripMenuItem;
        private BarButtonItem insertNewProjectFolderToolStripMenuItem;
        private BarButtonItem importExistingWebprojectIntoNewProjectFolderToolStripMenuItem;
        private BarButtonItem pagePropertiesToolStripMenuItem;
        private BarButtonItem insertNewPageToolStripMenuItem;
        private BarButtonItem cutPageToolStripMenuItem;
        private BarButtonItem copyPageToolStripMenuItem;
        private BarButtonItem pastePageToolStripMenuItem;
        private BarButtonItem deletePageToolStripMenuItem;
        private BarCheckItem buttonWantPublish;
        private BarSubItem extendedToolStripMenuItem;
        private BarButtonItem copyUrlToolStripMenuItem;
        private BarButtonItem movePageUpToolStripMenuItem;
        private BarButtonItem movePageDownToolStripMenuItem;
        private CorePageTreeControl treeView;
        private TreeListColumn mainTreeListColumn;
        private BarCheckItem buttonWantVisible;
        private DevExpress.XtraBars.PopupMenu headerWith1ProjectFolderPopupMenu;
        private DevExpress.XtraBars.PopupMenu headerWith2OrMoreProjectFolderPopupMenu;
        private BarButtonItem buttonSeoCheck;

        public MainPageTreeUserControl()
        {
            this.InitializeComponent();

            // Registration and helper setup happen only at runtime, so the designer never touches
            // the routing engine singleton.
            if (!DesignModeHelper.IsDesignMode)
            {
                // After registration, the routing engine asks this control through
                // CheckCommandEnabled and ExecuteCommand.
                UICommandRoutingEngine.Current.AddTarget(this);

                // Each of the four popup menus gets its own PopupMenuCloseHelper, and none of the
                // instances is stored in a field.
                new PopupMenuCloseHelper(this.headerWith1ProjectFolderPopupMenu!);
                new PopupMenuCloseHelper(this.headerWith2OrMoreProjectFolderPopupMenu!);
                new PopupMenuCloseHelper(this.projectFolderPopupMenu!);
                new PopupMenuCloseHelper(this.pagePopupMenu!);
            }
        }

        /// <summary>
        /// Both conditions must hold. Before SetEnableMainPageTree, the result is false even though
        /// _allowContextMenu starts as true.
        /// </summary>
        private bool allowContextMenu => (_pageTreeEnabler != null && _allowContextMenu);

        public CorePageTreeControl TreeView => treeView;

        /// <summary>
        /// Always true, so the routing engine consults this target whenever it walks its targets.
        /// </summary>
        bool IUICommandRoutingTarget.IsCommandRoutingActive => true;

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The whole refresh is skipped when the update information refuses this control's
            // UuiController.
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);

                // A fresh command state snapshot is taken on each pass, so item states reflect the
                // project as it is now.
                var commandState = new AppCommandStateContext();
                var webProject = MainHost.Instance.Project!;
                _allowContextMenu = true;
                // Header menu for a single project folder. Paste is visible only when a page is on
                // the clipboard. Properties needs at least one project folder, so a loaded project
                // with zero folders leaves it disabled.
                if (_contextPopupMenuToShow == this.headerWith1ProjectFolderPopupMenu)
                {
                    insertNewProjectFolderToolStripMenuItem.Enabled = commandState.IsWebProjectLoaded;
                    importExistingWebprojectIntoNewProjectFolderToolStripMenuItem.SetVisible(
                        commandState.IsWebProjectLoaded && LicenseManager.Instance.HasFeature(FeatureTypes.ImportWebProject));
                    pasteToProjectFolderToolStripMenuItem.SetVisible(
                        commandState.IsWebProjectLoaded && ProducerClipboard.IsPageOnClipboard);
                    projectFolderPropertiesToolStripMenuItem.Enabled = commandState.IsWebProjectLoaded && webProject.PageManager.ProjectFolderCount() > 0;
                }
                // The header menu for two or more folders contains only the insert submenu, so
                // only its two items are updated.
                if (_contextPopupMenuToShow == this.headerWith2OrMoreProjectFolderPopupMenu)
                {
                    insertNewProjectFolderToolStripMenuItem.Enabled = commandState.IsWebProjectLoaded;
                    importExistingWebprojectIntoNewProjectFolderToolStripMenuItem.SetVisible(
                        commandState.IsWebProjectLoaded && LicenseManager.Instance.HasFeature(FeatureTypes.ImportWebProject));
                }
                // Project folder menu. Delete depends only on administrator status and ignores
                // whether a project is loaded.
                if (_contextPopupMenuToShow == this.projectFolderPopupMenu)
                {
                    // Several of the items updated in this block also appear in the single-folder
                    // header menu, so these settings overwrite the ones the header branch would
                    // set; only the branch matching the current menu runs.
                    projectFolderPropertiesToolStripMenuItem.Enabled = commandState != null && commandState.IsWebProjectLoaded;
                    insertNewPageToProjectFolderToolStripMenuItem.Enabled = commandState != null && commandState.IsWebProjectLoaded;
                    pasteToProjectFolderToolStripMenuItem.SetVisible(
                        commandState.IsWebProjectLoaded && ProducerClipboard.IsPageOnClipboard);
                    deleteProjectFolderToolStripMenuItem.Enabled = commandState.IsAdministrator;
                    moveProjecFolderUpToolStripMenuItem.Enabled = commandState != null && commandState.IsWebProjectLoaded;
                    moveProjecFolderDownToolStripMenuItem.Enabled = commandState != null && commandState.IsWebProjectLoaded;
                }
                // Passes the same update on to the main form when one exists, so shell-level
                // controls refresh alongside the tree.
                var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
                if (mainForm != null)
                {
                    mainForm.DoUpdateUI(information);
                }
            }
        }

        /// <summary>
        /// For the ten commands it recognises, this sets isEnabled and returns WasProcessed. For
        /// any other command it returns ContinueRouting and leaves isEnabled untouched, so later
        /// targets decide.
        /// </summary>
        public UICommandResultInformation CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
        {
            // A project counts as loaded only when IsLoaded is true and IsEmpty is false, so an
            // empty project disables every command below.
            bool isProjectLoaded = MainHost.Instance.Project!.IsLoaded && !MainHost.Instance.Project.IsEmpty;
            var selectionInfo = this.TreeView.SelectionInfo;
            // Copy, CopyUrl, Cut, Delete and SetActiveInactive require a page selection. A
            // selected project folder or an empty selection disables them.
            if (command == AppCommandTypes.Copy)
            {
                isEnabled = (isProjectLoaded && selectionInfo.SelectionMode == TreeSelectionMode.Page);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.CopyUrl)
            {
                isEnabled = (isProjectLoaded && selectionInfo.SelectionMode == TreeSelectionMode.Page);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Cut)
            {
                isEnabled = (isProjectLoaded && selectionInfo.SelectionMode == TreeSelectionMode.Page);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Delete)
            {
                isEnabled = (isProjectLoaded && selectionInfo.SelectionMode == TreeSelectionMode.Page);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.InsertNewPage)
            {
                // A new page can be inserted when either a page or a project folder is selected.
                isEnabled = (isProjectLoaded && (selectionInfo.SelectionMode == TreeSelectionMode.Page
                                                    || selectionInfo.SelectionMode == TreeSelectionMode.ProjectFolder));
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.MoveDown)
            {
                // Moving needs a selected page with at least one sibling. For example, a page that
                // is the only child of its parent has NodeSiblingCount 1 and stays disabled.
                isEnabled = (isProjectLoaded && (selectionInfo != null && selectionInfo.SelectionMode == TreeSelectionMode.Page
                                                    && selectionInfo.NodeSiblingCount > 1));
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.MoveUp)
            {
                isEnabled = (isProjectLoaded && (selectionInfo != null && selectionInfo.SelectionMode == TreeSelectionMode.Page
                                                    && selectionInfo.NodeSiblingCount > 1));
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.SetActiveInactive)
            {
                isEnabled = (isProjectLoaded && selectionInfo.SelectionMode == TreeSelectionMode.Page);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Paste)
            {
                // Paste needs three things: a loaded project, a page or folder selection, and a
                // page on the producer clipboard. If any one is missing, the command is reported
                // as processed but disabled.
                if (isProjectLoaded && (selectionInfo.SelectionMode == TreeSelectionMode.Page
                                            || selectionInfo.SelectionMode == TreeSelectionMode.ProjectFolder)
                                            && ProducerClipboard.IsPageOnClipboard)
                {
                    isEnabled = true;
                    return UICommandResultInformation.WasProcessed;
                }
                isEnabled = false;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Properties)
            {
                isEnabled = (isProjectLoaded && (selectionInfo.SelectionMode == TreeSelectionMode.Page
                                                    || selectionInfo.SelectionMode == TreeSelectionMode.ProjectFolder));
                return UICommandResultInformation.WasProcessed;
            }
            return UICommandResultInformation.ContinueRouting;
        }

        /// <summary>
        /// Translates each command into a PerformClick on the matching menu item, so the item's
        /// ItemClick handler runs as if the user had clicked it. Where both a folder item and a
        /// page item exist, the selection mode picks between them.
        /// </summary>
        public UICommandResultInformation ExecuteCommand(UICommand command, UICommandArgs args)
        {
            var selectionInfo = this.TreeView.SelectionInfo;
            if (command == AppCommandTypes.Copy)
            {
                this.copyPageToolStripMenuItem.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.CopyUrl)
            {
                this.copyUrlToolStripMenuItem.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Cut)
            {
                this.cutPageToolStripMenuItem.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Delete)
            {
                // With a project folder selected, the folder item is clicked; with a page
                // selected, the page item is clicked. Any other mode, such as None, throws
                // ZpMainException.
                if (selectionInfo.SelectionMode == TreeSelectionMode.ProjectFolder)
                {
                    this.deleteProjectFolderToolStripMenuItem.PerformClick();
                }
                else if (selectionInfo.SelectionMode == TreeSelectionMode.Page)
                {
                    this.deletePageToolStripMenuItem.PerformClick();
                }
                else
                {
                    throw new ZpMainException($"The selection mode must be 'Page' but currently is „{selectionInfo.SelectionMode}“.");
                }
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.InsertNewPage)
            {
                if (selectionInfo.SelectionMode == TreeSelectionMode.ProjectFolder)
                {
                    this.insertNewPageToProjectFolderToolStripMenuItem.PerformClick();
                }
                else if (selectionInfo.SelectionMode == TreeSelectionMode.Page)
                {
                    this.insertNewPageToolStripMenuItem.PerformClick();
                }
                else
                {
                    throw new ZpMainException($"The selection mode must be 'Page' but currently is „{selectionInfo.SelectionMode}“.");
                }
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.MoveDown)
            {
                if (selectionInfo.SelectionMode == TreeSelectionMode.ProjectFolder)
                {
                    this.moveProjecFolderDownToolStripMenuItem.PerformClick();
                }
                else if (selectionInfo.SelectionMode == TreeSelectionMode.Page)
                {
                    this.movePageDownToolStripMenuItem.PerformClick();
                }
                else
                {
                    throw new ZpMainException($"The selection mode must be 'Page' but currently is „{selectionInfo.SelectionMode}“.");
                }
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.SetActiveInactive)
            {
                // SetActiveInactive is carried out through the publish check item.
                this.buttonWantPublish.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.MoveUp)
            {
                if (selectionInfo.SelectionMode == TreeSelectionMode.ProjectFolder)
                {
                    this.moveProjecFolderUpToolStripMenuItem.PerformClick();
                }
                else if (selectionInfo.SelectionMode == TreeSelectionMode.Page)
                {
                    this.movePageUpToolStripMenuItem.PerformClick();
                }
                else
                {
                    throw new ZpMainException($"The selection mode must be 'Page' but currently is „{selectionInfo.SelectionMode}“.");
                }
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Paste)
            {
                // Paste always goes to the page paste item, whatever the selection mode.
                this.pastePageToolStripMenuItem.PerformClick();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Properties)
            {
                // Properties opens folder or page properties according to the selection; any other
                // mode throws.
                switch (selectionInfo.SelectionMode)
                {
                    case TreeSelectionMode.ProjectFolder:
                        this.projectFolderPropertiesToolStripMenuItem.PerformClick();
                        break;
                    case TreeSelectionMode.Page:
                        this.pagePropertiesToolStripMenuItem.PerformClick();
                        break;
                    default:
                        throw new ZpMainException($"The selection mode is unknown („{selectionInfo.SelectionMode}“).");
                }
                return UICommandResultInformation.WasProcessed;
            }
            // Commands not handled here continue to the next routing target.
            return UICommandResultInformation.ContinueRouting;
        }

        /// <summary>
        /// Exposes the inner tree rather than this user control.
        /// </summary>
        public Control ObservableControl => this.treeView;

        /// <summary>
        /// Sets ListenToChangePreventer first, so BeforeSelect vetoes apply from this point on. It
        /// then creates the enabler, which makes allowContextMenu true.
        /// </summary>
        public void SetEnableMainPageTree()
        {
            this.ListenToChangePreventer = true;
            _pageTreeEnabler = new MainPageTreeEnabler();
            // The enabler raises NeedShowContextMenu with the screen location at which the menu
            // should open.
            _pageTreeEnabler.NeedShowContextMenu += new EventHandler<MainPageTreeEnablerNeedShowContextMenuEventArgs>(pageTreeEnabler_NeedShowContextMenu);
            _pageTreeEnabler.Attach(this.treeView, true);
        }

        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            // The enabler rebuilds only if SetEnableMainPageTree has already created it.
            _pageTreeEnabler?.RebuildAfterDpiChange();
        }

        /// <summary>
        /// Recomputes the menu for the selected node and shows it at the requested screen point. If
        /// no menu is chosen, nothing appears, and the menu's own BeforePopup can still cancel it.
        /// </summary>
        private void pageTreeEnabler_NeedShowContextMenu(object? sender, MainPageTreeEnablerNeedShowContextMenuEventArgs e)
        {
            this.configureContextMenuStrips(this.TreeView.SelectedNode);
            _contextPopupMenuToShow?.ShowPopup(e.ContextMenuScreenLocation);
        }

        /// <summary>
        /// Runs the normal post-selection path without a selection event, so command state, menu
        /// choice and AfterSelect subscribers catch up once a project is loaded.
        /// </summary>
        public void NotifyPageChangedAfterProjectLoaded()
        {
            this.handleAfterSelect();
        }

        /// <summary>
        /// Raised from handleAfterSelect, and only while the tree is not ignoring selection
        /// changes.
        /// </summary>
        public event EventHandler? AfterSelect;

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus passes straight to the tree, so keyboard input reaches the nodes.
            this.treeView?.Focus();
        }

        private void mainPageTreeUserControl_Load(object sender, EventArgs e)
        {
            // The Closing hook is attached only at runtime, and only if the control already sits
            // on a form when Load fires.
            if (!(DesignModeHelper.IsDesignMode))
            {
                var form = this.FindForm();
                if (form != null)
                {
                    form.Closing += new CancelEventHandler(this.mainPageTreeUserControl_Closing);
                }
            }
        }

        private void mainPageTreeUserControl_Closing(object? sender, CancelEventArgs e)
        {
            // Once the form starts closing, handleAfterSelect stops reacting, so tree teardown
            // does not fire AfterSelect or UI updates.
            treeView.IgnoreSelectionChanges = true;
        }

        private void projectFolderContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The UI is refreshed before the check, because DoUpdateUI resets _allowContextMenu
            // and sets item states for the menu about to open.
            this.PerformUpdateUI(null);
            if (!(this.allowContextMenu))
            {
                e.Cancel = true;
            }
        }

        private void pageContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            this.PerformUpdateUI(null);
            if (!(this.allowContextMenu))
            {
                e.Cancel = true;
                return;
            }
            var commandState = new AppCommandStateContext();
            // This value is the project-loaded state, not the page's own active flag.
            var isPageActive = commandState.IsWebProjectLoaded;
            this.pagePropertiesToolStripMenuItem.Enabled = isPageActive;
            // Inserting a new page stays enabled regardless of project state.
            this.insertNewPageToolStripMenuItem.Enabled = true;
            this.cutPageToolStripMenuItem.Enabled = isPageActive;
            this.copyPageToolStripMenuItem.Enabled = isPageActive;
            this.pastePageToolStripMenuItem.Enabled = (isPageActive && ProducerClipboard.IsPageOnClipboard);
            this.deletePageToolStripMenuItem.Enabled = isPageActive;
            this.buttonWantPublish.Enabled = isPageActive;
            this.buttonWantVisible.Enabled = isPageActive;
            this.copyUrlToolStripMenuItem.Enabled = isPageActive;
            this.buttonSeoCheck.Enabled = isPageActive;
            // The two check items are synchronised with the selected page. A null selected page
            // leaves publish unchecked.
            if (this.buttonWantPublish.Enabled || this.buttonWantVisible.Enabled)
            {
                var currPage = this.treeView.SelectedPage;
                if (this.buttonWantPublish.Enabled)
                {
                    this.buttonWantPublish.Checked = (currPage != null && currPage.IsActive);
                }
                if (this.buttonWantVisible.Enabled)
                {
                    // The visibility toggle is shown only for an active page. For an inactive page
                    // it is hidden and the publish item starts the separator group instead, so the
                    // menu keeps one divider above that section.
                    if (currPage != null && currPage.IsActive)
                    {
                        this.buttonWantVisible.SetVisible(true);
                        // Links[0] is the publish item's link in pagePopupMenu, the only menu it
                        // is placed in.
                        this.buttonWantPublish.Links[0].BeginGroup = false;
                        this.buttonWantVisible.Checked = currPage.IsVisible == true;
                    }
                    else
                    {
                        this.buttonWantVisible.SetVisible(false);
                        this.buttonWantPublish.Links[0].BeginGroup = true;
                    }
                }
            }
            // The UI is refreshed a second time after the page items have been adjusted.
            this.PerformUpdateUI(null);
        }

        /// <summary>
        /// Maps the selection to a menu. A null node or the None mode yields no menu, ProjectFolder
        /// yields projectFolderPopupMenu, and Page yields pagePopupMenu. A null SelectionInfo
        /// matches no case and throws ArgumentOutOfRangeException.
        /// </summary>
        private void configureContextMenuStrips(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            if (this.allowContextMenu)
            {
                if (node == null)
                {
                    _contextPopupMenuToShow = null;
                    return;
                }
                PopupMenu? contextMenu;
                switch (this.treeView.SelectionInfo?.SelectionMode)
                {
                    case TreeSelectionMode.None:
                        contextMenu = null;
                        break;
                    case TreeSelectionMode.ProjectFolder:
                        contextMenu = this.projectFolderPopupMenu;
                        break;
                    case TreeSelectionMode.Page:
                        contextMenu = this.pagePopupMenu;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                _contextPopupMenuToShow = contextMenu;
                return;
            }

            // Whenever context menus are not allowed, the stored menu is cleared, so no popup can
            // be shown.
            _contextPopupMenuToShow = null;
        }

        private void pagePropertiesToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void insertNewPageToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void insertNewPageToProjectFolderToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void deletePageToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void movePageUpToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            // Moves the selected node one place up among its siblings. The project folder move
            // handlers make the same DoMovePage call.
            this.TreeView.DoMovePage(this.treeView?.SelectedNode, MoveDirection.Up);
        }

        private void movePageDownToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            this.TreeView.DoMovePage(this.treeView?.SelectedNode, MoveDirection.Down);
        }

        private void moveProjecFolderUpToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            this.TreeView.DoMovePage(this.treeView?.SelectedNode, MoveDirection.Up);
        }

        private void moveProjecFolderDownToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            this.TreeView.DoMovePage(this.treeView.SelectedNode, MoveDirection.Down);
        }

        private void insertNewProjectFolderToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void projectFolderPropertiesToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void pasteToProjectFolderToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void deleteProjectFolderToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void cutPageToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void copyPageToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void pastePageToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void setActiveinactiveToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void copyUrlToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
        }

        private void pageTreeView_DoubleClick(object sender, EventArgs e)
        {
            // Double clicks do nothing until context menus are allowed.
            if (this.allowContextMenu)
            {
                var exDoubleClick = this.ExternalDoubleClickHandler;
                if (exDoubleClick != null)
                {
                    exDoubleClick();
                    return;
                }
                var selectedTreeNode = treeView.SelectedNode;
                if (selectedTreeNode != null)
                {
                    // Going through the routing engine means the Properties rules in
                    // CheckCommandEnabled gate this call, and ExecuteCommand then chooses between
                    // folder and page properties.
                    UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.Properties);
                }
            }
        }

        /// <summary>
        /// The tree asks which menu to open. A null PopupMenu in the arguments means no menu is
        /// shown.
        /// </summary>
        private void treeView_ContextPopupMenuShowNeedMenu(object sender, CorePageTreeControl.ContextPopupMenuShowEventArgs e)
        {
            this.configureContextMenuStrips(treeView.SelectedNode);
            e.PopupMenu = _contextPopupMenuToShow;
        }

        private void treeView_AfterSelectDelayed(object? sender, EventArgs? e)
        {
            // Only one of the two after-select events does any work. InitializeComponent sets
            // UseDelayedAfterSelect to false, so by default treeView_AfterSelect handles
            // selection.
            if (this.treeView.UseDelayedAfterSelect)
            {
                this.handleAfterSelect();
            }
        }

        /// <summary>
        /// The routing state is marked dirty before the menu is reconfigured and subscribers are
        /// notified, so CheckCommandEnabled results are recomputed for the new node.
        /// </summary>
        private void handleAfterSelect()
        {
            if (!this.treeView.IgnoreSelectionChanges)
            {
                UICommandRoutingEngine.Current.NotifyStateDirty();
                var node = this.treeView.SelectedNode;
                this.configureContextMenuStrips(node);
                AfterSelect?.Invoke(this, EventArgs.Empty);
                this.PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// False until SetEnableMainPageTree turns it on, and while false BeforeSelect never
        /// cancels a selection.
        /// </summary>
        [DefaultValue(false)]
        public bool ListenToChangePreventer { get; set; }

        private void treeView_BeforeSelect(object sender, ExtendedTreeListControl.BeforeSelectEventArgs e)
        {
            var producerMainForm = (MainHost.Instance.ApplicationContext?.MainForm) as MainShellForm;
            // Selection is cancelled only after SetEnableMainPageTree has turned on
            // ListenToChangePreventer. From then on, the selection moves only when the main form
            // is a MainShellForm whose change preventer exists and returns true. A missing form, a
            // missing preventer, or a false result all keep the current node selected.
            e.Cancel = ListenToChangePreventer &&
                       (producerMainForm == null || producerMainForm.UIContextChangePreventer?.CheckNotifyChangeAllowed(false) != true);
        }

        private void treeView_AfterSelect(object sender, EventArgs e)
        {
            // The immediate path, used when UseDelayedAfterSelect is false.
            if (!this.treeView.UseDelayedAfterSelect)
            {
                this.handleAfterSelect();
            }
        }

        private void treeView_MovedElementWithDragAndDrop(object? sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            var project = MainHost.Instance.Project!;
            // The node's Tag must be a NodeTagWrapper; the page is looked up by its ID.
            var movedPage = project.PageManager.GetPageByID(((NodeTagWrapper)e.Node.Tag).ID);
            // After a drag-and-drop move, permissions are pushed down from the moved page to its
            // subpages for the current user and stored, before the selection logic runs again.
            project.PageManager.PushSubPagePermissionDown(movedPage, project.SettingsGeneral.CurrentUser, true, StoreInformation.All);

            this.handleAfterSelect();
        }

        private void importExistingWebprojectIntoNewProjectFolderToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The wizard runs inside an Edit access check on the selected page, which is disposed
            // when the using block ends. Only an OK result refills the tree through Fill(null) and
            // refreshes the UI.
            using (MainHost.Instance.Project!.AccessControlCentral.Check(AccessOperation.Edit, this.treeView.SelectedPage))
            {
                using (var fWizard = new ImportWebProjectSkinnedWizardForm())
                {
                    if (fWizard.ShowDialog(this.ParentForm) == DialogResult.OK)
                    {
                        this.TreeView.Fill(null);
                        this.PerformUpdateUI(null);
                    }
                }
            }
        }

        /// <summary>
        /// The move items in the extended submenu take their state from the routing engine, so they
        /// follow the sibling-count and selection rules in CheckCommandEnabled.
        /// </summary>
        private void extendedToolStripMenuItem_Popup(object sender, EventArgs e)
        {
            this.movePageUpToolStripMenuItem.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.MoveUp);
            this.movePageDownToolStripMenuItem.Enabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.MoveDown);
        }

        private void buttonToggleVisibility_ItemClick(object? sender, ItemClickEventArgs e)
        {
        }

        private void headerWith1ProjectFolderPopupMenu_BeforePopup(object? sender, CancelEventArgs e)
        {
            // Same pattern as the other popups: the UI is refreshed first, then the popup is
            // cancelled while context menus are not allowed.
            this.PerformUpdateUI(null);
            if (!(this.allowContextMenu))
            {
                e.Cancel = true;
            }
        }

        private void headerWith2OrMoreProjectFolderPopupMenu_BeforePopup(object? sender, CancelEventArgs e)
        {
            // The same refresh-then-cancel pattern applies to the header menu for two or more
            // folders.
            this.PerformUpdateUI(null);
            if (!(this.allowContextMenu))
            {
                e.Cancel = true;
            }
        }

        private void buttonSeoCheck_ItemClick(object? sender, ItemClickEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container releases barManager and the popup menus created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the bar manager, the menu items and the four popup menus. Several items are
        /// linked into more than one menu: the folder properties, insert page and paste items sit
        /// in both the folder menu and the single-folder header menu, and the two new-folder items
        /// sit in two submenus, so any Enabled or Visible change shows in every menu that holds
        /// them. The highest item Id assigned here is 41 and MaxItemId is 42. BeginInit and EndInit
        /// bracket all setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(MainPageTreeUserControl));
            this.barManager = new MyBarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.projectFolderPropertiesToolStripMenuItem = new BarButtonItem();
            this.insertNewPageToProjectFolderToolStripMenuItem = new BarButtonItem();
            this.pasteToProjectFolderToolStripMenuItem = new BarButtonItem();
            this.deleteProjectFolderToolStripMenuItem = new BarButtonItem();
            this.projectFolderMoreToolStripMenuItem = new BarSubItem();
            this.moveProjecFolderUpToolStripMenuItem = new BarButtonItem();
            this.moveProjecFolderDownToolStripMenuItem = new BarButtonItem();
            this.insertNewProjectFolderToolStripMenuItem = new BarButtonItem();
            this.importExistingWebprojectIntoNewProjectFolderToolStripMenuItem = new BarButtonItem();
            this.insertToolStripMenuItem = new BarSubItem();
            this.pagePropertiesToolStripMenuItem = new BarButtonItem();
            this.insertNewPageToolStripMenuItem = new BarButtonItem();
            this.cutPageToolStripMenuItem = new BarButtonItem();
            this.copyPageToolStripMenuItem = new BarButtonItem();
            this.pastePageToolStripMenuItem = new BarButtonItem();
            this.deletePageToolStripMenuItem = new BarButtonItem();
            this.buttonWantPublish = new BarCheckItem();
            this.extendedToolStripMenuItem = new BarSubItem();
            this.movePageUpToolStripMenuItem = new BarButtonItem();
            this.movePageDownToolStripMenuItem = new BarButtonItem();
            this.copyUrlToolStripMenuItem = new BarButtonItem();
            this.buttonWantVisible = new BarCheckItem();
            this.buttonSeoCheck = new BarButtonItem();
            this.projectFolderPopupMenu = new MyPopupMenu(this.components);
            this.pagePopupMenu = new MyPopupMenu(this.components);
            this.treeView = new CorePageTreeControl();
            this.mainTreeListColumn = new TreeListColumn();
            this.headerWith1ProjectFolderPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.headerWith2OrMoreProjectFolderPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((ISupportInitialize)this.barManager).BeginInit();
            ((ISupportInitialize)this.projectFolderPopupMenu).BeginInit();
            ((ISupportInitialize)this.pagePopupMenu).BeginInit();
            ((ISupportInitialize)this.treeView).BeginInit();
            ((ISupportInitialize)this.headerWith1ProjectFolderPopupMenu).BeginInit();
            ((ISupportInitialize)this.headerWith2OrMoreProjectFolderPopupMenu).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[]
            {
                this.projectFolderPropertiesToolStripMenuItem,
                this.insertNewPageToProjectFolderToolStripMenuItem,
                this.pasteToProjectFolderToolStripMenuItem,
                this.deleteProjectFolderToolStripMenuItem,
                this.projectFolderMoreToolStripMenuItem,
                this.moveProjecFolderUpToolStripMenuItem,
                this.moveProjecFolderDownToolStripMenuItem,
                this.insertToolStripMenuItem,
                this.insertNewProjectFolderToolStripMenuItem,
                this.importExistingWebprojectIntoNewProjectFolderToolStripMenuItem,
                this.pagePropertiesToolStripMenuItem,
                this.insertNewPageToolStripMenuItem,
                this.cutPageToolStripMenuItem,
                this.copyPageToolStripMenuItem,
                this.pastePageToolStripMenuItem,
                this.deletePageToolStripMenuItem,
                this.buttonWantPublish,
                this.extendedToolStripMenuItem,
                this.copyUrlToolStripMenuItem,
                this.movePageUpToolStripMenuItem,
                this.movePageDownToolStripMenuItem,
                this.buttonWantVisible,
                this.buttonSeoCheck
            });
            this.barManager.MaxItemId = 42;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(150, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 150);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(150, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 150);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(150, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 150);
            // 
            // projectFolderPropertiesToolStripMenuItem
            // 
            this.projectFolderPropertiesToolStripMenuItem.Caption = "Eigenschaften";
            this.projectFolderPropertiesToolStripMenuItem.Id = 0;
            this.projectFolderPropertiesToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("projectFolderPropertiesToolStripMenuItem.ImageOptions.SvgImage");
            this.projectFolderPropertiesToolStripMenuItem.Name = "projectFolderPropertiesToolStripMenuItem";
            this.projectFolderPropertiesToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.projectFolderPropertiesToolStripMenuItem_Click);
            // 
            // insertNewPageToProjectFolderToolStripMenuItem
            // 
            this.insertNewPageToProjectFolderToolStripMenuItem.Caption = "Neue Hauptseite einfügen";
            this.insertNewPageToProjectFolderToolStripMenuItem.Id = 1;
            this.insertNewPageToProjectFolderToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("insertNewPageToProjectFolderToolStripMenuItem.ImageOptions.SvgImage");
            this.insertNewPageToProjectFolderToolStripMenuItem.Name = "insertNewPageToProjectFolderToolStripMenuItem";
            this.insertNewPageToProjectFolderToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.insertNewPageToProjectFolderToolStripMenuItem_Click);
            // 
            // pasteToProjectFolderToolStripMenuItem
            // 
            this.pasteToProjectFolderToolStripMenuItem.Caption = "Einfügen";
            this.pasteToProjectFolderToolStripMenuItem.Id = 3;
            this.pasteToProjectFolderToolStripMenuItem.Name = "pasteToProjectFolderToolStripMenuItem";
            this.pasteToProjectFolderToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.pasteToProjectFolderToolStripMenuItem_Click);
            // 
            // deleteProjectFolderToolStripMenuItem
            // 
            this.deleteProjectFolderToolStripMenuItem.Caption = "Löschen";
            this.deleteProjectFolderToolStripMenuItem.Id = 4;
            this.deleteProjectFolderToolStripMenuItem.Name = "deleteProjectFolderToolStripMenuItem";
            this.deleteProjectFolderToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.deleteProjectFolderToolStripMenuItem_Click);
            // 
            // projectFolderMoreToolStripMenuItem
            // 
            this.projectFolderMoreToolStripMenuItem.Caption = "Erweitert";
            this.projectFolderMoreToolStripMenuItem.Id = 5;
            this.projectFolderMoreToolStripMenuItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.moveProjecFolderUpToolStripMenuItem),
                new LinkPersistInfo(this.moveProjecFolderDownToolStripMenuItem),
                new LinkPersistInfo(this.insertNewProjectFolderToolStripMenuItem, true),
                new LinkPersistInfo(this.importExistingWebprojectIntoNewProjectFolderToolStripMenuItem)
            });
            this.projectFolderMoreToolStripMenuItem.Name = "projectFolderMoreToolStripMenuItem";
            // 
            // moveProjecFolderUpToolStripMenuItem
            // 
            this.moveProjecFolderUpToolStripMenuItem.Caption = "Nach oben";
            this.moveProjecFolderUpToolStripMenuItem.Id = 6;
            this.moveProjecFolderUpToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("moveProjecFolderUpToolStripMenuItem.ImageOptions.SvgImage");
            this.moveProjecFolderUpToolStripMenuItem.Name = "moveProjecFolderUpToolStripMenuItem";
            this.moveProjecFolderUpToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.moveProjecFolderUpToolStripMenuItem_Click);
            // 
            // moveProjecFolderDownToolStripMenuItem
            // 
            this.moveProjecFolderDownToolStripMenuItem.Caption = "Nach unten";
            this.moveProjecFolderDownToolStripMenuItem.Id = 7;
            this.moveProjecFolderDownToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("moveProjecFolderDownToolStripMenuItem.ImageOptions.SvgImage");
            this.moveProjecFolderDownToolStripMenuItem.Name = "moveProjecFolderDownToolStripMenuItem";
            this.moveProjecFolderDownToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.moveProjecFolderDownToolStripMenuItem_Click);
            // 
            // insertNewProjectFolderToolStripMenuItem
            // 
            this.insertNewProjectFolderToolStripMenuItem.Caption = "Neuen Projektordner einfügen";
            this.insertNewProjectFolderToolStripMenuItem.Id = 10;
            this.insertNewProjectFolderToolStripMenuItem.Name = "insertNewProjectFolderToolStripMenuItem";
            this.insertNewProjectFolderToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.insertNewProjectFolderToolStripMenuItem_Click);
            // 
            // importExistingWebprojectIntoNewProjectFolderToolStripMenuItem
            // 
            this.importExistingWebprojectIntoNewProjectFolderToolStripMenuItem.Caption = "Vorhandene Website als neuen Projektordner importieren";
            this.importExistingWebprojectIntoNewProjectFolderToolStripMenuItem.Id = 11;
            this.importExistingWebprojectIntoNewProjectFolderToolStripMenuItem.Name = "importExistingWebprojectIntoNewProjectFolderToolStripMenuItem";
            this.importExistingWebprojectIntoNewProjectFolderToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.importExistingWebprojectIntoNewProjectFolderToolStripMenuItem_ItemClick);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.Caption = "Neu";
            this.insertToolStripMenuItem.Id = 9;
            this.insertToolStripMenuItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.insertNewProjectFolderToolStripMenuItem),
                new LinkPersistInfo(this.importExistingWebprojectIntoNewProjectFolderToolStripMenuItem)
            });
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            // 
            // pagePropertiesToolStripMenuItem
            // 
            this.pagePropertiesToolStripMenuItem.Caption = "Eigenschaften";
            this.pagePropertiesToolStripMenuItem.Id = 16;
            this.pagePropertiesToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("pagePropertiesToolStripMenuItem.ImageOptions.SvgImage");
            this.pagePropertiesToolStripMenuItem.Name = "pagePropertiesToolStripMenuItem";
            this.pagePropertiesToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.pagePropertiesToolStripMenuItem_Click);
            // 
            // insertNewPageToolStripMenuItem
            // 
            this.insertNewPageToolStripMenuItem.Caption = "Neue Seite einfügen";
            this.insertNewPageToolStripMenuItem.Id = 17;
            this.insertNewPageToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("insertNewPageToolStripMenuItem.ImageOptions.SvgImage");
            this.insertNewPageToolStripMenuItem.Name = "insertNewPageToolStripMenuItem";
            this.insertNewPageToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.insertNewPageToolStripMenuItem_Click);
            // 
            // cutPageToolStripMenuItem
            // 
            this.cutPageToolStripMenuItem.Caption = "Ausschneiden";
            this.cutPageToolStripMenuItem.Id = 23;
            this.cutPageToolStripMenuItem.Name = "cutPageToolStripMenuItem";
            this.cutPageToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.cutPageToolStripMenuItem_Click);
            // 
            // copyPageToolStripMenuItem
            // 
            this.copyPageToolStripMenuItem.Caption = "Kopieren";
            this.copyPageToolStripMenuItem.Id = 24;
            this.copyPageToolStripMenuItem.Name = "copyPageToolStripMenuItem";
            this.copyPageToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.copyPageToolStripMenuItem_Click);
            // 
            // pastePageToolStripMenuItem
            // 
            this.pastePageToolStripMenuItem.Caption = "Einfügen";
            this.pastePageToolStripMenuItem.Id = 25;
            this.pastePageToolStripMenuItem.Name = "pastePageToolStripMenuItem";
            this.pastePageToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.pastePageToolStripMenuItem_Click);
            // 
            // deletePageToolStripMenuItem
            // 
            this.deletePageToolStripMenuItem.Caption = "Löschen";
            this.deletePageToolStripMenuItem.Id = 26;
            this.deletePageToolStripMenuItem.Name = "deletePageToolStripMenuItem";
            this.deletePageToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.deletePageToolStripMenuItem_Click);
            // 
            // buttonWantPublish
            // 
            this.buttonWantPublish.Caption = "Seite veröffentlichen";
            this.buttonWantPublish.Id = 27;
            this.buttonWantPublish.Name = "buttonWantPublish";
            this.buttonWantPublish.ItemClick += new ItemClickEventHandler(this.setActiveinactiveToolStripMenuItem_Click);
            // 
            // extendedToolStripMenuItem
            // 
            this.extendedToolStripMenuItem.Caption = "Erweitert    ";
            this.extendedToolStripMenuItem.Id = 29;
            this.extendedToolStripMenuItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.movePageUpToolStripMenuItem),
                new LinkPersistInfo(this.movePageDownToolStripMenuItem),
                new LinkPersistInfo(this.copyUrlToolStripMenuItem, true)
            });
            this.extendedToolStripMenuItem.Name = "extendedToolStripMenuItem";
            this.extendedToolStripMenuItem.Popup += new EventHandler(this.extendedToolStripMenuItem_Popup);
            // 
            // movePageUpToolStripMenuItem
            // 
            this.movePageUpToolStripMenuItem.Caption = "Nach oben";
            this.movePageUpToolStripMenuItem.Id = 31;
            this.movePageUpToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("movePageUpToolStripMenuItem.ImageOptions.SvgImage");
            this.movePageUpToolStripMenuItem.Name = "movePageUpToolStripMenuItem";
            this.movePageUpToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.movePageUpToolStripMenuItem_Click);
            // 
            // movePageDownToolStripMenuItem
            // 
            this.movePageDownToolStripMenuItem.Caption = "Nach unten";
            this.movePageDownToolStripMenuItem.Id = 32;
            this.movePageDownToolStripMenuItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("movePageDownToolStripMenuItem.ImageOptions.SvgImage");
            this.movePageDownToolStripMenuItem.Name = "movePageDownToolStripMenuItem";
            this.movePageDownToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.movePageDownToolStripMenuItem_Click);
            // 
            // copyUrlToolStripMenuItem
            // 
            this.copyUrlToolStripMenuItem.Caption = "URL kopieren";
            this.copyUrlToolStripMenuItem.Id = 30;
            this.copyUrlToolStripMenuItem.Name = "copyUrlToolStripMenuItem";
            this.copyUrlToolStripMenuItem.ItemClick += new ItemClickEventHandler(this.copyUrlToolStripMenuItem_Click);
            // 
            // buttonWantVisible
            // 
            this.buttonWantVisible.Caption = "Seite im Navigations-Menü anzeigen";
            this.buttonWantVisible.Id = 39;
            this.buttonWantVisible.Name = "buttonWantVisible";
            this.buttonWantVisible.ItemClick += new ItemClickEventHandler(this.buttonToggleVisibility_ItemClick);
            // 
            // buttonSeoCheck
            // 
            this.buttonSeoCheck.Caption = "SEO-Check";
            this.buttonSeoCheck.Id = 41;
            this.buttonSeoCheck.Name = "buttonSeoCheck";
            this.buttonSeoCheck.ItemClick += new ItemClickEventHandler(this.buttonSeoCheck_ItemClick);
            // 
            // projectFolderPopupMenu
            // 
            this.projectFolderPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.projectFolderPropertiesToolStripMenuItem),
                new LinkPersistInfo(this.insertNewPageToProjectFolderToolStripMenuItem),
                new LinkPersistInfo(this.pasteToProjectFolderToolStripMenuItem, true),
                new LinkPersistInfo(this.deleteProjectFolderToolStripMenuItem),
                new LinkPersistInfo(this.projectFolderMoreToolStripMenuItem, true)
            });
            this.projectFolderPopupMenu.Manager = this.barManager;
            this.projectFolderPopupMenu.Name = "projectFolderPopupMenu";
            this.projectFolderPopupMenu.BeforePopup += new CancelEventHandler(this.projectFolderContextMenuStrip_Opening);
            // 
            // pagePopupMenu
            // 
            this.pagePopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.pagePropertiesToolStripMenuItem),
                new LinkPersistInfo(this.insertNewPageToolStripMenuItem),
                new LinkPersistInfo(this.cutPageToolStripMenuItem, true),
                new LinkPersistInfo(this.copyPageToolStripMenuItem),
                new LinkPersistInfo(this.pastePageToolStripMenuItem),
                new LinkPersistInfo(this.deletePageToolStripMenuItem),
                new LinkPersistInfo(this.buttonSeoCheck, true),
                new LinkPersistInfo(this.buttonWantVisible, true),
                new LinkPersistInfo(this.buttonWantPublish),
                new LinkPersistInfo(this.extendedToolStripMenuItem, true)
            });
            this.pagePopupMenu.Manager = this.barManager;
            this.pagePopupMenu.Name = "pagePopupMenu";
            this.pagePopupMenu.BeforePopup += new CancelEventHandler(this.pageContextMenuStrip_Opening);
            // 
            // treeView
            // 
            this.treeView.AutoCheckChilds = false;
            this.treeView.AutoCheckParents = false;
            this.treeView.Columns.AddRange(new TreeListColumn[] { this.mainTreeListColumn });
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.EnableNavigationList = false;
            this.treeView.Font = new Font("Segoe UI", 10F);
            this.treeView.LeftPadding = 0;
            this.treeView.Location = new Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.NoItemsMessage = "Keine Elemente";
            this.treeView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeView.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedCell;
            this.treeView.ShowNoItemsMessage = false;
            this.treeView.Size = new Size(150, 150);
            this.treeView.TabIndex = 4;
            this.treeView.UseDelayedAfterSelect = false;
            this.treeView.ContextPopupMenuShowNeedMenu += new EventHandler<CorePageTreeControl.ContextPopupMenuShowEventArgs>(this.treeView_ContextPopupMenuShowNeedMenu);
            this.treeView.MovedElementWithDragAndDrop += new EventHandler<DevExpress.XtraTreeList.NodeEventArgs>(this.treeView_MovedElementWithDragAndDrop);
            this.treeView.BeforeSelect += new EventHandler<ExtendedTreeListControl.BeforeSelectEventArgs>(this.treeView_BeforeSelect);
            this.treeView.AfterSelect += new EventHandler(this.treeView_AfterSelect);
            this.treeView.AfterSelectDelayed += new EventHandler(this.treeView_AfterSelectDelayed);
            this.treeView.DoubleClick += new EventHandler(this.pageTreeView_DoubleClick);
            // 
            // mainTreeListColumn
            // 
            this.mainTreeListColumn.Caption = "Main";
            this.mainTreeListColumn.FieldName = "Main";
            this.mainTreeListColumn.MinWidth = 33;
            this.mainTreeListColumn.Name = "mainTreeListColumn";
            this.mainTreeListColumn.Visible = true;
            this.mainTreeListColumn.VisibleIndex = 0;
            this.mainTreeListColumn.Width = 92;
            // 
            // headerWith1ProjectFolderPopupMenu
            // 
            this.headerWith1ProjectFolderPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.projectFolderPropertiesToolStripMenuItem),
                new LinkPersistInfo(this.insertNewPageToProjectFolderToolStripMenuItem),
                new LinkPersistInfo(this.pasteToProjectFolderToolStripMenuItem, true),
                new LinkPersistInfo(this.insertToolStripMenuItem, true)
            });
            this.headerWith1ProjectFolderPopupMenu.Manager = this.barManager;
            this.headerWith1ProjectFolderPopupMenu.Name = "headerWith1ProjectFolderPopupMenu";
            this.headerWith1ProjectFolderPopupMenu.BeforePopup += new CancelEventHandler(this.headerWith1ProjectFolderPopupMenu_BeforePopup);
            // 
            // headerWith2OrMoreProjectFolderPopupMenu
            // 
            this.headerWith2OrMoreProjectFolderPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.insertToolStripMenuItem)
            });
            this.headerWith2OrMoreProjectFolderPopupMenu.Manager = this.barManager;
            this.headerWith2OrMoreProjectFolderPopupMenu.Name = "headerWith2OrMoreProjectFolderPopupMenu";
            this.headerWith2OrMoreProjectFolderPopupMenu.BeforePopup += new CancelEventHandler(this.headerWith2OrMoreProjectFolderPopupMenu_BeforePopup);
            // 
            // MainPageTreeUserControl
            // 
            this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MainPageTreeUserControl";
            this.Load += new EventHandler(this.mainPageTreeUserControl_Load);
            ((ISupportInitialize)this.barManager).EndInit();
            ((ISupportInitialize)this.projectFolderPopupMenu).EndInit();
            ((ISupportInitialize)this.pagePopupMenu).EndInit();
            ((ISupportInitialize)this.treeView).EndInit();
            ((ISupportInitialize)this.headerWith1ProjectFolderPopupMenu).EndInit();
            ((ISupportInitialize)this.headerWith2OrMoreProjectFolderPopupMenu).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Parameterless callback that returns nothing, used by ExternalDoubleClickHandler.
        /// </summary>
        public delegate void ExternalDoubleClickDelegate();
    }
}
