using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;

/// <summary>The package's elements of one container, paragraph, column, article, image or file (also the recycle bin's items).</summary>
public static partial class BranchContentExportController
{
    internal static XmlElement ContainerElement(XmlDocument document, WebContainer container)
    {
        var containerElement = contentElement(document, @"container", container);
        foreach (var paragraph in container.Paragraphs)
        {
            containerElement.AppendChild(ParagraphElement(document, paragraph));
        }

        return containerElement;
    }

    internal static XmlElement ParagraphElement(XmlDocument document, WebParagraph paragraph)
    {
        var paragraphElement = contentElement(document, @"paragraph", paragraph);
        foreach (var column in paragraph.Columns)
        {
            paragraphElement.AppendChild(ColumnElement(document, column));
        }

        return paragraphElement;
    }

    internal static XmlElement ColumnElement(XmlDocument document, WebParagraphColumn column)
    {
        var columnElement = contentElement(document, @"column", column);
        foreach (var article in column.GetArticles(ArticleActiveMode.All))
        {
            columnElement.AppendChild(ArticleElement(document, article));
        }

        return columnElement;
    }

    internal static XmlElement ArticleElement(XmlDocument document, WebArticle article)
    {
        var item = contentElement(document, @"pageItem", article);
        BranchPackage.SetAttribute(item, @"name", article.Name);
        BranchPackage.SetAttribute(item, @"index", article.Index);
        BranchPackage.SetAttribute(item, @"styleName", article.StyleName);
        BranchPackage.SetAttribute(item, @"itemTemplateName", article.ItemTemplateName);
        BranchPackage.SetAttribute(item, @"editorType", article.EditorType.ToString());
        BranchPackage.SetAttribute(item, @"active", article.IsActive);
        BranchPackage.SetAttribute(item, @"alwaysBuild", article.AlwaysBuild);
        BranchPackage.SetAttribute(item, @"activeBegin", article.ActiveBegin);
        BranchPackage.SetAttribute(item, @"activeEnd", article.ActiveEnd);
        BranchPackage.SetAttribute(item, @"rssFlag", article.RssFlag);
        BranchPackage.SetAttribute(item, @"excerpt", article.Excerpt);
        // A symbolic link names its target; its values (the target's) are written too.
        BranchPackage.SetAttribute(item, @"targetArticleObjectID", article.TargetArticle?.ObjectID);
        foreach (var value in article.RawFieldValues)
        {
            var field = document.CreateElement(@"field");
            field.SetAttribute(@"name", value.Key);
            field.InnerText = value.Value ?? string.Empty;
            item.AppendChild(field);
        }

        return item;
    }

    internal static XmlElement ImageElement(XmlDocument document, WebImageAsset image, string original, DirectoryInfo? mediaFolder)
    {
        var element = document.CreateElement(@"image");
        BranchPackage.SetAttribute(element, @"objectID", image.ObjectID);
        BranchPackage.SetAttribute(element, @"name", image.Name);
        BranchPackage.SetAttribute(element, @"description", image.Description);
        BranchPackage.SetAttribute(element, @"orderPosition", image.OrderPosition);
        BranchPackage.SetAttribute(element, @"categoryObjectID", image.Category?.ObjectID);
        BranchPackage.SetAttribute(element, @"categoryName", image.Category?.Name);
        BranchPackage.SetAttribute(element, @"sourceFileName", image.SourceFileName);
        BranchPackage.SetAttribute(element, @"visualOutputFileName", image.GetVisualOutputFileName());
        BranchPackage.SetAttribute(element, @"compression", (int)image.Compression);
        BranchPackage.SetAttribute(element, @"width", image.Width);
        BranchPackage.SetAttribute(element, @"height", image.Height);
        BranchPackage.EmbedFile(element, original, mediaFolder, @"images/" + image.SourceFileName);
        return element;
    }

    internal static XmlElement FileElement(XmlDocument document, WebFileAsset file, string source, DirectoryInfo? mediaFolder)
    {
        var element = document.CreateElement(@"file");
        BranchPackage.SetAttribute(element, @"objectID", file.ObjectID);
        BranchPackage.SetAttribute(element, @"name", file.Name);
        BranchPackage.SetAttribute(element, @"description", file.Description);
        BranchPackage.SetAttribute(element, @"orderPosition", file.OrderPosition);
        BranchPackage.SetAttribute(element, @"sourceFileName", file.SourceFileName);
        BranchPackage.SetAttribute(element, @"visualOutputFileName", file.VisualOutputFileName);
        BranchPackage.SetAttribute(element, @"alternativeVirtualRelativeOutputFolder", file.AlternativeVirtualRelativeOutputFolder);
        BranchPackage.SetAttribute(element, @"relativeSourceFolderPath", file.RelativeFolder);
        BranchPackage.EmbedFile(element, source, mediaFolder,
            @"files/" + (file.RelativeFolder.Length == 0 ? string.Empty : file.RelativeFolder + @"/") + file.SourceFileName);
        return element;
    }
}
