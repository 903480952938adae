/*
 * Keeps the one-column model given at construction. A move by a step reads the current selection
 * and tests whether its entity is a WebParagraph.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Paragraph
{

  internal sealed class ColumnViewMoveParagraphUpDownController
  {
    private PageContentOneColumnComponentModel _columnInfo;

    public ColumnViewMoveParagraphUpDownController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model)
    {
      _columnInfo = columnInfo;
    }

    public void MoveSelectedItemBy(int by)
    {
      // If the model or its selection is null, wni stays null and the type test simply fails.
      OneColumnSingleTreeItem wni = _columnInfo?.CurrentlySelectedModel;
      if (wni?.Entity is WebParagraph par)
      {
      }
    }
  }


}
