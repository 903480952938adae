using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Deletion;

/// <summary>Removes a container that nothing is left in.</summary>
public static class ContainerDeletionController
{
    /// <summary>Deletes the container when it holds no paragraph any more; true when it was deleted.</summary>
    public static bool CheckDeleteEmptyContainer(WebContainer? container, StoreInformation storeInformation)
    {
        if (container == null || container.IsNew || container.Paragraphs.Count > 0) return false;
        container.Delete(storeInformation);
        return true;
    }
}
