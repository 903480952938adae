/*
 * Pastes a page from the clipboard into the tree, under the selected page or project folder.
 * PastePage first works out the target project folder and the page that becomes the parent. Then,
 * under an add-sub-pages access check, it reads the clipboard model and takes one of three paths:
 * restoring from the recycler, making a deep copy, or moving the source page. Each path is queued
 * on the idle queue, shows a loading panel, does its work on a background task and hides the panel
 * in a finally block. The tree is updated when one is present, and the clipboard is cleared after
 * a recycler restore or a move.
 */
#nullable disable

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Paste
{
    internal sealed class MainMauiTreePastePageController
    {
        public MainMauiTreePastePageController(MainFormContext owner, PageTree pageTree)
        {
            context = owner;
            tree = pageTree;
        }

        /// <summary>
        /// isOnProjectFolder chooses whether the folder itself or the selected page becomes the
        /// parent of the pasted page.
        /// </summary>
        public void PastePage(bool isOnProjectFolder)
        {
            var project = MainHost.Instance.Project;

            WebProjectFolder pfToPasteTo;
            WebPage logicallySelectedPage;

            // When pasting on a project folder, a selection that is not a folder falls back to the
            // first project folder, and that folder also becomes the parent.
            if (isOnProjectFolder)
            {
                pfToPasteTo = checkGetAsProjectFolder(
                    context.PagesAndPreview.TreeSelectionInformation?.Page) ?? MainHost.Instance.Project.PageManager.GetFirstProjectFolder();

                logicallySelectedPage = pfToPasteTo;
            }
            else
            {
                pfToPasteTo = checkGetAsProjectFolder(
                    context.PagesAndPreview.TreeSelectionInformation?.Page);

                logicallySelectedPage = context.PagesAndPreview.TreeSelectionInformation?.Page;
            }

            // For an ordinary page the target folder is the project folder that the page belongs
            // to.
            if (pfToPasteTo == null && logicallySelectedPage != null)
            {
                pfToPasteTo = logicallySelectedPage.ProjectFolder;
            }

            // Every paste path below needs both a folder and a parent.
            if (pfToPasteTo == null || logicallySelectedPage == null)
            {
                throw new Exception("A project folder must be selected.");
            }

            using (project.AccessControlCentral.Check(
                PageAccessOperation.AddSubPages, logicallySelectedPage))
            {
                var model = ProducerClipboard.GetPagesFromClipboard();

                // A clipboard without a page model leads to no paste at all.
                if (model != null)
                {
                    using (var ipcController = new ProducerClipboardIpcController(model))
                    {
                        // The source project the clipboard pages came from; the source page for a
                        // copy or move is looked up there.
                        var otherProject = ipcController.WebProject;

                        // A page cut into the recycler is restored from its folder on disk rather
                        // than copied from a project.
                        if (model.IsFromRecycler)
                        {
                            MainHost.Instance.IdleQueueProcessor.AddAsync(
                                $"Seite '{model.FirstElementID()}' einfügen aus Zwischenablage aus Recycler.",
                                async () =>
                                {
                                    await LoadingPanelShowHideGuard.Show("Füge Seite aus Papierkorb ein…");

                                    _ = Task.Run(async () =>
                                    {
                                        try
                                        {
                                            var recyclerController = new RecyclerController(project);

                                            // The deleted item is read from the recycler folder
                                            // path stored in the clipboard model and imported
                                            // under the parent page.
                                            var deletedItem = recyclerController.GetDeletedItem(
                                                new DirectoryInfo(model.RecyclerFolderPath));

                                            var recyclerController2 = new RecyclerItemDeserializationController(project);

                                            var newPage = recyclerController2.ImportPage(deletedItem,
                                                logicallySelectedPage);

                                            if (newPage != null)
                                            {
                                                // Folder and parent are set before permissions are
                                                // pushed down from the new page and are set again
                                                // afterwards.
                                                newPage.ProjectFolder = pfToPasteTo;
                                                newPage.ParentPage = logicallySelectedPage;

                                                project.PageManager.PushSubPagePermissionDown(newPage,
                                                    project.SettingsGeneral.CurrentUser,
                                                    true,
                                                    StoreInformation.All);

                                                newPage.ProjectFolder = pfToPasteTo;
                                                newPage.ParentPage = logicallySelectedPage;

                                                if (tree != null)
                                                {
                                                    await tree.InsertChildPage(newPage);
                                                }

                                                context.MainForm.InvokeNonBlockingOnUiThread(new Action(System.Windows.Forms.Clipboard.Clear));

                                                // The recycler item is deleted only after the import
                                                // returned a page, so a failed or empty import
                                                // leaves it in the recycler.
                                                recyclerController.DeleteDeletedItem(deletedItem);
                                            }
                                        }
                                        finally
                                        {
                                            await LoadingPanelShowHideGuard.Hide();
                                        }
                                    });
                                });
                            // The recycler path ends here, so the copy and move paths below do not
                            // run for it.
                            return;
                        }

                        // Only the first element of the clipboard model is pasted.
                        var sourcePageId = model.FirstElementID();

                        var originalSourcePage = otherProject.PageManager.GetPageByID(sourcePageId);

                        // IsCopy decides between a deep copy into this project and a move of the
                        // source page.
                        if (ipcController.IsCopy(model))
                        {
                            MainHost.Instance.IdleQueueProcessor.AddAsync(
                                $"Seite '{model.FirstElementID()}' einfügen aus Zwischenablage [1].",
                                async () =>
                                {
                                    await LoadingPanelShowHideGuard.Show("Füge Seite aus Zwischenablage ein…");

                                    _ = Task.Run(async () =>
                                    {
                                        try
                                        {
                                            // A new page is created in this project and filled
                                            // from the source page. The first callback sets
                                            // OrderPosition to one past the parent's highest child
                                            // position, for example 5 when the highest is 4. The
                                            // second callback sets the target project folder.
                                            var copyPage = project.PageManager.FactorNewPage();
                                            copyPage.ProjectFolder = pfToPasteTo;
                                            copyPage.ParentPage = logicallySelectedPage;

                                            copyPage.CopyAndStoreDeepFrom(
                                                originalSourcePage,
                                                logicallySelectedPage,
                                                StoreInformation.All,
                                                p =>
                                                {
                                                    p.OrderPosition = project.PageManager.GetMaxChildPosition(logicallySelectedPage) + 1;
                                                },
                                                p =>
                                                {
                                                    p.ProjectFolder = pfToPasteTo;
                                                });

                                            project.PageManager.PushSubPagePermissionDown(copyPage,
                                                project.SettingsGeneral.CurrentUser,
                                                true,
                                                StoreInformation.All);

                                            if (tree != null)
                                            {
                                                await tree.InsertChildPage(copyPage);
                                            }
                                        }
                                        finally
                                        {
                                            await LoadingPanelShowHideGuard.Hide();
                                        }
                                    });
                                });
                        }
                        else
                        {
                            // A move needs the source page to be found; otherwise nothing is
                            // queued.
                            if (originalSourcePage != null)
                            {
                                MainHost.Instance.IdleQueueProcessor.AddAsync(
                                    $"Seite '{originalSourcePage.ID}' verschieben an neuen Parent.",
                                    async () =>
                                    {
                                        await LoadingPanelShowHideGuard.Show("Verschiebe Seite…");

                                        _ = Task.Run(async () =>
                                        {
                                            try
                                            {
                                                // Skips the move when the target parent lies below
                                                // the source page, which would place the page under
                                                // one of its own descendants.
                                                if (!WebPageHierarchyHelper.IsPageIndirectChildOfOtherPage(logicallySelectedPage, originalSourcePage))
                                                {
                                                    originalSourcePage.ProjectFolder = pfToPasteTo;
                                                    originalSourcePage.ParentPage = logicallySelectedPage;
                                                    // The new folder and parent are stored before
                                                    // permissions are pushed down from the moved page.
                                                    originalSourcePage.Store(StoreInformation.All);

                                                    project.PageManager.PushSubPagePermissionDown(originalSourcePage,
                                                        project.SettingsGeneral.CurrentUser,
                                                        true,
                                                        StoreInformation.All);

                                                    if (tree != null)
                                                    {
                                                        await tree.UpdateChildPage(originalSourcePage, PageTree.UpdateKind.FromPaste);
                                                    }

                                                    // Clearing the Windows clipboard is posted to the UI
                                                    // thread because this code runs on a background
                                                    // task.
                                                    context.MainForm.InvokeNonBlockingOnUiThread(new Action(System.Windows.Forms.Clipboard.Clear));
                                                }
                                            }
                                            finally
                                            {
                                                await LoadingPanelShowHideGuard.Hide();
                                            }
                                        });
                                    });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the page as a project folder. An instance that is already a WebProjectFolder is
        /// returned as is, a page whose Type is ProjectFolder is looked up by ID, and anything
        /// else, including null, gives null.
        /// </summary>
        private static WebProjectFolder checkGetAsProjectFolder(WebPage page) => page switch
        {
            null => null,
            WebProjectFolder pf => pf,
            _ when page.Type == PageType.ProjectFolder =>
                MainHost.Instance.Project.PageManager.GetProjectFolderByID(page.ID),
            _ => null,
        };

        private MainFormContext context;
        private PageTree tree;
    }
}
