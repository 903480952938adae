using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>What the insert dialog offers (the project's article styles by category and search).</summary>
    public WidgetSelectionCacheManager WidgetSelectionCacheManager => AreaState(() => new WidgetSelectionCacheManager(this));
}
