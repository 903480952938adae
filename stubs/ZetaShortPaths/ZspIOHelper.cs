// Stand-in for ZetaShortPaths.ZspIOHelper (the maker's path library): file system queries and
// copies over System.IO, written from the calls in this tree.
namespace ZetaShortPaths;

public static class ZspIOHelper
{
    public static DirectoryInfo GetTempDirectory() => new(Path.GetTempPath());

    public static long GetFileLength(string filePath) => new FileInfo(filePath).Length;

    public static FileInfo[] GetFiles(string folderPath, string searchPattern = "*",
        SearchOption searchOption = SearchOption.TopDirectoryOnly)
        => new DirectoryInfo(folderPath).GetFiles(searchPattern, searchOption);

    public static DirectoryInfo[] GetDirectories(string folderPath, string searchPattern = "*",
        SearchOption searchOption = SearchOption.TopDirectoryOnly)
        => new DirectoryInfo(folderPath).GetDirectories(searchPattern, searchOption);

    /// <summary>
    /// Copies a file and gives the copy the same time stamps and attributes as the source,
    /// creating the destination folder when needed.
    /// </summary>
    public static void CopyFileExact(string sourceFilePath, string destinationFilePath, bool overwrite)
    {
        var folder = Path.GetDirectoryName(destinationFilePath);
        if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder!);

        File.Copy(sourceFilePath, destinationFilePath, overwrite);

        var source = new FileInfo(sourceFilePath);
        File.SetAttributes(destinationFilePath, source.Attributes);
        File.SetCreationTimeUtc(destinationFilePath, source.CreationTimeUtc);
        File.SetLastWriteTimeUtc(destinationFilePath, source.LastWriteTimeUtc);
        File.SetLastAccessTimeUtc(destinationFilePath, source.LastAccessTimeUtc);
    }
}
