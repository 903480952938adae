/*
 * Cuts one container chosen in the preview and provides the existence check also used by the copy
 * and delete controllers. CutContainer checks the context, looks the container up by ContextID,
 * runs that check, and passes a one-element array to ContainerCutController together with the
 * owner. No page rebuild is queued here.
 */
using NorvoFen.RuntimeBase.Model;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Cut;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;

/// <summary>
/// Preview container cut controller.
/// </summary>
internal sealed class PreviewContainerCutController
{
    #region Fields

    /// <summary>
    /// Passed to ContainerCutController so the cut can refresh the UI it belongs to.
    /// </summary>
    private readonly IUpdateUI owner;

    #endregion


    #region Constructors

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="owner">The owner.</param>
    public PreviewContainerCutController(IUpdateUI owner)
    {
        this.owner = owner;
    }

    #endregion


    #region Other

    /// <summary>
    /// Cuts the container.
    /// </summary>
    /// <param name="information">The information.</param>
    /// <exception cref="ArgumentOutOfRangeException">Context</exception>
    public void CutContainer(ContainerAddInformation information)
    {
        // Same guard as copying: ContextID is treated as a container ID, so any context other than
        // Container throws first.
        if (information.Context != ArticleAddContext.Container)
        {
            throw new ArgumentOutOfRangeException(nameof(ContainerAddInformation.Context), information.Context, "Unerwarteter Kontext beim Container-Ausschneiden.");
        }

        var project = MainHost.Instance.Project;
        var container = project.ContainerManager.GetContainerByID(information.ContextID);

        CheckContainerExists(information.ContextID, container);

        var containersToCut = new WebContainer[] { container };

        var containerCutController = new ContainerCutController(this.owner);
        // Unlike delete and paste, nothing is queued afterwards to rebuild the preview page.
        containerCutController.CutContainers(containersToCut);
    }

    /// <summary>
    /// Checks if container exists.
    /// </summary>
    /// <param name="containerID">The container ID.</param>
    /// <param name="container">The container.</param>
    /// <exception cref="global::NorvoFen.Main.App.ZpMainException">
    /// </exception>
    internal static void CheckContainerExists(int containerID, WebContainer container)
    {
        // Callers run this before building their arrays. The message formats the requested ID into
        // the resource text, so a lookup of ID 17 that yields an empty container reports 17.
        if (EmptyHelper.IsNullOrEmpty(container))
        {
            throw new ZpMainException(string.Format(Resources.ContainerNotFound, containerID));
        }
    }

    #endregion
}
