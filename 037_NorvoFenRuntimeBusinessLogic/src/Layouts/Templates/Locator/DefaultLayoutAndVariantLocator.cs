using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;

/// <summary>Looks layouts and variants up in the scopes of <see cref="FolderScopeSearchHelper"/>.</summary>
public sealed class DefaultLayoutAndVariantLocator : LayoutAndVariantLocatorBase
{
    public DefaultLayoutAndVariantLocator(WebProject? project)
    {
        Project = project;
    }

    public override Layout? GetLayoutByFolderName(string? layoutFolderName)
    {
        if (string.IsNullOrWhiteSpace(layoutFolderName)) return null;

        var folders = new FolderScopeSearchHelper(createContext(null)).GetFolders(FolderKind.Layouts, FolderSortOrder.OfDisplay);
        return LayoutSelectionController.GetAllLayouts(folders)
            .FirstOrDefault(l => l.FolderNameIntelligent.Equals(layoutFolderName!.Trim(), StringComparison.OrdinalIgnoreCase));
    }

    public override LayoutVariant? FindVariant(Layout layout, string? variantFolderName)
    {
        if (layout == null) throw new ArgumentNullException(nameof(layout));
        if (string.IsNullOrWhiteSpace(variantFolderName)) return null;

        var folders = new FolderScopeSearchHelper(createContext(layout)).GetFolders(FolderKind.LayoutVariants, FolderSortOrder.OfDisplay);
        return LayoutSelectionController.GetAllVariants(folders)
            .FirstOrDefault(v => v.FolderNameIntelligent.Equals(variantFolderName!.Trim(), StringComparison.OrdinalIgnoreCase));
    }

    private FolderScopeSearchContext createContext(Layout? layout) =>
        new(Project?.Context.GlobalFolderEnvironment, Project?.Context.CachingEnvironment, Project?.Context.PersistanceEnvironment,
            Project is { IsLoaded: true } ? Project : null, layout);
}
