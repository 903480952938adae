using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;
using Zeta.VoyagerLibrary.Core.Common.IO;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Preparing;

/// <summary>
/// For the manufacturer: the websites of the projects folder are made ready to be handed to a customer,
/// each with its layout and widgets downloaded, as one backup file (with the layout, the user's layouts
/// and widgets) in a folder of choice.
/// </summary>
public class WebProjectPreparationController
{
    public WebProjectPreparationController(WebProjectPreparationControllerContext context)
    {
        Context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public WebProjectPreparationControllerContext Context { get; }

    /// <summary>Returns the paths of the backup files written; a folder that is no project is passed over.</summary>
    public List<string> PrepareProjectsForPackagingByManufacturerToCustomer(string destinationFolderPath)
    {
        if (string.IsNullOrEmpty(destinationFolderPath)) throw new ArgumentNullException(nameof(destinationFolderPath));
        var environment = Context.BackupEnvironment ?? throw new InvalidOperationException("Die Umgebung der Sicherung fehlt.");
        var destination = Directory.CreateDirectory(destinationFolderPath);
        var cancelable = new Cancelable(() => false);
        var context = Context.Context ?? new WebProjectContext();
        var result = new List<string>();

        var projectsFolder = environment.FolderStorageManager.ProjectsFolder;
        if (!projectsFolder.Exists) return result;
        foreach (var folder in projectsFolder.GetDirectories().OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase))
        {
            if (!new WebProjectHelper().IsValidWebPath(new ZspFileOrDirectoryInfo(folder))) continue;
            using var project = new WebProject(context, ReadOnlyMode.Off);
            project.Events.CheckOpen.Add((_, e) => e.Success = true, true);
            project.QuickLoad(new ZspFileOrDirectoryInfo(folder));

            var layout = project.GetLayout(false);
            if (layout != null && layout.IsLayoutIncomplete()) Context.LayoutDownloader?.CheckDownloadLayout(project, layout, cancelable);
            Context.WidgetDownloader?.CheckDownloadWidgets(project, cancelable);

            var backup = new CoreBackupController(project, context.GlobalFolderEnvironment, context.CachingEnvironment, context.LayoutAndVariantLocator,
                new ZipFileBackupTargetWriter(context.GlobalFolderEnvironment, project)).CreateBackup(new CoreBackupInformation
            {
                BackupDestinationFolderPath = destination,
                IncludeCurrentLayout = true,
                WantBackupUserLayoutsAndWidgets = true,
            }, cancelable);
            if (backup.ResultingFileOrFolderPath != null) result.Add(backup.ResultingFileOrFolderPath);
        }

        return result;
    }
}
