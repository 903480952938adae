// Stand-in for ZetaShortPaths.ZspExtensions (the maker's path library): case-insensitive string
// helpers and the path helpers on FileInfo/DirectoryInfo/string, written from the calls in this
// tree. Comparisons are ordinal and ignore case; a null string equals only null.
namespace ZetaShortPaths;

public static class ZspExtensions
{
    public static bool EqualsNoCase(this string? one, string? two)
        => string.Equals(one, two, StringComparison.OrdinalIgnoreCase);

    public static int CompareNoCase(this string? one, string? two)
        => string.Compare(one, two, StringComparison.OrdinalIgnoreCase);

    public static bool StartsWithNoCase(this string? text, string? value)
        => text != null && value != null && text.StartsWith(value, StringComparison.OrdinalIgnoreCase);

    public static bool EndsWithNoCase(this string? text, string? value)
        => text != null && value != null && text.EndsWith(value, StringComparison.OrdinalIgnoreCase);

    public static bool EndsWithAnyNoCase(this string? text, params string?[]? values)
        => values != null && values.Any(v => text.EndsWithNoCase(v));

    public static bool ContainsNoCase(this string? text, string? value)
        => text != null && value != null && text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;

    public static int IndexOfNoCase(this string? text, string? value)
        => text == null || value == null ? -1 : text.IndexOf(value, StringComparison.OrdinalIgnoreCase);

    public static int LastIndexOfNoCase(this string? text, string? value)
        => text == null || value == null ? -1 : text.LastIndexOf(value, StringComparison.OrdinalIgnoreCase);

    /// <summary>Replaces every occurrence of <paramref name="oldValue"/>, ignoring case.</summary>
    public static string? ReplaceNoCase(this string? text, string? oldValue, string? newValue)
    {
        if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(oldValue)) return text;

        var sb = new System.Text.StringBuilder();
        var start = 0;
        int index;
        while ((index = text!.IndexOf(oldValue!, start, StringComparison.OrdinalIgnoreCase)) >= 0)
        {
            sb.Append(text, start, index - start).Append(newValue);
            start = index + oldValue!.Length;
        }

        return sb.Append(text, start, text.Length - start).ToString();
    }

    /// <summary>The text, or <paramref name="fallback"/> when the text is null or empty.</summary>
    public static string? IfNullOrEmpty(this string? text, string? fallback)
        => string.IsNullOrEmpty(text) ? fallback : text;

    public static bool IsNullOrWhiteSpace(this string? text) => string.IsNullOrWhiteSpace(text);

    public static bool EqualsNoCase(this FileSystemInfo? one, FileSystemInfo? two)
        => one == null ? two == null : two != null && Normalize(one.FullName).EqualsNoCase(Normalize(two.FullName));

    public static bool EqualsNoCase(this FileSystemInfo? one, string? two)
        => one == null ? two == null : two != null && Normalize(one.FullName).EqualsNoCase(Normalize(Path.GetFullPath(two)));

    /// <summary>Whether the folder is the given folder or lies below it.</summary>
    public static bool StartsWith(this DirectoryInfo? folder, DirectoryInfo? baseFolder)
    {
        if (folder == null || baseFolder == null) return false;
        var path = Normalize(folder.FullName);
        var basePath = Normalize(baseFolder.FullName);
        return path.EqualsNoCase(basePath) || path.StartsWithNoCase(basePath + Path.DirectorySeparatorChar);
    }

    public static FileInfo CombineFile(this DirectoryInfo? folder, params string?[] parts) => ZspPathHelper.CombineFile(folder, parts);

    public static FileInfo CombineFile(this string? folderPath, params string?[] parts) => ZspPathHelper.CombineFile(folderPath, parts);

    public static DirectoryInfo CombineDirectory(this DirectoryInfo? folder, params string?[] parts) => ZspPathHelper.CombineDirectory(folder, parts);

    public static DirectoryInfo CombineDirectory(this string? folderPath, params string?[] parts) => ZspPathHelper.CombineDirectory(folderPath, parts);

    /// <summary>Creates the folder if it does not exist yet; returns the same folder.</summary>
    public static DirectoryInfo CheckCreate(this DirectoryInfo folder)
    {
        if (!Directory.Exists(folder.FullName)) Directory.CreateDirectory(folder.FullName);
        folder.Refresh();
        return folder;
    }

    /// <summary>Whether the folder holds neither files nor folders (a missing folder counts as empty).</summary>
    public static bool IsEmpty(this DirectoryInfo folder)
        => !Directory.Exists(folder.FullName) || !Directory.EnumerateFileSystemEntries(folder.FullName).Any();

    /// <summary>The path of the folder relative to <paramref name="baseFolder"/>, e.g. "sub\child"; null without a base.</summary>
    public static string? MakeRelativeTo(this DirectoryInfo? folder, DirectoryInfo? baseFolder)
        => folder == null || baseFolder == null ? null : ZspPathHelper.GetRelativePath(baseFolder.FullName, folder.FullName);

    /// <summary>The path of <paramref name="pathToMakeRelative"/> relative to the folder <paramref name="fromFolderPath"/> (see <see cref="ZspPathHelper.GetRelativePath"/>).</summary>
    public static string GetRelativePath(this string? fromFolderPath, string? pathToMakeRelative)
        => ZspPathHelper.GetRelativePath(fromFolderPath, pathToMakeRelative);

    /// <summary>Moves the folder to <paramref name="destination"/>; with <paramref name="overwrite"/> a folder already there is deleted first.</summary>
    public static void MoveTo(this DirectoryInfo source, DirectoryInfo destination, bool overwrite)
    {
        if (destination == null) throw new ArgumentNullException(nameof(destination));
        destination.Refresh();
        if (overwrite && destination.Exists) destination.Delete(true);
        source.MoveTo(destination.FullName);
    }

    public static string NameWithoutExtension(this FileInfo? file) => ZspPathHelper.GetFileNameWithoutExtension(file?.Name);

    public static string NameWithoutExtension(this string? filePath) => ZspPathHelper.GetFileNameWithoutExtension(filePath);

    public static FileInfo? ChangeExtension(this FileInfo? file, string? extension)
        => file == null ? null : new FileInfo(Path.ChangeExtension(file.FullName, extension));

    /// <summary>Copies the file to the other file's path (its folder must exist).</summary>
    public static FileInfo CopyTo(this FileInfo file, FileInfo destination, bool overwrite)
        => file.CopyTo((destination ?? throw new ArgumentNullException(nameof(destination))).FullName, overwrite);

    /// <summary>Whether the file exists and cannot be opened for exclusive reading and writing right now.</summary>
    public static bool IsFileLocked(this string? filePath)
    {
        if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) return false;
        try
        {
            using (new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            return false;
        }
        catch (IOException) { return true; }
        catch (UnauthorizedAccessException) { return true; }
    }

    /// <summary>
    /// Copies the whole folder tree into <paramref name="destinationFolder"/>, going on with the
    /// next item when a single file or folder fails.
    /// </summary>
    public static void CopyFolderTreeErrorTolerant(this DirectoryInfo sourceFolder, DirectoryInfo destinationFolder)
    {
        try { destinationFolder.CheckCreate(); }
        catch (Exception x) { ZspSafeFileOperations.Failed(nameof(CopyFolderTreeErrorTolerant), destinationFolder.FullName, x); return; }

        foreach (var file in sourceFolder.SafeGetFiles())
            ZspSafeFileOperations.SafeCopyFile(file.FullName, Path.Combine(destinationFolder.FullName, file.Name), true);

        foreach (var folder in sourceFolder.SafeGetDirectories())
            folder.CopyFolderTreeErrorTolerant(new DirectoryInfo(Path.Combine(destinationFolder.FullName, folder.Name)));
    }

    private static string Normalize(string path) => path.TrimEnd('\\', '/');
}
