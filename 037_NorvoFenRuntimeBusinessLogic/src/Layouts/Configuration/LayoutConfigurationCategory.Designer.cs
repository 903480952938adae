using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>What the layout designer's property grid needs of a category.</summary>
public sealed partial class LayoutConfigurationCategory
{
    /// <summary>The layout whose configuration made the category.</summary>
    public Core.Layout? Layout { get; internal set; }

    public LayoutConfigurationItem? GetItemByUniqueID(string? uniqueID) =>
        string.IsNullOrEmpty(uniqueID)
            ? null
            : _items.FirstOrDefault(i => string.Equals(i.UniqueID, uniqueID, StringComparison.OrdinalIgnoreCase));

    /// <summary>The category's items that have the visibility and match the filter, as the properties of a grid's object.</summary>
    public LayoutConfigurationCategoryDesignerGridProvider GetPropertyGridProvider(Ref<LayoutVariant?> variant, LayoutElementVisibility visibility, string? filter, bool recursive) =>
        new(this, Layout ?? throw new InvalidOperationException("Die Kategorie gehört zu keinem Layout."), variant, visibility, filter, recursive);
}
