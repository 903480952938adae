/*
 * Deletes containers by awaiting a new ContainerDeleteController. The constructor keeps none of
 * its arguments.
 */
using System.Threading.Tasks;

using NorvoFen.Main.ContentOperations.Container.Delete;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Operations.Container
{

  internal sealed class ColumnViewDeleteContainerController
  {
    public ColumnViewDeleteContainerController(PageContentOneColumnComponentModel columnInfo, PageContentColumnViewComponentModel model)
    {

    }

    public async Task DeleteContainer(IEnumerable<WebContainer> container, ContainerDeleteInformation info = null)
    {
      // Materializing the input once means it is enumerated a single time, and an empty input
      // never reaches the delete controller. The info value is passed on as given and is null by
      // default.
      var sarray = container.ToArray();
      if (sarray.Any())
      {
        await new ContainerDeleteController().DeleteContainersAsync(sarray, info);
      }
    }
  }

}
