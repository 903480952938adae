// Stand-in for ZetaShortPaths.ZspSafeFileOperations (the maker's path library): file and folder
// operations that never throw. A missing path or a failure (locked file, no access) is logged
// to the trace and ignored, or answered with false.
namespace ZetaShortPaths;

public static class ZspSafeFileOperations
{
    public static bool SafeFileExists(this string? filePath)
    {
        try { return !string.IsNullOrEmpty(filePath) && File.Exists(filePath); }
        catch (Exception x) { Failed(nameof(SafeFileExists), filePath, x); return false; }
    }

    public static bool SafeDirectoryExists(this string? folderPath)
    {
        try { return !string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath); }
        catch (Exception x) { Failed(nameof(SafeDirectoryExists), folderPath, x); return false; }
    }

    /// <summary>Deletes the file if it exists; a read-only file is made writable first.</summary>
    public static void SafeDeleteFile(this string? filePath)
    {
        if (string.IsNullOrEmpty(filePath)) return;
        try
        {
            if (!File.Exists(filePath)) return;
            var attributes = File.GetAttributes(filePath);
            if ((attributes & FileAttributes.ReadOnly) != 0) File.SetAttributes(filePath, attributes & ~FileAttributes.ReadOnly);
            File.Delete(filePath);
        }
        catch (Exception x) { Failed(nameof(SafeDeleteFile), filePath, x); }
    }

    public static void SafeDeleteFile(this FileInfo? file) => SafeDeleteFile(file?.FullName);

    /// <summary>Deletes the folder with all its content if it exists.</summary>
    public static void SafeDeleteDirectory(this string? folderPath)
    {
        if (string.IsNullOrEmpty(folderPath)) return;
        try
        {
            if (!Directory.Exists(folderPath)) return;
            foreach (var file in Directory.GetFiles(folderPath, "*", SearchOption.AllDirectories))
                File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(folderPath, true);
        }
        catch (Exception x) { Failed(nameof(SafeDeleteDirectory), folderPath, x); }
    }

    public static void SafeDeleteDirectory(this DirectoryInfo? folder) => SafeDeleteDirectory(folder?.FullName);

    /// <summary>Copies the file, creating the destination folder; returns whether it worked.</summary>
    public static bool SafeCopyFile(this string? sourceFilePath, string? destinationFilePath, bool overwrite = true)
    {
        if (string.IsNullOrEmpty(sourceFilePath) || string.IsNullOrEmpty(destinationFilePath)) return false;
        try
        {
            var folder = Path.GetDirectoryName(destinationFilePath);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder!);
            File.Copy(sourceFilePath, destinationFilePath, overwrite);
            return true;
        }
        catch (Exception x) { Failed(nameof(SafeCopyFile), $"{sourceFilePath} -> {destinationFilePath}", x); return false; }
    }


    public static bool SafeCopyFile(this string? sourceFilePath, FileInfo? destinationFile, bool overwrite = true)
        => SafeCopyFile(sourceFilePath, destinationFile?.FullName, overwrite);

    internal static void Failed(string operation, string? path, Exception x)
        => System.Diagnostics.Trace.TraceWarning($"{operation} of „{path}“ failed: {x.Message}");
}
