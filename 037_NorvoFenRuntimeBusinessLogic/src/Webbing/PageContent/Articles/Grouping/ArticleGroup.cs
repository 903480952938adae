using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

/// <summary>
/// A reusable group of page content (whole containers with their articles and the assets they
/// name), kept as a folder:
/// <list type="bullet">
/// <item><c>articlegroup.json</c>: <c>{ "name", "uiName", "version", "isDeprecated", "allowedAreaNames": [],
/// "rootCategoryInternalName", "childCategoryInternalName", "orderPosition", "filterAndSearchKeywords",
/// "fastInserts", "wasDownloaded", "requiredFeature" }</c>;</item>
/// <item><c>content.json</c>: <c>{ "containers": [ { "cssClass", "inlineCss", "paragraphs": [ { ..., "columns":
/// [ { ..., "articles": [ { "name", "styleName", "itemTemplateName", "editorType", "isActive", "cssClass",
/// "inlineCss", "values": { name: text } } ] } ] } ] } ], "images": [ { "objectID", "name", "description",
/// "category", "file" } ], "files": [ ... ] }</c>;</item>
/// <item><c>assets/</c>: the image and file assets' files that content.json names.</item>
/// </list>
/// A group without content.json is incomplete (its content is still to be downloaded).
/// </summary>
public partial class ArticleGroup : IOnPageInsertable
{
    public const string JsonFileName = @"articlegroup.json";
    public const string ContentFileName = @"content.json";
    public const string AssetsFolderName = @"assets";

    public string? Name { get; set; }

    public string? UIName { get; set; }

    public string? UINameIntelligent => string.IsNullOrWhiteSpace(UIName) ? Name : UIName;

    public string? Version { get; set; }

    public bool IsDeprecated { get; set; }

    public string[] AllowedAreaNames { get; set; } = Array.Empty<string>();

    public string? RootCategoryInternalName { get; set; }

    public string? ChildCategoryInternalName { get; set; }

    public int OrderPosition { get; set; }

    public string? FilterAndSearchKeywords { get; set; }

    /// <summary>True when the group can be inserted without asking anything.</summary>
    public bool FastInserts { get; set; }

    /// <summary>True when the group came from the online library.</summary>
    public bool WasDownloaded { get; set; }

    public string? LoadedFromJsonFolderPath { get; set; }

    public string? FolderNameIntelligent => LoadedFromJsonFolderPath == null ? Name : new DirectoryInfo(LoadedFromJsonFolderPath).Name;

    /// <summary>The parsed content.json; null for an incomplete group.</summary>
    public JObject? Content { get; private set; }

    public bool IsAllowedForArea(string areaName) =>
        AllowedAreaNames.Length == 0 || AllowedAreaNames.Any(a => a.Equals(areaName ?? string.Empty, StringComparison.OrdinalIgnoreCase));

    public static bool IsArticleGroupFolder(DirectoryInfo folder) => File.Exists(Path.Combine(folder.FullName, JsonFileName));

    /// <summary>The group in <paramref name="folder"/> (its articlegroup.json and, when there, its content).</summary>
    public static ArticleGroup LoadFromJsonFolder(DirectoryInfo folder, Projects.WebProject? project = null)
    {
        var jsonFile = Path.Combine(folder.FullName, JsonFileName);
        if (!File.Exists(jsonFile)) throw new FileNotFoundException($"Der Ordner „{folder.FullName}“ enthält keine Artikelgruppe.", jsonFile);
        var json = JObject.Parse(File.ReadAllText(jsonFile));
        var group = new ArticleGroup
        {
            Name = (string?)json["name"] ?? folder.Name,
            UIName = (string?)json["uiName"],
            Version = (string?)json["version"],
            IsDeprecated = (bool?)json["isDeprecated"] ?? false,
            AllowedAreaNames = (json["allowedAreaNames"] as JArray)?.Select(a => (string?)a ?? string.Empty).ToArray() ?? Array.Empty<string>(),
            RootCategoryInternalName = (string?)json["rootCategoryInternalName"],
            ChildCategoryInternalName = (string?)json["childCategoryInternalName"],
            OrderPosition = (int?)json["orderPosition"] ?? 0,
            FilterAndSearchKeywords = (string?)json["filterAndSearchKeywords"],
            FastInserts = (bool?)json["fastInserts"] ?? false,
            WasDownloaded = (bool?)json["wasDownloaded"] ?? false,
            RequiredFeature = Enum.TryParse<MinimumLayoutLicense>((string?)json["requiredFeature"], true, out var requiredFeature) ? requiredFeature : MinimumLayoutLicense.Free,
            LoadedFromJsonFolderPath = folder.FullName,
        };
        group.readAttributes(json[AttributesJsonName] as JArray, project);
        group.ReloadContent(null);
        return group;
    }

    /// <summary>Reads content.json again (e.g. after a download), before the group is inserted into <paramref name="page"/>.</summary>
    public void ReloadContent(WebPage? page)
    {
        var file = LoadedFromJsonFolderPath == null ? null : Path.Combine(LoadedFromJsonFolderPath, ContentFileName);
        Content = file != null && File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : null;
    }

    public JObject ToJson() => new()
    {
        ["name"] = Name,
        ["uiName"] = UIName,
        ["version"] = Version,
        ["isDeprecated"] = IsDeprecated,
        ["allowedAreaNames"] = new JArray(AllowedAreaNames),
        ["rootCategoryInternalName"] = RootCategoryInternalName,
        ["childCategoryInternalName"] = ChildCategoryInternalName,
        ["orderPosition"] = OrderPosition,
        ["filterAndSearchKeywords"] = FilterAndSearchKeywords,
        ["fastInserts"] = FastInserts,
        ["wasDownloaded"] = WasDownloaded,
        ["requiredFeature"] = RequiredFeature.ToString(),
        [AttributesJsonName] = attributesToJson(),
    };

    public override string ToString() => UINameIntelligent ?? string.Empty;
}
