using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>The layout side of the context: the locator, the web fonts and the widget download of the host.</summary>
public sealed partial class WebProjectContext
{
    public LayoutAndVariantLocatorBase? LayoutAndVariantLocator { get; set; }

    /// <summary>The web fonts the host offers (its catalogue of <c>WebFontsBusinessController</c>); null: none.</summary>
    public IWebFontsProvider? WebFontsProvider { get; set; }

    /// <summary>Downloads newer article styles (widgets) for the scoped style reading; null: none.</summary>
    public ISingleWidgetDownloadProcessImplementer? WidgetDownloader { get; set; }

    /// <summary>A scoped search context over this context's environments and the project's layout and variant.</summary>
    public FolderScopeSearchContext GetFolderScopeSearchContext(WebProject? project) =>
        GetFolderScopeSearchContext(project, project is { IsLoaded: true } ? project.GetLayout(false) : null);

    internal FolderScopeSearchContext GetFolderScopeSearchContext(WebProject? project, Layout? layout) =>
        new(GlobalFolderEnvironment, CachingEnvironment, PersistanceEnvironment,
            project is { IsLoaded: true } ? project : null, layout);
}
