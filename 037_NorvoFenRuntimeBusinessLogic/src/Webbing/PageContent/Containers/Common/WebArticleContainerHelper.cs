using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;

/// <summary>The order of the containers of a page's area.</summary>
public static partial class WebArticleContainerHelper
{
    /// <summary>
    /// Numbers the containers of an area in the order of <paramref name="containers"/> (0, 1, …)
    /// and stores those whose position changed and the new ones (<paramref name="newContainers"/>).
    /// </summary>
    public static void EnsureContainersOrderPositionForNewContainers(StoreInformation storeInformation,
        IList<WebContainer> containers, IEnumerable<WebContainer> newContainers)
    {
        if (containers == null) throw new ArgumentNullException(nameof(containers));
        var newOnes = new HashSet<WebContainer>(newContainers ?? Enumerable.Empty<WebContainer>());
        for (var index = 0; index < containers.Count; index++)
        {
            var container = containers[index];
            if (container.OrderPosition == index && !newOnes.Contains(container)) continue;
            container.OrderPosition = index;
            container.Store(storeInformation);
        }
    }
}
