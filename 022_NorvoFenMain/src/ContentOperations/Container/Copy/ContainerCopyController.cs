/*
 * Puts the given containers' IDs on the clipboard as a copy. The work is deferred to the
 * application's idle queue instead of running inside the call.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.ContentOperations.Container.Copy
{
    internal sealed class ContainerCopyController
    {
        public void CopyContainers(WebContainer[] container)
        {
            // An empty selection queues nothing.
            if (container.Length == 0)
            {
                return;
            }
            MainHost.Instance.IdleQueueProcessor.Add("Copy container.",
                () =>
                {
                    // The lambda captures the array itself, so it reads the containers when the
                    // idle queue runs it, not when it was queued. The cut path passes false for
                    // the second argument.
                    ProducerClipboard.PutContainersOnClipboard(
                       container.Select(s => s.ID).ToIntCollection(), true
                    );
                    // Tells the command routing that its state changed once the clipboard content
                    // has been replaced.
                    UICommandRoutingEngine.Current.NotifyStateDirty();
                }
            );
        }
    }
}
