using System.Drawing.Imaging;
using NorvoFen.CommonInterfaces;
using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;

/// <summary>
/// Writes a project's content as a branch package (<see cref="BranchPackage"/>): all project
/// folders with their pages and content, the global attributes, all image categories, images and
/// files, and the layout's logo. The project is only read.
/// </summary>
public static partial class BranchContentExportController
{
    public static void Export(BranchContentExportInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var project = information.WebProject ?? throw new ArgumentException("Es ist kein Webprojekt angegeben.", nameof(information));
        var xmlFile = information.GetDestinationFilePathIntelligent();
        DirectoryInfo? mediaFolder = null;
        if (!information.ExportAsSingleFile)
        {
            var folder = information.GetDestinationBaseFolderPathIntelligent();
            if (folder.Exists) folder.Delete(true);
            mediaFolder = new DirectoryInfo(Path.Combine(folder.FullName, BranchPackage.MediaFolderName));
            mediaFolder.Create();
        }
        else
        {
            xmlFile.Directory!.Create();
        }

        LogAndTraceHelper.LogInfo($"Exportiere Projekt „{project.SettingsGeneral.Title}“ als Branche nach „{xmlFile.FullName}“...");
        var document = new XmlDocument();
        document.AppendChild(document.CreateXmlDeclaration(@"1.0", @"utf-8", null));
        var root = document.CreateElement(BranchPackage.RootElementName);
        document.AppendChild(root);
        BranchPackage.SetAttribute(root, @"name", information.Name?.Trim());
        BranchPackage.SetAttribute(root, @"version", BranchPackage.CurrentVersion);
        BranchPackage.SetAttribute(root, @"date", DateTime.UtcNow);

        writeImageCategories(project, root);
        writeImages(project, root, mediaFolder);
        writeFiles(project, root, mediaFolder);
        foreach (var attribute in project.AttributeManager.GetAttributes().Where(a => !a.IsTemplateAttribute).OrderBy(a => a.OrderPosition).ThenBy(a => a.ID))
        {
            root.AppendChild(attributeElement(document, attribute));
        }

        foreach (var folder in project.PageManager.GetAllProjectFolders())
        {
            root.AppendChild(pageElement(project, document, folder));
        }

        writeLogo(project, root, mediaFolder);
        if (information.ListImage != null)
        {
            var listImage = document.CreateElement(@"listImage");
            var temporary = Path.Combine(Path.GetTempPath(), @"norvofen-branch-list-" + Guid.NewGuid().ToString("N") + @".png");
            try
            {
                information.ListImage.Save(temporary, ImageFormat.Png);
                BranchPackage.EmbedFile(listImage, temporary, mediaFolder, @"list-image.png");
            }
            finally
            {
                File.Delete(temporary);
            }

            root.AppendChild(listImage);
        }

        document.Save(xmlFile.FullName);
        LogAndTraceHelper.LogInfo($"Branche „{xmlFile.FullName}“ exportiert.");
    }

    private static void writeImageCategories(WebProject project, XmlElement root)
    {
        var categories = project.AssetManager.GetAssetCategoriesByType(AssetType.Image);
        // Parents first, so that an import finds each category's parent made already.
        var ordered = new List<WebAssetCategory>();
        void add(int parentID)
        {
            foreach (var category in categories.Where(c => c.ParentID == parentID && c.ID != parentID).OrderBy(c => c.OrderPosition).ThenBy(c => c.ID))
            {
                ordered.Add(category);
                add(category.ID);
            }
        }

        add(0);
        foreach (var category in ordered)
        {
            var element = root.OwnerDocument!.CreateElement(@"imageCategory");
            BranchPackage.SetAttribute(element, @"objectID", category.ObjectID);
            BranchPackage.SetAttribute(element, @"parentObjectID", category.Parent?.ObjectID);
            BranchPackage.SetAttribute(element, @"name", category.Name);
            BranchPackage.SetAttribute(element, @"uiName", category.UIName);
            BranchPackage.SetAttribute(element, @"orderPosition", category.OrderPosition);
            root.AppendChild(element);
        }
    }

    private static void writeImages(WebProject project, XmlElement root, DirectoryInfo? mediaFolder)
    {
        foreach (var image in project.AssetManager.GetAllImageAssets())
        {
            var original = image.GetFilePath(ImageFileVersion1.Original);
            if (original == null || !File.Exists(original))
            {
                LogAndTraceHelper.LogWarn($"Das Bild „{image.Name}“ ({image.ObjectID}) hat keine Datei und wird nicht exportiert.");
                continue;
            }

            root.AppendChild(ImageElement(root.OwnerDocument!, image, original, mediaFolder));
        }
    }

    private static void writeFiles(WebProject project, XmlElement root, DirectoryInfo? mediaFolder)
    {
        foreach (var file in project.AssetManager.GetAllFileAssets())
        {
            if (file.SourceFilePath is not { Exists: true } source)
            {
                LogAndTraceHelper.LogWarn($"Die Datei „{file.Name}“ ({file.ObjectID}) fehlt und wird nicht exportiert.");
                continue;
            }

            root.AppendChild(FileElement(root.OwnerDocument!, file, source.FullName, mediaFolder));
        }
    }

    private static XmlElement attributeElement(XmlDocument document, WebAttribute attribute)
    {
        var element = document.CreateElement(@"attribute");
        BranchPackage.SetAttribute(element, @"name", attribute.Name);
        BranchPackage.SetAttribute(element, @"value", attribute.Value);
        BranchPackage.SetAttribute(element, @"entail", attribute.Entail);
        BranchPackage.SetAttribute(element, @"categoryName", attribute.CategoryName);
        BranchPackage.SetAttribute(element, @"uiName", attribute.UIName);
        BranchPackage.SetAttribute(element, @"orderPosition", attribute.OrderPosition);
        return element;
    }

    internal static XmlElement pageElement(WebProject project, XmlDocument document, WebPage page)
    {
        var element = document.CreateElement(@"page");
        BranchPackage.SetAttribute(element, @"type", page.IsProjectFolder ? BranchPackage.ProjectFolderType : BranchPackage.PageType);
        BranchPackage.SetAttribute(element, @"objectID", page.ObjectID);
        BranchPackage.SetAttribute(element, @"name", page.Name);
        BranchPackage.SetAttribute(element, @"title", page.Title);
        BranchPackage.SetAttribute(element, @"description", page.Description);
        BranchPackage.SetAttribute(element, @"fileName", page.FileName);
        BranchPackage.SetAttribute(element, @"folderName", page.FolderName);
        BranchPackage.SetAttribute(element, @"fileType", page.FileType);
        BranchPackage.SetAttribute(element, @"targetUrl", page.TargetUrl);
        BranchPackage.SetAttribute(element, @"targetTarget", page.TargetTarget);
        BranchPackage.SetAttribute(element, @"targetNoFollow", page.TargetNoFollow);
        BranchPackage.SetAttribute(element, @"seoKeywords", page.SeoKeywords);
        BranchPackage.SetAttribute(element, @"metaKeywords", page.MetaKeywords == null ? null : string.Join("\n", page.MetaKeywords));
        BranchPackage.SetAttribute(element, @"sitemap", page.SitemapFlag);
        BranchPackage.SetAttribute(element, @"alwaysBuild", page.AlwaysBuild);
        BranchPackage.SetAttribute(element, @"cssClass", page.CssClass);
        BranchPackage.SetAttribute(element, @"inlineCss", page.InlineCss);
        BranchPackage.SetAttribute(element, @"active", page.IsActive);
        BranchPackage.SetAttribute(element, @"activeBegin", page.ActiveBegin);
        BranchPackage.SetAttribute(element, @"activeEnd", page.ActiveEnd);
        BranchPackage.SetAttribute(element, @"visible", page.IsVisible);
        BranchPackage.SetAttribute(element, @"hideInTree", page.HideInTree);
        BranchPackage.SetAttribute(element, @"orderPosition", page.OrderPosition);
        BranchPackage.SetAttribute(element, @"language2", page.Language2);

        foreach (var attribute in project.AttributeManager.GetAttributes(page).Where(a => !a.IsTemplateAttribute).OrderBy(a => a.OrderPosition).ThenBy(a => a.ID))
        {
            element.AppendChild(attributeElement(document, attribute));
        }

        foreach (var container in project.ContainerManager.GetContainersForPage(page))
        {
            element.AppendChild(ContainerElement(document, container));
        }

        foreach (var child in project.PageManager.GetPageChildPages(page))
        {
            element.AppendChild(pageElement(project, document, child));
        }

        return element;
    }

    internal static XmlElement contentElement(XmlDocument document, string name, PageContentEntityBase entity)
    {
        var element = document.CreateElement(name);
        BranchPackage.SetAttribute(element, @"objectID", entity.ObjectID);
        BranchPackage.SetAttribute(element, @"areaName", entity.AreaName);
        BranchPackage.SetAttribute(element, @"orderPosition", entity.OrderPosition);
        BranchPackage.SetAttribute(element, @"cssClass", entity.CssClass);
        BranchPackage.SetAttribute(element, @"inlineCss", entity.InlineCss);
        return element;
    }

    /// <summary>The logo of the project's layout variant (file, display size, shown or not).</summary>
    private static void writeLogo(WebProject project, XmlElement root, DirectoryInfo? mediaFolder)
    {
        var layout = project.GetLayout();
        var variant = layout == null ? null : project.GetVariant();
        var item = LayoutReadWriteImageHelper.DetectItem(layout, BranchContentImportController.LogoUniqueID, true);
        var logo = LayoutLogoController.GetLogo(layout, variant, item?.UniqueID);
        if (logo == null) return;

        var element = root.OwnerDocument!.CreateElement(@"logo");
        BranchPackage.SetAttribute(element, @"uniqueID", item!.UniqueID);
        BranchPackage.SetAttribute(element, @"fileName", logo.FilePath.Name);
        BranchPackage.SetAttribute(element, @"width", logo.Width);
        BranchPackage.SetAttribute(element, @"height", logo.Height);
        var show = new LayoutItemReadWriterHelperController(layout, variant).GetItemFromLayout(item.GetAdditionalPropertyByName(@"visibleUniqueID"));
        BranchPackage.SetAttribute(element, @"show", show);
        BranchPackage.EmbedFile(element, logo.FilePath.FullName, mediaFolder, @"logo/" + logo.FilePath.Name);
        root.AppendChild(element);
    }
}
