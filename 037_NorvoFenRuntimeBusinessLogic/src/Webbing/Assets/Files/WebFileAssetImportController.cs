using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

/// <summary>Copies files into the project as file assets, replaces and moves them.</summary>
public static class WebFileAssetImportController
{
    /// <summary>Copies <paramref name="sourceFile"/> into the folder of <paramref name="category"/> and stores the asset.</summary>
    public static void PerformFileOperation_Import(WebFileAsset fileAsset, FileInfo sourceFile, WebAssetCategory? category)
    {
        if (fileAsset == null) throw new ArgumentNullException(nameof(fileAsset));
        if (category != null && category.Type != AssetType.File) throw new ArgumentException("Die Kategorie ist keine Dateikategorie.", nameof(category));
        fileAsset.CategoryID = category?.ID ?? 0;
        if (fileAsset.IsNew && category != null) fileAsset.OrderPosition = category.HighestAssetOrderPosition + 1;
        copyIn(fileAsset, sourceFile);
    }

    public static void PerformFileOperation_Import(WebFileAsset fileAsset, string sourceFilePath, WebAssetCategory? category) =>
        PerformFileOperation_Import(fileAsset, new FileInfo(sourceFilePath), category);

    /// <summary>Replaces the asset's file by another one (e.g. a newer version of the file it was imported from).</summary>
    public static void PerformFileOperation_ReImport(WebFileAsset fileAsset, string? sourceFilePath)
    {
        if (string.IsNullOrWhiteSpace(sourceFilePath)) throw new ArgumentException("Es ist keine Datei zum erneuten Importieren angegeben.", nameof(sourceFilePath));
        copyIn(fileAsset, new FileInfo(sourceFilePath));
    }

    public static void PerformFileOperation_ReImport(WebFileAsset fileAsset, FileInfo sourceFile) =>
        PerformFileOperation_ReImport(fileAsset, sourceFile?.FullName);

    /// <summary>Moves the asset's file into the folder of another category.</summary>
    public static void PerformFileOperation_MoveFromCurrentFolderToOtherFolder(StoreInformation storeInformation, WebFileAsset fileAsset, WebAssetCategory destinationCategory)
    {
        if (destinationCategory.Type != AssetType.File) throw new ArgumentException("Die Kategorie ist keine Dateikategorie.", nameof(destinationCategory));
        fileAsset.WebProject.CheckThrowCanStoreContent();
        var oldFile = fileAsset.SourceFilePath;
        fileAsset.CategoryID = destinationCategory.ID;
        var folder = fileAsset.SourceFilePath!.Directory!;
        folder.Create();
        var newPath = WebAssetManager.MakeUniqueFilePath(folder, fileAsset.SourceFileName!);
        if (oldFile is { Exists: true }) oldFile.MoveTo(newPath);
        fileAsset.SourceFileName = Path.GetFileName(newPath);
        fileAsset.Store(storeInformation);
    }

    private static void copyIn(WebFileAsset fileAsset, FileInfo sourceFile)
    {
        fileAsset.WebProject.CheckThrowCanStoreContent();
        sourceFile.Refresh();
        if (!sourceFile.Exists) throw new FileNotFoundException($"Die Datei „{sourceFile.FullName}“ besteht nicht.", sourceFile.FullName);

        var oldFile = fileAsset.IsNew ? null : fileAsset.SourceFilePath;
        fileAsset.SourceFileName = WebAssetManager.MakeValidFileName(sourceFile.Name);
        var folder = fileAsset.SourceFilePath!.Directory!;
        folder.Create();
        var newPath = WebAssetManager.MakeUniqueFilePath(folder, fileAsset.SourceFileName);
        sourceFile.CopyTo(newPath);
        try
        {
            fileAsset.SourceFileName = Path.GetFileName(newPath);
            fileAsset.LastImportedFilePath = sourceFile;
            if (string.IsNullOrWhiteSpace(fileAsset.Name)) fileAsset.Name = Path.GetFileNameWithoutExtension(sourceFile.Name);
            if (string.IsNullOrWhiteSpace(fileAsset.VisualOutputFileName))
            {
                fileAsset.VisualOutputFileName = new WebFileAssetController(fileAsset).LookupUniqueDestinationFileName(sourceFile.Name);
            }

            fileAsset.Store(StoreInformation.All);
        }
        catch
        {
            File.Delete(newPath);
            throw;
        }

        if (oldFile is { Exists: true } && !oldFile.FullName.Equals(newPath, StringComparison.OrdinalIgnoreCase)) oldFile.Delete();
    }
}
