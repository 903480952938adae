namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

public sealed class WebStyleRootCategoryCollection : List<WebStyleRootCategory>
{
    public WebStyleRootCategoryCollection()
    {
    }

    public WebStyleRootCategoryCollection(IEnumerable<WebStyleRootCategory> items) : base(items)
    {
    }

    /// <summary>The category of that internal name (case-insensitive); null when there is none.</summary>
    public WebStyleRootCategory? GetByInternalName(string? internalName) =>
        string.IsNullOrEmpty(internalName) ? null : this.FirstOrDefault(c => string.Equals(c.InternalName, internalName, StringComparison.OrdinalIgnoreCase));

    /// <summary>The category a style is listed under: its own, else the fallback, else the default one.</summary>
    public WebStyleRootCategory? GetForStyle(string? rootCategoryInternalName) =>
        GetByInternalName(rootCategoryInternalName) ?? this.FirstOrDefault(c => c.IsFallbackForWidgetsWithNonExistingCategory) ??
        this.FirstOrDefault(c => c.IsDefaultCategory);
}
