/*
 * Copies paragraphs by spreading the given sequence into a new collection and passing it to a
 * fresh ParagraphCopyController. The constructor keeps none of its arguments.
 */
using NorvoFen.Main.ContentOperations.Paragraph.Copy;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Paragraph
{

  internal sealed class ColumnViewCopyParagraphController
  {
    public ColumnViewCopyParagraphController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model)
    {

    }

    public void CopyParagraphs(IEnumerable<RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph> paragraphs)
    {
      new ParagraphCopyController().CopyParagraphs([.. paragraphs]);
    }
  }


}
