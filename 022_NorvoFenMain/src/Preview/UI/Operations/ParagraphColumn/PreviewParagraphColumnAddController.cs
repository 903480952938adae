/*
 * Turns the preview's string parameters into a ParagraphColumnAddInformation for the selected
 * page. It then fills in column, paragraph and container from the ContextInfoHelper in the
 * Paragraph namespace.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Preview.UI.Operations.ParagraphColumn;

internal static class PreviewParagraphColumnAddController
{
    public static ParagraphColumnAddInformation Parse(WebPage selectedPage, StringStringDictionary parameters)
    {
        // Null parameters give null for every key. Context is parsed with Column as the default
        // and Direction with Bottom.
        ParagraphColumnAddInformation result = new ParagraphColumnAddInformation
        {
            Page = selectedPage,
            AreaName = parameters?["AreaName"],
            Context = ConvertHelper.ToEnum(parameters?["Context"], ArticleAddContext.Column),
            ContextID = ConvertHelper.ToInt32(parameters?["ID"]),
            Direction = ConvertHelper.ToEnum(parameters?["Direction"], ArticleAddDirection.Bottom),
            AsSymlink = ConvertHelper.ToBoolean(parameters?["AsSymlink"]),
            RawParameters = parameters
        };

        // Resolution uses the helper from the Paragraph namespace, fed with ContextID and the
        // parsed Context.
        var contextInfo = Paragraph.ContextInfoHelper.ExpandContextInfo(result.ContextID, result.Context);

        result.Column = contextInfo.Column;
        result.Paragraph = contextInfo.Paragraph;
        result.Container = contextInfo.Container;

        return result;
    }
}
