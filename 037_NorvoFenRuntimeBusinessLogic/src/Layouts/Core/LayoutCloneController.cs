using NorvoFen.RuntimeBase.Files;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Core;

/// <summary>Copies the files of a layout folder (or of a widget folder) into a new one.</summary>
public static class LayoutCloneController
{
    /// <summary>
    /// Copies the content of the source folder (files and sub folders) into the target folder, which is created
    /// where missing; existing files are overwritten. The events sink is handed to the copy
    /// (<see cref="ProducerFileHelper.CopyFolderTree"/>: it may skip folders and files and hears the progress).
    /// With a maximum depth above 0 only that many folder levels are copied (1: the source's own files); 0 copies all.
    /// </summary>
    public static void CopyFolderContent(DirectoryInfo sourceFolder, DirectoryInfo targetFolder, object? eventsSink, int maxDepth)
    {
        if (sourceFolder == null) throw new ArgumentNullException(nameof(sourceFolder));
        if (targetFolder == null) throw new ArgumentNullException(nameof(targetFolder));
        if (!sourceFolder.Exists) throw new DirectoryNotFoundException($"Der Ordner „{sourceFolder.FullName}“ existiert nicht.");

        if (maxDepth <= 0)
        {
            ProducerFileHelper.CopyFolderTree(sourceFolder.FullName, targetFolder.FullName, eventsSink);
            return;
        }

        copyLevels(sourceFolder, targetFolder, maxDepth);
    }

    private static void copyLevels(DirectoryInfo source, DirectoryInfo target, int levelsLeft)
    {
        target.Create();
        foreach (var file in source.GetFiles()) file.CopyTo(Path.Combine(target.FullName, file.Name), true);
        if (levelsLeft <= 1) return;
        foreach (var folder in source.GetDirectories())
            copyLevels(folder, new DirectoryInfo(Path.Combine(target.FullName, folder.Name)), levelsLeft - 1);
    }
}
