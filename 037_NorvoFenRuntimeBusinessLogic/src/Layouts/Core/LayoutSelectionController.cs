using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

/// <summary>Turns the folders of a scoped search into the layouts and variants to choose from.</summary>
public static partial class LayoutSelectionController
{
    public static IEnumerable<Layout> GetAllLayouts(FolderScopeSearchFolders folders) =>
        (folders ?? throw new ArgumentNullException(nameof(folders)))
        .Where(f => Layout.IsLayoutFolder(f.FolderPath))
        .Select(f => new Layout(f.FolderPath, f.Scope));

    /// <summary>The variants by their order position, then name.</summary>
    public static IEnumerable<LayoutVariant> GetAllVariants(FolderScopeSearchFolders folders) =>
        (folders ?? throw new ArgumentNullException(nameof(folders)))
        .Where(f => LayoutVariant.IsVariantFolder(f.FolderPath))
        .Select(f => new LayoutVariant(f.FolderPath, f.Scope))
        .OrderBy(v => v.OrderPosition)
        .ThenBy(v => v.Name, StringComparer.OrdinalIgnoreCase);
}
