/*
 * Creates a project folder, lets the user edit it in a modal, and either keeps it and adds it to
 * the tree or deletes it again. The folder is stored before the dialog opens, so the dialog works
 * on a stored record by its ID. A cancelled dialog, or an exception before confirmation, deletes
 * that record again. After confirmation the folder is reloaded, placed after the highest child
 * position the page manager reports, and stored a second time. The tree update is then queued for
 * idle time.
 */
using Blazored.Modal.Services;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Pages.ProjectFolderEditing;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Add;

internal sealed class MainMauiTreeAddProjectFolderController
{
    private PageTree _pageTree;
    private IModalService _modal;

    // ------------------------------------------------
    public MainMauiTreeAddProjectFolderController(PageTree pageTree, IModalService modal)
    {
        _pageTree = pageTree;
        _modal = modal;
    }

    // ------------------------------------------------
    public async Task AddProjectFolderToWebProject()
    {
        // The license's folder-count limit is checked first, before anything is created or stored.
        LicenseManager.Instance.CheckFeatureLimit(FeatureTypes.FolderCount);

        var aProject = MainHost.Instance.Project;
        var firstPf = aProject.PageManager.GetFirstProjectFolder();

        // Edit rights are checked on the first existing project folder, since the new folder has
        // not been created yet.
        using var aTicket = MainHost.Instance.Project.AccessControlCentral.Check(
            AccessOperation.Edit, firstPf);

        // Counted before the new folder exists. The queued work uses it to choose between a full
        // tree fill and a single node insert.
        int aBeforeCount = aProject.PageManager.ProjectFolderCount();

        var pf = aProject.PageManager.FactorNewProjectFolder();
        pf.Store(null);

        // wenn Projektordner der edit abgebrochen wird, Projektordner wieder entfernen
        bool cleanup = true;

        try
        {
            var aResult = await ProjectFolderEditComponentHelper.ShowProjectFolderEditComponent(_modal, pf.ID);

            if (aResult.Confirmed)
            {
                cleanup = false;

                int aId = pf.ID;
                // Reloaded by ID, so the position change is applied to the stored state the dialog
                // left rather than to the instance created above.
                pf = aProject.PageManager.GetProjectFolderByID(aId);

                if (pf == null)
                    throw new Exception("Project folder not found.");

                pf.OrderPosition = aProject.PageManager.GetMaxChildPosition() + 1;
                pf.Store(null);

                MainHost.Instance.IdleQueueProcessor.AddAsync(
                    $"Neuen Projektordner '{pf.ID}' zu Projekt hinzufügen.", async () =>
                    {
                        // ----------------------------------------
                        // UI-Operationen über PageTree
                        if (aBeforeCount <= 1)
                        {
                            // With at most one folder before, for example a count of 1, the tree
                            // is filled through CheckFill instead of receiving one inserted node.
                            if (_pageTree != null)
                                await _pageTree.CheckFill();
                        }
                        else
                        {
                            if (_pageTree != null)
                                await _pageTree.InsertChildPage(pf);
                        }
                    });
            }
            else
                pf.Delete();
        }
        catch
        {
            // cleanup is cleared on confirmation. A failure after that point, such as the reload
            // finding no folder, therefore keeps the stored folder and only rethrows.
            if (cleanup)
                pf.Delete();
            throw;
        }
    }
}
