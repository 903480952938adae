// Stand-in for ZetaShortPaths.ZspPathHelper (the maker's path library): string path operations
// over System.IO.Path, written from the calls in this tree. Null inputs give null/empty results
// instead of exceptions, as the callers expect (they pass "x?.FullName" freely).
namespace ZetaShortPaths;

using System.Text;

public static class ZspPathHelper
{
    /// <summary>Combines any number of path parts; null or empty parts are skipped.</summary>
    public static string Combine(this string? path1, params string?[]? paths)
        => CombineAll(new[] { path1 }.Concat(paths ?? new string?[0]));

    private static string CombineAll(IEnumerable<string?> paths)
    {

        var result = string.Empty;
        foreach (var part in paths)
        {
            if (string.IsNullOrEmpty(part)) continue;
            if (result.Length == 0) { result = ToPlatform(part!); continue; }

            var right = ToPlatform(part!).TrimStart('\\', '/');
            result = result.EndsWith("\\") || result.EndsWith("/")
                ? result + right
                : result + Path.DirectorySeparatorChar + right;
        }

        return result;
    }

    /// <summary>Combines URL or virtual path parts with forward slashes ("http://x/" + "/a" = "http://x/a").</summary>
    public static string CombineVirtual(this string? path1, params string?[]? paths)
        => CombineVirtualAll(new[] { path1 }.Concat(paths ?? new string?[0]));

    private static string CombineVirtualAll(IEnumerable<string?> paths)
    {

        var result = string.Empty;
        foreach (var part in paths)
        {
            if (string.IsNullOrEmpty(part)) continue;
            var p = ConvertBackSlashsToForwardSlashs(part!);
            if (result.Length == 0) { result = p; continue; }

            // A scheme such as "file://" or "http://" keeps its slashes.
            if (result.EndsWith("://")) result += p.TrimStart('/');
            else result = result.TrimEnd('/') + "/" + p.TrimStart('/');
        }

        return result;
    }

    public static FileInfo CombineFile(string? folderPath, params string?[] parts)
        => new(CombineAll(new[] { folderPath }.Concat(parts)));

    public static FileInfo CombineFile(DirectoryInfo? folder, params string?[] parts)
        => CombineFile(folder?.FullName, parts);

    public static DirectoryInfo CombineDirectory(string? folderPath, params string?[] parts)
        => new(CombineAll(new[] { folderPath }.Concat(parts)));

    public static DirectoryInfo CombineDirectory(DirectoryInfo? folder, params string?[] parts)
        => CombineDirectory(folder?.FullName, parts);

    /// <summary>The extension including the dot (".png"), or "" for none.</summary>
    public static string GetExtension(this string? path)
        => string.IsNullOrEmpty(path) ? string.Empty : Path.GetExtension(StripTrailingSlash(path!)) ?? string.Empty;

    public static string? ChangeExtension(this string? path, string? extension)
        => path == null ? null : Path.ChangeExtension(path, extension);

    /// <summary>The name with extension of the last part of the path.</summary>
    public static string GetFileNameFromFilePath(this string? filePath)
        => string.IsNullOrEmpty(filePath) ? string.Empty : Path.GetFileName(StripTrailingSlash(ToPlatform(filePath!)));

    public static string GetNameWithExtension(this string? path) => GetFileNameFromFilePath(path);

    public static string GetFileNameWithoutExtension(this string? filePath)
        => string.IsNullOrEmpty(filePath) ? string.Empty : Path.GetFileNameWithoutExtension(StripTrailingSlash(ToPlatform(filePath!)));

    public static string GetNameWithoutExtension(this string? path) => GetFileNameWithoutExtension(path);

    /// <summary>The full folder path of a file path ("C:\a\b\c.txt" gives "C:\a\b").</summary>
    public static string? GetDirectoryPathNameFromFilePath(this string? filePath)
        => string.IsNullOrEmpty(filePath) ? filePath : Path.GetDirectoryName(StripTrailingSlash(ToPlatform(filePath!)));

    /// <summary>Only the name of the last folder of a path ("C:\a\b\" or "C:\a\b" gives "b").</summary>
    public static string? GetDirectoryNameOnlyFromFilePath(this string? path)
        => string.IsNullOrEmpty(path) ? path : Path.GetFileName(StripTrailingSlash(ToPlatform(path!)));

    public static string ConvertBackSlashsToForwardSlashs(this string? path) => path?.Replace('\\', '/') ?? string.Empty;

    public static string ConvertForwardSlashsToBackSlashs(this string? path) => path?.Replace('/', '\\') ?? string.Empty;

    public static string GetTempDirectoryPath() => Path.GetTempPath();

    /// <summary>A new unique file path in the temp folder, with the given extension (with or without dot).</summary>
    public static string GetTempFilePath(string? extension = null)
    {
        var ext = string.IsNullOrEmpty(extension) ? ".tmp" : extension!.StartsWith(".") ? extension : "." + extension;
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
    }

    public static bool IsAbsolutePath(this string? path)
    {
        if (string.IsNullOrEmpty(path)) return false;
        if (path!.StartsWith("\\\\") || path.StartsWith("//")) return true;
        if (path.Length >= 3 && char.IsLetter(path[0]) && path[1] == ':' && (path[2] == '\\' || path[2] == '/')) return true;
        return Path.DirectorySeparatorChar == '/' && path.StartsWith("/");
    }

    /// <summary>"C:" for a drive path, "\\server\share" for a UNC path, the root for others.</summary>
    public static string GetDriveOrShare(this string? path)
    {
        if (string.IsNullOrEmpty(path)) return string.Empty;
        var p = path!;
        if (p.StartsWith("\\\\") || p.StartsWith("//"))
        {
            var parts = p.Substring(2).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            return parts.Length >= 2 ? $"\\\\{parts[0]}\\{parts[1]}" : p;
        }

        if (p.Length >= 2 && char.IsLetter(p[0]) && p[1] == ':') return p.Substring(0, 2);
        return Path.GetPathRoot(p) ?? string.Empty;
    }

    /// <summary>
    /// The path of <paramref name="pathToMakeRelative"/> relative to the folder <paramref name="fromFolderPath"/>
    /// (e.g. "sub\file.txt", or "..\other\file.txt"); the full path if they share no root.
    /// </summary>
    public static string GetRelativePath(string? fromFolderPath, string? pathToMakeRelative)
    {
        if (string.IsNullOrEmpty(pathToMakeRelative)) return string.Empty;
        if (string.IsNullOrEmpty(fromFolderPath)) return pathToMakeRelative!;

        var from = Split(fromFolderPath!);
        var to = Split(pathToMakeRelative!);
        var comparison = Path.DirectorySeparatorChar == '\\' || LooksLikeWindowsPath(fromFolderPath!)
            ? StringComparison.OrdinalIgnoreCase
            : StringComparison.Ordinal;

        var common = 0;
        while (common < from.Length && common < to.Length && string.Equals(from[common], to[common], comparison)) common++;
        if (common == 0) return pathToMakeRelative!;

        var sep = pathToMakeRelative!.Contains('\\') || fromFolderPath!.Contains('\\') ? "\\" : Path.DirectorySeparatorChar.ToString();
        var sb = new StringBuilder();
        for (var i = common; i < from.Length; i++) sb.Append("..").Append(sep);
        sb.Append(string.Join(sep, to.Skip(common)));
        return sb.ToString().TrimEnd('\\', '/');
    }

    public static string? SetBackSlashBegin(this string? path, bool setSlash = true) => SetBegin(path, '\\', setSlash);

    public static string? SetBackSlashEnd(this string? path, bool setSlash = true) => SetEnd(path, '\\', setSlash);

    public static string? SetForwardSlashBegin(this string? path, bool setSlash = true) => SetBegin(path, '/', setSlash);

    private static string? SetBegin(string? path, char slash, bool setSlash)
    {
        if (path == null) return null;
        if (setSlash) return path.StartsWith(slash.ToString()) ? path : slash + path;
        return path.TrimStart(slash);
    }

    private static string? SetEnd(string? path, char slash, bool setSlash)
    {
        if (path == null) return null;
        if (setSlash) return path.EndsWith(slash.ToString()) ? path : path + slash;
        return path.TrimEnd(slash);
    }

    private static string[] Split(string path)
        => Path.GetFullPath(ToPlatform(path)).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);

    private static bool LooksLikeWindowsPath(string path) => path.Length >= 2 && path[1] == ':' || path.StartsWith("\\\\");

    private static string StripTrailingSlash(string path)
        => path.Length > 1 && (path.EndsWith("\\") || path.EndsWith("/")) && !path.EndsWith(":\\") ? path.TrimEnd('\\', '/') : path;

    // On Linux, backslashes of Windows style paths in the data still separate folders.
    private static string ToPlatform(string path)
        => Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
}
