using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>Which article styles may be put into the areas of the pages (kept per page template and area).</summary>
    public WidgetSelectionCacheManager WidgetSelectionCacheManager => AreaState(() => new WidgetSelectionCacheManager(this));
}
