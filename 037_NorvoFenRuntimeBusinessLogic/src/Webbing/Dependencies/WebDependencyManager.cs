using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;

/// <summary>
/// Which pages must be built again although nothing was stored on them: a page that holds an
/// article with an active period (ActiveBegin/ActiveEnd) shows other content as time passes, so a
/// build always takes it again.
/// </summary>
public sealed class WebDependencyManager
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
}
