/*
 * Puts containers on the clipboard for a cut after running access checks: first for article
 * editing on the first container's page, then for editing each container. It then tells the
 * command routing engine that its state is dirty. Unlike copy, it runs at once rather than through
 * the idle queue.
 */
using System.Linq;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;

namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Cut
{
    internal sealed class ContainerCutController
    {
        private readonly IUpdateUI? _owner;

        public ContainerCutController(IUpdateUI? owner)
        {
            _owner = owner;
        }

        public void CutContainers(WebContainer[] containers)
        {
            if (containers.Length > 0)
            {
                var project = containers[0].WebProject;
                // The using blocks are empty, so Check is run only for what it does on entry and
                // disposal. The first container's project serves for every check. The checks run
                // before the clipboard write, so if one throws, nothing reaches the clipboard.
                using (project.AccessControlCentral.Check(PageAccessOperation.EditArticle, containers[0].Page))
                {
                }
                foreach (var container in containers)
                    using (project.AccessControlCentral.Check(AccessOperation.Edit, container))
                    {
                    }
                // Passes false where the copy controller passes true.
                ProducerClipboard.PutContainersOnClipboard(containers.Select(s => s.ID).ToIntCollection(), false, null);
                UICommandRoutingEngine.Current.NotifyStateDirty();
            }
        }
    }
}
