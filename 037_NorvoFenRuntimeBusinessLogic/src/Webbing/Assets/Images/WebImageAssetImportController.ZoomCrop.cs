using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

public static partial class WebImageAssetImportController
{
    /// <summary>
    /// Imports an image that the user cut out with the zoom-crop selection: the cut-out
    /// (<paramref name="croppedImageFile"/>) becomes the working copy, the uncut source file the
    /// original, and <paramref name="transformationXml"/> the editing operations that lead from the
    /// one to the other (so that a later edit starts from the original). Stored at the end.
    /// </summary>
    public static void ImportAfterZoomCrop(
        StoreInformation storeInformation,
        WebImageAsset asset,
        FileInfo sourceImageFile,
        FileInfo croppedImageFile,
        string? suggestedFileName,
        string? transformationXml,
        WebImageImportFormat? format,
        string? assetName = null)
    {
        if (asset == null) throw new ArgumentNullException(nameof(asset));
        if (sourceImageFile == null) throw new ArgumentNullException(nameof(sourceImageFile));

        SafeImport(storeInformation, asset, croppedImageFile, suggestedFileName, format, true, assetName);

        sourceImageFile.Refresh();
        if (sourceImageFile.Exists)
        {
            var manager = asset.WebProject.AssetManager;
            var croppedOriginal = asset.GetFilePath(ImageFileVersion1.Original);
            var originalPath = WebAssetManager.MakeUniqueFilePath(manager.ImagesOriginalFolder, Path.GetFileNameWithoutExtension(asset.SourceFileName ?? sourceImageFile.Name) + sourceImageFile.Extension);
            sourceImageFile.CopyTo(originalPath);
            asset.SourceFileName = Path.GetFileName(originalPath);
            asset.LastImportedFilePath = sourceImageFile;
            if (croppedOriginal != null && !string.Equals(croppedOriginal, originalPath, StringComparison.OrdinalIgnoreCase) && File.Exists(croppedOriginal))
            {
                File.Delete(croppedOriginal);
            }
        }

        asset.TransformationsXml = transformationXml;
        asset.Store(storeInformation);
    }
}
