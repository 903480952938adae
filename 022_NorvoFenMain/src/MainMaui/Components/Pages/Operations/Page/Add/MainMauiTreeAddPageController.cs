/*
 * Lets the user create a page under a parent page or a project folder through a modal dialog, then
 * adds the resulting page to the tree on the idle queue. Each method checks the AddSubPages right
 * on the parent and awaits the dialog. It reads the new page ID from the dialog result and rejects
 * an ID of 0 or less. The page object is looked up by that ID only inside the queued work, so the
 * tree gets whatever the page manager holds when the queue runs it.
 */
using Blazored.Modal.Services;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ViewModels;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Pages.InsertNewPage;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Add;

// ================================================
public class MainMauiTreeAddPageController
{
    /// <summary>
    /// May be null. The new page is then stored but never inserted into the tree.
    /// </summary>
    private PageTree _pageTree;
    private IModalService _modal;

    // ------------------------------------------------
    public MainMauiTreeAddPageController(PageTree pageTree, IModalService modal)
    {
        _pageTree = pageTree;
        _modal = modal;
    }

    // ------------------------------------------------
    public async Task AddPageToPageNew(WebPageCompactViewModel parentPage)
    {
        var aProject = MainHost.Instance.Project;
        // The view model carries only an ID, so the real page is fetched from the page manager for
        // the access check and the dialog arguments.
        var aParentPage = MainHost.Instance.Project.PageManager.GetPageByID(parentPage.Id);

        using var aTicket = aProject.AccessControlCentral.Check(
            PageAccessOperation.AddSubPages, aParentPage);

        var aResult = await InsertNewPageComponentHelper.ShowNewPageDialog(_modal, aParentPage.ID, aParentPage.ProjectFolderID);
        // Cancelling ends quietly: no exception is thrown and nothing is queued.
        if (aResult.Cancelled)
            return;

        var aData = aResult.GetData<InsertNewPageComponentResult>();
        // A missing result or missing data gives 0, which the next check rejects as invalid. For
        // example, data with PageId 42 passes, while null data becomes 0 and throws.
        int aNewPageID = aData?.PageId ?? 0;

        if (aNewPageID <= 0)
            throw new InvalidOperationException("ID der neuen Seite ist ungültig.");

        MainHost.Instance.IdleQueueProcessor.AddAsync(
            $"Neue Seite '{aNewPageID}' zu Seite hinzufügen.", async () =>
            {
                // Looked up again when the queued work runs. If no page with that ID exists by
                // then, nothing is inserted.
                var aNewPage = aProject.PageManager.GetPageByID(aNewPageID);

                // ----------------------------------------
                // UI-Operation über PageTree
                if (_pageTree != null && aNewPage != null)
                {
                    await _pageTree.InsertChildPage(aNewPage);
                }
            });
    }

    // ------------------------------------------------
    public async Task AddPageToProjectFolderNew(int parentProjectFolderId)
    {
        var aProject = MainHost.Instance.Project;
        // Project folders are fetched through their own lookup rather than GetPageByID.
        var parent = MainHost.Instance.Project.PageManager.GetProjectFolderByID(parentProjectFolderId);

        using var aTicket = aProject.AccessControlCentral.Check(
            PageAccessOperation.AddSubPages, parent);

        // The folder ID is passed as both dialog arguments. A page parent instead passes its own
        // ID and its ProjectFolderID.
        var aResult = await InsertNewPageComponentHelper.ShowNewPageDialog(_modal, parentProjectFolderId, parentProjectFolderId);
        if (aResult.Cancelled)
            return;

        var aData = aResult.GetData<InsertNewPageComponentResult>();
        int aNewPageID = aData?.PageId ?? 0;

        if (aNewPageID <= 0)
            throw new InvalidOperationException("ID der neuen Seite ist ungültig.");

        MainHost.Instance.IdleQueueProcessor.AddAsync(
            $"Neue Seite '{aNewPageID}' zu Projektordner hinzufügen.", async () =>
            {
                var aNewPage = aProject.PageManager.GetPageByID(aNewPageID);

                // ----------------------------------------
                // UI-Operation über PageTree
                if (_pageTree != null && aNewPage != null)
                {
                    await _pageTree.InsertChildPage(aNewPage);
                }
            });
    }
}
