/*
 * Cuts a single container picked in the preview, and holds the existence check that the copy
 * operation also uses. CutContainer validates the context, resolves the container by ContextID
 * from the current project and passes it to ContainerCutController together with the UI owner
 * given at construction.
 */
using System;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Container.Cut;
using NorvoFen.Main.ContentOperations.Container.Paste;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.Preview.UI.Operations.Container;

internal sealed class PreviewContainerCutController
{
    /// <summary>
    /// UI owner from the constructor, handed to each ContainerCutController this class creates.
    /// </summary>
    private readonly IUpdateUI updateUI;

    public PreviewContainerCutController(IUpdateUI owner)
    {
        updateUI = owner;
    }

    public void CutContainer(ContainerAddInformation information)
    {
        if (information.Context != ArticleAddContext.Container)
        {
            throw new ArgumentOutOfRangeException("Context", information.Context, "Unerwarteter Kontext beim Container-Ausschneiden.");
        }

        var webProject = MainHost.Instance.Project;
        WebContainer container = webProject.ContainerManager.GetContainerByID(information.ContextID);
        // A missing container throws here, so the cut controller is never created for it.
        CheckContainerExists(information.ContextID, container);

        // Open controller to cut the container.
        ContainerCutController controller = new ContainerCutController(updateUI);
        controller.CutContainers(new[] { container });
    }

    /// <summary>
    /// Throws ZpMainException with the container ID formatted into the ContainerNotFound resource
    /// text when IsNullOrEmpty reports the container as null or empty; otherwise it returns without
    /// effect.
    /// </summary>
    internal static void CheckContainerExists(int containerID, WebContainer container)
    {
        if (container.IsNullOrEmpty())
        {
            throw new ZpMainException(string.Format(Resources.ContainerNotFound, containerID));
        }
    }
}
