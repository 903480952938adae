using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.FolderStorages;

/// <summary>
/// The global folders of the programs. Each lies below the user's documents folder in
/// "NorvoFen" unless the host names another place for it, or (for the projects and the
/// packaging folder) the persisted values "alternativeProjectsFolderPath" and
/// "alternativePackagingFolderPath" do.
/// </summary>
public sealed partial class FolderStorageManager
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

    /// <summary>The article groups the user downloaded, one sub-folder each (see CORE.md, "Page content").</summary>
    public DirectoryInfo ArticleGroupsFolder =>
        get(FolderStorageKind.ArticleGroups, null, @"ArticleGroups");

    public DirectoryInfo GlobalProjectTemplatesFolder =>
        get(FolderStorageKind.GlobalProjectTemplates, null, @"ProjectTemplates");

    public DirectoryInfo GlobalBranchesFolder => get(null, null, @"Branches");

    /// <summary>Downloaded dynamic modules (upgrade and other code), one sub-folder each.</summary>
    public DirectoryInfo DownloadedDynamicCodeBaseFolderPath => get(null, null, @"DynamicModules");

    /// <summary>The shop's support files: the user's copy ("ShopFiles" in the user's storage), else the ones shipped beside the program.</summary>
    public DirectoryInfo ShopFilesFolder =>
        get(null, null, @"ShopFiles") is { Exists: true } own ? own : new DirectoryInfo(Path.Combine(AppContext.BaseDirectory, @"ShopFiles"));

    public DirectoryInfo ImageCompressionFolder => get(null, null, @"ImageCompression");

    public DirectoryInfo ServerBackendFilesFolder => get(null, null, @"ServerBackendFiles");

    /// <summary>Working copies while a page is edited in the preview.</summary>
    public DirectoryInfo InlineEditingFolder => get(null, null, Path.Combine(@"Working", @"InlineEditing"));

    public DirectoryInfo LayoutEditingFolder => get(null, null, Path.Combine(@"Working", @"LayoutEditing"));

    public DirectoryInfo BlazorHtmlEditingFolder => get(null, null, Path.Combine(@"Working", @"BlazorHtmlEditing"));

    /// <summary>
    /// The packaging folder of the installation (Apache, PHP ...): the host's, the persisted
    /// one, else "Packaging" or "Bin/Packaging" in the program's folder or one above it; null
    /// when there is none.
    /// </summary>
    public DirectoryInfo? PackagingFolder
    {
        get
        {
            var alternative = _environment.GetAlternativeFolderPath(FolderStorageKind.Packaging);
            if (alternative != null) return alternative;
            var persisted = PersistanceHelper.RestoreValue("alternativePackagingFolderPath") as string;
            if (!string.IsNullOrWhiteSpace(persisted)) return new DirectoryInfo(persisted);

            for (var folder = new DirectoryInfo(AppContext.BaseDirectory); folder != null; folder = folder.Parent)
            {
                foreach (var candidate in new[] { Path.Combine(folder.FullName, @"Packaging"), Path.Combine(folder.FullName, @"Bin", @"Packaging") })
                {
                    if (Directory.Exists(candidate)) return new DirectoryInfo(candidate);
                }
            }

            return null;
        }
    }

    /// <summary>The installation folder: the host's, else the one above the packaging folder.</summary>
    public DirectoryInfo? RootInstallationFolder =>
        _environment.GetAlternativeFolderPath(FolderStorageKind.RootInstallationFolder) ?? PackagingFolder?.Parent;

    /// <summary>The Apache web server of the installation (Packaging/ApacheWebserver).</summary>
    public DirectoryInfo? ApacheWebServerFolder => packaging(@"ApacheWebserver");

    /// <summary>The PHP interpreter of the installation (Packaging/PhpInterpreter).</summary>
    public DirectoryInfo? PhpInterpreterFolder => packaging(@"PhpInterpreter");

    /// <summary>
    /// The folder of the screenshot program (zpss.exe): the host's, the persisted
    /// "alternativeScreenshotModuleFolderPath", else the program's own folder when it holds
    /// zpss.exe; null when there is none.
    /// </summary>
    public DirectoryInfo? ScreenshotModuleFolder
    {
        get
        {
            var alternative = _environment.GetAlternativeFolderPath(FolderStorageKind.ScreenshotModule);
            if (alternative != null) return alternative;
            var persisted = PersistanceHelper.RestoreValue("alternativeScreenshotModuleFolderPath") as string;
            if (!string.IsNullOrWhiteSpace(persisted)) return new DirectoryInfo(persisted);

            var own = new DirectoryInfo(AppContext.BaseDirectory);
            return File.Exists(Path.Combine(own.FullName, @"zpss.exe")) ? own : null;
        }
    }

    /// <summary>
    /// The resources the installation ships for the programs (e.g. "InlineEditing", the scripts of the
    /// preview's inline editing): "Resources" in the program's folder, else in the installation
    /// folder; null when there is none.
    /// </summary>
    public DirectoryInfo? ApplicationResourcesFolder
    {
        get
        {
            var own = new DirectoryInfo(Path.Combine(AppContext.BaseDirectory, @"Resources"));
            if (own.Exists) return own;
            var root = RootInstallationFolder;
            var installed = root == null ? null : new DirectoryInfo(Path.Combine(root.FullName, @"Resources"));
            return installed is { Exists: true } ? installed : null;
        }
    }

    private DirectoryInfo? packaging(string name)
    {
        var folder = PackagingFolder;
        return folder == null ? null : new DirectoryInfo(Path.Combine(folder.FullName, name));
    }

    private DirectoryInfo get(FolderStorageKind? kind, string? persistedName, string defaultFolderName)
    {
        var alternative = kind == null ? null : _environment.GetAlternativeFolderPath(kind.Value);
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
