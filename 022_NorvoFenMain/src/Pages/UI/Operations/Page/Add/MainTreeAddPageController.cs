/*
 * Starts adding new pages and project folders from the page tree. Each public method checks
 * access, shows a modal dialog and checks what the dialog returns. It then queues the matching
 * page-tree update on the host's idle queue instead of awaiting it. The page adds create nothing
 * themselves; they only read the new page's ID from the dialog result. The folder add first stores
 * a new folder so the edit dialog has an ID to open, and deletes that folder again if the dialog
 * is not confirmed or throws before confirmation.
 */
using Blazored.Modal.Services;
using System;
using System.Threading.Tasks;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Pages.UI.InsertNewPage;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;

namespace NorvoFen.Main.Pages.UI.Operations.Page.Add
{

    public class MainTreeAddPageController
    {
        /// <summary>
        /// Optional. Every queued update checks it for null and skips the tree change when it is
        /// missing, while the stored data is still changed.
        /// </summary>
        private readonly PageTree? _pageTree;
        private readonly IModalService _modal;

        public MainTreeAddPageController(PageTree? pageTree, IModalService modal)
        {
            _pageTree = pageTree;
            _modal = modal;
        }

        public async Task AddPageToPageNew(WebPageCompactViewModel parentPage)
        {
            var project = MainHost.Instance.Project;

            var factor = MainHost.Instance.Project.PageManager.GetPageByID(parentPage.Id);

            // The object returned by Check is held until the method returns, so it spans the
            // awaited dialog. The check runs against the parent page loaded by ID, not against the
            // passed view model.
            using var _ = project.AccessControlCentral.Check(
                PageAccessOperation.AddSubPages,
                factor);

            // The dialog gets the parent's own ID and its project folder ID, both read from the
            // loaded page rather than from the view model.
            var result = await InsertNewPageComponentHelper.ShowNewPageDialog(
                _modal,
                factor.ID /* parentPageId */,
                factor.ProjectFolderID /* projectFolderId */);

            if (result.Cancelled)
            {
                return;
            }

            // A missing result payload becomes 0. For example, a dialog that closes without an
            // InsertNewPageComponentResult ends in the exception below rather than in a tree
            // update.
            var newPageId = result.GetData<InsertNewPageComponentResult>()?.PageId ?? 0;

            if (newPageId <= 0)
            {
                throw new InvalidOperationException("ID der neuen Seite ist ungültig.");
            }

            // Not awaited, so the method returns as soon as the work is queued. The new page is
            // looked up again by ID inside the work item, and a page that cannot be found is
            // skipped without an error.
            MainHost.Instance.IdleQueueProcessor.AddAsync(
                $"Neue Seite '{newPageId}' zu Seite hinzufügen.",
                async () =>
                {
                    var newPage = project.PageManager.GetPageByID(newPageId);

                    if (_pageTree != null && newPage != null)
                    {
                        await _pageTree.InsertChildPage(newPage);
                    }
                });
        }

        public async Task AddPageToProjectFolderNew(int parentProjectFolderId)
        {
            var project = MainHost.Instance.Project;

            var parentProjectFolder = MainHost.Instance.Project.PageManager.GetProjectFolderByID(parentProjectFolderId);

            using var _ = project.AccessControlCentral.Check(
                PageAccessOperation.AddSubPages,
                parentProjectFolder);

            // Here the folder ID fills both the parent-page argument and the project-folder
            // argument of the dialog.
            var result = await NorvoFen.Main.Pages.UI.InsertNewPage.InsertNewPageComponentHelper.ShowNewPageDialog(
                _modal,
                parentProjectFolderId /* parentPageId */,
                parentProjectFolderId /* projectFolderId */);

            if (result.Cancelled)
            {
                return;
            }

            var newPageId = result.GetData<InsertNewPageComponentResult>()?.PageId ?? 0;

            if (newPageId <= 0)
            {
                throw new InvalidOperationException("ID der neuen Seite ist ungültig.");
            }

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                $"Neue Seite '{newPageId}' zu Projektordner hinzufügen.",
                async () =>
                {
                    var newPage = project.PageManager.GetPageByID(newPageId);

                    if (_pageTree != null && newPage != null)
                    {
                        await _pageTree.InsertChildPage(newPage);
                    }
                });
        }
    }

    /// <summary>
    /// Creates a new project folder through a store, edit and confirm cycle, and removes the stored
    /// folder again when the edit is not completed.
    /// </summary>
    internal sealed class MainTreeAddProjectFolderController
    {
        private readonly PageTree? _pageTree;
        private readonly IModalService _modal;

        public MainTreeAddProjectFolderController(PageTree? pageTree, IModalService modal)
        {
            _pageTree = pageTree;
            _modal = modal;
        }

        public async Task AddProjectFolderToWebProject()
        {
            // The license limit for project folders is checked first, before the access check and
            // before anything is stored.
            LicenseManager.Instance.CheckFeatureLimit(FeatureTypes.ProjectFolders);

            RuntimeBusinessLogic.Webbing.Projects.WebProject project = MainHost.Instance.Project;

            RuntimeBusinessLogic.Webbing.Pages.WebProjectFolder firstProjectFolder = project.PageManager.GetFirstProjectFolder(
                RuntimeBusinessLogic.Webbing.Pages.PageActiveMode.Active,
                RuntimeBusinessLogic.Webbing.Pages.PageVisibleMode.VisibleBackend);

            // Edit access is checked against the first active, backend-visible project folder,
            // because the new folder does not exist yet.
            using var _ = MainHost.Instance.Project.AccessControlCentral.Check(
                AccessOperation.Edit,
                firstProjectFolder);

            // Counted before the new folder is created. The queued tree update uses this count to
            // choose between a full refill and a single insert.
            int beforeCount = project.PageManager.ProjectFolderCount();

            RuntimeBusinessLogic.Webbing.Pages.WebProjectFolder pf = project.PageManager.FactorNewProjectFolder();

            // Stored before the dialog opens, so the folder has the ID that
            // ShowProjectFolderEditComponent is given.
            pf.Store();

            // Stays true until the dialog is confirmed. Any exception while it is true deletes the
            // stored folder before rethrowing; after confirmation, a failure leaves the folder in
            // place.
            var cleanup = true;

            try
            {
                var m = await ProjectFolderEditing.ProjectFolderEditComponentHelper.ShowProjectFolderEditComponent(_modal, pf.ID);

                if (m.Confirmed)
                {
                    cleanup = false;

                    var id = pf.ID;

                    // Reloaded by ID instead of reusing the instance created before the dialog. A
                    // missing folder throws here, and cleanup is already false at that point.
                    pf = project.PageManager.GetProjectFolderByID(id) ?? throw new Exception("Project folder not found.");

                    // Places the folder after the highest position returned for a null parent. For
                    // example, a maximum of 4 gives the new folder position 5.
                    pf.OrderPosition = project.PageManager.GetMaxChildPosition(null) + 1;

                    pf.Store();

                    // The lambda captures the variable pf, which by now holds the reloaded folder,
                    // not the one created before the dialog.
                    MainHost.Instance.IdleQueueProcessor.AddAsync(
                        $"Neuen Projektordner '{pf.ID}' zu Projekt hinzufügen.",
                        async () =>
                        {
                            // With at most one folder before the add (a beforeCount of 0 or 1),
                            // the whole tree is refilled through CheckFill(true). With 2 or more,
                            // only the new folder is inserted as a node.
                            if (beforeCount <= 1)
                            {
                                if (_pageTree != null)
                                {
                                    await _pageTree.CheckFill(true);
                                }
                            }
                            else
                            {
                                if (_pageTree != null)
                                {
                                    await _pageTree.InsertChildPage(pf);
                                }
                            }
                        });
                }
                else
                {
                    // Not confirmed: the folder stored before the dialog is deleted, and no tree
                    // update is queued.
                    pf.Delete();
                }
            }
            catch
            {
                if (cleanup)
                {
                    pf.Delete();
                }
                throw;
            }
        }
    }
}
