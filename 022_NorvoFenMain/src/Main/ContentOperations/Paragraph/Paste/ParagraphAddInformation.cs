/*
 * Carries the container, paragraph and column for an add or paste. The insert code reads and
 * replaces Container, and IsOnSamePage compares the pages of these items.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.Main.Main.ContentOperations.Base;

namespace NorvoFen.Main.Main.ContentOperations.Paragraph.Paste
{
    internal sealed class ParagraphAddInformation : AddInformationBase
    {
        public WebContainer Container { get; set; }
        public WebParagraph Paragraph { get; set; }
        public WebParagraphColumn Column { get; set; }
    }
}
