using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;

/// <summary>
/// Which pages must be built again although nothing was stored on them: a page that holds an
/// article with an active period (ActiveBegin/ActiveEnd) shows other content as time passes, so a
/// build always takes it again.
/// </summary>
public sealed partial class WebDependencyManager
{
    private readonly HashSet<int> _dirtyPageIDs = new();

    public WebDependencyManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    /// <summary>The pages marked by the last <see cref="CheckAndSetVisibilities"/> with <see cref="CheckAndSetVisibilityMode.CheckAndSet"/>.</summary>
    public IReadOnlyCollection<int> DirtyPageIDs => _dirtyPageIDs;

    /// <summary>The IDs of the pages with time-dependent articles; marks them dirty unless only checking.</summary>
    public IReadOnlyList<int> CheckAndSetVisibilities(CheckAndSetVisibilityMode mode)
    {
        var pageIDs = WebProject.ArticleManager.GetAllArticles()
            .Where(a => a.ActiveBegin > DateTime.MinValue || a.ActiveEnd > DateTime.MinValue)
            .Select(a => a.PageID)
            .Distinct()
            .ToList();

        if (mode == CheckAndSetVisibilityMode.CheckAndSet)
        {
            foreach (var id in pageIDs) _dirtyPageIDs.Add(id);
        }

        return pageIDs;
    }

    /// <summary>How far a change on a page reaches into the menus of the other pages.</summary>
    public enum MenuCacheRelevance
    {
        Page,
        Normal,
        NotRelevant,
        GenerationContentOnly,
        /// <summary>The change may show in the menus of other pages: every page is marked.</summary>
        MayInfluenceMenuCache = Normal,
        /// <summary>Only the page's own content changed.</summary>
        OnlyCachedPageContent = Page,
    }

    /// <summary>
    /// Marks a page to be built again by the next build of this project (its build state of the
    /// flavour is set dirty, and the build takes it as forced); a change that is relevant to the
    /// menus (<see cref="MenuCacheRelevance.Normal"/>) marks every page.
    /// </summary>
    public void SetPageDirty(WebPage page, StoreInformation ier, string reason, MenuCacheRelevance relevance)
    {
        if (page == null) throw new ArgumentNullException(nameof(page));
        if (!IsActive) return;
        LogAndTraceHelper.LogInfo($"Seite „{page.ID}“ wird neu erzeugt: {reason}");

        var pages = relevance == MenuCacheRelevance.Normal
            ? WebProject.PageManager.GetAllPagesFlat().Where(p => !p.IsProjectFolder).ToList()
            : new List<WebPage> { page };
        foreach (var p in pages)
        {
            _dirtyPageIDs.Add(p.ID);
            var preview = ier.OutputFlavor.IsPreview();
            if (ier.OutputFlavor == OutputFlavor.All || preview) p.PreviewBuildState = PageBuildState.Dirty;
            if (!preview) p.OutputBuildState = PageBuildState.Dirty;
            p.Store(ier);
        }
    }
}
