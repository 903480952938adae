using System.IO;

namespace NorvoFen.RuntimeBase.Files
{
    /// <summary>
    /// Decides, while a folder tree is copied, which folders and files are copied: false skips the
    /// folder (with all it holds) or the file.
    /// </summary>
    public interface ICopyFileEventsSink2
    {
        bool OnProgressFolder(DirectoryInfo sourceFolderPath, DirectoryInfo destinationFolderPath);

        bool OnProgressFile(FileInfo sourceFilePath, FileInfo destinationFilePath);
    }
}
