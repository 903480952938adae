/*
 * Derives facts from an ArticleAddInformation and resolves its Context and ContextID into
 * container, paragraph and column objects. IsOnSamePage reads the objects that FillObjects sets,
 * so its answer depends on FillObjects having run or on those properties being set some other way.
 */
using System;

using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Add;

internal static class ArticleAddInformationExtensions
{
    public static bool IsOnSamePage(this ArticleAddInformation information)
    {
        // The page is taken from Container first, then Paragraph, then Column. If none of them is
        // set and Page is also null, both IDs are null and the result is true. A paragraph on page
        // 5 with Page.ID 5 also gives true.
        int? iai = (information.Container?.Page ?? information.Paragraph?.Page ?? information.Column?.Page)?.ID;
        int? ip = information.Page?.ID;
        return iai == ip;
    }

    public static bool IsArticleGroup(this ArticleAddInformation information)
    {
        return !string.IsNullOrEmpty(information.ArticleGroupName);
    }

    public static void FillObjects(this ArticleAddInformation information)
    {
        WebProject? project = information.WebProject;

        // Only the properties for the given context are assigned; the others keep their earlier
        // values. Area assigns nothing, and an unknown context throws.
        switch (information.Context)
        {
            case ArticleAddContext.Article:
                // Without a project, the article is null and all three properties become null.
                WebArticle? article = project?.ArticleManager.GetArticleByID(information.ContextID);
                information.Column = article?.ParagraphColumn;
                information.Paragraph = article?.Paragraph;
                information.Container = article?.Container;
                break;
            case ArticleAddContext.Container:
                WebContainer? container = project?.ContainerManager.GetContainerByID(information.ContextID);
                information.Container = container;
                break;
            case ArticleAddContext.Paragraph:
                WebParagraph? paragraph = project?.ParagraphManager.GetParagraphByID(information.ContextID);
                information.Paragraph = paragraph;
                information.Container = paragraph?.Container;
                break;
            case ArticleAddContext.Column:
                WebParagraphColumn? column = project?.ParagraphColumnManager.GetParagraphColumnByID(information.ContextID);
                information.Column = column;
                information.Paragraph = column?.Paragraph;
                information.Container = column?.Container;
                break;
            case ArticleAddContext.Area:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
}
