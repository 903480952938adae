using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;

/// <summary>
/// Inserts an article group's containers at the end of an area of a page. The assets the group
/// brings are imported into categories of their names (an asset with the same object ID that the
/// project has already is used as it is), and the article values are pointed at them.
/// </summary>
public static class ArticleGroupImporter
{
    public static ArticleGroupImportResult Import(ArticleGroupImportInformation information)
    {
        var group = information.ArticleGroup ?? throw new ArgumentException("Es ist keine Artikelgruppe angegeben.", nameof(information));
        var project = information.Project ?? throw new ArgumentException("Es ist kein Webprojekt angegeben.", nameof(information));
        var page = information.Page ?? throw new ArgumentException("Es ist keine Seite angegeben.", nameof(information));
        var areaName = information.AreaName ?? string.Empty;
        if (group.Content == null) throw new InvalidOperationException($"Die Artikelgruppe „{group.UINameIntelligent}“ ist unvollständig.");
        if (!group.IsAllowedForArea(areaName)) throw new InvalidOperationException($"Die Artikelgruppe „{group.UINameIntelligent}“ ist für den Bereich „{areaName}“ nicht erlaubt.");
        project.CheckThrowCanStoreContent();

        var result = new ArticleGroupImportResult();
        var si = StoreInformation.All;
        var map = importAssets(project, group, result, si);
        foreach (var attribute in group.Attributes.Where(a => page.GetAttributeValue(a.Name) == null))
        {
            var copy = new Attributes.WebAttribute(page) { Name = attribute.Name, Value = attribute.Value, CategoryName = attribute.CategoryName, UIName = attribute.UIName, Entail = attribute.Entail };
            copy.Store(si);
        }

        var position = project.ContainerManager.GetContainersForPageAndArea(page, areaName).Select(c => c.OrderPosition).DefaultIfEmpty(-1).Max() + 1;
        foreach (var c in group.Content["containers"] as JArray ?? new JArray())
        {
            var container = new WebContainer(project) { Page = page, AreaName = areaName, OrderPosition = position++ };
            style(container, c);
            container.Store(si);
            result.ImportedContainers.Add(container);
            var paragraphPosition = 0;
            foreach (var p in c["paragraphs"] as JArray ?? new JArray())
            {
                var paragraph = new WebParagraph(project) { Container = container, OrderPosition = paragraphPosition++ };
                style(paragraph, p);
                paragraph.Store(si);
                var columnPosition = 0;
                foreach (var col in p["columns"] as JArray ?? new JArray())
                {
                    var column = new WebParagraphColumn(project) { Paragraph = paragraph, OrderPosition = columnPosition++ };
                    style(column, col);
                    column.Store(si);
                    var articlePosition = 0;
                    foreach (var a in col["articles"] as JArray ?? new JArray())
                    {
                        var article = new WebArticle(project)
                        {
                            ParagraphColumn = column,
                            OrderPosition = articlePosition++,
                            Name = (string?)a["name"],
                            StyleName = (string?)a["styleName"],
                            ItemTemplateName = (string?)a["itemTemplateName"],
                            EditorType = Enum.TryParse<ArticleEditorType>((string?)a["editorType"], true, out var editorType) ? editorType : ArticleEditorType.Undefined,
                            IsActive = (bool?)a["isActive"] ?? true,
                        };
                        style(article, a);
                        foreach (var value in (a["values"] as JObject ?? new JObject()).Properties())
                        {
                            article.RawFieldValues[value.Name] = remap((string?)value.Value ?? string.Empty, map);
                        }

                        article.Store(si);
                    }
                }
            }
        }

        return result;
    }

    private static void style(Base.PageContentEntityBase element, JToken json)
    {
        element.CssClass = (string?)json["cssClass"];
        element.InlineCss = (string?)json["inlineCss"];
    }

    /// <summary>A value that is an object ID (or a list of them) of an imported asset names the asset's new object ID.</summary>
    private static string remap(string value, Dictionary<string, string> map)
    {
        if (map.Count == 0) return value;
        if (map.TryGetValue(value.Trim(), out var single)) return single;
        var separator = value.Contains(';') ? ';' : ',';
        var parts = value.Split(separator);
        return parts.Length > 1 && parts.Any(p => map.ContainsKey(p.Trim()))
            ? string.Join(separator.ToString(), parts.Select(p => map.TryGetValue(p.Trim(), out var id) ? id : p))
            : value;
    }

    private static Dictionary<string, string> importAssets(WebProject project, ArticleGroup group, ArticleGroupImportResult result, StoreInformation si)
    {
        var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var assetsFolder = Path.Combine(group.LoadedFromJsonFolderPath ?? string.Empty, ArticleGroup.AssetsFolderName);

        WebAssetCategory? category(string? name, AssetType type)
        {
            if (string.IsNullOrWhiteSpace(name)) return type == AssetType.Image ? project.AssetManager.GetImageAssetAutoImportedCategory(si) : project.AssetManager.GetRootAssetCategories(type).First();
            var existing = project.AssetManager.GetAssetCategoryByName(name!, type);
            if (existing != null) return existing;
            var made = new WebAssetCategory(project) { Type = type, Name = name! };
            made.Store(si);
            result.ImportedAssetCategories.Add(made);
            return made;
        }

        foreach (var entry in group.Content!["images"] as JArray ?? new JArray())
        {
            var objectID = (string?)entry["objectID"];
            var file = new FileInfo(Path.Combine(assetsFolder, (string?)entry["file"] ?? string.Empty));
            if (string.IsNullOrWhiteSpace(objectID) || !file.Exists) continue;
            if (project.AssetManager.GetImageAssetByObjectID(objectID) != null)
            {
                map[objectID!] = objectID!;
                continue;
            }

            var target = category((string?)entry["category"], AssetType.Image);
            var image = new WebImageAsset(project) { Name = (string?)entry["name"], Description = (string?)entry["description"], CategoryID = target?.ID ?? 0 };
            WebImageAssetImportController.SafeImport(si, image, file, image.Name is { Length: > 0 } n ? n + file.Extension : file.Name, null);
            image.ObjectID = project.AssetManager.MakeValidAssetObjectID(objectID, image.ID);
            image.Store(si);
            map[objectID!] = image.ObjectID;
            result.ImportedImages.Add(image);
        }

        foreach (var entry in group.Content!["files"] as JArray ?? new JArray())
        {
            var objectID = (string?)entry["objectID"];
            var file = new FileInfo(Path.Combine(assetsFolder, (string?)entry["file"] ?? string.Empty));
            if (string.IsNullOrWhiteSpace(objectID) || !file.Exists) continue;
            if (project.AssetManager.GetFileAssetByObjectID(objectID) != null)
            {
                map[objectID!] = objectID!;
                continue;
            }

            var asset = new WebFileAsset(project) { Name = (string?)entry["name"], Description = (string?)entry["description"] };
            var visual = (string?)entry["visualOutputFileName"];
            var target = category((string?)entry["category"], AssetType.File);
            WebFileAssetImportController.PerformFileOperation_Import(asset, file, target);
            if (!string.IsNullOrWhiteSpace(visual)) asset.VisualOutputFileName = new WebFileAssetController(asset).LookupUniqueDestinationFileName(visual!);
            asset.ObjectID = project.AssetManager.MakeValidAssetObjectID(objectID, asset.ID);
            asset.Store(si);
            map[objectID!] = asset.ObjectID;
            result.ImportedFiles.Add(asset);
        }

        return map;
    }
}
