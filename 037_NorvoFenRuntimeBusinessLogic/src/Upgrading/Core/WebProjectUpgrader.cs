using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Upgrading.Core;

/// <summary>
/// Upgrades a project (current format) of an earlier version to the current one, in its folder:
/// a backup first (when a backup environment is given), then its database brought up to the schema
/// and its version recorded, then the layout and widgets it lacks downloaded; checked again after.
/// </summary>
public static class WebProjectUpgrader
{
    public static WebProjectUpgradePerformResult Upgrade(
        WebProjectUpgradePerformInformation information,
        IGlobalFolderEnvironment? globalFolderEnvironment,
        Func<string, Webbing.Projects.WebProject>? quickLoadReadOnly)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var folder = information.WebProjectBaseFolderPath ?? throw new ArgumentException("Es ist kein Projektordner angegeben.", nameof(information));
        var result = new WebProjectUpgradePerformResult { ProjectBasePath = folder, OriginalSourceProjectBasePath = folder };
        var progress = information.Progress ?? new Cancelable(CancellationToken.None);
        var context = new WebProjectContext { GlobalFolderEnvironment = globalFolderEnvironment, CachingEnvironment = information.CachingEnvironment };
        try
        {
            if (information.NeedLegacyConverter)
            {
                throw new InvalidOperationException("Das Projekt hat das Format vor der Projektdatenbank; es wird mit dem Upgrade-Modul aktualisiert.");
            }

            if (information.BackupEnvironment != null)
            {
                progress.CheckThrowCancel("Sichere das Projekt vor der Aktualisierung …");
                using var original = quickLoadReadOnly?.Invoke(folder) ?? load(context, folder, ReadOnlyMode.ReadOnly);
                var backupFolder = information.BackupEnvironment.FolderStorageManager.BackupFolder;
                result.BackupFilePath = new CoreBackupController(original, globalFolderEnvironment, information.CachingEnvironment, null,
                        new ZipFileBackupTargetWriter(globalFolderEnvironment, original, @"vor-Aktualisierung"))
                    .CreateBackup(new CoreBackupInformation { BackupDestinationFolderPath = backupFolder }, progress)
                    .ResultingFileOrFolderPath;
                result.AddInfo($"Sicherung vor der Aktualisierung: {result.BackupFilePath}");
            }

            progress.CheckThrowCancel("Aktualisiere die Projektdatenbank …");
            using (var project = information.QuickLoadWebProjectFunc?.Invoke(folder) ?? load(context, folder, ReadOnlyMode.Off))
            {
                // An individual layout (the project's own) is not carried over to a new major version.
                if (information.IsMajorUpgrade && project.GetLayout() is { Scope: Layouts.Scopes.FolderScope.Project } individualLayout)
                {
                    throw new WebProjectVersionMismatchException($"Das Projekt verwendet das individuelle Layout „{individualLayout.FolderName}“ und kann deshalb nicht automatisch konvertiert werden.",
                        WebProjectUpgradeController.GetDbVersion(project.BaseFolderPath), individualLayout.FolderName);
                }

                ProjectDatabaseSchema.Update(project.DataQuerier ?? throw new InvalidOperationException("Die Projektdatenbank ist nicht geöffnet."));
                WebProjectUpgradeController.SetCurrentDbVersion(project);
                result.AddInfo($"Datenbank auf Version {WebProjectUpgradeController.CurrentDbVersion} gebracht.");

                progress.CheckThrowCancel("Lade fehlende Layouts und Widgets …");
                var layout = project.GetLayout(false, attemptToCreateIfNotExists: true);
                if (layout != null && layout.IsLayoutIncomplete() && information.LayoutDownloader != null &&
                    !information.LayoutDownloader.CheckDownloadLayout(project, layout, progress))
                {
                    result.ErrorsAndWarnings.Add(new WebProjectUpgradeErrorWarningInfo { Type = WebProjectUpgradeErrorWarningType.Warning, Text = $"Das Layout „{layout.FolderName}“ konnte nicht geladen werden." });
                }
                if (information.WidgetDownloader != null && !information.WidgetDownloader.CheckDownloadWidgets(project, progress))
                {
                    result.ErrorsAndWarnings.Add(new WebProjectUpgradeErrorWarningInfo { Type = WebProjectUpgradeErrorWarningType.Warning, Text = "Nicht alle Widgets konnten geladen werden." });
                }
                project.Close(RuntimeBase.ThreadPooling.WaitFinishedInfo.None, true);
            }

            var after = WebProjectUpgradeController.CheckUpdate(new WebProjectUpgradeCheckInformation { WebProjectBaseFolderPath = folder });
            if (after.NeedUpgrade)
            {
                var invalid = new InvalidOperationException("Das Projekt ist nach der Aktualisierung noch nicht auf dem aktuellen Stand.");
                if (information.IgnoreValidationErrors) result.IgnoredValidationExceptions.Add(invalid);
                else result.AddError(invalid);
            }
            result.WebProjectUpgradeResultRebuildSuggestion = WebProjectUpgradeResultRebuildType.Rebuild;
        }
        catch (OperationCanceledException)
        {
            result.Cancelled = true;
        }
        catch (Exception x)
        {
            result.AddError(x);
        }
        return result;
    }

    private static Webbing.Projects.WebProject load(WebProjectContext context, string folder, ReadOnlyMode mode)
    {
        var project = new Webbing.Projects.WebProject(context, mode);
        project.Events.CheckOpen.Add((_, e) => e.Success = true, true);
        project.QuickLoad(new ZspFileOrDirectoryInfo(folder));
        return project;
    }
}
