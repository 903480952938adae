using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

public static partial class WebImageAssetImportController
{
    /// <summary>Imports a file into the image (as the project's default import does) and stores it.</summary>
    public static void Copy(WebImageAsset asset, FileInfo sourceFile) => SafeImport(StoreInformation.All, asset, sourceFile, null, null);

    public static void Copy(WebImageAsset asset, string sourceFilePath) => Copy(asset, new FileInfo(sourceFilePath));

    /// <summary>
    /// Makes <paramref name="target"/> a stored copy of <paramref name="source"/> in the category: its original
    /// file imported again (a new ObjectID); with <paramref name="importToRepository"/> also name, description,
    /// compression and the texts per language.
    /// </summary>
    public static void Copy(StoreInformation storeInformation, WebImageAsset target, WebImageAsset source, int categoryID, bool importToRepository)
    {
        if (target == null) throw new ArgumentNullException(nameof(target));
        if (source == null) throw new ArgumentNullException(nameof(source));
        var original = source.GetFilePath(ImageFileVersion1.Original) ?? source.GetFilePath(ImageFileVersion1.WorkingCopy)
                       ?? throw new InvalidOperationException($"Das Bild „{source.Name}“ hat keine Datei.");
        target.CategoryID = categoryID > 0 ? categoryID : source.CategoryID;
        target.OrderPosition = target.Category?.HighestAssetOrderPosition + 1 ?? 0;
        if (importToRepository)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.Compression = source.Compression;
            foreach (var pair in source.DynamicSettings) target.DynamicSettings[pair.Key] = pair.Value;
        }

        SafeImport(storeInformation, target, new FileInfo(original), source.SourceFileName, null);
    }
}
