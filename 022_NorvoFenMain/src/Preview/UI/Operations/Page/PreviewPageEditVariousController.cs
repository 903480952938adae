/*
 * Runs the dialogs that edit layout-wide page parts from the preview, for the page selected in
 * MainIndex: search field, breadcrumb, extra menu and freeware link. Each Edit method resolves the
 * current page and awaits the matching PageEditVariousController dialog. When the result asks for
 * a rebuild, it marks every page dirty in layout-refresh mode and queues an idle-time build of the
 * current page. All four use the build arguments from createLayoutRefreshBuildArgs, and each ends
 * by letting the result open the advanced settings if requested.
 */
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ContentOperations.Page.EditVarious;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Websites.UI.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.Preview.UI.Operations.Page;

internal sealed class PreviewPageEditVariousController
{
    private readonly MainIndex mainIndex;

    /// <summary>
    /// Re-read on every access, so it follows whichever page is selected in the main window at call
    /// time.
    /// </summary>
    private WebPageCompactViewModel currentPageModel => mainIndex.GetCurrentSelectedPage();
    /// <summary>
    /// Maps the selected view model back to the project's WebPage by its ID; null when nothing is
    /// selected.
    /// </summary>
    private WebPage currentPage
    {
        get
        {
            var model = currentPageModel;
            return model != null ? MainHost.Instance.Project.PageManager.GetPageByID(model.Id) : null;
        }
    }

    public PreviewPageEditVariousController(MainIndex owner)
    {
        mainIndex = owner;
    }

    public async Task EditSearchField()
    {
        // With no selected page, the dialog is opened with page ID 0.
        int pageID = currentPage?.ID ?? 0;
        ConfigureWebProjectComponentResult result = await new PageEditVariousController(mainIndex.Modal).EditSearchField(pageID);

        // A null result counts as no rebuild. Pages are marked dirty before the build is queued,
        // so the dirty state is already set when the idle queue runs the command.
        if (result?.NeedsRebuild == true)
        {
            // Suchfeld liegt im Layout – gezielter Layout-Rebuild statt alles.
            MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Suchfeld wurde geändert.", PageSetDirtyMode.LayoutRefresh);
            // The build runs later from the idle queue, and only if the command is enabled at that
            // point.
            MainHost.Instance.IdleQueueProcessor.Add("BuildWebsiteCurrentPage", () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, createLayoutRefreshBuildArgs());
            });
        }

        // Runs whether or not a rebuild was queued.
        result.OpenAdvancedSettingsIfRequested();
    }

    public async Task EditBreadCrumb()
    {
        int pageID = currentPage?.ID ?? 0;
        // Same flow as EditSearchField; only the dialog, the dirty reason and the queue item name
        // differ.
        ConfigureWebProjectComponentResult result = await new PageEditVariousController(mainIndex.Modal).EditBreadCrumb(pageID);

        if (result?.NeedsRebuild == true)
        {
            // Breadcrumb liegt im Layout – gezielter Layout-Rebuild statt alles.
            MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Breadcrumbs wurden geändert.", PageSetDirtyMode.LayoutRefresh);
            MainHost.Instance.IdleQueueProcessor.Add("EditBreadCrumb", () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, createLayoutRefreshBuildArgs());
            });
        }

        result.OpenAdvancedSettingsIfRequested();
    }

    public async Task EditExtraMenu()
    {
        int pageID = currentPage?.ID ?? 0;
        ConfigureWebProjectComponentResult result = await new PageEditVariousController(mainIndex.Modal).EditExtraMenu(pageID);

        if (result?.NeedsRebuild == true)
        {
            // Extra-Menü liegt im Layout – gezielter Layout-Rebuild statt alles.
            MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Extra-Menü wurde geändert.", PageSetDirtyMode.LayoutRefresh);
            MainHost.Instance.IdleQueueProcessor.Add("EditExtraMenu", () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, createLayoutRefreshBuildArgs());
            });
        }

        result.OpenAdvancedSettingsIfRequested();
    }

    public async Task EditFreewareLink()
    {
        int pageID = currentPage?.ID ?? 0;
        ConfigureWebProjectComponentResult result = await new PageEditVariousController(mainIndex.Modal).EditFreewareLink(pageID);

        if (result?.NeedsRebuild == true)
        {
            // Freeware-Link liegt im Layout – gezielter Layout-Rebuild statt alles.
            MainHost.Instance.Project.DependencyManager.SetAllPagesDirty("Freeware-Link wurde geändert.", PageSetDirtyMode.LayoutRefresh);
            MainHost.Instance.IdleQueueProcessor.Add("EditFreewareLink", () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, createLayoutRefreshBuildArgs());
            });
        }

        result.OpenAdvancedSettingsIfRequested();
    }

    /// <summary>
    /// Creates fresh arguments for each build: preview output flavor, resources included, and a
    /// forced hard reload of the preview.
    /// </summary>
    private static UICommandArgs createLayoutRefreshBuildArgs()
    {
        return new UICommandArgs()
            .SetValue("outputFlavor", OutputFlavor.Preview)
            .SetValue("withResources", true)
            .SetValue("forceHardPreviewReload", true);
    }
}
