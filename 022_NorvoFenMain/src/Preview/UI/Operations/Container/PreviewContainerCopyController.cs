/*
 * Copies a single container picked in the preview. It checks that the context is Container, looks
 * the container up by ContextID in the current project and hands it to ContainerCopyController as
 * a one-element array.
 */
using System;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Container.Copy;
using NorvoFen.Main.ContentOperations.Container.Paste;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Preview.UI.Operations.Container;

internal sealed class PreviewContainerCopyController
{
    public PreviewContainerCopyController(IUpdateUI owner) { }

    public void CopyContainer(ContainerAddInformation information)
    {
        // Only a container context is accepted; any other context throws before the project is
        // touched.
        if (information.Context != ArticleAddContext.Container)
        {
            throw new ArgumentOutOfRangeException("Context", information.Context, "Unerwarteter Kontext beim Container-Kopieren.");
        }

        var webProject = MainHost.Instance.Project;
        WebContainer container = webProject.ContainerManager.GetContainerByID(information.ContextID);
        // Reuses the cut controller's existence check, which throws when the lookup found no
        // container.
        PreviewContainerCutController.CheckContainerExists(information.ContextID, container);

        ContainerCopyController controller = new ContainerCopyController();
        controller.CopyContainers(new[] { container });
    }
}
