using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

public partial class WebAssetCategory
{
    /// <summary>Deletes the category with its sub-categories and all their assets (and the assets' files).</summary>
    public void DeleteRecursive(StoreInformation storeInformation)
    {
        foreach (var child in ChildCategories) child.DeleteRecursive(storeInformation);
        var manager = WebProject.AssetManager;
        if (Type == AssetType.Image)
            foreach (var image in manager.GetImageAssetsByCategoryID(ID)) image.Delete(storeInformation);
        else
            foreach (var file in manager.GetFileAssetsByCategory(ID)) file.Delete(storeInformation);
        Delete(storeInformation);
    }

    /// <summary>Forgets the ObjectID, so that the next store gives the category a new one (for a copy).</summary>
    public void ResetUnique() => ObjectID = null;
}
