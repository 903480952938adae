using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModelExtensions;

/// <summary>
/// Brings assets read from a branch package into a project. The asset's file is imported (the
/// asset is stored with it); it keeps the package's object ID unless the project has an asset with
/// that ID already (then the next free one, "-2" ...).
/// </summary>
public static class ReadModelExtensions
{
    /// <summary>
    /// Imports the image into <paramref name="category"/>; without one into the category the
    /// model names (by object ID, else by name), else into none (as in a package without categories).
    /// </summary>
    public static WebImageAsset ToImageAsset(this ImageAssetModel model, WebProject project, WebAssetCategory? category = null)
    {
        if (model == null) throw new ArgumentNullException(nameof(model));
        if (project == null) throw new ArgumentNullException(nameof(project));
        var si = StoreInformation.All;
        category ??= (project.AssetManager.GetAssetCategoryByIDOrObjectID(model.CategoryObjectID) is { Type: AssetType.Image } byID ? byID : null)
                     ?? (model.CategoryName == null ? null : project.AssetManager.GetAssetCategoryByName(model.CategoryName, AssetType.Image));

        var fileName = model.SourceFileName ?? model.SourceFilePath?.Name ?? (model.ObjectID ?? @"bild") + @".png";
        var image = new WebImageAsset(project)
        {
            Name = model.Name,
            Description = model.Description,
            CategoryID = category?.ID ?? 0,
            OrderPosition = model.OrderPosition,
            Compression = (ImageCompressionType)model.Compression,
            VisualOutputFileName = model.VisualOutputFileName,
            ObjectID = project.AssetManager.MakeValidAssetObjectID(model.ObjectID ?? model.Name ?? fileName, 0),
        };
        var format = new WebImageImportFormat
        {
            MaxWidth = model.Width > 0 ? model.Width : int.MaxValue,
            MaxHeight = model.Height > 0 ? model.Height : int.MaxValue,
        };
        return BranchPackage.WithFile(model.SourceFilePath, model.Content, fileName, file =>
        {
            WebImageAssetImportController.SafeImport(si, image, file, fileName, format);
            return image;
        });
    }

    /// <summary>
    /// Imports the file into <paramref name="category"/>; without one into the file category of the
    /// model's folder path (made when missing).
    /// </summary>
    public static WebFileAsset ToFileAsset(this FileAssetModel model, WebProject project, WebAssetCategory? category = null)
    {
        if (model == null) throw new ArgumentNullException(nameof(model));
        if (project == null) throw new ArgumentNullException(nameof(project));
        category ??= GetOrCreateFileCategory(project, model.RelativeSourceFolderPath, StoreInformation.All);

        var fileName = model.SourceFileName ?? model.SourceFilePath?.Name ?? model.Name ?? model.ObjectID ?? @"datei";
        var asset = new WebFileAsset(project)
        {
            Name = model.Name,
            Description = model.Description,
            OrderPosition = model.OrderPosition,
            AlternativeVirtualRelativeOutputFolder = model.AlternativeVirtualRelativeOutputFolder,
            ObjectID = project.AssetManager.MakeValidAssetObjectID(model.ObjectID ?? model.Name ?? fileName, 0),
        };
        return BranchPackage.WithFile(model.SourceFilePath, model.Content, fileName, file =>
        {
            if (model.VisualOutputFileName != null)
            {
                asset.CategoryID = category?.ID ?? 0;
                asset.VisualOutputFileName = new WebFileAssetController(asset).LookupUniqueDestinationFileName(model.VisualOutputFileName);
            }

            WebFileAssetImportController.PerformFileOperation_Import(asset, file, category);
            return asset;
        });
    }

    /// <summary>
    /// The file category of a folder path ("Dateien/Prospekte", the names from the root down);
    /// missing categories are made. Null for an empty path (the files folder itself).
    /// </summary>
    internal static WebAssetCategory? GetOrCreateFileCategory(WebProject project, string? relativeFolderPath, StoreInformation si)
    {
        WebAssetCategory? current = null;
        foreach (var name in (relativeFolderPath ?? string.Empty).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
        {
            var parentID = current?.ID ?? 0;
            var next = project.AssetManager.GetAssetCategoriesByType(AssetType.File)
                .FirstOrDefault(c => c.ParentID == parentID && c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (next == null)
            {
                next = new WebAssetCategory(project) { Type = AssetType.File, Name = name, ParentID = parentID };
                next.Store(si);
            }

            current = next;
        }

        return current;
    }
}
