using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.FolderStorages;

/// <summary>
/// The global folders of the programs. Each lies below the user's documents folder in
/// "NorvoFen" unless the host names another place for it, or (for the projects and the
/// packaging folder) the persisted values "alternativeProjectsFolderPath" and
/// "alternativePackagingFolderPath" do.
/// </summary>
public sealed class FolderStorageManager
{
    public const string BaseFolderName = @"NorvoFen";

    private readonly IFolderStorageEnvironment _environment;

    public FolderStorageManager(IFolderStorageEnvironment environment)
    {
        _environment = environment ?? throw new ArgumentNullException(nameof(environment));
    }

    /// <summary>The folder in which new website projects are created, one sub-folder each.</summary>
    public DirectoryInfo ProjectsFolder =>
        get(FolderStorageKind.Projects, "alternativeProjectsFolderPath", @"Projects");

    public DirectoryInfo BackupFolder =>
        get(FolderStorageKind.Backup, null, @"Backups");

    public DirectoryInfo LogFilesFolder =>
        get(FolderStorageKind.Log, null, @"Logs");

    public DirectoryInfo MiscSettingsFolderPath =>
        get(FolderStorageKind.MiscSettings, null, @"Settings");

    /// <summary>The layouts the user downloaded, one sub-folder each (see CORE.md, "Layouts").</summary>
    public DirectoryInfo GlobalLayoutsFolder =>
        get(FolderStorageKind.GlobalLayouts, null, @"Layouts");

    /// <summary>The article styles (widgets) the user downloaded, one sub-folder each.</summary>
    public DirectoryInfo WidgetsFolder =>
        get(FolderStorageKind.Widgets, null, @"Widgets");

    public DirectoryInfo GlobalProjectTemplatesFolder =>
        get(FolderStorageKind.GlobalProjectTemplates, null, @"ProjectTemplates");

    /// <summary>The packaging folder of the installation; null when none is known.</summary>
    public DirectoryInfo? PackagingFolder
    {
        get
        {
            var alternative = _environment.GetAlternativeFolderPath(FolderStorageKind.Packaging);
            if (alternative != null) return alternative;
            var persisted = PersistanceHelper.RestoreValue("alternativePackagingFolderPath") as string;
            return string.IsNullOrWhiteSpace(persisted) ? null : new DirectoryInfo(persisted);
        }
    }

    private DirectoryInfo get(FolderStorageKind kind, string? persistedName, string defaultFolderName)
    {
        var alternative = _environment.GetAlternativeFolderPath(kind);
        if (alternative != null) return alternative;

        if (persistedName != null && PersistanceHelper.RestoreValue(persistedName) is string persisted &&
            !string.IsNullOrWhiteSpace(persisted))
        {
            return new DirectoryInfo(_environment.ExpandCommonUrlParameters(persisted));
        }

        var documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        if (string.IsNullOrEmpty(documents)) documents = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        return new DirectoryInfo(Path.Combine(documents, BaseFolderName, defaultFolderName));
    }
}
