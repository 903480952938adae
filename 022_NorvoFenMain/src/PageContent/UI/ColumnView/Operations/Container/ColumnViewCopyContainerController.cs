/*
 * Copies containers by spreading the given sequence into a new collection and handing it to a
 * fresh ContainerCopyController. The constructor stores none of its arguments.
 */
using NorvoFen.Main.ContentOperations.Container.Copy;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Container
{

  internal sealed class ColumnViewCopyContainerController
  {
    public ColumnViewCopyContainerController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model)
    {

    }
    public void CopyContainer(IEnumerable<RuntimeBusinessLogic.Webbing.PageContent.Containers.Core.WebContainer> containers)
    {
      new ContainerCopyController().CopyContainers([.. containers]);
    }
  }

}
