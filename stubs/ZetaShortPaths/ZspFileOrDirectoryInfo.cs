// Stand-in for ZetaShortPaths.ZspFileOrDirectoryInfo (the maker's path library): a path that is
// either a file or a folder. An existing path decides by itself; for a missing one the preferred
// type decides, and without one a name with an extension counts as a file.
namespace ZetaShortPaths;

public sealed class ZspFileOrDirectoryInfo
{
    public enum PreferedType
    {
        Unknown,
        File,
        Directory
    }

    public ZspFileOrDirectoryInfo()
    {
    }

    public ZspFileOrDirectoryInfo(string? path)
        : this(path, PreferedType.Unknown)
    {
    }

    public ZspFileOrDirectoryInfo(string? path, PreferedType preferedType)
    {
        if (string.IsNullOrEmpty(path)) return;

        var isDirectory = System.IO.Directory.Exists(path)
                          || !System.IO.File.Exists(path)
                          && (preferedType == PreferedType.Directory
                              || preferedType == PreferedType.Unknown && string.IsNullOrEmpty(Path.GetExtension(path)));

        if (isDirectory) Directory = new DirectoryInfo(path);
        else File = new FileInfo(path);
    }

    public ZspFileOrDirectoryInfo(ZspFileOrDirectoryInfo? other)
    {
        File = other?.File;
        Directory = other?.Directory;
    }

    public ZspFileOrDirectoryInfo(FileInfo? file) => File = file;

    public ZspFileOrDirectoryInfo(DirectoryInfo? directory) => Directory = directory;

    public FileInfo? File { get; }

    public DirectoryInfo? Directory { get; }

    /// <summary>The folder itself, or the folder that holds the file.</summary>
    public DirectoryInfo? EffectiveDirectory => Directory ?? File?.Directory;

    /// <summary>True when it stands for a folder (not a file).</summary>
    public bool IsDirectory => Directory != null;

    public string? FullName => File?.FullName ?? Directory?.FullName;

    public bool Exists => File != null ? System.IO.File.Exists(File.FullName) : Directory != null && System.IO.Directory.Exists(Directory.FullName);

    public bool SafeExists()
    {
        try { return Exists; }
        catch (Exception) { return false; }
    }

    public override string ToString() => FullName ?? string.Empty;
}
