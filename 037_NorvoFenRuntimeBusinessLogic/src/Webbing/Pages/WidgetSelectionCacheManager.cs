using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// Which article styles (widgets) may be put into an area of a page (<see cref="WebPageManager.GetValidArticleStyleNames"/>),
/// kept per page template and area until <see cref="Refill(bool, CancellationToken)"/> (after the layout or the
/// widgets changed) or the project's in-memory cache is cleared.
/// </summary>
public sealed partial class WidgetSelectionCacheManager : IWebProjectAreaCache
{
    private readonly object _lock = new();
    private Dictionary<string, HashSet<string>> _allowed = new(StringComparer.OrdinalIgnoreCase);

    public WidgetSelectionCacheManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    /// <summary>True when the style may be put into the area of the page (a deprecated style only with <paramref name="includeDeprecated"/>).</summary>
    public bool IsArticleStyleAllowedForPageInArea(WebPage? page, string? areaName, string? styleName, bool includeDeprecated = false,
        CancellationToken cancellationToken = default)
    {
        if (page == null || string.IsNullOrWhiteSpace(styleName)) return false;
        cancellationToken.ThrowIfCancellationRequested();
        return getAllowed(page, areaName, includeDeprecated).Contains(styleName!);
    }

    /// <summary>Forgets the kept selections; with <paramref name="sync"/> the start page's areas are read again at once, else in the background.</summary>
    public void Refill(bool sync = true, CancellationToken cancellationToken = default)
    {
        ClearCache();
        if (sync) fill(cancellationToken.IsCancellationRequested ? () => true : null);
        else ThreadPoolManager.Instance.QueueWorkItem("Refilling the widget selection cache.", _ => fill(() => cancellationToken.IsCancellationRequested));
    }

    /// <summary>As <see cref="Refill(bool, CancellationToken)"/>; the filling stops when <paramref name="wantCancel"/> says so.</summary>
    public void Refill(bool sync, Func<bool>? wantCancel)
    {
        ClearCache();
        if (sync) fill(wantCancel);
        else ThreadPoolManager.Instance.QueueWorkItem("Refilling the widget selection cache.", _ => fill(wantCancel));
    }

    public void ClearCache()
    {
        lock (_lock) _allowed = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
    }

    private HashSet<string> getAllowed(WebPage page, string? areaName, bool includeDeprecated)
    {
        var key = $"{page.TemplateFile}|{areaName}|{includeDeprecated}";
        lock (_lock)
        {
            if (_allowed.TryGetValue(key, out var known)) return known;
        }

        var names = new HashSet<string>(WebProject.PageManager.GetValidArticleStyleNames(page, areaName, includeDeprecated), StringComparer.OrdinalIgnoreCase);
        lock (_lock) _allowed[key] = names;
        return names;
    }

    private void fill(Func<bool>? wantCancel)
    {
        if (!WebProject.IsLoaded) return;
        var page = WebProject.PageManager.GetAllPagesFlat().FirstOrDefault(p => !p.IsProjectFolder);
        var areas = page == null ? null : Layouts.Templates.Files.PageTemplateFileManager.GetPageTemplateInfo(page)?.AreaInfos;
        if (page == null || areas == null) return;
        foreach (var area in areas)
        {
            if (wantCancel?.Invoke() == true) return;
            getAllowed(page, area.Name, false);
        }
    }
}
