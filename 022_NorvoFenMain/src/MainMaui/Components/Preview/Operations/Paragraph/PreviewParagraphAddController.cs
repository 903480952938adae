/*
 * Turns the string parameters of a preview "add paragraph" request into a ParagraphAddInformation.
 * Context, ID, direction and symlink flag are read with fixed fallbacks, and the raw dictionary is
 * kept. ContextInfoHelper then resolves the context ID into the related column, paragraph and
 * container. ContextInfoHelper resolves through the shared project singleton, so it is also used
 * by the column add parser.
 */
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Paste;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;

/// <summary>
/// Carries a context ID and its kind together with whatever content elements could be resolved from
/// it. Members that don't apply, or that lookups could not resolve, stay null.
/// </summary>
internal sealed class ContextInfo
{
    public WebArticle Article { get; set; }
    public WebContainer Container { get; set; }
    public WebParagraph Paragraph { get; set; }
    public WebParagraphColumn Column { get; set; }
    public int ContextID { get; set; }
    public ArticleAddContext Context { get; set; }
}

internal static class ContextInfoHelper
{
    /// <summary>
    /// Looks up the element named by contextID and fills in its parents by walking up from it.
    /// Every handled case ends by jumping to the Area case, which returns the object.
    /// </summary>
    public static ContextInfo ExpandContextInfo(int contextID, ArticleAddContext context)
    {
        WebProject webProject = MainHost.Instance.Project;
        ContextInfo returnValue = new()
        {
            ContextID = contextID,
            Context = context
        };

        switch (context)
        {
            case ArticleAddContext.Container:
                returnValue.Container = webProject.ContainerManager.GetContainerByID(contextID);
                // For a Container context only Container is set; Paragraph, Column and Article
                // stay null.
                goto case ArticleAddContext.Area;
            case ArticleAddContext.Paragraph:
                returnValue.Paragraph = webProject.ParagraphManager.GetParagraphByID(contextID);
                returnValue.Container = returnValue.Paragraph?.Container;
                goto case ArticleAddContext.Area;
            case ArticleAddContext.Column:
                returnValue.Column = webProject.ParagraphColumnManager.GetParagraphColumnByID(contextID);
                // Example: Context Column with ID 7 loads column 7, then takes Paragraph and
                // Container from it, and leaves Article null. A failed lookup leaves all three
                // null rather than throwing.
                returnValue.Paragraph = returnValue.Column?.Paragraph;
                returnValue.Container = returnValue.Column?.Container;
                goto case ArticleAddContext.Area;
            case ArticleAddContext.Article:
                returnValue.Article = webProject.ArticleManager.GetArticleByID(contextID);
                returnValue.Column = returnValue.Article?.ParagraphColumn;
                returnValue.Paragraph = returnValue.Article?.Paragraph;
                returnValue.Container = returnValue.Article?.Container;
                goto case ArticleAddContext.Area;
            // An Area context triggers no lookup, so only ContextID and Context are filled.
            case ArticleAddContext.Area:
                return returnValue;
            // Any other enum value is rejected with an ArgumentOutOfRangeException naming the
            // context.
            default:
                throw new ArgumentOutOfRangeException(nameof(context), context, null);
        }
    }
}

internal static class PreviewParagraphAddController
{
    /// <summary>
    /// A null parameters dictionary yields a null AreaName, Paragraph context, ID 0, Bottom
    /// direction and AsSymlink false, through the null-conditional chains and their ?? fallbacks.
    /// </summary>
    public static ParagraphAddInformation Parse(WebPage? selectedPage, StringStringDictionary parameters)
    {
        ParagraphAddInformation information = new()
        {
            Page = selectedPage,
            AreaName = parameters?["AreaName"],
            Context = parameters?["Context"].ToEnum(ArticleAddContext.Paragraph) ?? ArticleAddContext.Paragraph,
            ContextID = parameters?["ID"].ToInt32() ?? 0,
            Direction = parameters?["Direction"].ToEnum(ArticleAddDirection.Bottom) ?? ArticleAddDirection.Bottom,
            AsSymlink = parameters?["AsSymlink"].ToBoolean() ?? false,
            RawParameters = parameters
        };
        // Only Column, Paragraph and Container are copied over; the resolved Article is not stored
        // in the information.
        ContextInfo contextInfo = ContextInfoHelper.ExpandContextInfo(information.ContextID, information.Context);
        information.Column = contextInfo.Column;
        information.Paragraph = contextInfo.Paragraph;
        information.Container = contextInfo.Container;

        return information;
    }
}
