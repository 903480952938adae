/*
 * Carries the targets of a paragraph column add on top of AddInformationBase: an optional
 * container, paragraph and column, which IsOnSamePage compares against the target page.
 */
using NorvoFen.Main.ContentOperations.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;

internal sealed class ParagraphColumnAddInformation : AddInformationBase
{
    public WebContainer Container { get; set; }

    public WebParagraph Paragraph { get; set; }

    public WebParagraphColumn Column { get; set; }
}
