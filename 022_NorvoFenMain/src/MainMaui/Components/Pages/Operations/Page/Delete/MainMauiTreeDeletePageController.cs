/*
 * Deletes a page or project folder and, on success, removes its node from the tree. The deletion
 * itself is delegated to PageDeleteController, which reports an outcome through a callback. A
 * deleted page queues removal of its tree node on the idle queue. A goto result opens the
 * referenced article through MauiTreeGotoController, and a cancel does nothing. The project folder
 * controller has no logic of its own and forwards to the page controller with the same owner and
 * tree.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.Page.Delete;
using NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;
using NorvoFen.Main.MainMaui.Components.Pages.Operations.Page;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.PageContent.ColumnView.Implementation; 
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Delete;

internal sealed class MainMauiTreeDeletePageController
{
    private MainFormContext _owner;
    /// <summary>
    /// May be null. A deleted page then stays in the tree, and a warning naming the page is logged.
    /// </summary>
    private PageTree _pageTree;

    // ------------------------------------------------
    public MainMauiTreeDeletePageController(MainFormContext owner, PageTree pageTree)
    {
        _owner = owner;
        _pageTree = pageTree;
    }

    // ------------------------------------------------
    public async Task DeletePage(WebPage page = null,
        PageDeleteInformation info = null)
    {
        // Without an explicit page the current tree selection is used, so callers may pass null to
        // delete whatever is selected.
        if (page == null)
        {
            page = _owner.PagesAndPreview.TreeSelectionInformation?.Page;
        }

        await coreDeletePage(page, info);
    }

    // ------------------------------------------------
    private async Task coreDeletePage(WebPage page,
        PageDeleteInformation info)
    {
        await Task.CompletedTask;

        // ----------------------------------------

        if (page == null)
        {
            LogAndTraceHelper.LogWarn("Zu löschende Seite ist NULL.");
            // Reached when neither the caller nor the tree selection supplied a page. The case is
            // logged and then raised to the caller.
            throw new Exception("Die zu löschende Seite wurde nicht gefunden. Möglicherweise wurde sie bereits gelöscht.");
        }

        // ----------------------------------------

        await new PageDeleteController(_owner).DeletePage(
            page, async result =>
            {
                // Each known outcome is handled. Any other value throws
                // ArgumentOutOfRangeException, so an unhandled outcome does not pass silently.
                switch (result.DeleteResult)
                {
                    case PageDeleteResult.WasDeleted:

                        // The captured page object is still used after deletion, for its ID and
                        // title in the task text and as the node to remove.
                        MainHost.Instance.IdleQueueProcessor.AddAsync(
                            $"Seite #{page.ID} '{page.TitleOrName}' im Baum löschen.", async () =>
                            {
                                if (_pageTree == null)
                                {
                                    LogAndTraceHelper.LogWarn($"Seitenbaum ist NULL. Kann Seite #{page.ID} '{page.TitleOrName}' deshalb NICHT löschen.");
                                    return;
                                }

                                await _pageTree.RemoveChildPage(page);
                            });

                        break;

                    case PageDeleteResult.WantGoto:

                        // Navigates to the article given by result.ArticleID on the page given by
                        // result.PageID.
                        MauiTreeGotoController.Goto(
                            new GotoSelectInfo()
                            {
                                PageID = result.PageID,
                                ID = result.ArticleID,
                                Type = AreaNodeType.Article,
                            });
                        break;

                    case PageDeleteResult.WasCanceled:
                        await Task.CompletedTask;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(nameof(result.DeleteResult),
                            result.DeleteResult, null);
                }
            }, info);
    }
}

// ================================================
internal sealed class MainMauiTreeDeleteProjectFolderController
{
    private MainFormContext _owner;
    private PageTree _pageTree;

    // ------------------------------------------------
    public MainMauiTreeDeleteProjectFolderController(MainFormContext owner, PageTree pageTree)
    {
        _owner = owner;
        _pageTree = pageTree;
    }

    // ------------------------------------------------
    public Task DeleteProjectFolder(WebProjectFolder pf = null,
        PageDeleteInformation info = null)
    {
        // The folder is passed where a WebPage is expected, so a null folder also falls back to
        // the tree selection.
        var aController = new MainMauiTreeDeletePageController(_owner, _pageTree);
        return aController.DeletePage(pf, info);
    }
}
