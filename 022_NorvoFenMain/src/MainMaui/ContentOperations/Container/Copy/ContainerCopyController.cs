/*
 * Puts the IDs of the given containers on the clipboard as a copy, running as idle work, and then
 * tells the command routing engine that its state is dirty.
 */
using System.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBase.Collections;

namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Copy
{
    internal sealed class ContainerCopyController
    {
        public void CopyContainers(WebContainer[] container)
        {
            // An empty array queues nothing.
            if (container.Length > 0)
            {
                // The clipboard write runs later from the idle queue, not inside this call.
                MainHost.Instance.IdleQueueProcessor.Add("Copy container.", () =>
                {
                    // Passes true where the cut controller passes false.
                    ProducerClipboard.PutContainersOnClipboard(container.Select(s => s.ID).ToIntCollection(), true, null);
                    UICommandRoutingEngine.Current.NotifyStateDirty();
                });
            }
        }
    }
}
