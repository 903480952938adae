namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

public static partial class WebImageAssetFileNameController
{
    /// <summary>
    /// Makes <paramref name="newFilePath"/> (e.g. the image editor's result in another file type) the
    /// image's working copy: the file is moved into the working copy folder under a unique name,
    /// the output file name gets its extension, and with <paramref name="deleteReplacedFile"/> the
    /// previous working copy is deleted. The caller stores the image.
    /// </summary>
    public static void ReplaceWorkingCopyWithNewFile(WebImageAsset asset, string newFilePath, bool deleteReplacedFile)
    {
        if (asset == null) throw new ArgumentNullException(nameof(asset));
        if (string.IsNullOrEmpty(newFilePath) || !File.Exists(newFilePath)) throw new FileNotFoundException($"Die neue Datei des Bildes „{asset.Name}“ besteht nicht.", newFilePath);

        var oldPath = asset.GetFilePath(ImageFileVersion1.WorkingCopy);
        var manager = asset.WebProject.AssetManager;
        manager.ImagesWorkingCopyFolder.Create();

        var baseName = Path.GetFileNameWithoutExtension(asset.WorkingCopyFileName ?? newFilePath);
        var targetPath = WebAssetManager.MakeUniqueFilePath(manager.ImagesWorkingCopyFolder, baseName + Path.GetExtension(newFilePath));
        File.Move(newFilePath, targetPath);

        asset.WorkingCopyFileName = Path.GetFileName(targetPath);
        if (!string.IsNullOrWhiteSpace(asset.VisualOutputFileName))
        {
            asset.VisualOutputFileName = manager.MakeUniqueVisualOutputFileName(
                Path.GetFileNameWithoutExtension(asset.VisualOutputFileName) + Path.GetExtension(targetPath), asset.ID);
        }

        asset.DeleteThumbnails();
        if (deleteReplacedFile && oldPath != null && !string.Equals(oldPath, targetPath, StringComparison.OrdinalIgnoreCase) && File.Exists(oldPath))
        {
            File.Delete(oldPath);
        }
    }
}
