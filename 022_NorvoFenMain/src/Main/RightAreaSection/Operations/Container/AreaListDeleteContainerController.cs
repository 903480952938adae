/*
 * Deletes the given containers through ContainerDeleteController on behalf of the owning area
 * list. The optional delete information is passed on unchanged, null included.
 */
using JetBrains.Annotations;
using NorvoFen.Main.Main.ContentOperations.Container.Delete;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Container
{
    internal sealed class AreaListDeleteContainerController
    {
        [NotNull] private readonly AreaArticleListUserControl m_Owner;

        public AreaListDeleteContainerController([NotNull] AreaArticleListUserControl owner)
        {
            m_Owner = owner;
        }


        public void DeleteContainer([NotNull] IEnumerable<WebContainer> container, ContainerDeleteInformation? info = null)
        {
            // The sequence is materialized once, so Any and the delete call do not enumerate the
            // caller's sequence twice.
            var articlesArr = container.ToArray();
            // For an empty sequence no controller is created and the method returns without doing
            // anything.
            if (articlesArr.Any())
            {
                ContainerDeleteController controller = new(m_Owner);
                controller.DeleteContainers(articlesArr, info);
            }
        }
    }
}
