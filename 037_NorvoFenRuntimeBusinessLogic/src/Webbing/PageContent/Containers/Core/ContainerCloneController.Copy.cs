using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

public static partial class ContainerCloneController
{
    /// <summary>
    /// A stored deep copy of the container in the same area of <paramref name="page"/> (the caller then
    /// places it); as a symbolic link the copy links to the original (and its articles to theirs).
    /// </summary>
    public static WebContainer CopyContainerToPage(WebContainer source, WebPage page, StoreInformation storeInformation, bool asSymlink)
    {
        if (source == null) throw new ArgumentNullException(nameof(source));
        var copy = new WebContainer(source.WebProject);
        CopyAndStoreDeepIncludingAssets(copy, source, page, source.AreaName, storeInformation, asSymlink);
        if (asSymlink)
        {
            copy.TargetContainerID = source.IsSymlink ? source.TargetContainerID : source.ID;
            copy.Store(storeInformation);
        }

        return copy;
    }
}
