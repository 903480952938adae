namespace NorvoFen.RuntimeBusinessLogic.FolderStorages;

public sealed partial class FolderStorageManager
{
    /// <summary>The user's storage folder (Documents/NorvoFen) that holds Projects, Settings and the other global folders.</summary>
    public DirectoryInfo CurrentUserStorageBaseFolderPath => get(null, null, string.Empty);

    /// <summary>The boilerplate files (shipped starting points of styles and layouts) in the user's storage.</summary>
    public DirectoryInfo BoilerplateFolder => get(null, null, @"Boilerplate");

    /// <summary>The downloaded applications (web apps) in the user's storage.</summary>
    public DirectoryInfo ApplicationsFolder => get(null, null, @"Applications");

    /// <summary>What the program lays into the layouts it offers (e.g. layout-tags.txt, the tags of the layouts for the selection).</summary>
    public DirectoryInfo InjectedLayoutFolder => get(null, null, @"InjectedLayouts");

    /// <summary>
    /// Nothing to drop: the folders are worked out on each access (after folders were made or copied the next
    /// access sees them).
    /// </summary>
    public void FlushCache()
    {
    }
}
