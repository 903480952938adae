/*
 * Deletes paragraphs by awaiting a new ParagraphDeleteController. The constructor keeps none of
 * its arguments.
 */
using System.Threading.Tasks;

using NorvoFen.Main.ContentOperations.Paragraph.Delete;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Paragraph
{

  internal sealed class ColumnViewDeleteParagraphController
  {
    public ColumnViewDeleteParagraphController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model)
    {

    }

    public async Task DeleteParagraphs(IEnumerable<RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.WebParagraph> paragraphs, ParagraphDeleteInformation info = null)
    {
      // Copying to an array enumerates the input only once, and it lets an empty input skip the
      // delete controller entirely. The info value passes through unchanged and is null by
      // default.
      var sarray = paragraphs.ToArray();
      if (sarray.Any())
      {
        await new ParagraphDeleteController().DeleteParagraphsAsync(sarray, info);
      }
    }
  }


}
