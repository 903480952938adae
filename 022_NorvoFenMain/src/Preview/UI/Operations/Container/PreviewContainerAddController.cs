/*
 * Turns the string parameters sent from the preview into a ContainerAddInformation for the
 * selected page. It then fills in the column, paragraph and container that the context ID and
 * context resolve to.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Container.Paste;
using NorvoFen.Main.Preview.UI.Operations.Paragraph;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Preview.UI.Operations.Container;

internal static class PreviewContainerAddController
{
    public static ContainerAddInformation Parse(WebPage selectedPage, StringStringDictionary parameters)
    {
        // Every lookup goes through parameters?, so a null dictionary gives null for each key.
        // Container is passed to ToEnum as the default for Context, and Bottom as the default for
        // Direction.
        ContainerAddInformation result = new ContainerAddInformation
        {
            Page = selectedPage,
            AreaName = parameters?["AreaName"],
            Context = ConvertHelper.ToEnum(parameters?["Context"], ArticleAddContext.Container),
            ContextID = ConvertHelper.ToInt32(parameters?["ID"]),
            Direction = ConvertHelper.ToEnum(parameters?["Direction"], ArticleAddDirection.Bottom),
            AsSymlink = ConvertHelper.ToBoolean(parameters?["AsSymlink"]),
            RawParameters = parameters
        };

        var contextInfo = ContextInfoHelper.ExpandContextInfo(result.ContextID, result.Context);

        // Only these three fields are copied back from the expanded context info.
        result.Column = contextInfo.Column;
        result.Paragraph = contextInfo.Paragraph;
        result.Container = contextInfo.Container;

        return result;
    }
}
