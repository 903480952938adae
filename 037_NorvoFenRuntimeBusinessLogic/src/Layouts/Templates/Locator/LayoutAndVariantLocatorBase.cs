using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;

/// <summary>
/// Finds a layout and its variants by folder name for a project (the project's context holds one;
/// the host points it at the project it made it for).
/// </summary>
public abstract class LayoutAndVariantLocatorBase
{
    public WebProject? Project { get; set; }

    /// <summary>The layout with that folder name in the first scope that holds it; null when none does.</summary>
    public abstract Layout? GetLayoutByFolderName(string? layoutFolderName);

    /// <summary>
    /// The named layout when it has a variant with that folder name (a selection of layout and
    /// variant is valid); null when the layout or the variant is not found.
    /// </summary>
    public Layout? GetVariantByFolderName(string? layoutFolderName, string? variantFolderName)
    {
        var layout = GetLayoutByFolderName(layoutFolderName);
        return layout != null && FindVariant(layout, variantFolderName) != null ? layout : null;
    }

    /// <summary>The variant of a layout with that folder name; null when there is none.</summary>
    public abstract LayoutVariant? FindVariant(Layout layout, string? variantFolderName);
}
