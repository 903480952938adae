using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

public static partial class WebImageAssetImportController
{
    /// <summary>
    /// Makes a stored copy of <paramref name="source"/> in <paramref name="destinationWebProject"/> (the import of
    /// one project into another): its file, name, texts and settings, in the category that
    /// <paramref name="oldNewCategoryIDs"/> gives for the source's category, under an object ID that starts with
    /// <paramref name="objectIDPrefix"/>.
    /// </summary>
    public static WebImageAsset Import(
        WebImageAsset source,
        string objectIDPrefix,
        WebProject destinationWebProject,
        IDictionary<int, int> oldNewCategoryIDs,
        StoreInformation storeInformation)
    {
        if (source == null) throw new ArgumentNullException(nameof(source));
        if (destinationWebProject == null) throw new ArgumentNullException(nameof(destinationWebProject));

        var target = new WebImageAsset(destinationWebProject)
        {
            ObjectID = destinationWebProject.AssetManager.MakeValidAssetObjectID(objectIDPrefix + @"_" + (source.Name ?? source.SourceFileName), 0)
        };
        var categoryID = oldNewCategoryIDs.TryGetValue(source.CategoryID, out var newID)
            ? newID
            : destinationWebProject.AssetManager.GetRootAssetCategories(AssetType.Image).FirstOrDefault()?.ID ?? 0;
        Copy(storeInformation, target, source, categoryID, importToRepository: true);
        return target;
    }
}
