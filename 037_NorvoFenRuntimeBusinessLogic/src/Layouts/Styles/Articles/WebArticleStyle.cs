using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>
/// An article style (widget): how articles of one kind are rendered. A folder with widget.json
/// and one HTML file per item template:
/// <code>
/// { "name": "text", "uiName": "Text", "version": "1.0", "description": "...", "zone": "Contents",
///   "rootCategory": "text", "childCategory": null, "minInstanceCountPerProjectFolder": 0, "maxInstanceCountPerProjectFolder": 0,
///   "includeInSearchIndex": true, "includeArticleInRssFeed": true, "alwaysBuildPage": false, "canEntail": false,
///   "defaultItemTemplateName": "standard", "allowedAreaNames": [ "content" ], "isDeprecated": false,
///   "itemTemplates": [ { "fileNameNoExt": "standard", "uiName": "Standard", "requiredPageFileType": ".html" } ],
///   "fields": [ { "name": "text", "type": "HtmlWysiwygEditor", "label": "Text" } ] }
/// </code>
/// (the fields: <see cref="WebStyleFieldDefinitionBase"/>).
/// Without "itemTemplates" every *.html file of the folder is one (named by its file name).
/// </summary>
public sealed partial class WebArticleStyle
{
    public const string JsonFileName = @"widget.json";

    public string? Name { get; set; }

    public string? UIName { get; set; }

    /// <summary>The name to show: the UI name, else the name.</summary>
    public string? UINameIntelligent => string.IsNullOrWhiteSpace(UIName) ? Name : UIName;

    public string? Description { get; set; }

    public Version Version { get; set; } = new(1, 0);

    public string? DefaultItemTemplateName { get; set; }

    public string[] AllowedAreaNames { get; set; } = Array.Empty<string>();

    public bool IsDeprecated { get; set; }

    public StyleZone Zone { get; set; } = StyleZone.Contents;

    /// <summary>The category (and sub-category) the style is listed under when an article is inserted.</summary>
    public string? RootCategoryInternalName { get; set; }

    public string? ChildCategoryInternalName { get; set; }

    /// <summary>How many articles of the style each project folder must / may hold (0: no limit).</summary>
    public int MinInstanceCountPerProjectFolder { get; set; }

    public int MaxInstanceCountPerProjectFolder { get; set; }

    public bool IncludeInSearchIndex { get; set; } = true;

    public bool IncludeArticleInRssFeed { get; set; } = true;

    /// <summary>A page with an article of the style is built every time (its content changes by itself).</summary>
    public bool AlwaysBuildPage { get; set; }

    /// <summary>An article of the style may be handed down to the sub-pages.</summary>
    public bool CanEntail { get; set; }

    /// <summary>How articles of the style are edited (widget.json "editorType"; Normal when none is given).</summary>
    public ArticleEditorType EditorType { get; set; } = ArticleEditorType.Normal;

    public List<ItemTemplate> ItemTemplates { get; } = new();

    /// <summary>The fields as declared (groups hold their fields as children).</summary>
    public List<WebStyleFieldDefinitionBase> FieldDefinitions { get; } = new();

    /// <summary>All fields, groups included, depth-first in declaration order.</summary>
    public IEnumerable<WebStyleFieldDefinitionBase> GetFieldDefinitionsAllFlat() => flatten(FieldDefinitions);

    /// <summary>The fields that hold values (no groups), depth-first in declaration order.</summary>
    public IEnumerable<WebStyleFieldDefinitionBase> GetFieldDefinitionsDeepFlat() =>
        GetFieldDefinitionsAllFlat().Where(f => f is not WebStyleFieldDefinitionContainerBase);

    private static IEnumerable<WebStyleFieldDefinitionBase> flatten(IEnumerable<WebStyleFieldDefinitionBase> fields) =>
        fields.SelectMany(f => new[] { f }.Concat(f is WebStyleFieldDefinitionContainerBase c ? flatten(c.Children) : Enumerable.Empty<WebStyleFieldDefinitionBase>()));

    public string? LoadedFromJsonFilePath { get; set; }

    public string? LoadedFromJsonFolderPath => LoadedFromJsonFilePath == null ? null : Path.GetDirectoryName(LoadedFromJsonFilePath);

    public FolderScope LoadedFromScope { get; set; }

    /// <summary>The template with that name; the default one (else the first) when the name is empty or unknown.</summary>
    public ItemTemplate? GetItemTemplate(string? fileNameNoExt) =>
        ItemTemplates.FirstOrDefault(t => t.FileNameNoExt.Equals(fileNameNoExt ?? string.Empty, StringComparison.OrdinalIgnoreCase)) ??
        ItemTemplates.FirstOrDefault(t => t.FileNameNoExt.Equals(DefaultItemTemplateName ?? string.Empty, StringComparison.OrdinalIgnoreCase)) ??
        ItemTemplates.FirstOrDefault();

    public static WebArticleStyle LoadFromJsonFile(string filePath, FolderScope scope)
    {
        var json = JObject.Parse(File.ReadAllText(filePath));
        var folder = Path.GetDirectoryName(filePath)!;
        var style = new WebArticleStyle
        {
            Name = (string?)json["name"] ?? new DirectoryInfo(folder).Name,
            UIName = (string?)json["uiName"],
            Description = (string?)json["description"],
            Version = Version.TryParse((string?)json["version"], out var v) ? v : new Version(1, 0),
            DefaultItemTemplateName = (string?)json["defaultItemTemplateName"],
            AllowedAreaNames = (json["allowedAreaNames"] as JArray)?.Select(a => (string?)a ?? string.Empty).ToArray() ?? Array.Empty<string>(),
            IsDeprecated = (bool?)json["isDeprecated"] ?? false,
            Zone = Enum.TryParse<StyleZone>((string?)json["zone"], true, out var zone) ? zone : StyleZone.Contents,
            RootCategoryInternalName = (string?)json["rootCategory"],
            ChildCategoryInternalName = (string?)json["childCategory"],
            MinInstanceCountPerProjectFolder = (int?)json["minInstanceCountPerProjectFolder"] ?? 0,
            MaxInstanceCountPerProjectFolder = (int?)json["maxInstanceCountPerProjectFolder"] ?? 0,
            MinLic = Enum.TryParse<Configuration.MinimumLayoutLicense>((string?)json["minLic"], true, out var minLic) ? minLic : Configuration.MinimumLayoutLicense.Free,
            IncludeInSearchIndex = (bool?)json["includeInSearchIndex"] ?? true,
            IncludeArticleInRssFeed = (bool?)json["includeArticleInRssFeed"] ?? true,
            AlwaysBuildPage = (bool?)json["alwaysBuildPage"] ?? false,
            CanEntail = (bool?)json["canEntail"] ?? false,
            EditorType = Enum.TryParse<ArticleEditorType>((string?)json["editorType"], true, out var editorType) ? editorType : ArticleEditorType.Normal,
            LoadedFromJsonFilePath = filePath,
            LoadedFromScope = scope,
        };

        foreach (var field in (json["fields"] as JArray ?? new JArray()).OfType<JObject>())
        {
            style.FieldDefinitions.Add(WebStyleFieldDefinitionBase.FromJson(field));
        }

        var declared = (json["itemTemplates"] as JArray)?.OfType<JObject>()
            .Select(t => (name: (string?)t["fileNameNoExt"] ?? string.Empty, ui: (string?)t["uiName"], type: (string?)t["requiredPageFileType"] ?? @".html"))
            .ToArray();
        var templates = declared ?? Directory.GetFiles(folder, "*.html").OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
            .Select(f => (name: Path.GetFileNameWithoutExtension(f), ui: (string?)null, type: @".html")).ToArray();

        foreach (var (name, ui, type) in templates)
        {
            var templateFile = Path.Combine(folder, name + type);
            style.ItemTemplates.Add(new ItemTemplate
            {
                ArticleStyleName = style.Name!,
                FileNameNoExt = name,
                UIName = ui ?? name,
                RequiredPageFileType = type,
                ReadFromFilePath = templateFile,
                TextCode = File.Exists(templateFile) ? File.ReadAllText(templateFile) : string.Empty,
            });
        }

        style.readEditing(json);
        return style;
    }

    /// <summary>Writes widget.json (and, with <paramref name="onlyJson"/> false, the item templates' files beside it); a null path writes back to the file the style was read from.</summary>
    public void StoreToJsonFile(string? filePath, bool onlyJson)
    {
        filePath ??= LoadedFromJsonFilePath ?? throw new InvalidOperationException($"Das Widget „{Name}“ wurde aus keiner Datei gelesen.");
        var folder = Path.GetDirectoryName(filePath)!;
        Directory.CreateDirectory(folder);
        var json = new JObject
        {
            ["name"] = Name,
            ["uiName"] = UIName,
            ["version"] = Version.ToString(),
            ["description"] = Description,
            ["defaultItemTemplateName"] = DefaultItemTemplateName,
            ["allowedAreaNames"] = new JArray(AllowedAreaNames.Cast<object>().ToArray()),
            ["isDeprecated"] = IsDeprecated,
            ["editorType"] = EditorType.ToString(),
            ["zone"] = Zone.ToString(),
            ["rootCategory"] = RootCategoryInternalName,
            ["childCategory"] = ChildCategoryInternalName,
            ["minInstanceCountPerProjectFolder"] = MinInstanceCountPerProjectFolder,
            ["maxInstanceCountPerProjectFolder"] = MaxInstanceCountPerProjectFolder,
            ["minLic"] = MinLic.ToString(),
            ["includeInSearchIndex"] = IncludeInSearchIndex,
            ["includeArticleInRssFeed"] = IncludeArticleInRssFeed,
            ["alwaysBuildPage"] = AlwaysBuildPage,
            ["canEntail"] = CanEntail,
            ["itemTemplates"] = new JArray(ItemTemplates.Select(t => new JObject
            {
                ["fileNameNoExt"] = t.FileNameNoExt,
                ["uiName"] = t.UIName,
                ["requiredPageFileType"] = t.RequiredPageFileType,
            })),
            ["fields"] = new JArray(FieldDefinitions.Select(f => f.ToJson())),
        };
        writeEditing(json);
        File.WriteAllText(filePath, json.ToString(Formatting.Indented));
        writeImages(folder);
        if (!onlyJson)
        {
            foreach (var template in ItemTemplates)
            {
                var templateFile = Path.Combine(folder, template.FileNameNoExt + template.RequiredPageFileType);
                File.WriteAllText(templateFile, template.TextCode);
                template.ReadFromFilePath = templateFile;
            }
        }

        LoadedFromJsonFilePath = filePath;
    }

    public override string ToString() => $"{Name} {Version} ({LoadedFromScope})";
}
