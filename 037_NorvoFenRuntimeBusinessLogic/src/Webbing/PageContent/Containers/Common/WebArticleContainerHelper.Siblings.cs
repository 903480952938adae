using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;

public static partial class WebArticleContainerHelper
{
    /// <summary><see cref="EnsureContainersOrderPositionForNewContainers"/> for one new container.</summary>
    public static void EnsureContainersOrderPositionForNewContainer(StoreInformation storeInformation, IList<WebContainer> containers, WebContainer newContainer) =>
        EnsureContainersOrderPositionForNewContainers(storeInformation, containers, new[] { newContainer });

    public static WebContainerCollection GetFollowingSiblingsExcludingMe(WebContainer container) =>
        (container ?? throw new ArgumentNullException(nameof(container))).GetFollowingSiblingsExcludingMe();
}
