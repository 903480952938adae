using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

public partial class WebFileAssetController
{
    /// <summary>
    /// Copies the file asset into <paramref name="destinationWebProject"/> (the import of one project into
    /// another): its file, name and description, in the category that <paramref name="oldNewCategoryIDs"/> gives
    /// for its category, under an object ID that starts with <paramref name="objectIDPrefix"/>. The copy is stored.
    /// </summary>
    public WebFileAsset ImportFileAssetToOtherWebProject(
        string objectIDPrefix,
        WebProject destinationWebProject,
        IDictionary<int, int> oldNewCategoryIDs,
        StoreInformation storeInformation)
    {
        if (destinationWebProject == null) throw new ArgumentNullException(nameof(destinationWebProject));
        var sourceFile = FileAsset.SourceFilePath
                         ?? throw new InvalidOperationException($"Die Datei „{FileAsset.Name}“ hat keine Datei.");

        var target = new WebFileAsset(destinationWebProject)
        {
            Name = FileAsset.Name,
            Description = FileAsset.Description,
            ObjectID = destinationWebProject.AssetManager.MakeValidAssetObjectID(objectIDPrefix + @"_" + (FileAsset.Name ?? FileAsset.SourceFileName), 0)
        };
        var category = oldNewCategoryIDs.TryGetValue(FileAsset.CategoryID, out var newID)
            ? destinationWebProject.AssetManager.GetAssetCategoryByID(newID)
            : destinationWebProject.AssetManager.GetRootAssetCategories(AssetType.File).FirstOrDefault();

        // The import copies the file into the category's folder and stores the asset.
        WebFileAssetImportController.PerformFileOperation_Import(target, sourceFile, category);
        target.Store(storeInformation);
        return target;
    }
}
