/*
 * Puts containers on the clipboard as a cut, right away. Before it does so, it runs an access
 * check for the first container's page and then one for each container. All the checks use the
 * project of the first container, so the containers are expected to share one project.
 */
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.ContentOperations.Container.Cut
{
    internal sealed class ContainerCutController
    {
        private readonly IUpdateUI _owner;

        public ContainerCutController(IUpdateUI owner)
        {
            _owner = owner;
        }

        public void CutContainers(WebContainer[] containers)
        {
            // Returns at once when nothing is selected; containers[0] is read below.
            if (containers.Length == 0)
            {
                return;
            }

            var project = containers[0].WebProject;
            // Each Check result is disposed as soon as its empty block ends. The checks are called
            // only for their effect, and the clipboard step runs only after every one of them has
            // returned.
            using (project.AccessControlCentral.Check(PageAccessOperation.EditArticle, containers[0].Page))
            {
            }
            foreach (var container in containers)
            {
                using (project.AccessControlCentral.Check(AccessOperation.Edit, container))
                {
                }
            }
            // The clipboard receives the IDs only. The copy path passes true for the second
            // argument, this path passes false.
            ProducerClipboard.PutContainersOnClipboard(containers.Select(s => s.ID).ToIntCollection(), false);
            UICommandRoutingEngine.Current.NotifyStateDirty();
        }
    }
}
