using NorvoFen.Main.MainMaui.ContentOperations.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;

/// <summary>
/// Information for add operations (new, paste, clone) container, paragraph, or column.
/// </summary>
internal sealed class ContainerAddInformation : AddInformationBase
{
    /// <summary>
    /// Insert new container relative to this one.
    /// </summary>
    public WebContainer Container { get; set; }
    /// <summary>
    /// Insert new container into this paragraph
    /// </summary>
    public WebParagraph Paragraph { get; set; }
    /// <summary>
    /// Insert new container into this paragraph column
    /// </summary>
    public WebParagraphColumn Column { get; set; }
}
