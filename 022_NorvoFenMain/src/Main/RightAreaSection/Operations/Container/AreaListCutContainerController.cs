/*
 * Cuts the given containers for the owning area list through ContainerCutController, showing a
 * wait cursor on the owner while the cut runs.
 */
using JetBrains.Annotations;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Main.ContentOperations.Container.Cut;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Container
{
    internal sealed class AreaListCutContainerController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListCutContainerController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void CutContainer([NotNull] IEnumerable<WebContainer> articles)
        {
            // The WaitCursor is disposed when the using block ends, including when the cut throws.
            using (new WaitCursor(m_Owner))
            {
                ContainerCutController controller = new(m_Owner);
                // ToArray takes one snapshot of the sequence before the cut controller receives
                // it.
                controller.CutContainers(articles.ToArray());
            }
        }
    }
}
