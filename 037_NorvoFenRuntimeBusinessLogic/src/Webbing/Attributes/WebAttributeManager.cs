using System.Data;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;

/// <summary>
/// The attributes of a website project ([Attribute]), read once until a change clears the cache.
/// A page's value of an attribute is its own, else the nearest entailed one of its ancestors,
/// else the global one, else the template attribute's.
/// </summary>
public partial class WebAttributeManager : IWebProjectAreaCache
{
    private readonly object _lock = new();
    private List<WebAttribute>? _attributes;

    public WebAttributeManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    public void ClearCache()
    {
        lock (_lock) _attributes = null;
    }

    internal List<WebAttribute> GetAllAttributesRaw()
    {
        lock (_lock)
        {
            if (_attributes != null) return _attributes;
            var querier = WebProject.DataQuerier ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
            var table = querier.ExecuteTable("SELECT * FROM [Attribute] ORDER BY [OrderPosition], [ID]",
                new DataCacheInformation(WebAttribute.AttributeTableName));
            var result = new List<WebAttribute>();
            foreach (DataRow row in table.Rows)
            {
                var attribute = new WebAttribute(WebProject);
                attribute.LoadFrom(row);
                result.Add(attribute);
            }

            return _attributes = result;
        }
    }

    private IEnumerable<WebAttribute> projectAttributes => GetAllAttributesRaw().Where(a => !a.IsTemplateAttribute);

    private static bool named(WebAttribute a, string name) => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase);

    /// <summary>The global attributes of the project.</summary>
    public List<WebAttribute> GetAttributes() => projectAttributes.Where(a => a.IsGlobal).ToList();

    /// <summary>The attributes set on this page.</summary>
    public List<WebAttribute> GetAttributes(WebPage page) => projectAttributes.Where(a => a.PageID == page.ID).ToList();

    /// <summary>All attributes that are set on some page.</summary>
    public List<WebAttribute> GetAllPageAttributes() => projectAttributes.Where(a => !a.IsGlobal).ToList();

    public WebAttribute? GetAttributeByID(int attributeID) => GetAllAttributesRaw().FirstOrDefault(a => a.ID == attributeID);

    public WebAttribute? GetTemplateAttributeByID(int attributeID) =>
        GetAllAttributesRaw().FirstOrDefault(a => a.ID == attributeID && a.IsTemplateAttribute);

    public List<string> GetDistinctCategories() =>
        projectAttributes.Select(a => a.CategoryName).Where(c => !string.IsNullOrWhiteSpace(c)).Select(c => c!)
            .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(c => c).ToList();

    /// <summary>The global attribute of that name; with <paramref name="includeTemplate"/> the template attribute when none is set.</summary>
    public WebAttribute? GetAttributeByName(string name, AttributeSearchMode searchMode, bool includeTemplate) =>
        projectAttributes.FirstOrDefault(a => a.IsGlobal && named(a, name)) ??
        (includeTemplate ? GetAllAttributesRaw().FirstOrDefault(a => a.IsTemplateAttribute && named(a, name)) : null);

    /// <summary>
    /// The attribute of that name on the page; with FirstParent, else the nearest one an ancestor
    /// hands down. With <paramref name="includeGlobal"/> the global one when no page has it.
    /// </summary>
    public WebAttribute? GetAttributeByName(WebPage page, string name, AttributeSearchMode searchMode, bool includeGlobal)
    {
        var seen = new HashSet<int>();
        var depth = 0;
        for (var current = page; current != null && seen.Add(current.ID); current = current.ParentPage, depth++)
        {
            var found = projectAttributes.FirstOrDefault(a => a.PageID == current.ID && named(a, name) && (depth == 0 || a.Entail));
            if (found != null) return found;
            if (searchMode == AttributeSearchMode.Page_Attribute) break;
        }

        return includeGlobal ? GetAttributeByName(name, searchMode, true) : null;
    }

    /// <summary>The value of the global attribute of that name; null when none is set.</summary>
    public string? GetAttributeValueByName(string name) => GetAttributeByName(name, AttributeSearchMode.FirstParent, true)?.Value;

    /// <summary>
    /// The value of a global attribute, <paramref name="defaultValue"/> when none is set.
    /// <paramref name="recursively"/> falls back to the template attribute of that name;
    /// <paramref name="returnNullInsteadEmptyString"/> gives null for an empty value.
    /// </summary>
    public string? GetGlobalAttribute(string name, string? defaultValue, bool recursively = false,
        bool returnNullInsteadEmptyString = false, bool backAndRecursively = false)
    {
        var attribute = GetAttributeByName(name, AttributeSearchMode.FirstParent, recursively || backAndRecursively);
        var value = attribute == null ? defaultValue : attribute.Value;
        return returnNullInsteadEmptyString && string.IsNullOrEmpty(value) ? null : value;
    }

    /// <summary>Sets the value of a global attribute, creating it when <paramref name="createIfMissing"/> is set.</summary>
    public void SetGlobalAttribute(string name, string? value, string? categoryName, StoreInformation storeInformation, bool createIfMissing)
    {
        var attribute = GetAttributeByName(name, AttributeSearchMode.FirstParent, false);
        if (attribute == null)
        {
            if (!createIfMissing) throw new InvalidOperationException($"Das globale Attribut „{name}“ besteht nicht.");
            attribute = new WebAttribute(WebProject) { Name = name, CategoryName = categoryName };
        }

        attribute.Value = value;
        attribute.Store(storeInformation ?? StoreInformation.All);
    }

    /// <summary>Sets a global attribute when its value differs; true when it was changed.</summary>
    public bool SetGlobalAttributeIfModified(string name, string? value)
    {
        var current = GetGlobalAttribute(name, null);
        if (string.Equals(current ?? string.Empty, value ?? string.Empty, StringComparison.Ordinal)) return false;
        SetGlobalAttribute(name, value, null, StoreInformation.All, true);
        return true;
    }

    /// <summary>
    /// The attributes that hold for the page (its own, the entailed ones of its ancestors, the
    /// global ones), the nearest of each name.
    /// </summary>
    public List<WebAttribute> GetAllCumulatedEffectiveAttributes(WebPage page)
    {
        var result = new List<WebAttribute>();
        var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var seen = new HashSet<int>();
        var depth = 0;
        for (var current = page; current != null && seen.Add(current.ID); current = current.ParentPage, depth++)
        {
            foreach (var attribute in projectAttributes.Where(a => a.PageID == current.ID && (depth == 0 || a.Entail)))
            {
                if (names.Add(attribute.Name)) result.Add(attribute);
            }
        }

        result.AddRange(GetAllCumulatedEffectiveAttributes().Where(a => names.Add(a.Name)));
        return result;
    }

    /// <summary>The attributes that hold project-wide: the global ones, else the template ones.</summary>
    public List<WebAttribute> GetAllCumulatedEffectiveAttributes()
    {
        var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var result = GetAttributes().Where(a => names.Add(a.Name)).ToList();
        result.AddRange(GetAllAttributesRaw().Where(a => a.IsTemplateAttribute && names.Add(a.Name)));
        return result;
    }

    /// <summary>Sets (or, with an empty value, removes) the attribute on the page.</summary>
    public void SetPageAttribute(WebPage page, string name, string? value, StoreInformation? storeInformation = null)
    {
        var si = storeInformation ?? StoreInformation.All;
        var attribute = GetAttributeByName(page, name, AttributeSearchMode.Page_Attribute, false);
        if (string.IsNullOrEmpty(value))
        {
            attribute?.Delete(si);
            return;
        }

        attribute ??= new WebAttribute(page) { Name = name };
        attribute.Value = value;
        attribute.Store(si);
    }
}
