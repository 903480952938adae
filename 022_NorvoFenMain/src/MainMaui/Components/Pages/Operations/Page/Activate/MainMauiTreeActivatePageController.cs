/*
 * Toggles the active or visible flag of the page selected in the tree, stores the page, then
 * queues an idle-time refresh of its tree node and a preview of it. Both methods run in the same
 * order. Each reads the selection from the owner context and opens an edit access ticket held
 * until the method returns. It then requires a non-null page, changes and stores it, and only then
 * enqueues the tree and preview update. That update runs after the store, not inline.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core; 
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.Activate;

internal sealed class MainMauiTreeActivatePageController
{
    /// <summary>
    /// Supplies the current tree selection. It is read on each call, so both methods act on
    /// whatever is selected at that moment.
    /// </summary>
    private MainFormContext _owner;
    /// <summary>
    /// May be null. The queued work then skips the tree refresh but still shows the page in the
    /// preview.
    /// </summary>
    private PageTree _pageTree;

    // ------------------------------------------------
    public MainMauiTreeActivatePageController(MainFormContext owner,
        PageTree pageTree)
    {
        _owner = owner;
        _pageTree = pageTree;
    }

    // ------------------------------------------------
    public void TogglePageActiveState()
    {
        var page = _owner.PagesAndPreview.TreeSelectionInformation?.Page;

        using var aTicket = MainHost.Instance.Project.AccessControlCentral.Check(
            AccessOperation.Edit, page);

        if (page == null)
            throw new Exception("A page must be selected.");

        if (page.IsActive)
        {
            page.IsActive = false;
        }
        else
        {
            page.IsActive = true;
            // Activating resets both bounds to DateTime.MinValue, which clears any earlier
            // activation window. Deactivating leaves the bounds unchanged.
            page.ActiveBegin = DateTime.MinValue;
            page.ActiveEnd = DateTime.MinValue;
        }

        page.Store(null);
        
        // The task is handed to the idle queue and not awaited, so the method returns once the
        // page is stored and the work is queued.
        MainHost.Instance.IdleQueueProcessor.AddAsync(
            $"Seite #{page.ID} '{page.TitleOrName}' im Baum aktualisieren.", async () =>
            {
                if (_pageTree != null)
                    await _pageTree.UpdateChildPage(page, PageTree.UpdateKind.FromActivate);

                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                    AppCommandTypes.ShowPageInPreview,
                    new UICommandArgs().SetValue("page", page));
            });
    }

    // ------------------------------------------------
    public void  TogglePageVisibleState()
    {
        var page = _owner.PagesAndPreview.TreeSelectionInformation?.Page;

        using var aTicket = MainHost.Instance.Project.AccessControlCentral.Check(
            AccessOperation.Edit, page);

        if (page == null)
            throw new Exception("A page must be selected.");
        
        // Unlike activation, a visibility change touches no date bounds. It still uses the
        // FromActivate update kind for the tree.
        page.IsVisible = !page.IsVisible;
        
        page.Store(null);
        
        MainHost.Instance.IdleQueueProcessor.AddAsync(
            $"Seite #{page.ID} '{page.TitleOrName}' im Baum aktualisieren.", async () =>
            {
                if (_pageTree != null)
                    await _pageTree.UpdateChildPage(page, PageTree.UpdateKind.FromActivate);

                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                    AppCommandTypes.ShowPageInPreview,
                    new UICommandArgs().SetValue("page", page));
            });
    }
}
