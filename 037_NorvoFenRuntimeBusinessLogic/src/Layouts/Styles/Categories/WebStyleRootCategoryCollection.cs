using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

/// <summary>Categories as categories.json holds them: <c>{ "version": "1.2", "categories": [ ... ] }</c> (or just the array).</summary>
public sealed class WebStyleRootCategoryCollection : List<WebStyleRootCategory>
{
    /// <summary>The version of the file the categories were read from (the backend sends newer ones).</summary>
    public Version Version { get; set; } = new(1, 0);

    /// <summary>Replaces the categories by those of the file.</summary>
    public void LoadFromJsonFile(FileInfo filePath)
    {
        var token = JToken.Parse(File.ReadAllText(filePath.FullName));
        var array = token as JArray ?? token["categories"] as JArray ?? new JArray();
        Version = Version.TryParse((string?)(token as JObject)?["version"], out var v) ? v : new Version(1, 0);
        Clear();
        foreach (var category in array.ToObject<List<WebStyleRootCategory>>() ?? new List<WebStyleRootCategory>())
        {
            category.LoadedFromJsonFilePath = filePath.FullName;
            category.Scope = FolderScope.GlobalOnly;
            Add(category);
        }
    }

    public void StoreToJsonFile(FileInfo filePath)
    {
        Directory.CreateDirectory(filePath.DirectoryName!);
        var json = new JObject { ["version"] = Version.ToString(), ["categories"] = JArray.FromObject(this) };
        File.WriteAllText(filePath.FullName, json.ToString(Formatting.Indented));
    }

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
