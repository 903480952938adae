namespace NorvoFen.RuntimeBusinessLogic.FolderStorages;

/// <summary>
/// The user's own storage ("NorvoFen" below the documents folder, where the projects, settings and
/// downloads lie) and the folders the installation ships in its packaging folder. On its first start
/// the main program copies a packaging folder that the user may not write into the user's storage;
/// a shipped folder is then taken from that copy. Which one is used is remembered until
/// <see cref="FlushCache"/>.
/// </summary>
public sealed partial class FolderStorageManager
{
    private readonly Dictionary<string, DirectoryInfo?> _shippedFolders = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>The folder below which the user's global folders lie ("Projects", "Settings", ...).</summary>
    public DirectoryInfo CurrentUserStorageBaseFolderPath => get(null, null, string.Empty);

    /// <summary>The programs the installation ships ("Applications").</summary>
    public DirectoryInfo? ApplicationsFolder => shipped(@"Applications");

    /// <summary>The templates the installation ships for new content ("Boilerplate").</summary>
    public DirectoryInfo? BoilerplateFolder => shipped(@"Boilerplate");

    /// <summary>Files that go with the layouts of the installation, e.g. "layout-tags.txt" ("InjectedLayout").</summary>
    public DirectoryInfo? InjectedLayoutFolder => shipped(@"InjectedLayout");

    /// <summary>Forgets which copy of the shipped folders was found (after folders were created or copied).</summary>
    public void FlushCache()
    {
        lock (_shippedFolders) _shippedFolders.Clear();
    }

    private DirectoryInfo? shipped(string name)
    {
        lock (_shippedFolders)
        {
            if (_shippedFolders.TryGetValue(name, out var known)) return known;

            var copy = new DirectoryInfo(Path.Combine(CurrentUserStorageBaseFolderPath.FullName, name));
            var folder = copy.Exists ? copy : packaging(name);
            _shippedFolders[name] = folder;
            return folder;
        }
    }
}
