/*
 * Copies the given containers for the owning area list through ContainerCopyController, showing a
 * wait cursor on the owner while the copy runs.
 */
using JetBrains.Annotations;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Main.ContentOperations.Container.Copy;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Container
{
    internal sealed class AreaListCopyContainerController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListCopyContainerController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void CopyContainer([NotNull] IEnumerable<WebContainer> containers)
        {
            // The WaitCursor is disposed when the using block ends, including when the copy
            // throws.
            using (new WaitCursor(m_Owner))
            {
                ContainerCopyController controller = new(m_Owner);
                // ToArray takes one snapshot of the sequence before the copy controller receives
                // it.
                controller.CopyContainers(containers.ToArray());
            }
        }
    }
}
