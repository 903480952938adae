/*
 * Cuts one container chosen in the preview and provides the existence check that the copy and
 * delete controllers also call. The context is validated, and the container is looked up by
 * ContextID and checked. It is then passed as a one-element list to the content-level cut
 * controller.
 */
using NorvoFen.Main.App;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Main.ContentOperations.Container.Cut;
using NorvoFen.Main.Main.ContentOperations.Container.Paste;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.Main.Properties;

namespace NorvoFen.Main.Main.RightPreviewing.Operations.Container;

internal sealed class PreviewContainerCutController
{
  private readonly IUpdateUI _owner;

  public PreviewContainerCutController(IUpdateUI owner)
  {
    _owner = owner;
  }

  public void CutContainer(ContainerAddInformation information)
  {
    if (information.Context != ArticleAddContext.Container)
    {
      throw new ArgumentOutOfRangeException("Context",
        information.Context,
        "Unerwarteter Kontext beim Container-Ausschneiden.");
    }

    WebContainer? container = MainHost.Instance.Project.ContainerManager.GetContainerByID(information.ContextID);

    CheckContainerExists(information.ContextID, container);

    new ContainerCutController(_owner).CutContainers(
    [
      container
    ]);
  }
  /// <summary>
  /// Throws ZpMainException with the Resources.ContainerNotFound text, formatted with the ID, when
  /// EmptyHelper reports the container null or empty; otherwise it returns without effect.
  /// </summary>
  internal static void CheckContainerExists(int containerID, WebContainer? container)
  {
    if (EmptyHelper.IsNullOrEmpty(container))
    {
      throw new ZpMainException(string.Format(Resources.ContainerNotFound, containerID));
    }
  }
}
