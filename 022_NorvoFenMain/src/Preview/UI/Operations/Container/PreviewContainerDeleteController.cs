/*
 * Deletes one container by ID. When the delete controller reports WasDeleted, it informs the
 * preview's inner iframe instead of rebuilding the page. A thread-pool worker builds a snapshot of
 * the container's position, page, CSS and property values, and the snapshot is posted as a
 * "pageContentChanged" message through the idle queue. The UI refresh runs right after queueing
 * and does not wait for the message.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.LognEek;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.ContentOperations.Container.Delete;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.UI.Main;

namespace NorvoFen.Main.Preview.UI.Operations.Container
{
    internal sealed class PreviewContainerDeleteController
    {
        private MainIndex _owner;

        public PreviewContainerDeleteController(MainIndex owner)
        {
            _owner = owner;
        }

        public async global::System.Threading.Tasks.Task DeleteContainer(int containerID)
        {
            WebContainer container = MainHost.Instance.Project.ContainerManager.GetContainerByID(containerID);
            PreviewContainerCutController.CheckContainerExists(containerID, container);

            if (container != null)
            {
                // Any result other than WasDeleted leaves both the preview and the UI untouched.
                if ((await new ContainerDeleteController().DeleteContainersAsync([container], null)).DeleteResult == ContainerDeleteResult.WasDeleted)
                {
                    ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite nach Container-Löschen.",
                            (parameters) =>
                            {
                                // The payload is read from the same container object after the
                                // delete call returned. Lowercasing the property keys means keys
                                // that differ only by case would collide, and ToDictionary throws
                                // on duplicate keys.
                                System.Collections.Generic.Dictionary<string, object> data = new()
                                {
                                    ["kind"]        = "container-delete",
                                    ["containerId"] = container.ID,
                                    ["areaName"]    = container.AreaName,
                                    ["orderPosition"] = container.OrderPosition,
                                    ["pageId"]      = container.PageID,
                                    ["cssClass"]    = container.CssClass,
                                    ["inlineCss"]   = container.InlineCss,
                                    // Die Keys der Container-Properties werden in Kleinbuchstaben übergeben.
                                    ["values"]      = container.Values
                                        .Select(kvp => new System.Collections.Generic.KeyValuePair<string, object>(kvp.Key.ToLowerInvariant(), kvp.Value))
                                        .ToDictionary(kvp => kvp.Key, kvp => kvp.Value)
                                };
                                // The post to the iframe is awaited inside an async idle item, so
                                // it runs during idle processing rather than on the worker thread.
                                MainHost.Instance.IdleQueueProcessor.AddAsync("pageContentChanged", async () =>
                                {
                                    await _owner.PostMessageToInnerIFrame("pageContentChanged", data);
                                });
                            });

                    _owner.PerformUpdateUI(null);
                }
            }
        }
    }
}
