using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;

/// <summary>
/// Restores a backup (written by <see cref="CoreBackupController"/>) as a new project in the projects
/// folder ("Name (2)" when the folder is taken): unpacks it, names the website, puts the user's
/// layouts and widgets that went along back where they are missing, lets the downloaders fetch a
/// missing layout and widgets, and hands the project to the program's upgrade.
/// </summary>
public sealed class ProjectRestoreBackupController
{
    private readonly WebProjectContext? _context;
    private readonly IGlobalFolderEnvironment? _globalFolderEnvironment;
    private readonly ILayoutDownloadProcessImplementer? _layoutDownloader;
    private readonly IWidgetDownloadProcessImplementer? _widgetDownloader;
    private readonly IBackupEnvironment? _backupEnvironment;
    private readonly Cancelable? _cancelable;
    private readonly UpgradeProject? _upgradeProject;

    public ProjectRestoreBackupController(
        WebProjectContext? context,
        IGlobalFolderEnvironment? globalFolderEnvironment,
        ILayoutDownloadProcessImplementer? layoutDownloader,
        IWidgetDownloadProcessImplementer? widgetDownloader,
        IBackupEnvironment? backupEnvironment,
        ICachingEnvironment? cachingEnvironment,
        Cancelable? cancelable,
        UpgradeProject? upgradeProject)
    {
        _context = context;
        _globalFolderEnvironment = globalFolderEnvironment ?? context?.GlobalFolderEnvironment;
        _layoutDownloader = layoutDownloader;
        _widgetDownloader = widgetDownloader;
        _backupEnvironment = backupEnvironment;
        CachingEnvironment = cachingEnvironment ?? context?.CachingEnvironment;
        _cancelable = cancelable;
        _upgradeProject = upgradeProject;
    }

    public ICachingEnvironment? CachingEnvironment { get; }

    /// <summary>Restores on a worker thread (see <see cref="RestoreBackup"/>).</summary>
    public Task<RestoreBackupResult> RestoreBackupAsync(WebProject? currentProject, RestoreBackupInformation information, CancellationToken cancellationToken = default) =>
        Task.Run(() => RestoreBackup(currentProject, information), cancellationToken);

    /// <param name="currentProject">The project open in the program (its context serves when none was given); it stays untouched.</param>
    public RestoreBackupResult RestoreBackup(WebProject? currentProject, RestoreBackupInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var cancelable = information.Progress ?? _cancelable ??
                         (information.CancellationToken.CanBeCanceled ? new Cancelable(information.CancellationToken) : null);
        var zip = new FileInfo(information.BackupZipFilePath ?? throw new ArgumentException("Es ist keine Sicherungsdatei angegeben.", nameof(information)));
        if (!zip.Exists) throw new FileNotFoundException($"Die Sicherungsdatei „{zip.FullName}“ wurde nicht gefunden.", zip.FullName);

        var storage = _backupEnvironment?.FolderStorageManager ?? _globalFolderEnvironment?.FolderStorageManager
                      ?? throw new InvalidOperationException("Es ist kein Projekte-Ordner bekannt, in den wiederhergestellt werden kann.");
        var context = _context ?? currentProject?.Context ?? new WebProjectContext { GlobalFolderEnvironment = _globalFolderEnvironment };

        // Unpacked into a temporary folder beside the destination first: a file that is no backup
        // of a project leaves nothing in the projects folder.
        storage.ProjectsFolder.Create();
        var temp = new DirectoryInfo(Path.Combine(storage.ProjectsFolder.FullName, @"_restore-" + Guid.NewGuid().ToString(@"N")));
        var result = new RestoreBackupResult();
        try
        {
            cancelable?.CheckThrowCancel("Entpacke die Sicherung …");
            DecompressionHelper.DecompressFolder(zip.FullName, temp.FullName);
            if (!new WebProjectHelper().IsValidWebPath(new ZspFileOrDirectoryInfo(temp)))
            {
                throw new InvalidOperationException($"Die Datei „{zip.Name}“ ist keine Sicherung eines Webprojekts.");
            }

            restoreUserFiles(temp, storage, result);
            var infoFile = new FileInfo(Path.Combine(temp.FullName, CoreBackupController.BackupInfoFileName));
            var info = infoFile.Exists ? Newtonsoft.Json.JsonConvert.DeserializeObject<CoreBackupController.BackupInfo>(File.ReadAllText(infoFile.FullName)) : null;
            if (infoFile.Exists) infoFile.Delete();

            var webName = string.IsNullOrWhiteSpace(information.NewWebName) ? info?.WebName ?? Path.GetFileNameWithoutExtension(zip.Name) : information.NewWebName!.Trim();
            var destination = uniqueFolder(storage.ProjectsFolder, webName);
            cancelable?.CheckThrowCancel("Lege das Projekt an …");
            if (destination.Exists) destination.Delete(false);
            Directory.Move(temp.FullName, destination.FullName);
            result.DestinationFolderPath = destination.FullName;

            using (var project = new WebProject(context, ReadOnlyMode.Off))
            {
                project.Events.CheckOpen.Add((_, e) => e.Success = true, true);
                project.QuickLoad(new ZspFileOrDirectoryInfo(destination));
                project.SettingsGeneral.WebName = webName;
                project.SettingsGeneral.Store();

                var layout = project.GetLayout(false, attemptToCreateIfNotExists: true);
                if (layout != null && layout.IsLayoutIncomplete() && _layoutDownloader != null && cancelable != null &&
                    !_layoutDownloader.CheckDownloadLayout(project, layout, cancelable))
                {
                    result.Warnings.Add($"Das Layout „{layout.FolderName}“ des Projekts konnte nicht geladen werden.");
                }
                if (_widgetDownloader != null && cancelable != null && !_widgetDownloader.CheckDownloadWidgets(project, cancelable))
                {
                    result.Warnings.Add("Nicht alle Widgets des Projekts konnten geladen werden.");
                }
            }

            // The backup usually holds no output: the website is built again.
            result.WantRebuild = !Directory.Exists(Path.Combine(destination.FullName, WebProjectSettingsOutput.DefaultOutputFolderName));
            if (_upgradeProject != null &&
                _upgradeProject(new ZspFileOrDirectoryInfo(destination), information.CancellationToken).GetAwaiter().GetResult())
            {
                result.WantRebuild = true;
            }
            return result;
        }
        finally
        {
            if (temp.Exists) temp.Delete(true);
        }
    }

    /// <summary>The user's layouts and widgets that went along are put back where the user has none of that name.</summary>
    private static void restoreUserFiles(DirectoryInfo unpacked, FolderStorageManager storage, RestoreBackupResult result)
    {
        var userFiles = new DirectoryInfo(Path.Combine(unpacked.FullName, CoreBackupController.UserFilesFolderName));
        if (!userFiles.Exists) return;
        copyMissing(new DirectoryInfo(Path.Combine(userFiles.FullName, CoreBackupController.UserLayoutsFolderName)), storage.GlobalLayoutsFolder, result);
        copyMissing(new DirectoryInfo(Path.Combine(userFiles.FullName, CoreBackupController.UserWidgetsFolderName)), storage.WidgetsFolder, result);
        userFiles.Delete(true);
    }

    private static void copyMissing(DirectoryInfo source, DirectoryInfo target, RestoreBackupResult result)
    {
        if (!source.Exists) return;
        foreach (var folder in source.GetDirectories())
        {
            var destination = new DirectoryInfo(Path.Combine(target.FullName, folder.Name));
            if (destination.Exists)
            {
                result.Warnings.Add($"„{folder.Name}“ ist in „{target.FullName}“ schon vorhanden und wurde nicht ersetzt.");
                continue;
            }
            foreach (var file in folder.EnumerateFiles(@"*", SearchOption.AllDirectories))
            {
                var path = Path.Combine(destination.FullName, file.FullName.Substring(folder.FullName.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(path)!);
                file.CopyTo(path);
            }
        }
    }

    private static DirectoryInfo uniqueFolder(DirectoryInfo projectsFolder, string webName)
    {
        var safeName = new string(webName.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
        var candidate = new DirectoryInfo(Path.Combine(projectsFolder.FullName, safeName));
        for (var index = 2; candidate.Exists && candidate.EnumerateFileSystemInfos().Any(); index++)
        {
            candidate = new DirectoryInfo(Path.Combine(projectsFolder.FullName, $"{safeName} ({index})"));
        }
        return candidate;
    }
}
