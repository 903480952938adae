using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;

/// <summary>
/// Saves articles of a page as an article group (see <see cref="ArticleGroup"/> for the folder) in
/// the folder of its scope (the project's <c>article-groups/&lt;name&gt;</c>, or the user's global
/// article groups folder); a group of that name there is replaced.
/// </summary>
public static class ArticleGroupExporter
{
    public const string ProjectArticleGroupsFolderName = @"article-groups";

    public static ArticleGroupExportResult Export(ArticleGroupExportInformation information)
    {
        var project = information.Project ?? throw new ArgumentException("Es ist kein Webprojekt angegeben.", nameof(information));
        if (string.IsNullOrWhiteSpace(information.Name)) throw new ArgumentException("Die Artikelgruppe braucht einen Namen.", nameof(information));
        var page = project.PageManager.GetPageByID(information.PageID) ?? throw new InvalidOperationException($"Die Seite mit ID {information.PageID} besteht nicht.");
        var ids = new HashSet<int>(information.ArticleIDs ?? Array.Empty<int>());
        var articles = project.ArticleManager.GetArticles(page, false).Where(a => ids.Contains(a.ID)).ToList();
        if (articles.Count == 0) throw new InvalidOperationException("Es sind keine Artikel dieser Seite zum Speichern gewählt.");

        var scope = information.Scope == FolderScope.Undefined ? FolderScope.Project : information.Scope;
        var root = new ScopedArticleGroupsReadController(project.Context.GetFolderScopeSearchContext(project)).GetRootFolders()
            .Where(r => r.scope == scope && r.scope != FolderScope.Layout).Select(r => r.folder).FirstOrDefault()
            ?? throw new InvalidOperationException($"In „{scope}“ kann keine Artikelgruppe gespeichert werden.");
        var folder = new DirectoryInfo(Path.Combine(root.FullName, WebAssetManager.MakeValidFileName(information.Name!)));
        if (folder.Exists) folder.Delete(true);
        var assetsFolder = new DirectoryInfo(Path.Combine(folder.FullName, ArticleGroup.AssetsFolderName));
        assetsFolder.Create();

        var images = new JArray();
        var files = new JArray();
        var exportedAssets = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        void exportAssets(WebArticle article)
        {
            foreach (var token in article.RawFieldValues.Values.SelectMany(v => v.Split(',', ';')).Select(t => t.Trim()).Where(t => t.Length > 0))
            {
                if (exportedAssets.Contains(token)) continue;
                switch (project.AssetManager.GetAssetByObjectID(token))
                {
                    case WebImageAsset image when image.GetFilePath(ImageFileVersion1.Original) is { } original && File.Exists(original):
                        var imageFile = token + Path.GetExtension(original);
                        File.Copy(original, Path.Combine(assetsFolder.FullName, imageFile));
                        images.Add(new JObject { ["objectID"] = token, ["name"] = image.Name, ["description"] = image.Description, ["category"] = image.Category?.Name, ["file"] = imageFile });
                        exportedAssets.Add(token);
                        break;
                    case WebFileAsset file when file.SourceFilePath is { Exists: true } source:
                        var fileName = token + source.Extension;
                        source.CopyTo(Path.Combine(assetsFolder.FullName, fileName));
                        files.Add(new JObject { ["objectID"] = token, ["name"] = file.Name, ["description"] = file.Description, ["category"] = file.Category?.Name, ["file"] = fileName, ["visualOutputFileName"] = file.VisualOutputFileName });
                        exportedAssets.Add(token);
                        break;
                }
            }
        }

        static JObject element(PageContentEntityBase e) => new() { ["cssClass"] = e.CssClass, ["inlineCss"] = e.InlineCss };

        var containers = new JArray();
        var areas = new List<string>();
        foreach (var byContainer in articles.GroupBy(a => a.ContainerID))
        {
            information.Cancelable?.CheckThrowCancel(byContainer.Key);
            var container = project.ContainerManager.GetContainerByID(byContainer.Key)!;
            if (!string.IsNullOrEmpty(container.AreaName) && !areas.Contains(container.AreaName!, StringComparer.OrdinalIgnoreCase)) areas.Add(container.AreaName!);
            var paragraphs = new JArray();
            foreach (var byParagraph in byContainer.GroupBy(a => a.ParagraphID))
            {
                var columns = new JArray();
                foreach (var byColumn in byParagraph.GroupBy(a => a.ParagraphColumnID))
                {
                    var items = new JArray();
                    foreach (var article in byColumn)
                    {
                        exportAssets(article);
                        items.Add(new JObject
                        {
                            ["name"] = article.Name,
                            ["styleName"] = article.StyleName,
                            ["itemTemplateName"] = article.ItemTemplateName,
                            ["editorType"] = article.EditorType.ToString(),
                            ["isActive"] = article.IsActive,
                            ["cssClass"] = article.CssClass,
                            ["inlineCss"] = article.InlineCss,
                            ["values"] = JObject.FromObject(article.RawFieldValues),
                        });
                    }

                    var column = element(project.ParagraphColumnManager.GetParagraphColumnByID(byColumn.Key)!);
                    column["articles"] = items;
                    columns.Add(column);
                }

                var paragraph = element(project.ParagraphManager.GetParagraphByID(byParagraph.Key)!);
                paragraph["columns"] = columns;
                paragraphs.Add(paragraph);
            }

            var c = element(container);
            c["paragraphs"] = paragraphs;
            containers.Add(c);
        }

        var group = new ArticleGroup
        {
            Name = information.Name!.Trim(),
            Version = @"1.0",
            AllowedAreaNames = areas.ToArray(),
            RootCategoryInternalName = information.RootCategoryInternalName,
            ChildCategoryInternalName = information.ChildCategoryInternalName,
        };
        group.Attributes.AddRange(information.Attributes);
        File.WriteAllText(Path.Combine(folder.FullName, ArticleGroup.JsonFileName), group.ToJson().ToString(Formatting.Indented));
        File.WriteAllText(Path.Combine(folder.FullName, ArticleGroup.ContentFileName),
            new JObject { ["containers"] = containers, ["images"] = images, ["files"] = files }.ToString(Formatting.Indented));
        if (information.PreviewImageFilePath is { Exists: true } preview)
        {
            preview.CopyTo(Path.Combine(folder.FullName, @"preview" + preview.Extension.ToLowerInvariant()));
        }

        return new ArticleGroupExportResult
        {
            SavedAsFolderPath = folder.FullName,
            Messages = new[] { $"Die Artikelgruppe „{group.Name}“ wurde mit {articles.Count} Artikeln in {containers.Count} Containern, {images.Count} Bildern und {files.Count} Dateien gespeichert." },
        };
    }
}
