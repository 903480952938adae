using System.Drawing.Imaging;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Manage;
using NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBusinessLogic.Snapshots.Create;

/// <summary>
/// Takes a snapshot: saves the project's state (database, settings, media, the project's templates and the
/// current layout, as a backup does) into a new folder below <see cref="SnapshotHelpers.SnapshotsFolderName"/>,
/// with its description and a picture of the first page.
/// </summary>
public sealed class SnapshotCreationController
{
    private readonly WebProject _project;

    public SnapshotCreationController(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <returns>The folder of the new snapshot.</returns>
    public DirectoryInfo CreateSnapshot(SnapshotCreationInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var baseFolder = SnapshotHelpers.GetSnapshotsBaseFolder(_project) ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");

        var takenAt = DateTime.Now;
        var folder = new DirectoryInfo(Path.Combine(baseFolder.FullName, takenAt.ToString(SnapshotHelpers.FolderNameFormat)));
        for (var i = 2; folder.Exists; ++i)
        {
            folder = new DirectoryInfo(Path.Combine(baseFolder.FullName, takenAt.ToString(SnapshotHelpers.FolderNameFormat) + @"-" + i));
        }
        folder.Create();

        try
        {
            information.Cancelable?.CheckThrowCancel("Speichere den Stand des Projekts …");
            var environment = information.GlobalFolderEnvironment ?? _project.Context?.GlobalFolderEnvironment;
            new CoreBackupController(_project, environment, information.CachingEnvironment, information.LayoutAndVariantLocator,
                    new ZipFileBackupTargetWriter(environment, _project, @"snapshot"))
                .CreateBackup(new CoreBackupInformation
                {
                    BackupDestinationFolderPath = folder,
                    IncludeMedia = true,
                    IncludeTemplates = true,
                    IncludeOutputFolder = false,
                    IncludeCurrentLayout = true,
                }, information.Cancelable);

            SnapshotHelpers.WriteInfo(folder, new SnapshotInfo
            {
                Description = information.Description,
                TakenAt = takenAt,
                WebName = _project.SettingsGeneral.WebName,
            });

            information.Cancelable?.CheckThrowCancel("Erstelle das Vorschaubild …");
            createPreview(folder, information);
        }
        catch
        {
            // A snapshot that was not finished is not listed as one.
            try { folder.Delete(true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            throw;
        }

        return folder;
    }

    private void createPreview(DirectoryInfo folder, SnapshotCreationInformation information)
    {
        var previewFilePath = Path.Combine(folder.FullName, SnapshotHelpers.PreviewFileName);
        try
        {
            var context = information.RenderingContext;
            var rootFolder = _project.PageManager.RootProjectFolder;
            var page = rootFolder == null ? null : _project.PageManager.GetFirstGlobalPage(rootFolder, PageActiveMode.All, PageVisibleMode.All);
            if (context != null && page != null)
            {
                var result = new WebPageImageGenerationController(context).PrintAsync(new WebPageImageGenerationInformation
                {
                    PageIDToPrint = page.ID,
                    UsePreview = true,
                    AllowBuild = true,
                    ScreenshotEngineExeFolderPath = information.ScreenshotEngineExeFolderPath,
                    WebView2RuntimeFolderPath = information.WebView2RuntimeFolderPath,
                    Cancelable = information.Cancelable,
                }).GetAwaiter().GetResult();
                if (result.ImageFilePath?.Exists == true)
                {
                    File.Copy(result.ImageFilePath.FullName, previewFilePath, true);
                    return;
                }
            }
        }
        catch (Exception x) when (information.IgnoreScreenshotCreationErrors && x is not OperationCanceledException)
        {
            LogCentral.SafeLogError(x, "Das Vorschaubild des Snapshots konnte nicht erstellt werden.");
        }

        information.NoScreenshotAvailableImage?.Save(previewFilePath, ImageFormat.Png);
    }
}
