/*
 * Parses the string parameters of a preview "add paragraph column" request into a
 * ParagraphColumnAddInformation. It reuses the paragraph namespace's ContextInfo and
 * ContextInfoHelper through aliases. The one difference from the paragraph add parser is the
 * fallback context, Column instead of Paragraph. After parsing, the context ID is expanded into
 * column, paragraph and container references.
 */
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.ParagraphColumn;

using ParagraphContextInfo = Paragraph.ContextInfo;
using ParagraphContextInfoHelper = Paragraph.ContextInfoHelper;

internal static class PreviewParagraphColumnAddController
{
    public static ParagraphColumnAddInformation Parse(WebPage? selectedPage, StringStringDictionary parameters)
    {
        // With a null dictionary the fallbacks give Column context, ID 0, Bottom direction and
        // AsSymlink false; AreaName stays null.
        ParagraphColumnAddInformation information = new()
        {
            Page = selectedPage,
            AreaName = parameters?["AreaName"],
            Context = parameters?["Context"].ToEnum(ArticleAddContext.Column) ?? ArticleAddContext.Column,
            ContextID = parameters?["ID"].ToInt32() ?? 0,
            Direction = parameters?["Direction"].ToEnum(ArticleAddDirection.Bottom) ?? ArticleAddDirection.Bottom,
            AsSymlink = parameters?["AsSymlink"].ToBoolean() ?? false,
            RawParameters = parameters
        };
        // Example: Context Article with ID 5 loads article 5 and takes its column, paragraph and
        // container. Contexts outside the helper's switch throw ArgumentOutOfRangeException.
        ParagraphContextInfo contextInfo = ParagraphContextInfoHelper.ExpandContextInfo(information.ContextID, information.Context);
        information.Column = contextInfo.Column;
        information.Paragraph = contextInfo.Paragraph;
        information.Container = contextInfo.Container;

        return information;
    }
}
