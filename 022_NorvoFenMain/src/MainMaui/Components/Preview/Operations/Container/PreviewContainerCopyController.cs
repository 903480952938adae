/*
 * Copies one container chosen in the preview. It checks that the context is Container, looks the
 * container up by ContextID, and throws through the cut controller's shared existence check if
 * none is found. The single container is then handed to ContainerCopyController. No page rebuild
 * or UI refresh happens here.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Copy;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;

/// <summary>
/// Preview container copy controller.
/// </summary>
internal sealed class PreviewContainerCopyController
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="owner">The owner.</param>
    public PreviewContainerCopyController(IUpdateUI owner)
    {
    }

    #endregion


    #region Other

    /// <summary>
    /// Copies the container.
    /// </summary>
    /// <param name="information">The information.</param>
    /// <exception cref="ArgumentOutOfRangeException">Context</exception>
    public void CopyContainer(ContainerAddInformation information)
    {
        // Only the Container context is accepted, because ContextID is looked up as a container ID
        // below; any other context throws before a lookup is made.
        if (information.Context != ArticleAddContext.Container)
        {
            throw new ArgumentOutOfRangeException(nameof(ContainerAddInformation.Context), information.Context, "Unerwarteter Kontext beim Container-Kopieren.");
        }

        var project = MainHost.Instance.Project;
        var container = project.ContainerManager.GetContainerByID(information.ContextID);

        // Shared check from PreviewContainerCutController; it throws ZpMainException when the
        // lookup gave nothing, so the array below never holds a missing container.
        PreviewContainerCutController.CheckContainerExists(information.ContextID, container);

        var containersToCopy = new WebContainer[] { container };

        var containerCopyController = new ContainerCopyController();
        containerCopyController.CopyContainers(containersToCopy);
    }

    #endregion
}
