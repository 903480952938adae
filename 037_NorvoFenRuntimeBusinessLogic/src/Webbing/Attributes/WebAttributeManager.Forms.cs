using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

public partial class WebAttributeManager
{
    /// <summary>The global attribute of that name, else the layout's template attribute; null when neither is there.</summary>
    public WebAttribute? GetAttributeByName(string name) => GetAttributeByName(name, AttributeSearchMode.FirstParent, true);

    /// <summary>The page's own attribute of that name; null when the page has none.</summary>
    public WebAttribute? GetAttributeByName(WebPage page, string name) => GetAttributeByName(page, name, AttributeSearchMode.Page_Attribute, false);

    /// <summary>The categories of the page's own attributes (each once, sorted).</summary>
    public List<string> GetDistinctCategories(WebPage? page) =>
        page == null
            ? GetDistinctCategories()
            : GetAttributes(page).Select(a => a.CategoryName).Where(c => !string.IsNullOrWhiteSpace(c)).Select(c => c!)
                .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(c => c, StringComparer.OrdinalIgnoreCase).ToList();

    /// <summary>Sets the global attribute (made when missing).</summary>
    public void SetGlobalAttribute(string name, string? value) => SetGlobalAttribute(name, value, null, StoreInformation.All, true);

    /// <summary>Sets a global attribute (made in <paramref name="categoryName"/> when missing) when its value differs; true when it was changed.</summary>
    public bool SetGlobalAttributeIfModified(string name, string? value, string? categoryName, StoreInformation? storeInformation = null)
    {
        var current = GetGlobalAttribute(name, null);
        if (string.Equals(current ?? string.Empty, value ?? string.Empty, StringComparison.Ordinal)) return false;
        SetGlobalAttribute(name, value, categoryName, storeInformation ?? StoreInformation.All, true);
        return true;
    }
}
