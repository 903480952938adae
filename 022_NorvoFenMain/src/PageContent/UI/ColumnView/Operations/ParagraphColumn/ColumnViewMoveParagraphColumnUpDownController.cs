/*
 * Keeps the one-column model passed at construction. A move by a step reads that model's current
 * selection and tests whether its entity is a WebParagraphColumn.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.ParagraphColumn
{

  internal sealed class ColumnViewMoveParagraphColumnUpDownController
  {
    private PageContentOneColumnComponentModel _columnInfo;

    public ColumnViewMoveParagraphColumnUpDownController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model)
    {
      _columnInfo = columnInfo;
    }

    public void MoveSelectedItemBy(int by)
    {
      // The null-conditional reads make wni null when the model or its selection is missing, so
      // the pattern match fails without throwing.
      OneColumnSingleTreeItem wni = _columnInfo?.CurrentlySelectedModel;
      if (wni?.Entity is WebParagraphColumn paracol)
      {
      }
    }
  }


}
