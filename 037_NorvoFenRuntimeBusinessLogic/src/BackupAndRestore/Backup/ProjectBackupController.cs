using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;

/// <summary>
/// The scheduled backup of a project, as its <see cref="ProjectBackupSettings"/> say: written by
/// <see cref="CoreBackupController"/> as a ZIP file, the date recorded, older backups of the website removed.
/// </summary>
public sealed class ProjectBackupController
{
    private readonly WebProject _project;
    private readonly IBackupEnvironment _environment;

    public ProjectBackupController(WebProject project, IBackupEnvironment environment, IPhpCheckEnvironment? phpCheckEnvironment)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        _environment = environment ?? throw new ArgumentNullException(nameof(environment));
        PhpCheckEnvironment = phpCheckEnvironment;
    }

    /// <summary>The server check of a backup uploaded to the website's server (<see cref="ProjectBackupSettings.PublishToFtp"/>).</summary>
    public IPhpCheckEnvironment? PhpCheckEnvironment { get; }

    public Task<CoreBackupResult> CreateScheduledBackupAsync(CancellationToken cancellationToken = default) =>
        Task.Run(() => CreateScheduledBackup(new Cancelable(cancellationToken)), cancellationToken);

    public CoreBackupResult CreateScheduledBackup(Cancelable? cancelable)
    {
        var settings = new ProjectBackupSettings(_project, _environment);
        var destination = settings.DestinationFolderPath ?? _environment.FolderStorageManager.BackupFolder;
        var target = new ZipFileBackupTargetWriter(_project.Context?.GlobalFolderEnvironment, _project, null);
        var result = new CoreBackupController(_project, _project.Context?.GlobalFolderEnvironment, _project.Context?.CachingEnvironment, _project.Context?.LayoutAndVariantLocator, target)
            .CreateBackup(new CoreBackupInformation
            {
                BackupDestinationFolderPath = destination,
                WantRegularDestination = settings.WantRegularDestination,
                IncludeMedia = settings.ScheduledBackupIncludeMedia,
                IncludeTemplates = settings.ScheduledBackupIncludeTemplates,
                IncludeOutputFolder = settings.ScheduledBackupIncludeOutputFolder,
                IncludeCurrentLayout = settings.BackupCurrentLayoutFolder,
                DownloadOnlineData = settings.ScheduledBackupDownloadOnlineData,
                WantPublishToWebServer = settings.PublishToFtp,
                CloudLocationUniqueNames = settings.CloudLocationUniqueNames,
            }, cancelable);

        settings.LastScheduledBackupDate = DateTime.Now;
        if (settings.ScheduledBackupDeleteOldBackups && result.ResultingFileOrFolderPath != null)
        {
            // The backups of this website: its file name up to the date ("<name>-yyyy-MM-dd-HH-mm-ss.zip").
            var written = Path.GetFileName(result.ResultingFileOrFolderPath);
            var prefix = written.Substring(0, Math.Max(0, written.Length - @"yyyy-MM-dd-HH-mm-ss".Length - ZipFileBackupTargetWriter.BackupFileExtension.Length));
            foreach (var old in destination.GetFiles(prefix + @"*" + ZipFileBackupTargetWriter.BackupFileExtension)
                         .OrderByDescending(f => f.LastWriteTimeUtc).Skip(ProjectBackupSettings.KeptScheduledBackups))
            {
                old.Delete();
            }
        }
        return result;
    }
}
