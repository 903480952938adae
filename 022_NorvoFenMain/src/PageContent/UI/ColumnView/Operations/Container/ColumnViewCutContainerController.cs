/*
 * Declares a controller whose constructor accepts the one-column and column-view models but keeps
 * neither, and it has no other members.
 */
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Container
{

  internal sealed class ColumnViewCutContainerController
  {
    public ColumnViewCutContainerController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model)
    {

    }
  }

}
