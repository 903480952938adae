// Stand-in for Zeta.VoyagerLibrary.Core.Common.IO.Compression of the maker's library (written from
// its callers): ZIP archives over System.IO.Compression. CompressHeterogeneousInfos collects files,
// folders and texts under paths in the archive; CompressionHelper writes them into one ZIP file;
// DecompressionHelper unpacks a ZIP (bytes or file) into a folder.
using System.IO.Compression;
using System.Text;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace Zeta.VoyagerLibrary.Core.Common.IO.Compression;

public enum DeepMode
{
    /// <summary>Only the files directly in the folder.</summary>
    OnlyFiles,

    /// <summary>The files of the folder and of all its subfolders.</summary>
    AllFilesAndFolder,
}

public enum PathSaveMode
{
    /// <summary>Paths relative to the added folder, below the archive base path.</summary>
    None,

    /// <summary>The full path of each file (without the drive or root), below the archive base path.</summary>
    Full,
}

/// <summary>
/// One entry of an archive: a file (FilePath) or a text (Content), stored under RelativeFilePath.
/// </summary>
public sealed class CompressHeterogeneousInfo
{
    public string? FilePath { get; set; }

    public string? RelativeFilePath { get; set; }

    public byte[]? Content { get; set; }
}

public sealed class CompressHeterogeneousInfos : List<CompressHeterogeneousInfo>
{
    public void AddFile(string filePath, string? archiveBasePath = null)
        => Add(new CompressHeterogeneousInfo { FilePath = filePath, RelativeFilePath = entryName(archiveBasePath, Path.GetFileName(filePath)) });

    public void AddFiles(IEnumerable<string> filePaths, string? archiveBasePath = null)
    {
        foreach (var filePath in filePaths) AddFile(filePath, archiveBasePath);
    }

    public void AddString(string text, string archivePath)
        => Add(new CompressHeterogeneousInfo { Content = Encoding.UTF8.GetBytes(text ?? string.Empty), RelativeFilePath = entryName(null, archivePath) });

    public void AddFolder(string folderPath, DeepMode deepMode = DeepMode.AllFilesAndFolder, PathSaveMode pathSave = PathSaveMode.None, string? archiveBasePath = null)
    {
        var root = Path.GetFullPath(folderPath);
        var option = deepMode == DeepMode.AllFilesAndFolder ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
        foreach (var filePath in Directory.GetFiles(root, @"*", option))
        {
            var relative = pathSave == PathSaveMode.Full
                ? filePath.Substring(Path.GetPathRoot(filePath)!.Length)
                : filePath.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            Add(new CompressHeterogeneousInfo { FilePath = filePath, RelativeFilePath = entryName(archiveBasePath, relative) });
        }
    }

    private static string entryName(string? basePath, string name)
    {
        var combined = string.IsNullOrEmpty(basePath) ? name : basePath!.TrimEnd('/', '\\') + "/" + name;
        return combined.Replace('\\', '/').TrimStart('/');
    }
}

public static class CompressionHelper
{
    /// <summary>
    /// Writes all collected entries into a new ZIP file (replacing one that exists), asking the
    /// cancelable before each entry.
    /// </summary>
    public static void CompressHeterogeneousToFile(CompressHeterogeneousInfos infos, Cancelable? cancelable, string zipFilePath)
    {
        using var file = new FileStream(zipFilePath, FileMode.Create, FileAccess.Write);
        using var archive = new ZipArchive(file, ZipArchiveMode.Create);
        foreach (var info in infos)
        {
            var name = string.IsNullOrEmpty(info.RelativeFilePath) ? Path.GetFileName(info.FilePath)! : info.RelativeFilePath!;
            cancelable?.CheckThrowCancel(name);
            using Stream source = info.Content != null ? new MemoryStream(info.Content, false) : System.IO.File.OpenRead(info.FilePath!);
            using var target = archive.CreateEntry(name, CompressionLevel.Optimal).Open();
            source.CopyTo(target);
        }
    }
}

public static class DecompressionHelper
{
    public static void DecompressFiles(byte[] zipBytes, string folderPath)
    {
        using var stream = new MemoryStream(zipBytes, false);
        extract(stream, folderPath);
    }

    public static void DecompressFolder(string zipFilePath, string folderPath)
    {
        using var stream = System.IO.File.OpenRead(zipFilePath);
        extract(stream, folderPath);
    }

    /// <summary>
    /// Overwrites files that exist; an entry that would land outside the folder is refused.
    /// </summary>
    private static void extract(Stream zip, string folderPath)
    {
        var root = Path.GetFullPath(folderPath);
        Directory.CreateDirectory(root);
        using var archive = new ZipArchive(zip, ZipArchiveMode.Read);
        foreach (var entry in archive.Entries)
        {
            var target = Path.GetFullPath(Path.Combine(root, entry.FullName.Replace('\\', '/')));
            if (!target.StartsWith(root.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal))
            {
                throw new IOException($"ZIP entry '{entry.FullName}' points outside of '{root}'.");
            }

            if (entry.FullName.EndsWith(@"/", StringComparison.Ordinal) || entry.FullName.EndsWith(@"\", StringComparison.Ordinal))
            {
                Directory.CreateDirectory(target);
                continue;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            entry.ExtractToFile(target, true);
        }
    }
}
