/*
 * Deletes one container by ID and, on success, tells the preview's inner iframe what was removed
 * instead of rebuilding the page. A thread-pool work item builds the event payload from the
 * deleted container and posts it through the idle queue's async entry. The owner's UI refresh runs
 * at once on the calling thread, so it happens before the message is posted.
 */
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.Main.AppHost;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Delete;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.Components.Preview;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;

/// <summary>
/// Preview container delete controller.
/// </summary>
internal sealed class PreviewContainerDeleteController
{
    #region Fields

    /// <summary>
    /// MainIndex rather than IUpdateUI, because PostMessageToInnerIFrame is needed to notify the
    /// preview; it is cast to IUpdateUI for the refresh.
    /// </summary>
    private readonly MainIndex owner;

    #endregion


    #region Constructors

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="owner">The owner.</param>
    public PreviewContainerDeleteController(MainIndex owner)
    {
        this.owner = owner;
    }

    #endregion


    #region Other

    /// <summary>
    /// Deletes the container.
    /// </summary>
    /// <param name="containerID">The container ID.</param>
    public void DeleteContainer(int containerID)
    {
        var project = MainHost.Instance.Project;
        var container = project.ContainerManager.GetContainerByID(containerID);

        // Throws before anything is deleted when the ID is unknown.
        PreviewContainerCutController.CheckContainerExists(containerID, container);

        var containersToCut = new WebContainer[] { container };
        var containerDeleteController = new ContainerDeleteController();

        var deleteResult = containerDeleteController.DeleteContainers(containersToCut, null);

        // Only a Success result leads to the notification and UI refresh; every other result code
        // leaves the preview as it is.
        if (container is not null && deleteResult.DeleteResult == ContainerDeleteResultCode.Success)
        {
            ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Container-Löschen.", _ =>
            {
                // The payload is read from the container object still held after deletion: its ID,
                // area, order position, page, CSS and values. Value keys are lowercased, so
                // "BackgroundColor" is sent as "backgroundcolor".
                var eventArgs = new Dictionary<string, object?>
                                {
                                    ["kind"] = "container-delete",
                                    ["containerId"] = container.ID,
                                    ["areaName"] = container.AreaName,
                                    ["orderPosition"] = container.OrderPosition,
                                    ["pageId"] = container.PageID,
                                    ["cssClass"] = container.CssClass,
                                    ["inlineCss"] = container.InlineCss,
                                    ["values"] = container.Values
                                                         .Select(kvp => new KeyValuePair<string, object?>(kvp.Key.ToLowerInvariant(), kvp.Value))
                                                         .ToDictionary(kvp => kvp.Key, kvp => kvp.Value)
                                };

                // The message name matches the idle-queue key, and the iframe post is awaited
                // inside the idle-queue callback rather than on the thread-pool thread.
                MainHost.Instance.IdleQueueProcessor.AddAsync("pageContentChanged", async () =>
                {
                    await this.owner.PostMessageToInnerIFrame("pageContentChanged", eventArgs);
                });
            });

            ((IUpdateUI)this.owner).PerformUpdateUI(null);
        }
    }

    #endregion
}
