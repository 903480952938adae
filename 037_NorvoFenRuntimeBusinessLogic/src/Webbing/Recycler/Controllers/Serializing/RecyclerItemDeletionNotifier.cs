using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Models;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;

/// <summary>
/// Puts an object that is about to be deleted into the project's recycle bin (<see cref="RecyclerStorage"/>):
/// a page with its sub-pages and content, a container, row, column or article with what it holds, an image
/// or file asset with its file.
/// </summary>
public class RecyclerItemDeletionNotifier
{
    public RecyclerItemDeletionNotifier(WebProject project)
    {
        Project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public WebProject Project { get; }

    /// <summary>
    /// Records the object; <paramref name="nonRedundant"/> false marks an item that goes with another recorded
    /// item (listed only when all items are shown). Null is ignored. Returns the recorded item.
    /// </summary>
    public RecyclerDeletedItemModel? NotifyAboutToDelete(object? item, bool nonRedundant = true)
    {
        if (item == null) return null;
        Project.CheckThrowCanStoreContent();

        var model = new RecyclerDeletedItemModel { IsNonRedundant = nonRedundant, CreatedAt = DateTime.Now };
        var root = RecyclerStorage.GetRecyclerFolder(Project);
        var id = DateTime.UtcNow.Ticks;
        while (Directory.Exists(Path.Combine(root.FullName, id.ToString())) ) id++;
        model.ID = id;
        model.LoadedFromFolder = new DirectoryInfo(Path.Combine(root.FullName, id.ToString()));
        model.LoadedFromFolder.Create();

        try
        {
            var document = new XmlDocument();
            var container = document.AppendChild(document.CreateElement(RecyclerStorage.RootElementName))!;
            container.AppendChild(describe(model, document, item));
            RecyclerStorage.Write(model, document);
            return model;
        }
        catch
        {
            try { model.LoadedFromFolder.Delete(true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            throw;
        }
    }

    private XmlElement describe(RecyclerDeletedItemModel model, XmlDocument document, object item)
    {
        switch (item)
        {
            case WebPage page:
                model.Type = DeletedItemType.Page;
                model.ObjectID = page.ObjectID;
                model.UserReadableName = page.Name;
                model.ParentPageID = page.ParentPageID;
                model.Context = page.ParentPage is { } parent ? $"Unter „{parent.Name}“" : null;
                model.Hierarchy = page.TreePath;
                model.ChildElementCount = Project.PageManager.GetAllPagesDeep(page, PageActiveMode.All, PageVisibleMode.All).Count;
                return BranchContentExportController.pageElement(Project, document, page);
            case WebContainer container:
                model.Type = DeletedItemType.Container;
                fillContent(model, container, $"Container #{container.ID}");
                model.ChildElementCount = container.Paragraphs.Sum(p => 1 + p.Columns.Sum(c => 1 + c.GetArticles().Count));
                return BranchContentExportController.ContainerElement(document, container);
            case WebParagraph paragraph:
                model.Type = DeletedItemType.Paragraph;
                fillContent(model, paragraph, $"Reihe #{paragraph.ID}");
                model.ParentContainerID = paragraph.ContainerID;
                model.ChildElementCount = paragraph.Columns.Sum(c => 1 + c.GetArticles().Count);
                return BranchContentExportController.ParagraphElement(document, paragraph);
            case WebParagraphColumn column:
                model.Type = DeletedItemType.Column;
                fillContent(model, column, $"Spalte #{column.ID}");
                model.ParentContainerID = column.ContainerID;
                model.ParentParagraphID = column.ParagraphID;
                model.ChildElementCount = column.GetArticles().Count;
                return BranchContentExportController.ColumnElement(document, column);
            case WebArticle article:
                model.Type = DeletedItemType.Article;
                fillContent(model, article, article.NameIntelligent);
                model.ParentContainerID = article.ContainerID;
                model.ParentParagraphID = article.ParagraphID;
                model.ParentColumnID = article.ParagraphColumnID;
                return BranchContentExportController.ArticleElement(document, article);
            case WebImageAsset image:
                model.Type = DeletedItemType.ImageAsset;
                fillAsset(model, image.ObjectID, image.Name ?? image.SourceFileName, image.CategoryID, image.CategoryName, "Album");
                var original = image.GetFilePath(ImageFileVersion1.Original) is { } o && File.Exists(o) ? o : image.GetFilePath(ImageFileVersion1.WorkingCopy);
                if (original == null || !File.Exists(original)) throw new FileNotFoundException($"Das Bild „{image.Name}“ hat keine Datei.");
                return BranchContentExportController.ImageElement(document, image, original, RecyclerStorage.GetMediaFolder(model.LoadedFromFolder));
            case WebFileAsset file:
                model.Type = DeletedItemType.FileAsset;
                fillAsset(model, file.ObjectID, file.Name ?? file.SourceFileName, file.CategoryID, file.CategoryName, "Kategorie");
                if (file.SourceFilePath is not { Exists: true } source) throw new FileNotFoundException($"Die Datei „{file.Name}“ fehlt.");
                return BranchContentExportController.FileElement(document, file, source.FullName, RecyclerStorage.GetMediaFolder(model.LoadedFromFolder));
            default:
                throw new ArgumentException($"Ein Objekt vom Typ {item.GetType().Name} kann nicht in den Papierkorb gelegt werden.", nameof(item));
        }
    }

    private static void fillContent(RecyclerDeletedItemModel model, PageContentEntityBase entity, string name)
    {
        model.ObjectID = entity.ObjectID;
        model.UserReadableName = name;
        model.ParentPageID = entity.PageID;
        model.ParentAreaName = entity.AreaName;
        var page = entity.Page;
        model.Context = page == null ? entity.AreaName : $"Seite „{page.Name}“, Bereich „{entity.AreaName}“";
        model.Hierarchy = page?.TreePath;
    }

    private static void fillAsset(RecyclerDeletedItemModel model, string? objectID, string? name, int categoryID, string? categoryName, string kind)
    {
        model.ObjectID = objectID;
        model.UserReadableName = name ?? objectID;
        model.ParentCategoryID = categoryID;
        model.Context = categoryName == null ? null : $"{kind} „{categoryName}“";
        model.Hierarchy = categoryName;
    }
}
