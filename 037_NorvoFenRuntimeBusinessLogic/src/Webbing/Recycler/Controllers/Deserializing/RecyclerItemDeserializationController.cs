using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModelExtensions;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Deserializing;

/// <summary>
/// Puts a recycle bin item back into the project, below the given parents (new rows; the object IDs it had
/// when they are free). A content item without a parent of its own kind gets new ones at the end of the area
/// (the given area, else the one it was in). The item stays in the bin; the callers remove it.
/// </summary>
public partial class RecyclerItemDeserializationController
{
    /// <summary>The area of an item that names none.</summary>
    public const string DefaultAreaName = @"content";

    private readonly List<(WebArticle, string)> _links = new();
    private readonly Dictionary<string, WebArticle> _articles = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, string> _noAssets = new(StringComparer.OrdinalIgnoreCase);

    public RecyclerItemDeserializationController(WebProject project)
    {
        Project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public WebProject Project { get; }

    public WebPage ImportPage(RecyclerDeletedItemModel model, WebPage parent)
    {
        if (parent == null) throw new ArgumentNullException(nameof(parent));
        var node = read(model, DeletedItemType.Page);
        var si = StoreInformation.All;
        var before = new HashSet<int>(Project.PageManager.GetPageChildPages(parent).Select(p => p.ID));
        BranchContentImportController.importPage(Project, node, parent, _noAssets, false, _links, _articles, si);
        done(si);
        return Project.PageManager.GetPageChildPages(parent).Where(p => !before.Contains(p.ID)).OrderByDescending(p => p.ID).First();
    }

    public WebContainer ImportContainer(RecyclerDeletedItemModel model, WebPage page, string? areaName)
    {
        var node = read(model, DeletedItemType.Container);
        var si = StoreInformation.All;
        var container = BranchContentImportController.importContainer(Project, node, checkPage(page), area(areaName, model), _noAssets, false, _links, _articles, si);
        done(si);
        return container;
    }

    public WebParagraph ImportParagraph(RecyclerDeletedItemModel model, WebPage page, string? areaName, WebContainer? container)
    {
        var node = read(model, DeletedItemType.Paragraph);
        var si = StoreInformation.All;
        container ??= newContainer(checkPage(page), area(areaName, model), si);
        var paragraph = BranchContentImportController.importParagraph(Project, node, container, _noAssets, false, _links, _articles, si);
        done(si);
        return paragraph;
    }

    public WebParagraphColumn ImportColumn(RecyclerDeletedItemModel model, WebPage page, string? areaName, WebParagraph? paragraph)
    {
        var node = read(model, DeletedItemType.Column);
        var si = StoreInformation.All;
        paragraph ??= newParagraph(newContainer(checkPage(page), area(areaName, model), si), si);
        var column = BranchContentImportController.importColumn(Project, node, paragraph, _noAssets, false, _links, _articles, si);
        done(si);
        return column;
    }

    public WebArticle ImportArticle(RecyclerDeletedItemModel model, WebPage page, string? areaName, WebParagraph? paragraph, WebParagraphColumn? column)
    {
        var node = read(model, DeletedItemType.Article);
        var si = StoreInformation.All;
        if (column == null)
        {
            paragraph ??= newParagraph(newContainer(checkPage(page), area(areaName, model), si), si);
            column = new WebParagraphColumn(Project) { Paragraph = paragraph };
            column.Store(si);
        }

        var article = BranchContentImportController.importArticle(Project, node, column, _noAssets, false, _links, _articles, si);
        done(si);
        return article;
    }

    public WebImageAsset ImportImageAsset(RecyclerDeletedItemModel model, WebAssetCategory? category)
    {
        var node = read(model, DeletedItemType.ImageAsset);
        var asset = ImageAssetLoader.LoadImageAsset(node, new ImageAssetLoaderInformation { MediaFolderPath = RecyclerStorage.GetMediaFolder(model.LoadedFromFolder) })
            .ToImageAsset(Project, category);
        Project.ClearInMemoryCache();
        return asset;
    }

    public WebFileAsset ImportFileAsset(RecyclerDeletedItemModel model, WebAssetCategory? category)
    {
        var node = read(model, DeletedItemType.FileAsset);
        var asset = FileAssetLoader.LoadFileAsset(node, new FileAssetLoaderInformation { MediaFolderPath = RecyclerStorage.GetMediaFolder(model.LoadedFromFolder) })
            .ToFileAsset(Project, category);
        Project.ClearInMemoryCache();
        return asset;
    }

    private XmlElement read(RecyclerDeletedItemModel model, DeletedItemType expected)
    {
        if (model == null) throw new ArgumentNullException(nameof(model));
        if (model.Type != expected)
        {
            throw new InvalidOperationException($"Der Eintrag „{model.UserReadableName}“ des Papierkorbs ist kein Element dieser Art ({model.Type}).");
        }

        Project.CheckThrowCanStoreContent();
        _links.Clear();
        _articles.Clear();
        return RecyclerStorage.ReadContent(model);
    }

    private void done(StoreInformation si)
    {
        BranchContentImportController.joinLinks(Project, _links, _articles, si);
        Project.ClearInMemoryCache();
    }

    private static WebPage checkPage(WebPage? page) =>
        page is { IsProjectFolder: false } ? page : throw new InvalidOperationException("Inhalte lassen sich nur auf einer Seite wiederherstellen.");

    private static string area(string? areaName, RecyclerDeletedItemModel model) =>
        !string.IsNullOrWhiteSpace(areaName) ? areaName!
        : !string.IsNullOrWhiteSpace(model.ParentAreaName) ? model.ParentAreaName!
        : DefaultAreaName;

    private WebContainer newContainer(WebPage page, string areaName, StoreInformation si)
    {
        var last = Project.ContainerManager.GetContainersForPageAndArea(page, areaName).Select(c => c.OrderPosition).DefaultIfEmpty(-1).Max();
        var container = new WebContainer(Project) { Page = page, AreaName = areaName, OrderPosition = last + 1 };
        container.Store(si);
        return container;
    }

    private WebParagraph newParagraph(WebContainer container, StoreInformation si)
    {
        var paragraph = new WebParagraph(Project) { Container = container };
        paragraph.Store(si);
        return paragraph;
    }
}
