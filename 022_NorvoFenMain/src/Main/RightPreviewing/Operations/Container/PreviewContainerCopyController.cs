/*
 * Copies one container picked in the preview by handing it to the shared container copy
 * controller. Unlike paste, this code starts no page rebuild or UI refresh itself.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Main.ContentOperations.Container.Copy;
using NorvoFen.Main.Main.ContentOperations.Container.Paste;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Container;

internal sealed class PreviewContainerCopyController
{
  private readonly IUpdateUI _owner;

  public PreviewContainerCopyController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void CopyContainer(ContainerAddInformation information)
  {
    // Only the Container context is accepted; any other value throws before the container is
    // looked up.
    if (information.Context != ArticleAddContext.Container)
    {
      throw new ArgumentOutOfRangeException("Context",
        information.Context,
        "Unerwarteter Kontext beim Container-Kopieren.");
    }

    var container = MainHost.Instance.Project.ContainerManager.GetContainerByID(information.ContextID);

    // Reuses the cut controller's check, which throws ZpMainException when EmptyHelper reports the
    // container null or empty.
    PreviewContainerCutController.CheckContainerExists(information.ContextID, container);

    new ContainerCopyController(_owner).CopyContainers(
    [
      container
    ]);
  }


}
