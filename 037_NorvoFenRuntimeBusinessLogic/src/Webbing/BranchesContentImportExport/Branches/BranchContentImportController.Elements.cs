using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;

/// <summary>
/// Reads one container, paragraph, column or article element of a package into the project (also the
/// recycle bin's items): new rows below the given parent, with new object IDs where the package's are taken.
/// </summary>
public static partial class BranchContentImportController
{
    internal static WebContainer importContainer(WebProject project, XmlElement containerNode, WebPage page, string? areaName,
        Dictionary<string, string> assetMap, bool keepObjectIDs, List<(WebArticle, string)> links, Dictionary<string, WebArticle> articles, StoreInformation si)
    {
        var container = content(new WebContainer(project) { Page = page }, containerNode, keepObjectIDs);
        if (!string.IsNullOrEmpty(areaName)) container.AreaName = areaName;
        container.Store(si);
        foreach (XmlElement paragraphNode in containerNode.SelectNodes(@"paragraph")!)
        {
            importParagraph(project, paragraphNode, container, assetMap, keepObjectIDs, links, articles, si);
        }

        return container;
    }

    internal static WebParagraph importParagraph(WebProject project, XmlElement paragraphNode, WebContainer container,
        Dictionary<string, string> assetMap, bool keepObjectIDs, List<(WebArticle, string)> links, Dictionary<string, WebArticle> articles, StoreInformation si)
    {
        var paragraph = content(new WebParagraph(project) { Container = container }, paragraphNode, keepObjectIDs);
        paragraph.Store(si);
        foreach (XmlElement columnNode in paragraphNode.SelectNodes(@"column")!)
        {
            importColumn(project, columnNode, paragraph, assetMap, keepObjectIDs, links, articles, si);
        }

        return paragraph;
    }

    internal static WebParagraphColumn importColumn(WebProject project, XmlElement columnNode, WebParagraph paragraph,
        Dictionary<string, string> assetMap, bool keepObjectIDs, List<(WebArticle, string)> links, Dictionary<string, WebArticle> articles, StoreInformation si)
    {
        var column = content(new WebParagraphColumn(project) { Paragraph = paragraph }, columnNode, keepObjectIDs);
        column.Store(si);
        foreach (XmlElement itemNode in columnNode.SelectNodes(@"pageItem")!)
        {
            importArticle(project, itemNode, column, assetMap, keepObjectIDs, links, articles, si);
        }

        return column;
    }

    internal static WebArticle importArticle(WebProject project, XmlElement itemNode, WebParagraphColumn column,
        Dictionary<string, string> assetMap, bool keepObjectIDs, List<(WebArticle, string)> links, Dictionary<string, WebArticle> articles, StoreInformation si)
    {
        var article = content(new WebArticle(project) { ParagraphColumn = column }, itemNode, keepObjectIDs);
        if (article.ObjectID != null && project.ArticleManager.IsArticleObjectIDInUse(article.ObjectID, 0)) article.ObjectID = null;
        article.Name = BranchPackage.NonEmptyAttribute(itemNode, @"name");
        article.Index = BranchPackage.NonEmptyAttribute(itemNode, @"index");
        article.StyleName = BranchPackage.NonEmptyAttribute(itemNode, @"styleName");
        article.ItemTemplateName = BranchPackage.NonEmptyAttribute(itemNode, @"itemTemplateName");
        article.EditorType = Enum.TryParse<ArticleEditorType>(BranchPackage.Attribute(itemNode, @"editorType"), true, out var editorType) ? editorType : ArticleEditorType.Undefined;
        article.IsActive = BranchPackage.BoolAttribute(itemNode, @"active", true);
        article.AlwaysBuild = BranchPackage.BoolAttribute(itemNode, @"alwaysBuild", false);
        article.ActiveBegin = BranchPackage.DateAttribute(itemNode, @"activeBegin");
        article.ActiveEnd = BranchPackage.DateAttribute(itemNode, @"activeEnd");
        article.RssFlag = BranchPackage.BoolAttribute(itemNode, @"rssFlag", false);
        article.Excerpt = BranchPackage.NonEmptyAttribute(itemNode, @"excerpt");
        foreach (XmlElement field in itemNode.SelectNodes(@"field")!)
        {
            if (BranchPackage.NonEmptyAttribute(field, @"name") is { } fieldName) article.RawFieldValues[fieldName] = remap(field.InnerText, assetMap);
        }

        article.Store(si);
        var packageObjectID = BranchPackage.NonEmptyAttribute(itemNode, @"objectID");
        if (packageObjectID != null) articles[packageObjectID] = article;
        if (BranchPackage.NonEmptyAttribute(itemNode, @"targetArticleObjectID") is { } target) links.Add((article, target));
        return article;
    }

    /// <summary>Joins the symbolic links read with the package's elements to their targets (read too, or already in the project).</summary>
    internal static void joinLinks(WebProject project, List<(WebArticle link, string targetObjectID)> links, Dictionary<string, WebArticle> articles, StoreInformation si)
    {
        foreach (var (link, targetObjectID) in links)
        {
            var target = articles.TryGetValue(targetObjectID, out var imported) ? imported : project.ArticleManager.GetArticleByObjectID(targetObjectID);
            if (target == null || target.ID == link.ID) continue;
            link.TargetArticleID = target.ID;
            link.Store(si);
        }
    }
}
