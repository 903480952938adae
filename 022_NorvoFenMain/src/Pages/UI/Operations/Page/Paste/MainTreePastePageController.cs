/*
 * Pastes the page held on the clipboard into the page tree, in one of three ways: restoring a
 * recycler item, making a deep copy, or moving the cut original. The target project folder and
 * parent page come from the tree selection. When pasting on a project folder they come from the
 * selected project folder, or else the first one. An add-subpages access ticket on the parent is
 * taken before the clipboard is read. Each case queues an idle task that shows a loading panel,
 * starts the work on a thread-pool task without awaiting it, and hides the panel in a finally
 * block. Permissions are then pushed down from the new or moved page, and the tree, when one was
 * given, is updated.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.Clipboard.Models;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.Main.Pages.UI.Operations.Page.Paste;

internal sealed class MainTreePastePageController
{
    private readonly MainFormContext owner;
    /// <summary>
    /// May be null; tree insertion and update are then skipped while the pasted data is still
    /// stored.
    /// </summary>
    private readonly PageTree pageTree;

    public MainTreePastePageController(MainFormContext owner, PageTree pageTree)
    {
        this.owner = owner;
        this.pageTree = pageTree;
    }

    /// <summary>
    /// With isOnProjectFolder true, the parent is the selected project folder, or the project's
    /// first one when the selection is not a folder; with false, the selected node itself is the
    /// parent.
    /// </summary>
    public void PastePage(bool isOnProjectFolder)
    {
        WebProject project = MainHost.Instance.Project;

        WebProjectFolder pfToPasteTo;
        WebPage logicallySelectedPage;

        // Paste directly into the currently selected project folder.
        if (isOnProjectFolder == true)
        {
            pfToPasteTo = checkGetAsProjectFolder(owner.PagesAndPreview.TreeSelectionInformation?.Page) ?? MainHost.Instance.Project.PageManager.GetFirstProjectFolder(PageActiveMode.DontCare, PageVisibleMode.DontCare);

            // Pasting into the "selected" project folder which is not even selected.
            logicallySelectedPage = pfToPasteTo;
        }
        // Paste onto the node where the right mouse click was done (or the "selected" node which is assumed to be the right-clicked one).
        else
        {
            pfToPasteTo = checkGetAsProjectFolder(owner.PagesAndPreview.TreeSelectionInformation?.Page);
            logicallySelectedPage = owner.PagesAndPreview.TreeSelectionInformation?.Page;
        }

        // For an ordinary page selection, the target folder is that page's own project folder.
        if (pfToPasteTo == null && logicallySelectedPage != null)
        {
            pfToPasteTo = logicallySelectedPage.ProjectFolder;
        }

        // Reached when nothing is selected, or in the folder case when no project folder can be
        // found at all.
        if (pfToPasteTo == null || logicallySelectedPage == null)
        {
            throw new Exception("A project folder must be selected.");
        }

        WebAccessControlTicket ticket = project.AccessControlCentral.Check(PageAccessOperation.AddSubPages, logicallySelectedPage);
        using (ticket)
        {
            ModelProducerPagesClipboard model = ProducerClipboard.GetPagesFromClipboard();
            // A null model ends the paste without queuing any work.
            if (model == null)
            {
                return;
            }

            // Provides the source project of the clipboard content and decides below whether the
            // model is a copy or a cut.
            using (ProducerClipboardIpcController remote = new(model))
            {
                WebProject sourceProject = remote.WebProject;
                if (model.IsFromRecycler)
                {
                    // Paste struct from recycler.
                    MainHost.Instance.IdleQueueProcessor.AddAsync($"Seite '{model.FirstElementID()}' einfügen aus Zwischenablage aus Recycler.", async () =>
                    {
                        await LoadingPanelShowHideGuard.Show("Füge Seite aus Papierkorb ein…");

                        // The idle task returns right after starting this task, so the loading
                        // panel is hidden by the finally below, not when the idle task ends.
                        _ = Task.Run(async () =>
                        {
                            try
                            {
                                // The deleted item is located through the recycler folder path
                                // stored in the clipboard model and imported under the selected
                                // page.
                                RecyclerDeletedItemModel deletedItem = new RecyclerController(project).GetDeletedItem(new DirectoryInfo(model.RecyclerFolderPath));
                                WebPage newPage = new RecyclerItemDeserializationController(project).ImportPage(deletedItem, logicallySelectedPage);
                                // When the import yields no page, nothing is inserted and the
                                // clipboard and recycler item stay as they are; the panel is still
                                // hidden.
                                if (newPage != null)
                                {
                                    newPage.ProjectFolder = pfToPasteTo;
                                    newPage.ParentPage = logicallySelectedPage;
                                    project.PageManager.PushSubPagePermissionDown(newPage, project.SettingsGeneral.CurrentUser, true, StoreInformation.All);
                                    newPage.ProjectFolder = pfToPasteTo;
                                    newPage.ParentPage = logicallySelectedPage;
                                    if (pageTree != null)
                                    {
                                        await pageTree.InsertChildPage(newPage);
                                    }

                                    // The clipboard is cleared through the UI thread because this
                                    // code runs on a thread-pool task; clearing it and deleting
                                    // the recycler item stop the same item from being restored
                                    // twice.
                                    FormHelper.InvokeNonBlockingOnUiThread(owner.MainForm, static () => global::System.Windows.Forms.Clipboard.Clear());
                                    new RecyclerController(project).DeleteDeletedItem(deletedItem);
                                }
                            }
                            finally
                            {
                                await LoadingPanelShowHideGuard.Hide();
                            }
                        });
                    });

                    return;
                }

                // Only the first element ID of the model is used, so one page (with its subtree in
                // the copy case) is pasted.
                WebPage originalSourcePage = sourceProject.PageManager.GetPageByID(model.FirstElementID());
                if (remote.IsCopy(model))
                {
                    // Paste copy.
                    MainHost.Instance.IdleQueueProcessor.AddAsync($"Seite '{model.FirstElementID()}' einfügen aus Zwischenablage [1].", async () =>
                    {
                        await LoadingPanelShowHideGuard.Show("Füge Seite aus Zwischenablage ein…");

                        _ = Task.Run(async () =>
                        {
                            try
                            {
                                WebPage copyPage = project.PageManager.FactorNewPage();
                                copyPage.ProjectFolder = pfToPasteTo;
                                copyPage.ParentPage = logicallySelectedPage;
                                // The callbacks set the project folder and an order position one
                                // past the parent's highest child position, e.g. 5 when the
                                // highest is 4, so the copy lands at the end.
                                copyPage.CopyAndStoreDeepFrom(originalSourcePage, logicallySelectedPage, StoreInformation.All, p => p.OrderPosition = project.PageManager.GetMaxChildPosition(logicallySelectedPage) + 1, p => p.ProjectFolder = pfToPasteTo, true);

                                project.PageManager.PushSubPagePermissionDown(copyPage, project.SettingsGeneral.CurrentUser, true, StoreInformation.All);
                                if (pageTree != null)
                                {
                                    await pageTree.InsertChildPage(copyPage);
                                }
                            }
                            finally
                            {
                                await LoadingPanelShowHideGuard.Hide();
                            }
                        });
                    });

                    return;
                }

                // Pasting cut, which is a MOVE. Update the original page.
                if (originalSourcePage != null)
                {
                    MainHost.Instance.IdleQueueProcessor.AddAsync($"Seite '{originalSourcePage.ID}' verschieben an neuen Parent.", async () =>
                    {
                        await LoadingPanelShowHideGuard.Show("Verschiebe Seite…");

                        _ = Task.Run(async () =>
                        {
                            try
                            {
                                // Not too special about this but can occur accidentally.
                                if (!WebPageHierarchyHelper.IsPageIndirectChildOfOtherPage(logicallySelectedPage, originalSourcePage))
                                {
                                    originalSourcePage.ProjectFolder = pfToPasteTo;
                                    originalSourcePage.ParentPage = logicallySelectedPage;
                                    // The new folder and parent are stored before permissions are
                                    // pushed down from the page to its subpages.
                                    originalSourcePage.Store(StoreInformation.All);

                                    project.PageManager.PushSubPagePermissionDown(originalSourcePage, project.SettingsGeneral.CurrentUser, true, StoreInformation.All);
                                    if (pageTree != null)
                                    {
                                        await pageTree.UpdateChildPage(originalSourcePage, PageTree.UpdateKind.FromPaste);
                                    }

                                    // Prevent a multiple paste of the same (updated) tree ids!
                                    FormHelper.InvokeNonBlockingOnUiThread(owner.MainForm, System.Windows.Forms.Clipboard.Clear);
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

    /// <summary>
    /// Returns the page as a project folder: directly when it already is that type, otherwise by
    /// looking up the folder with the same ID when its page type says project folder; null for null
    /// or any other page.
    /// </summary>
    private static WebProjectFolder checkGetAsProjectFolder(WebPage page)
    {
        if (page == null)
        {
            return null;
        }

        if (page is WebProjectFolder rootPage)
        {
            return rootPage;
        }

        if (page.Type == PageType.ProjectFolder)
        {
            WebProject project = MainHost.Instance.Project;
            return project.PageManager.GetProjectFolderByID(page.ID);
        }

        return null;
    }
}
