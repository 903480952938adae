/*
 * Holds the container, paragraph and column an insert refers to, on top of the page, area, context
 * and direction inherited from AddInformationBase.
 */
using NorvoFen.Main.ContentOperations.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.ContentOperations.Paragraph.Paste {
	internal sealed class ParagraphAddInformation : AddInformationBase {
		public WebContainer Container { get; set; }
		public WebParagraph Paragraph { get; set; }
		public WebParagraphColumn Column { get; set; }
	}
}
