/*
 * Declares a controller whose constructor accepts the one-column and column-view models but stores
 * neither, and it has no other members.
 */
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.ParagraphColumn
{

  internal sealed class ColumnViewCutParagraphColumnController
  {
    public ColumnViewCutParagraphColumnController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model)
    {

    }
  }


}
