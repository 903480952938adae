/*
 * Drops the project's SQL and in-memory cached data, skipping any manager that is missing, then
 * refills the widget selection cache, synchronously when sync is true.
 */
#nullable enable
namespace NorvoFen.Main.PageContent.Articles.Styles;

using AppHost;
using NorvoFen.Main.UI.CachingOperations;

public static class ArticleStylesCacheHelper
{
    public static void ClearCaches(bool sync = false)
    {
        var project = MainHost.Instance.Project;

        project.Context?.CachingEnvironment?.SqlCacheManager?.InvalidateData();
        project.Context?.CachingEnvironment?.MemCacheManager?.InvalidateData();

        project.WidgetSelectionCacheManager.Refill(sync: sync);
    }
}
