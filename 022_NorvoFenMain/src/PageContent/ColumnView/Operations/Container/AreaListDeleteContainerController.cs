/*
 * Deletes the given containers through ContainerDeleteController, passing the optional delete
 * information through unchanged. Empty input is skipped.
 */
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using NorvoFen.Main.MainMaui.ContentOperations.Container.Delete;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Container;

internal sealed class AreaListDeleteContainerController {
    public AreaListDeleteContainerController([NotNull] AreaArticleListUserControl owner) {
    }

    /// <summary>
    /// The sequence is enumerated once with ToArray. An empty result returns early, so no
    /// controller is created and nothing is deleted. When info is omitted, null is passed on.
    /// </summary>
    public void DeleteContainer([NotNull] IEnumerable<WebContainer> container, ContainerDeleteInformation? info = null) {
        WebContainer[] containerArray = container.ToArray();
        if (!containerArray.Any()) {
            return;
        }

        ContainerDeleteController controller = new();
        controller.DeleteContainers(containerArray, info);
    }
}
