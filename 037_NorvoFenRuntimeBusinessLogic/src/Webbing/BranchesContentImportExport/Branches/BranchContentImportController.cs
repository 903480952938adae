using System.Xml;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModelExtensions;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;

/// <summary>
/// Lays a branch package (<see cref="BranchPackage"/>, as <see cref="BranchContentExportController"/>
/// writes it) over a project: its page tree replaces the project's, its image categories, images,
/// files and global attributes are added (article values that name an asset are pointed at the
/// imported one). The logo is imported on its own (<see cref="ImportLogoOnly"/>).
/// </summary>
public static partial class BranchContentImportController
{
    /// <summary>The layout item of the logo when the package names none.</summary>
    public const string LogoUniqueID = @"logo";

    public static void Import(BranchContentImportInformation information)
    {
        var (project, xmlFile, root) = open(information);
        project.CheckThrowCanStoreContent();
        var si = StoreInformation.All;
        LogAndTraceHelper.LogInfo($"Importiere Branche „{xmlFile.FullName}“ in Projekt „{project.SettingsGeneral.Title}“...");

        // All assets are read (and their files found) before anything of the project is removed.
        var mediaFolder = BranchPackage.GetMediaFolder(xmlFile);
        var images = root.SelectNodes(@"image")!.Cast<XmlNode>()
            .Select(n => ImageAssetLoader.LoadImageAsset(n, new ImageAssetLoaderInformation { MediaFolderPath = mediaFolder })).ToList();
        var files = root.SelectNodes(@"file")!.Cast<XmlNode>()
            .Select(n => FileAssetLoader.LoadFileAsset(n, new FileAssetLoaderInformation { MediaFolderPath = mediaFolder })).ToList();

        if (information.ClearAllBefore) clearAssetsAndAttributes(project, si);
        foreach (var folder in project.PageManager.GetAllProjectFolders()) folder.Delete(si);
        project.ClearInMemoryCache();

        var assetMap = importAssets(project, root, images, files, si);
        foreach (XmlElement node in root.SelectNodes(@"attribute")!)
        {
            var name = BranchPackage.NonEmptyAttribute(node, @"name");
            if (name == null) continue;
            var attribute = project.AttributeManager.GetAttributes().FirstOrDefault(a => !a.IsTemplateAttribute && a.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                            ?? new WebAttribute(project);
            storeAttribute(attribute, node, si);
        }

        var pageCount = importPages(project, root, assetMap, true, si);
        project.ClearInMemoryCache();
        LogAndTraceHelper.LogInfo($"Branche importiert: {pageCount} Seiten, {images.Count} Bilder, {files.Count} Dateien.");
    }

    /// <summary>
    /// Adds the <c>page</c> elements below <paramref name="pagesNode"/> to the project: a project
    /// folder's pages go into the project folder of that name (made when missing), a page into the
    /// first project folder. Nothing is removed; the assets the pages name are to be imported already.
    /// </summary>
    public static void ImportPagesOnly(WebProject project, XmlNode? pagesNode)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        if (pagesNode == null) return;
        project.CheckThrowCanStoreContent();
        importPages(project, pagesNode, new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase), false, StoreInformation.All);
        project.ClearInMemoryCache();
    }

    /// <summary>
    /// Makes the package's logo the logo of the project's layout (copying a protected variant into
    /// the project first), with its display size and visibility. A package without logo changes nothing.
    /// </summary>
    public static void ImportLogoOnly(BranchContentImportInformation information)
    {
        var (project, xmlFile, root) = open(information);
        if (root.SelectSingleNode(@"logo") is not XmlElement node) return;
        var layout = project.GetLayout() ?? throw new InvalidOperationException("Das Projekt hat kein Layout, das ein Logo aufnehmen kann.");
        var uniqueID = BranchPackage.NonEmptyAttribute(node, @"uniqueID") ?? LogoUniqueID;
        var fileName = BranchPackage.NonEmptyAttribute(node, @"fileName") ?? LogoUniqueID + @".png";

        BranchPackage.WithFile(BranchPackage.GetMediaFile(node, BranchPackage.GetMediaFolder(xmlFile)), BranchPackage.GetEmbeddedContent(node), fileName, file =>
        {
            check(LayoutController.HighLevelImportLogo(project, null, layout, file, uniqueID));
            return true;
        });

        var item = LayoutReadWriteImageHelper.DetectItem(layout, uniqueID, true)!;
        check(LayoutController.HighLevelSetImageDimensionToAdditionalPropertyFile(project, null, layout,
            item.GetAdditionalPropertyByName(@"widthUniqueID"), item.GetAdditionalPropertyByName(@"heightUniqueID"),
            BranchPackage.IntAttribute(node, @"width"), BranchPackage.IntAttribute(node, @"height")));
        if (bool.TryParse(BranchPackage.Attribute(node, @"show"), out var show))
        {
            check(LayoutController.HighLevelSetShowLogo(project, null, layout, show));
        }

        LogAndTraceHelper.LogInfo($"Logo „{fileName}“ aus Branche „{xmlFile.FullName}“ importiert.");
    }

    private static void check(LayoutFileOperationResult result)
    {
        if (!result.DidSucceed) throw new InvalidOperationException(result.MessageText, result.Exception);
    }

    private static (WebProject project, FileInfo xmlFile, XmlElement root) open(BranchContentImportInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var project = information.WebProject ?? throw new ArgumentException("Es ist kein Webprojekt angegeben.", nameof(information));
        var xmlFile = BranchPackage.ResolveXmlFile(information.SourcePath?.FullName);
        return (project, xmlFile, BranchPackage.LoadRoot(xmlFile));
    }

    private static void clearAssetsAndAttributes(WebProject project, StoreInformation si)
    {
        foreach (var attribute in project.AttributeManager.GetAttributes().Where(a => !a.IsTemplateAttribute).ToList()) attribute.Delete(si);
        foreach (var image in project.AssetManager.GetAllImageAssets()) image.Delete(si);
        foreach (var file in project.AssetManager.GetAllFileAssets()) file.Delete(si);

        // Categories from the leaves up: a category that still has sub-categories is not deleted.
        var categories = project.AssetManager.GetAllAssetCategories();
        int depth(WebAssetCategory category)
        {
            var result = 0;
            var seen = new HashSet<int>();
            for (var c = category; c.ParentID > 0 && seen.Add(c.ID); c = categories.FirstOrDefault(p => p.ID == c.ParentID) ?? c) result++;
            return result;
        }

        foreach (var category in categories.OrderByDescending(depth)) category.Delete(si);
    }

    /// <summary>Imports the categories and assets; the result maps each package object ID to the asset's object ID in the project.</summary>
    private static Dictionary<string, string> importAssets(WebProject project, XmlElement root, List<ImageAssetModel> images, List<FileAssetModel> files, StoreInformation si)
    {
        var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var categories = new Dictionary<string, WebAssetCategory>(StringComparer.OrdinalIgnoreCase);
        foreach (XmlElement node in root.SelectNodes(@"imageCategory")!)
        {
            var objectID = BranchPackage.NonEmptyAttribute(node, @"objectID");
            var parentObjectID = BranchPackage.NonEmptyAttribute(node, @"parentObjectID");
            var parentID = parentObjectID != null && categories.TryGetValue(parentObjectID, out var parent) ? parent.ID : 0;
            var name = BranchPackage.NonEmptyAttribute(node, @"name") ?? BranchPackage.NonEmptyAttribute(node, @"uiName");
            if (name == null) continue;
            var existing = project.AssetManager.GetAssetCategoriesByType(AssetType.Image);
            var category = existing.FirstOrDefault(c => objectID != null && string.Equals(c.ObjectID, objectID, StringComparison.OrdinalIgnoreCase))
                           ?? existing.FirstOrDefault(c => c.ParentID == parentID && c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (category == null)
            {
                category = new WebAssetCategory(project)
                {
                    Type = AssetType.Image,
                    ObjectID = objectID,
                    ParentID = parentID,
                    Name = name,
                    UIName = BranchPackage.NonEmptyAttribute(node, @"uiName"),
                    OrderPosition = BranchPackage.IntAttribute(node, @"orderPosition"),
                };
                category.Store(si);
            }

            if (objectID != null) categories[objectID] = category;
        }

        foreach (var image in images)
        {
            if (image.ObjectID != null && project.AssetManager.GetImageAssetByObjectID(image.ObjectID) != null)
            {
                map[image.ObjectID] = image.ObjectID;
                continue;
            }

            var imported = image.ToImageAsset(project, image.CategoryObjectID != null && categories.TryGetValue(image.CategoryObjectID, out var category) ? category : null);
            if (image.ObjectID != null) map[image.ObjectID] = imported.ObjectID!;
        }

        foreach (var file in files)
        {
            if (file.ObjectID != null && project.AssetManager.GetFileAssetByObjectID(file.ObjectID) != null)
            {
                map[file.ObjectID] = file.ObjectID;
                continue;
            }

            var imported = file.ToFileAsset(project);
            if (file.ObjectID != null) map[file.ObjectID] = imported.ObjectID!;
        }

        return map;
    }

    private static void storeAttribute(WebAttribute attribute, XmlElement node, StoreInformation si)
    {
        attribute.Name = BranchPackage.Attribute(node, @"name")!;
        attribute.Value = BranchPackage.Attribute(node, @"value");
        attribute.Entail = BranchPackage.BoolAttribute(node, @"entail", true);
        attribute.CategoryName = BranchPackage.NonEmptyAttribute(node, @"categoryName");
        attribute.UIName = BranchPackage.NonEmptyAttribute(node, @"uiName");
        attribute.OrderPosition = BranchPackage.IntAttribute(node, @"orderPosition");
        attribute.Store(si);
    }

    /// <summary>Imports the <c>page</c> elements below <paramref name="parentNode"/>; returns the number of pages.</summary>
    private static int importPages(WebProject project, XmlNode parentNode, Dictionary<string, string> assetMap, bool keepObjectIDs, StoreInformation si)
    {
        var links = new List<(WebArticle link, string targetObjectID)>();
        var articles = new Dictionary<string, WebArticle>(StringComparer.OrdinalIgnoreCase);
        var count = 0;
        foreach (XmlElement node in parentNode.SelectNodes(@"page")!)
        {
            WebPage? parent = null;
            if (!isProjectFolder(node))
            {
                parent = project.PageManager.RootProjectFolder ?? throw new InvalidOperationException("Das Projekt hat keinen Projektordner für die Seiten.");
            }
            else if (!keepObjectIDs)
            {
                var name = BranchPackage.Attribute(node, @"name") ?? string.Empty;
                if (project.PageManager.GetAllProjectFolders().FirstOrDefault(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) is { } folder)
                {
                    foreach (XmlElement child in node.SelectNodes(@"page")!) count += importPage(project, child, folder, assetMap, keepObjectIDs, links, articles, si);
                    continue;
                }
            }

            count += importPage(project, node, parent, assetMap, keepObjectIDs, links, articles, si);
        }

        // Symbolic links are joined to their targets once all articles are there.
        foreach (var (link, targetObjectID) in links)
        {
            var target = articles.TryGetValue(targetObjectID, out var imported) ? imported : project.ArticleManager.GetArticleByObjectID(targetObjectID);
            if (target == null || target.ID == link.ID) continue;
            link.TargetArticleID = target.ID;
            link.Store(si);
        }

        return count;
    }

    private static bool isProjectFolder(XmlNode node) =>
        string.Equals(BranchPackage.Attribute(node, @"type"), BranchPackage.ProjectFolderType, StringComparison.OrdinalIgnoreCase);

    internal static int importPage(WebProject project, XmlElement node, WebPage? parent, Dictionary<string, string> assetMap, bool keepObjectIDs,
        List<(WebArticle, string)> links, Dictionary<string, WebArticle> articles, StoreInformation si)
    {
        var page = parent == null ? project.PageManager.FactorNewProjectFolder() : WebPageManager.FactorNewPage(parent);
        var objectID = BranchPackage.NonEmptyAttribute(node, @"objectID");
        page.ObjectID = objectID != null && (keepObjectIDs || project.PageManager.GetPageByObjectIDLazy(objectID) == null) ? objectID : null;
        page.Name = BranchPackage.Attribute(node, @"name") ?? string.Empty;
        page.Title = BranchPackage.NonEmptyAttribute(node, @"title");
        page.Description = BranchPackage.NonEmptyAttribute(node, @"description");
        page.FileName = BranchPackage.NonEmptyAttribute(node, @"fileName");
        page.FolderName = BranchPackage.NonEmptyAttribute(node, @"folderName");
        page.FileType = BranchPackage.NonEmptyAttribute(node, @"fileType");
        page.TargetUrl = BranchPackage.NonEmptyAttribute(node, @"targetUrl");
        page.TargetTarget = BranchPackage.NonEmptyAttribute(node, @"targetTarget");
        page.TargetNoFollow = BranchPackage.BoolAttribute(node, @"targetNoFollow", false);
        page.SeoKeywords = BranchPackage.NonEmptyAttribute(node, @"seoKeywords");
        page.MetaKeywords = BranchPackage.NonEmptyAttribute(node, @"metaKeywords")?.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        page.SitemapFlag = BranchPackage.BoolAttribute(node, @"sitemap", true);
        page.AlwaysBuild = BranchPackage.BoolAttribute(node, @"alwaysBuild", false);
        page.CssClass = BranchPackage.NonEmptyAttribute(node, @"cssClass");
        page.InlineCss = BranchPackage.NonEmptyAttribute(node, @"inlineCss");
        page.IsActive = BranchPackage.BoolAttribute(node, @"active", true);
        page.ActiveBegin = BranchPackage.DateAttribute(node, @"activeBegin");
        page.ActiveEnd = BranchPackage.DateAttribute(node, @"activeEnd");
        page.IsVisible = BranchPackage.BoolAttribute(node, @"visible", true);
        page.HideInTree = BranchPackage.BoolAttribute(node, @"hideInTree", false);
        page.OrderPosition = keepObjectIDs || parent == null
            ? BranchPackage.IntAttribute(node, @"orderPosition")
            : project.PageManager.GetMaxChildPosition(parent) + 1;
        page.Language2 = BranchPackage.NonEmptyAttribute(node, @"language2");
        page.Store(si);

        foreach (XmlElement attributeNode in node.SelectNodes(@"attribute")!)
        {
            if (BranchPackage.NonEmptyAttribute(attributeNode, @"name") != null) storeAttribute(new WebAttribute(page), attributeNode, si);
        }

        foreach (XmlElement containerNode in node.SelectNodes(@"container")!)
        {
            importContainer(project, containerNode, page, null, assetMap, keepObjectIDs, links, articles, si);
        }

        var count = page.IsProjectFolder ? 0 : 1;
        foreach (XmlElement child in node.SelectNodes(@"page")!)
        {
            count += importPage(project, child, page, assetMap, keepObjectIDs, links, articles, si);
        }

        return count;
    }

    private static T content<T>(T entity, XmlNode node, bool keepObjectIDs) where T : PageContentEntityBase
    {
        if (keepObjectIDs) entity.ObjectID = BranchPackage.NonEmptyAttribute(node, @"objectID");
        // Paragraphs, columns and articles take the area of the container they are placed in.
        if (entity is WebContainer) entity.AreaName = BranchPackage.Attribute(node, @"areaName");
        entity.OrderPosition = BranchPackage.IntAttribute(node, @"orderPosition");
        entity.CssClass = BranchPackage.NonEmptyAttribute(node, @"cssClass");
        entity.InlineCss = BranchPackage.NonEmptyAttribute(node, @"inlineCss");
        return entity;
    }

    /// <summary>A value that is an object ID (or a list of them) of an imported asset names the asset's object ID in the project.</summary>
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
}
