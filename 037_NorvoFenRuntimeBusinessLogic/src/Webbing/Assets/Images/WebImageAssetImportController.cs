using System.Drawing;
using System.Runtime.InteropServices;
using NorvoFen.BaseImaging;
using NorvoFen.ImageEditing.Core.Helper;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>
/// Brings an image file into the project as an image asset: the file is kept as the original, a
/// working copy is made for the web (reduced to the import format's limits, converted to its type)
/// and the asset is stored. Scaling and saving hand on to BaseImaging.
/// </summary>
public static partial class WebImageAssetImportController
{
    /// <summary>
    /// Imports <paramref name="sourceFile"/> into <paramref name="asset"/> (a new asset) under a file
    /// name made from <paramref name="suggestedFileName"/>, and stores it. When it fails, the files
    /// it wrote are removed again and the asset is left unstored. Without a format the image is
    /// reduced to the project's MaxOriginalImageWidth. Without <paramref name="copyImage"/> the source
    /// file is removed after the import (it was a temporary file); <paramref name="assetName"/> names
    /// the asset.
    /// </summary>
    public static void SafeImport(StoreInformation storeInformation, WebImageAsset actWebImageAsset, FileInfo actFile, string? suggestedImageFilename, WebImageImportFormat? imageWidthHeight, bool copyImage = true, string? assetName = null)
    {
        if (!string.IsNullOrWhiteSpace(assetName) && actWebImageAsset != null) actWebImageAsset.Name = assetName;
        import(storeInformation, actWebImageAsset!, actFile, suggestedImageFilename, imageWidthHeight ?? projectFormat(actWebImageAsset!));
        if (!copyImage && actFile is { Exists: true }) actFile.Delete();
    }

    public static void SafeImport(StoreInformation storeInformation, WebImageAsset asset, string sourceFilePath, string? suggestedFileName, WebImageImportFormat? format) =>
        SafeImport(storeInformation, asset, new FileInfo(sourceFilePath), suggestedFileName, format);

    /// <summary>Replaces the image of a stored asset by another file; name, object ID and category stay.</summary>
    public static void ReImport(StoreInformation storeInformation, WebImageAsset asset, FileInfo sourceFile) =>
        import(storeInformation, asset, sourceFile, sourceFile.Name, projectFormat(asset));

    private static WebImageImportFormat projectFormat(WebImageAsset asset) =>
        new() { MaxWidth = asset.WebProject.SettingsImages.MaxOriginalImageWidth };

    public static void ReImport(StoreInformation storeInformation, WebImageAsset asset, string sourceFilePath) =>
        ReImport(storeInformation, asset, new FileInfo(sourceFilePath));

    private static void import(StoreInformation storeInformation, WebImageAsset asset, FileInfo sourceFile, string? suggestedFileName, WebImageImportFormat format)
    {
        if (asset == null) throw new ArgumentNullException(nameof(asset));
        if (sourceFile == null) throw new ArgumentNullException(nameof(sourceFile));
        asset.WebProject.CheckThrowCanStoreContent();
        sourceFile.Refresh();
        if (!sourceFile.Exists) throw new FileNotFoundException($"Die Bilddatei „{sourceFile.FullName}“ besteht nicht.", sourceFile.FullName);

        var manager = asset.WebProject.AssetManager;
        var loaderSaver = new ZetaImagingLoaderSaver();
        Image image;
        try
        {
            image = loaderSaver.LoadImage(sourceFile, asset.WebProject.SettingsImages.LoadImagesWithColorProfile);
        }
        catch (Exception x) when (x is ArgumentException or OutOfMemoryException or ExternalException or InvalidOperationException or NotSupportedException)
        {
            throw new InvalidOperationException($"Die Datei „{sourceFile.Name}“ ist kein lesbares Bild.", x);
        }

        var fileName = WebAssetManager.MakeValidFileName(string.IsNullOrWhiteSpace(suggestedFileName) ? sourceFile.Name : suggestedFileName!);
        if (string.IsNullOrEmpty(Path.GetExtension(fileName))) fileName += sourceFile.Extension;

        var workingExtension = format.DstType switch
        {
            ImageImportDestinationFormat.Jpeg => @".jpg",
            ImageImportDestinationFormat.SameAsSource => sourceFile.Extension.ToLowerInvariant(),
            _ => FileTypeHelper.GetBestWebTypeForFileType(sourceFile.Extension),
        };

        var oldFiles = asset.IsNew ? Array.Empty<string?>() : new[] { asset.GetFilePath(ImageFileVersion1.Original), asset.GetFilePath(ImageFileVersion1.WorkingCopy) };
        var written = new List<string>();
        try
        {
            using (image)
            {
                manager.ImagesOriginalFolder.Create();
                manager.ImagesWorkingCopyFolder.Create();
                var originalPath = WebAssetManager.MakeUniqueFilePath(manager.ImagesOriginalFolder, fileName);
                sourceFile.CopyTo(originalPath);
                written.Add(originalPath);

                var workingPath = WebAssetManager.MakeUniqueFilePath(manager.ImagesWorkingCopyFolder, Path.GetFileNameWithoutExtension(fileName) + workingExtension);
                var scaler = new ZetaImagingScaler();
                var needReduce = scaler.NeedReduceSizeProportionally(image, format.MaxWidth, format.MaxHeight, ZetaImagingFuncUsageInformation.Default);
                if (!needReduce && sourceFile.Extension.Equals(workingExtension, StringComparison.OrdinalIgnoreCase))
                {
                    sourceFile.CopyTo(workingPath);
                    written.Add(workingPath);
                    asset.Width = image.Width;
                    asset.Height = image.Height;
                }
                else
                {
                    using var working = needReduce
                        ? scaler.ReduceSizeProportionally(image, format.MaxWidth, format.MaxHeight, ZetaImagingFuncUsageInformation.Default, asset.WebProject.SettingsImages.LoadImagesWithColorProfile)
                        : new Bitmap(image);
                    loaderSaver.SaveImage(new FileInfo(workingPath), working);
                    written.Add(workingPath);
                    asset.Width = working.Width;
                    asset.Height = working.Height;
                }

                asset.DeleteThumbnails();
                asset.SourceFileName = Path.GetFileName(originalPath);
                asset.WorkingCopyFileName = Path.GetFileName(workingPath);
                asset.LastImportedFilePath = sourceFile;
                asset.VisualOutputFileName = manager.MakeUniqueVisualOutputFileName(
                    Path.GetFileNameWithoutExtension(string.IsNullOrWhiteSpace(asset.VisualOutputFileName) ? fileName : asset.VisualOutputFileName!) + workingExtension,
                    asset.ID);
                if (string.IsNullOrWhiteSpace(asset.Name)) asset.Name = Path.GetFileNameWithoutExtension(fileName);
                asset.Store(storeInformation);
            }
        }
        catch
        {
            foreach (var path in written)
            {
                try { File.Delete(path); } catch (IOException) { }
            }

            throw;
        }

        foreach (var path in oldFiles)
        {
            if (path != null && !written.Contains(path) && File.Exists(path)) File.Delete(path);
        }
    }
}
