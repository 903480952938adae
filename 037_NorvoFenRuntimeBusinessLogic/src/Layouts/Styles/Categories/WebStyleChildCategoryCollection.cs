namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

public sealed class WebStyleChildCategoryCollection : List<WebStyleChildCategory>
{
    public WebStyleChildCategoryCollection()
    {
    }

    public WebStyleChildCategoryCollection(IEnumerable<WebStyleChildCategory> items) : base(items)
    {
    }

    /// <summary>The category of that internal name (case-insensitive); null when there is none.</summary>
    public WebStyleChildCategory? GetByInternalName(string? internalName) =>
        string.IsNullOrEmpty(internalName) ? null : this.FirstOrDefault(c => string.Equals(c.InternalName, internalName, StringComparison.OrdinalIgnoreCase));
}
