using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;

/// <summary>
/// A page template of the insert-new-page dialog, kept as a folder:
/// <list type="bullet">
/// <item><c>pagestructure.json</c>: <c>{ "name", "settings": { "uiName", "description" }, "content": { "articleGroups":
/// [ { "areaName", "articleGroupName" } ] }, "style": { "fields": [ { "name", "defaultValue" } ] } }</c>;</item>
/// <item><c>preview.png</c>: the card's picture (optional).</item>
/// </list>
/// A new page made from it gets the named article groups in their areas and the fields' default values as page attributes.
/// </summary>
public sealed class PageStructureModel
{
    public const string JsonFileName = @"pagestructure.json";
    public const string PreviewImageFileName = @"preview.png";

    public string Name { get; set; } = string.Empty;

    public PageStructureSettingsModel? Settings { get; set; }

    public PageStructureContentModel? Content { get; set; }

    public PageStructureStyleModel? Style { get; set; }

    public string? LoadedFromFolderPath { get; set; }

    /// <summary>The preview picture's path; null when the folder has none.</summary>
    public string? PreviewImageFilePath =>
        LoadedFromFolderPath is { } folder && File.Exists(Path.Combine(folder, PreviewImageFileName))
            ? Path.Combine(folder, PreviewImageFileName)
            : null;

    public static bool IsPageStructureFolder(DirectoryInfo folder) => File.Exists(Path.Combine(folder.FullName, JsonFileName));

    /// <summary>The template in <paramref name="folder"/>; named after the folder when the json names none.</summary>
    public static PageStructureModel LoadFromJsonFolder(DirectoryInfo folder)
    {
        var json = JObject.Parse(File.ReadAllText(Path.Combine(folder.FullName, JsonFileName)));
        var settings = json["settings"] as JObject;
        var content = json["content"] as JObject;
        var style = json["style"] as JObject;

        return new PageStructureModel
        {
            Name = (string?)json["name"] is { Length: > 0 } name ? name : folder.Name,
            LoadedFromFolderPath = folder.FullName,
            Settings = settings == null ? null : new PageStructureSettingsModel
            {
                UiName = (string?)settings["uiName"],
                Description = (string?)settings["description"],
            },
            Content = content == null ? null : new PageStructureContentModel
            {
                ArticleGroups = (content["articleGroups"] as JArray)?.OfType<JObject>()
                    .Select(g => new PageStructureArticleGroupModel { AreaName = (string?)g["areaName"], ArticleGroupName = (string?)g["articleGroupName"] })
                    .ToArray() ?? Array.Empty<PageStructureArticleGroupModel>(),
            },
            Style = style == null ? null : new PageStructureStyleModel
            {
                Fields = (style["fields"] as JArray)?.OfType<JObject>()
                    .Select(f => new PageStructureFieldModel
                    {
                        Name = (string?)f["name"],
                        DefaultValue = f["defaultValue"] is JValue { Value: { } value } ? value : null,
                    })
                    .ToArray() ?? Array.Empty<PageStructureFieldModel>(),
            },
        };
    }

    public override string ToString() => Settings?.UiName ?? Name;
}
