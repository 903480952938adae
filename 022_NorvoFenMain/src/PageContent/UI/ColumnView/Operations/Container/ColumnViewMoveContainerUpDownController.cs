/*
 * Keeps the one-column model passed at construction. Moving by a step reads that model's current
 * selection and matches the selected entity against WebContainer.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Container
{

  internal sealed class ColumnViewMoveContainerUpDownController
  {
    private PageContentOneColumnComponentModel _columnInfo;

    public ColumnViewMoveContainerUpDownController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model)
    {
      _columnInfo = columnInfo;
    }

    public void MoveSelectedItemBy(int by)
    {
      // The null-conditional reads leave wni null when the model or its selection is missing, so
      // the type test fails quietly.
      OneColumnSingleTreeItem wni = _columnInfo?.CurrentlySelectedModel;
      if (wni?.Entity is WebContainer container)
      {
      }
    }
  }

}
