/*
 * Carries the target of a container add, plus an optional source container, paragraph or column
 * whose page is compared with the target page.
 */
using NorvoFen.Main.ContentOperations.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.ContentOperations.Container.Paste;

#nullable enable

internal sealed class ContainerAddInformation : AddInformationBase
{
    public WebContainer? Container { get; set; }
    public WebParagraph? Paragraph { get; set; }
    public WebParagraphColumn? Column { get; set; }
}

internal static class ContainerAddInformationExtensions
{
    /// <summary>
    /// The source page comes from the first of Container, Paragraph or Column that is set. If none
    /// is set and Page is null, both IDs are null and the result is true. If none is set but Page
    /// is set, the result is false.
    /// </summary>
    public static bool IsOnSamePage(this ContainerAddInformation information)
    {
        var pageA = information.Container?.Page ?? information.Paragraph?.Page ?? information.Column?.Page;
        var pageAID = pageA?.ID;
        var pageBID = information.Page?.ID;

        return pageAID == pageBID;
    }
}
