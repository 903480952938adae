/*
 * Pastes pages from the producer clipboard into the page tree, either under the current selection
 * or at project-folder level. The clipboard model leads to one of three paths: restoring a
 * recycler item, deep-copying the first clipboard page, or moving the source node. Copy and
 * restore run in a progress GUI whose worker builds the new page, while IgnoreSelectionChanges is
 * set on the tree and reset in a finally. Only afterwards is the node inserted, selected, reloaded
 * and expanded, followed by the preview command and forced selection handling. An AddSubPages
 * access check on the receiving parent wraps each paste.
 */
using System;
using System.Threading.Tasks;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Main.LeftPageSection.Operations.Paste
{
    /// <summary>
    /// Enthält die direkten besonderen Logiken hinter dem Paste-Command der Page-Tree-Section.
    /// </summary>
    internal sealed class MainTreePastePageController
    {
        /// <summary>
        /// Tree control that provides the selection, the parent form for the progress GUI, and the
        /// node operations.
        /// </summary>
        private MainPageTreeUserControl _owner;

        public MainTreePastePageController(MainPageTreeUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// isOnGearIcon picks the target: true pastes into a project folder, false pastes under the
        /// page selected in the tree.
        /// </summary>
        public void PastePage(bool isOnGearIcon)
        {
            var project = MainHost.Instance.Project;
            WebPage preselectedPage;
            TreeListNode refNode;
            WebProjectFolder projectFolder;

            if (isOnGearIcon)
            {
                // Gear case: refNode is the selected node only when a project folder is selected,
                // otherwise null. The parent is the selected folder, or the first project folder
                // in any active or visible mode when none is selected.
                refNode = _owner.TreeView.SelectionInfo.SelectionMode == TreeSelectionMode.ProjectFolder
                    ? _owner.TreeView.SelectedNode
                    : null;
                projectFolder = _owner.TreeView.SelectedProjectFolder
                                ?? MainHost.Instance.Project.PageManager.GetFirstProjectFolder(PageActiveMode.Any,
                                    PageVisibleMode.Any);
                preselectedPage = projectFolder;
            }
            else
            {
                // Tree case: the new node goes under the selected node, and the new page goes
                // under the selected page.
                refNode = _owner.TreeView.SelectedNode;
                projectFolder = _owner.TreeView.SelectedProjectFolder;
                preselectedPage = _owner.TreeView.SelectedPage;
            }
            
            // The check covers adding subpages to the parent that receives the pasted page, and it
            // is held for the whole paste.
            using (
                project.AccessControlCentral.Check(PageAccessOperation.AddSubPages,
                    preselectedPage))
            {
                // A null model means no pages are on the clipboard, and the method falls through
                // to the article check below.
                var model = ProducerClipboard.GetPagesFromClipboard();

                if (model != null)
                {
                    // The IPC controller is disposed at the end of the block. The source page is
                    // looked up in refProject, while new pages are built in the current project.
                    using (var controller = new ProducerClipboardIpcController(model))
                    {
                        var refProject = controller.WebProject;

                        // Recycler path: restores a deleted item below the target parent.
                        // deletedItem and copyPage are filled inside the worker and read after the
                        // progress block.
                        if (model.IsFromRecycler)
                        {


                            RecyclerDeletedItemModel deletedItem = null;
                            WebPage copyPage = null;



                            try
                            {
                                // Selection change handling stays off while the worker changes
                                // pages. The finally restores it even when the worker throws.
                                _owner.TreeView.IgnoreSelectionChanges = true;


                                // The using body is empty. The code after it reads copyPage and
                                // deletedItem, so it relies on the worker having finished once
                                // this block is left.
                                using (
                                    new BackgroundWorkerLongProgressGui(
                                        new BackgroundWorkerLongProgressGuiParameters
                                        {
                                            OwnerForm = _owner.ParentForm,
                                            CancellationMode = BackgroundWorkerLongProgressCancellationMode.WithExceptions,
                                            ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                                            Text = Resources.Str_UIMain_CopyingPages,
                                            Worker = (_, __) =>
                                            {
                                            // ApplyCulture is the first step of the worker body,
                                            // ahead of reading the recycler folder.
                                            MainHost.Instance.ApplyCulture();
                                                // Reads the deleted item from
                                                // model.RecyclerFolderPath and imports it as a page
                                                // under preselectedPage.
                                                deletedItem = new RecyclerController(project)
                                                    .GetDeletedItem(new System.IO.DirectoryInfo(model.RecyclerFolderPath));

                                                copyPage = new RecyclerItemDeserializationController(project)
                                                    .ImportPage(deletedItem, preselectedPage);

                                                // Pushes the current user's subpage permission down
                                                // onto the restored page, storing with
                                                // StoreInformation.All.
                                                project.PageManager.PushSubPagePermissionDown(copyPage,
                                                    project.SettingsGeneral.CurrentUser, true, StoreInformation.All);

                                                return Task.CompletedTask;
                                            }
                                        }))
                                {
                                    
                                }
                            }
                            finally
                            {
                                // Reset before the tree insert below, so the selection made there
                                // happens with handling enabled.
                                _owner.TreeView.IgnoreSelectionChanges = false;
                            }

                            // Inserts the node under refNode, which is null in the gear case when
                            // no folder node is selected.
                            var newNode = _owner.TreeView.InsertChildPage(refNode, copyPage);
                            newNode.EnsureVisible();
                            _owner.TreeView.SelectedNode = newNode;
                            // The new node's children are reloaded from the restored page before
                            // it is expanded.
                            _owner.TreeView.ReloadChildren(newNode);
                            newNode.Expanded = true;

                            // The clipboard is cleared and the recycler item deleted only after
                            // the import. An exception from the worker skips both steps, so the
                            // item stays in the recycler.
                            System.Windows.Forms.Clipboard.Clear();

                            new RecyclerController(project).DeleteDeletedItem(deletedItem);

                            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowPageInPreview,
                                new UICommandArgs().SetValue("page", copyPage));

                            // Raises selection handling for the current selection explicitly after
                            // the paste.
                            _owner.TreeView.ForceSelectionChangedCurrentSelection();
                        }
                        else
                        {
                            // The model's first element ID picks the source page in refProject.
                            // Only this one page is pasted.
                            var originalSourcePage = refProject.PageManager.GetPageByID(model.FirstElementID());

                            // Copy path: a new page is factored and deep-copied from the source
                            // under preselectedPage.
                            if (controller.IsCopy(model))
                            {
                                WebPage copyPage = null;

                                try
                                {
                                    _owner.TreeView.IgnoreSelectionChanges = true;

                                    using (
                                        new BackgroundWorkerLongProgressGui(
                                            new BackgroundWorkerLongProgressGuiParameters
                                            {
                                                OwnerForm = _owner.ParentForm,
                                                CancellationMode = BackgroundWorkerLongProgressCancellationMode.WithExceptions,
                                                ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                                                Text = Resources.Str_UIMain_CopyingPages,
                                                Worker = (_, __) =>
                                                {
                                                MainHost.Instance?.ApplyCulture();

                                                    copyPage = project.PageManager.FactorNewPage();
                                                    // Appends after the last child: children at
                                                    // positions 1, 2 and 5 give the copy OrderPosition
                                                    // 6.
                                                    copyPage.OrderPosition = project.PageManager.GetMaxChildPosition(preselectedPage) + 1;
                                                    copyPage.CopyAndStoreDeepFrom(originalSourcePage, preselectedPage, StoreInformation.All);
                                                    
                                                    project.PageManager.PushSubPagePermissionDown(copyPage, project.SettingsGeneral.CurrentUser, true, StoreInformation.All);

                                                    return Task.CompletedTask;
                                                }
                                            }))
                                    {
                                        
                                    }
                                }
                                finally
                                {
                                    _owner.TreeView.IgnoreSelectionChanges = false;
                                }

                                // Same tree sequence as the recycler path: insert under refNode,
                                // show, select, reload children, expand.
                                var newNode = _owner.TreeView.InsertChildPage(refNode, copyPage);
                                newNode.EnsureVisible();
                                _owner.TreeView.SelectedNode = newNode;
                                _owner.TreeView.ReloadChildren(newNode);

                                newNode.Expanded = true;

                                // The preview shows the source page, not the new copy. The
                                // clipboard is not cleared on this path, so a further paste copies
                                // again.
                                UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowPageInPreview,
                                    new UICommandArgs().SetValue("page", originalSourcePage));

                                _owner.TreeView.ForceSelectionChangedCurrentSelection();
                            }
                            else
                            {
                                // Move path: the source page's existing node is found and moved
                                // under refNode. MoveTo reports success as a bool.
                                var sourceNode = _owner.TreeView.GetNodeByPage(originalSourcePage, null);
                                     var ok = _owner.TreeView.MoveTo(sourceNode, refNode, _owner.TreeView);
                                     // The node is shown, selected and expanded whether or not the
                                     // move succeeded.
                                     sourceNode.EnsureVisible();
                                _owner.TreeView.SelectedNode = sourceNode;
                                     sourceNode.Expanded = true;
                                        
                                // Permissions are pushed down on the source page itself, because
                                // the moved page keeps its identity.
                                project.PageManager.PushSubPagePermissionDown(originalSourcePage, project.SettingsGeneral.CurrentUser, true, StoreInformation.All);

                                // The clipboard is cleared on the move path even when MoveTo
                                // returns false.
                                System.Windows.Forms.Clipboard.Clear();

                                // The preview and forced selection handling follow only a
                                // successful move.
                                if (ok)
                                {
                                    UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowPageInPreview,
                                        new UICommandArgs().SetValue("page",
                                            originalSourcePage));

                                    _owner.TreeView.ForceSelectionChangedCurrentSelection();
                                }
                            }
                        }

                        // Any page model ends the method here, so the article fallback below runs
                        // only when the clipboard holds no pages.
                        return;
                    }
                }

                // With no pages on the clipboard, an article is pasted by routing the Paste
                // command to the area article list, provided that list is visible on the main
                // form.
                if (ProducerClipboard.IsArticleOnClipboard
                    && ((MainForm) MainHost.Instance.ApplicationContext.MainForm).AreaTabControl.AreaPageItemListVisible)
                {
                    ((IUICommandRoutingTarget) ((MainForm) MainHost.Instance.ApplicationContext.MainForm).AreaTabControl.AreaArticleList).ExecuteCommand(AppCommandTypes.Paste, UICommandArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Pastes at project-folder level: the parent is the first visible project folder in any
        /// active mode, and the tree operations use a null reference node.
        /// </summary>
        public void PasteOnProjectFolder()
        {
            var project = MainHost.Instance.Project;
            // VisibleOnly here, whereas the gear case in PastePage accepts any visibility.
            var projectFolder = project.PageManager.GetFirstProjectFolder(PageActiveMode.Any, PageVisibleMode.VisibleOnly);
            using (project.AccessControlCentral.Check(PageAccessOperation.AddSubPages, projectFolder))
            {
                var model = ProducerClipboard.GetPagesFromClipboard();

                if (model != null)
                {
                    using (var controller = new ProducerClipboardIpcController(model))
                    {
                        var refProject = controller.WebProject;

                        if (model.IsFromRecycler)
                        {
                            throw new NotImplementedException(
                                "TODO: Paste auf Projektordner-Ebene aus Papierkorb implementieren.");
                        }

                        // The source page is looked up in refProject by the model's first element
                        // ID, as in PastePage.
                        var originalPage = refProject.PageManager.GetPageByID(model.FirstElementID());

                        if (controller.IsCopy(model))
                        {
                            WebPage copyPage = null;
                            try
                            {
                                _owner.TreeView.IgnoreSelectionChanges = true;

                                using (
                                    new BackgroundWorkerLongProgressGui(new BackgroundWorkerLongProgressGuiParameters
                                    {
                                        OwnerForm = _owner.ParentForm,
                                        CancellationMode = BackgroundWorkerLongProgressCancellationMode.WithExceptions,
                                        ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                                        Text = Resources.Str_UIMain_CopyingPages,
                                        Worker = (_, __) =>
                                        {
                                        MainHost.Instance.ApplyCulture();

                                            copyPage = project.PageManager.FactorNewPage();
                                            // Same ordering as PastePage: the position is one more
                                            // than the folder's highest child position.
                                            copyPage.OrderPosition = project.PageManager.GetMaxChildPosition(projectFolder) + 1;
                                            copyPage.CopyAndStoreDeepFrom(originalPage, projectFolder, StoreInformation.All);

                                            project.PageManager.PushSubPagePermissionDown(copyPage, project.SettingsGeneral.CurrentUser, true, StoreInformation.All);

                                            return Task.CompletedTask;
                                        }
                                    }))
                                {
                                }
                            }
                            finally
                            {
                                _owner.TreeView.IgnoreSelectionChanges = false;
                            }

                            // Inserts with a null reference node, then shows, selects, reloads and
                            // expands the new node.
                            var newNode = _owner.TreeView.InsertChildPage(null, copyPage);
                            newNode.EnsureVisible();
                            _owner.TreeView.SelectedNode = newNode;
                            _owner.TreeView.ReloadChildren(newNode);
                            newNode.Expanded = true;

                            // As in PastePage, the source page is previewed instead of the copy,
                            // and the clipboard is kept.
                            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowPageInPreview,
                                new UICommandArgs().SetValue("page", originalPage));

                            _owner.TreeView.ForceSelectionChangedCurrentSelection();
                        }
                        else
                        {
                            var node = _owner.TreeView.GetNodeByPage(originalPage, null);
                            // Moves the source node with a null target node, then shows, selects
                            // and expands it.
                            _owner.TreeView.MoveTo(node, null, _owner.TreeView);
                            node.EnsureVisible();
                            _owner.TreeView.SelectedNode = node;
                            node.Expanded = true;
                                    
                            project.PageManager.PushSubPagePermissionDown(originalPage, project.SettingsGeneral.CurrentUser, true, StoreInformation.All);


                            // Cleared after the move, so a cut is pasted only once.
                            System.Windows.Forms.Clipboard.Clear();

                            // The preview shows the moved source page.
                            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowPageInPreview,
                                new UICommandArgs().SetValue("page", originalPage));

                            _owner.TreeView.ForceSelectionChangedCurrentSelection();
                        }
                    }
                }
            }
        }
    }
}
