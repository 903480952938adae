// Stand-in for ZetaShortPaths.ZspSafeFileExtensions (the maker's path library): FileInfo and
// DirectoryInfo operations that never throw; failures go to the trace and give empty results.
namespace ZetaShortPaths;

public static class ZspSafeFileExtensions
{
    public static bool SafeExists(this FileInfo? file)
    {
        if (file == null) return false;
        try { file.Refresh(); return file.Exists; }
        catch (Exception x) { ZspSafeFileOperations.Failed(nameof(SafeExists), file.FullName, x); return false; }
    }

    public static bool SafeExists(this DirectoryInfo? folder)
    {
        if (folder == null) return false;
        try { folder.Refresh(); return folder.Exists; }
        catch (Exception x) { ZspSafeFileOperations.Failed(nameof(SafeExists), folder.FullName, x); return false; }
    }

    public static void SafeDelete(this FileInfo? file)
    {
        if (file == null) return;
        ZspSafeFileOperations.SafeDeleteFile(file.FullName);
        file.Refresh();
    }

    public static void SafeDelete(this DirectoryInfo? folder)
    {
        if (folder == null) return;
        ZspSafeFileOperations.SafeDeleteDirectory(folder.FullName);
        folder.Refresh();
    }

    /// <summary>Deletes every file and folder inside the folder, keeping the folder itself.</summary>
    public static void SafeDeleteContents(this DirectoryInfo? folder)
    {
        if (folder == null) return;
        foreach (var file in folder.SafeGetFiles()) file.SafeDelete();
        foreach (var child in folder.SafeGetDirectories()) child.SafeDelete();
    }

    /// <summary>The same as <see cref="SafeDeleteContents"/>, under the name most callers use.</summary>
    public static void SafeDeleteDirectoryContents(this DirectoryInfo? folder) => SafeDeleteContents(folder);

    public static void SafeDeleteDirectoryContents(this string? folderPath) =>
        SafeDeleteContents(string.IsNullOrEmpty(folderPath) ? null : new DirectoryInfo(folderPath));

    public static FileInfo[] SafeGetFiles(this DirectoryInfo? folder) => SafeGetFiles(folder, "*", SearchOption.TopDirectoryOnly);

    public static FileInfo[] SafeGetFiles(this DirectoryInfo? folder, string searchPattern) => SafeGetFiles(folder, searchPattern, SearchOption.TopDirectoryOnly);

    public static FileInfo[] SafeGetFiles(this DirectoryInfo? folder, SearchOption searchOption) => SafeGetFiles(folder, "*", searchOption);

    public static FileInfo[] SafeGetFiles(this DirectoryInfo? folder, string searchPattern, SearchOption searchOption)
    {
        if (folder == null) return new FileInfo[0];
        try { return Directory.Exists(folder.FullName) ? folder.GetFiles(searchPattern, searchOption) : new FileInfo[0]; }
        catch (Exception x) { ZspSafeFileOperations.Failed(nameof(SafeGetFiles), folder.FullName, x); return new FileInfo[0]; }
    }

    public static DirectoryInfo[] SafeGetDirectories(this DirectoryInfo? folder) => SafeGetDirectories(folder, "*", SearchOption.TopDirectoryOnly);

    public static DirectoryInfo[] SafeGetDirectories(this DirectoryInfo? folder, string searchPattern) => SafeGetDirectories(folder, searchPattern, SearchOption.TopDirectoryOnly);

    public static DirectoryInfo[] SafeGetDirectories(this DirectoryInfo? folder, string searchPattern, SearchOption searchOption)
    {
        if (folder == null) return new DirectoryInfo[0];
        try { return Directory.Exists(folder.FullName) ? folder.GetDirectories(searchPattern, searchOption) : new DirectoryInfo[0]; }
        catch (Exception x) { ZspSafeFileOperations.Failed(nameof(SafeGetDirectories), folder.FullName, x); return new DirectoryInfo[0]; }
    }
}
