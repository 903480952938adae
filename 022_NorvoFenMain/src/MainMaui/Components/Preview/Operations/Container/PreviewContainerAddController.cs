/*
 * Builds a ContainerAddInformation from preview parameters, then resolves the column, paragraph
 * and container that the parsed context ID and context refer to through ContextInfoHelper, storing
 * all three on the result.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;

/// <summary>
/// Provides logic to add a container.
/// </summary>
internal static class PreviewContainerAddController
{
    #region Other

    /// <summary>
    /// Parses the specified selected page.
    /// </summary>
    /// <param name="selectedPage">The selected page.</param>
    /// <param name="parameters">The parameters.</param>
    /// <returns><c>ContainerAddInformation</c></returns>
    public static ContainerAddInformation Parse(WebPage? selectedPage, StringStringDictionary? parameters)
    {
        // Unlike the article parser, Context defaults to Container here; Direction still defaults
        // to Bottom. The ID comes from key "ID", and the raw dictionary is kept.
        var information = new ContainerAddInformation
                          {
                              Page = selectedPage,
                              AreaName = parameters?[nameof(ContainerAddInformation.AreaName)],
                              Context = ConvertHelper.ToEnum((object?)parameters?[nameof(ContainerAddInformation.Context)], ArticleAddContext.Container),
                              ContextID = ConvertHelper.ToInt32(parameters?["ID"]),

                              Direction = ConvertHelper.ToEnum((object?)parameters?[nameof(ContainerAddInformation.Direction)], ArticleAddDirection.Bottom),
                              AsSymlink = ConvertHelper.ToBoolean(parameters?[nameof(ContainerAddInformation.AsSymlink)]),

                              RawParameters = parameters
                          };

        // This step runs even when parameters is null, using whatever ContextID and Context the
        // conversions produced.
        var contextInfo = ContextInfoHelper.ExpandContextInfo(information.ContextID, information.Context);

        // Only these three resolved values are copied from the expanded context onto the
        // information.
        information.Column = contextInfo.Column;
        information.Paragraph = contextInfo.Paragraph;
        information.Container = contextInfo.Container;

        return information;
    }

    #endregion
}
