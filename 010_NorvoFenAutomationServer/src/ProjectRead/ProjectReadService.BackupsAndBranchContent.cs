/*
 * Restores local backup ZIPs into a new folder, creates backup ZIPs through the runtime backup
 * controller, and inspects, exports and imports branch/content packages. Each public method checks
 * its confirmation flags and paths before it writes anything. It then works either straight on the
 * file system or inside the callback given to OpenProject/OpenProjectAsync, and wraps its outcome
 * in metadata from AutomationServerDiscovery.CreateMetadata plus an AutomationMutationInfo.
 * ReadBranchContentPackageInfo is shared by inspection, export and import. Import and
 * ImportBranchContentFileAssets both use ResolveBranchContentPackageXmlFile and
 * LoadBranchContentXmlDocument to reach the package's branch XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModelExtensions;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using NorvoFen.AutomationServer.Mcp;

namespace NorvoFen.AutomationServer.ProjectRead;



public sealed partial class ProjectReadService
{
    /// <summary>
    /// Extracts a backup ZIP entry by entry into a folder that is new, or that already exists, is
    /// empty and is allowed by allowEmptyExistingDestination. Each entry's target path is resolved
    /// and checked so it cannot land outside the destination. Any exception during extraction
    /// deletes the destination folder and rethrows, so a failed restore leaves no partial project
    /// behind. Counters and warnings collected along the way go into the returned
    /// ProjectBackupRestoreInfo.
    /// </summary>
    public ProjectBackupRestoreResult RestoreProjectBackupToFolder(string backupFilePath, string destinationFolderPath, bool confirmRestoreBackup, bool allowEmptyExistingDestination = false)
    {
        // The confirmation check comes first, so a call without the flag fails before any path is
        // even parsed.
        if (!confirmRestoreBackup)
        {
            throw new ArgumentException("Der Backup-Restore benötigt confirmRestoreBackup=true, weil Dateien in einen Zielordner geschrieben werden.", nameof(confirmRestoreBackup));
        }

        if (string.IsNullOrWhiteSpace(backupFilePath))
        {
            throw new ArgumentException("Ein Backup-ZIP-Pfad muss angegeben werden.", nameof(backupFilePath));
        }

        if (string.IsNullOrWhiteSpace(destinationFolderPath))
        {
            throw new ArgumentException("Ein Zielordner für den Backup-Restore muss angegeben werden.", nameof(destinationFolderPath));
        }

        // Normalization trims whitespace, then surrounding double quotes, expands environment
        // variables and makes the path absolute against the current directory. For example, the
        // input  "%TEMP%\b.zip"  with its quotes becomes the expanded full path to b.zip.
        var backupFile = new FileInfo(Path.GetFullPath(Environment.ExpandEnvironmentVariables(backupFilePath.Trim().Trim('"'))));
        if (!backupFile.Exists)
        {
            throw new FileNotFoundException($"Die Backup-ZIP-Datei „{backupFile.FullName}“ wurde nicht gefunden.", backupFile.FullName);
        }

        // The extension test runs after the existence test, so a missing file named backup.rar is
        // reported as not found rather than as a wrong type.
        if (!string.Equals(backupFile.Extension, ".zip", StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("Der Backup-Restore erwartet eine .zip-Datei.", nameof(backupFilePath));
        }

        var destinationFolder = new DirectoryInfo(Path.GetFullPath(Environment.ExpandEnvironmentVariables(destinationFolderPath.Trim().Trim('"'))));
        // Rejects a destination that equals or contains the backup's own directory; this matches
        // the other calls, which pass the outer folder first. When the file has no parent
        // directory, the file path itself is compared.
        if (IsSameOrChildDirectory(destinationFolder, backupFile.Directory ?? new DirectoryInfo(backupFile.FullName)))
        {
            throw new ArgumentException("Die Backup-ZIP-Datei darf nicht innerhalb des Restore-Zielordners liegen.", nameof(destinationFolderPath));
        }

        // An existing destination is accepted only when the caller allowed it and it holds no
        // files or subfolders at all.
        if (destinationFolder.Exists)
        {
            if (!allowEmptyExistingDestination)
            {
                throw new IOException($"Der Restore-Zielordner „{destinationFolder.FullName}“ existiert bereits.");
            }

            if (destinationFolder.EnumerateFileSystemInfos().Any())
            {
                throw new IOException($"Der Restore-Zielordner „{destinationFolder.FullName}“ ist nicht leer.");
            }
        }

        // startedUtc is taken before the folder is created, so the reported duration includes
        // creating the folder and extracting.
        var startedUtc = DateTime.UtcNow;
        var extractedEntryCount = 0;
        var createdDirectoryCount = 0;
        var skippedEntryCount = 0;
        var warnings = new List<string>();
        // Create is a no-op for an allowed empty existing folder and must run before entries are
        // written beneath it.
        destinationFolder.Create();
        // The trailing separator keeps the prefix test below from matching siblings.
        // C:\Restore2\x.txt starts with C:\Restore but not with C:\Restore\, so it is rejected.
        var destinationRootPath = EnsureTrailingDirectorySeparator(destinationFolder.FullName);

        try
        {
            using var archive = ZipFile.OpenRead(backupFile.FullName);
            foreach (var entry in archive.Entries)
            {
                // Blank entry names are counted as skipped without a warning.
                if (string.IsNullOrWhiteSpace(entry.FullName))
                {
                    skippedEntryCount++;
                    continue;
                }

                // Rooted entry names such as C:\x.txt would ignore the destination in
                // Path.Combine, so they are skipped with a warning.
                if (Path.IsPathFullyQualified(entry.FullName))
                {
                    warnings.Add($"ZIP-Eintrag „{entry.FullName}“ wurde übersprungen, weil absolute Pfade nicht in den AutomationServer-Restore übernommen werden.");
                    skippedEntryCount++;
                    continue;
                }

                // GetFullPath collapses ".." segments before the prefix test. An entry
                // "../evil.txt" resolves next to the destination, fails the check and is skipped,
                // not written.
                var destinationPath = Path.GetFullPath(Path.Combine(destinationFolder.FullName, entry.FullName));
                if (!destinationPath.StartsWith(destinationRootPath, StringComparison.OrdinalIgnoreCase))
                {
                    warnings.Add($"ZIP-Eintrag „{entry.FullName}“ wurde wegen ungültigem Zielpfad übersprungen.");
                    skippedEntryCount++;
                    continue;
                }

                // Directory entries are recognized only by a trailing slash or backslash; they are
                // created and counted but produce no file.
                var isDirectory = entry.FullName.EndsWith("/", StringComparison.Ordinal)
                    || entry.FullName.EndsWith("\\", StringComparison.Ordinal);
                if (isDirectory)
                {
                    Directory.CreateDirectory(destinationPath);
                    createdDirectoryCount++;
                    continue;
                }

                // Parent folders are created for every file because archives need not contain
                // explicit directory entries. Folders created this way are not added to
                // createdDirectoryCount.
                var parentDirectory = Path.GetDirectoryName(destinationPath);
                if (!string.IsNullOrWhiteSpace(parentDirectory))
                {
                    Directory.CreateDirectory(parentDirectory);
                }

                // A second entry with the same name as an already extracted file triggers this
                // exception, so the whole restore is rolled back instead of overwriting.
                if (File.Exists(destinationPath))
                {
                    throw new IOException($"Die Restore-Zieldatei „{destinationPath}“ existiert bereits.");
                }

                entry.ExtractToFile(destinationPath, overwrite: false);
                extractedEntryCount++;
            }
        }
        catch
        {
            // This removes the destination folder even when it existed beforehand as an allowed
            // empty folder. The original exception is then rethrown unchanged.
            destinationFolder.SafeDeleteDirectory();
            throw;
        }

        var finishedUtc = DateTime.UtcNow;
        // Project configuration files are searched in the whole restored tree and sorted
        // case-insensitively, so the reported list has a stable order.
        var projectConfigurationFiles = destinationFolder
            .EnumerateFiles("*.zpproject", SearchOption.AllDirectories)
            .Select(static file => file.FullName)
            .OrderBy(static path => path, StringComparer.OrdinalIgnoreCase)
            .ToArray();

        var metadata = AutomationServerDiscovery.CreateMetadata(
            "zp_project_backup_restore_to_folder",
            "A local NorvoFen backup ZIP was restored into an explicit new project folder with Zip-Slip protection.",
            [
                "Call zp_project_info with restore.destination_folder_path to verify the restored project.",
                "Call zp_build_website if restored output should be regenerated.",
                "Use project_configuration_file_paths when a client prefers opening the concrete .zpproject file."
            ],
            [
                "zp_project_info",
                "zp_build_website",
                "zp_project_backup_create",
                "zp_usage_guide"
            ],
            [
                "The destination folder must be new or explicitly allowed as empty existing folder.",
                "This tool extracts the backup ZIP locally; it does not publish, upload, rebuild, or run GUI upgrade flows.",
                "If an older backup requires an interactive project upgrade, open or upgrade the restored folder with the normal NorvoFen runtime afterwards."
            ],
            false);

        // The result reports successful extractions, created directory entries and skipped entries
        // separately. Warnings carry the reason for each skipped absolute or escaping entry.
        return new ProjectBackupRestoreResult(
            Metadata: metadata,
            Mutation: new AutomationMutationInfo(
                "restore_project_backup_to_folder",
                true,
                ["DestinationFolder"],
                warnings,
                CreateProjectCreationRefreshInfo(
                    "Ein Projekt-Backup wurde in einen neuen Ordner wiederhergestellt. Rufe zp_project_info mit restore.destination_folder_path oder einem gefundenen .zpproject-Pfad auf und starte zp_build_website, wenn Output aus dem Restore neu erzeugt werden soll.",
                    true,
                    false,
                    ProjectCreationRecommendedTools)),
            Restore: new ProjectBackupRestoreInfo(
                BackupFilePath: backupFile.FullName,
                BackupFileName: backupFile.Name,
                BackupSizeBytes: backupFile.Length,
                DestinationFolderPath: destinationFolder.FullName,
                RestoredFileCount: extractedEntryCount,
                RestoredDirectoryCount: createdDirectoryCount,
                SkippedEntryCount: skippedEntryCount,
                ProjectConfigurationFilePaths: projectConfigurationFiles,
                StartedUtc: startedUtc,
                FinishedUtc: finishedUtc));
    }


    /// <summary>
    /// Creates a local backup ZIP of a fully loaded project by running CoreBackupController with a
    /// ZIP file target writer. Publishing, online data download and cloud targets are switched off
    /// in the backup information. The method fails if the controller does not return the path of an
    /// existing file.
    /// </summary>
    public async Task<ProjectBackupCreateResult> CreateProjectBackup(
        string? projectPath,
        string destinationFolderPath,
        bool includeMedia = true,
        bool includeTemplates = true,
        bool includeOutputFolder = false,
        bool includeCurrentLayout = true,
        bool copyWholeProjectRootTree = false,
        bool includeUserLayoutsAndWidgets = false,
        CancellationToken cancellationToken = default)
    {
        // Only this blank check happens before the project is opened; the destination path is
        // resolved inside the callback.
        if (string.IsNullOrWhiteSpace(destinationFolderPath))
        {
            throw new ArgumentException("Ein Zielordner für das Backup muss angegeben werden.", nameof(destinationFolderPath));
        }

        return await OpenProjectAsync(projectPath, ReadOnlyMode.ForceOpen, fullLoad: true, async (project, resolvedProjectPath) =>
        {
            // Unlike the restore path, only whitespace is trimmed here, not quotes, and the path
            // is not run through GetFullPath first.
            var destinationFolder = new DirectoryInfo(Environment.ExpandEnvironmentVariables(destinationFolderPath.Trim()));
            var projectFolder = new DirectoryInfo(resolvedProjectPath);
            // A destination inside the project tree is rejected, because the backup would
            // otherwise be written into the folder it is copying.
            if (IsSameOrChildDirectory(projectFolder, destinationFolder))
            {
                throw new ArgumentException("Der Backup-Zielordner darf nicht innerhalb des zu sichernden Projekts liegen.", nameof(destinationFolderPath));
            }

            destinationFolder.Create();

            // The project's own folder environment is used when it is an
            // AutomationFolderEnvironment; otherwise a fresh one is built from null.
            var environment = project.Context?.GlobalFolderEnvironment as AutomationFolderEnvironment ?? CreateFolderEnvironment(null);
            var target = new NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Targets.ZipFileBackupTargetWriter(
                environment,
                project,
                destinationPart: null);

            var controller = new NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.CoreBackupController(
                project,
                environment,
                project.Context?.CachingEnvironment,
                project.Context?.LayoutAndVariantLocator,
                target);

            // ReopenProjectAfterBackup is false and KeepDestination is true, and the destination
            // folder is passed in explicitly. With an empty CloudLocationUniqueNames array, no
            // cloud location is addressed.
            var coreResult = await controller.CreateBackupAsync(
                new NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.CoreBackupInformation
                {
                    BackupDestinationFolderPath = destinationFolder,
                    WantRegularDestination = true,
                    CopyWholeProjectRootTree = copyWholeProjectRootTree,
                    IncludeMedia = includeMedia,
                    IncludeTemplates = includeTemplates,
                    IncludeOutputFolder = includeOutputFolder,
                    IncludeCurrentLayout = includeCurrentLayout,
                    WantBackupUserLayoutsAndWidgets = includeUserLayoutsAndWidgets,
                    WantPublishToWebServer = false,
                    DownloadOnlineData = false,
                    CloudLocationUniqueNames = Array.Empty<string>(),
                    ReopenProjectAfterBackup = false,
                    KeepDestination = true
                },
                cancellationToken).ConfigureAwait(false);
            // The controller's result is checked twice: it must return a path, and that path must
            // name an existing file. A folder result fails the FileInfo.Exists test.
            if (string.IsNullOrWhiteSpace(coreResult.ResultingFileOrFolderPath))
            {
                throw new InvalidOperationException("Das Backup wurde ausgeführt, aber der Zielpfad wurde nicht zurückgegeben.");
            }

            var backupFile = new FileInfo(coreResult.ResultingFileOrFolderPath);
            if (!backupFile.Exists)
            {
                throw new InvalidOperationException($"Das Backup wurde ausgeführt, aber die erwartete Datei „{backupFile.FullName}“ wurde nicht gefunden.");
            }

            var metadata = AutomationServerDiscovery.CreateMetadata(
                "zp_project_backup_create",
                "A local NorvoFen project backup ZIP was created without online backup, cloud backup, publishing, or upload side effects.",
                [
                    "Keep backup.file_path if a later automation step should restore or archive this project state.",
                    "Call zp_project_info or a narrower read tool when you need to continue inspecting the live project."
                ],
                [
                    "zp_project_info",
                    "zp_project_settings_get",
                    "zp_pages_list",
                    "zp_assets_list",
                    "zp_usage_guide"
                ],
                [
                    "This tool creates a local ZIP file only; it does not restore backups.",
                    "The destination folder must be outside the project tree to avoid recursive backup contents.",
                    "Online server data, cloud backup targets, and publish-to-webserver backup are intentionally disabled."
                ],
                false);

            // The include flags in ProjectBackupInfo echo the caller's request; they are not read
            // back from the ZIP.
            return new ProjectBackupCreateResult(
                Metadata: metadata,
                Mutation: new AutomationMutationInfo(
                    "create_project_backup",
                    true,
                    ["BackupFile"],
                    [],
                    null),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Backup: new ProjectBackupInfo(
                    backupFile.FullName,
                    backupFile.Name,
                    destinationFolder.FullName,
                    backupFile.Length,
                    backupFile.CreationTimeUtc,
                    includeMedia,
                    includeTemplates,
                    includeOutputFolder,
                    includeCurrentLayout,
                    copyWholeProjectRootTree,
                    includeUserLayoutsAndWidgets));
        }).ConfigureAwait(false);
    }


    /// <summary>
    /// Reads a branch XML file or branch folder from disk and returns its counts with discovery
    /// metadata; no project is opened.
    /// </summary>
    public BranchContentPackageInspectResult InspectBranchContentPackage(string sourcePath)
    {
        var packageInfo = ReadBranchContentPackageInfo(sourcePath);
        var metadata = AutomationServerDiscovery.CreateMetadata(
            "zp_branch_content_package_inspect",
            "Use this result before importing or archiving a NorvoFen branch/content package. It reads the branch XML and reports contained pages, content, attributes, and asset references.",
            [
                "Call zp_branch_content_export_create when a fresh package should be created from a project.",
                "Use the counts to decide whether zp_branch_content_import_replace would replace the expected scope."
            ],
            [
                "zp_branch_content_export_create",
                "zp_branch_content_import_replace",
                "zp_project_info",
                "zp_project_backup_create",
                "zp_usage_guide"
            ],
            [
                "This tool inspects a local XML or branch folder only; it does not open or modify a NorvoFen project.",
                "Counts are derived from the branch XML shape and do not validate every referenced media file."
            ],
            true);

        return new BranchContentPackageInspectResult(metadata, packageInfo);
    }


    /// <summary>
    /// Exports all project content as a branch/content package into a folder outside the project,
    /// either as one XML file or as a folder. The project is opened read-only. The finished package
    /// is re-read with ReadBranchContentPackageInfo, so the reported counts come from disk.
    /// </summary>
    public BranchContentExportCreateResult CreateBranchContentExport(
        string? projectPath,
        string destinationFolderPath,
        string? exportName = null,
        bool exportAsSingleFile = true)
    {
        if (string.IsNullOrWhiteSpace(destinationFolderPath))
        {
            throw new ArgumentException("Ein Zielordner für den Branchen-/Content-Export muss angegeben werden.", nameof(destinationFolderPath));
        }

        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, fullLoad: true, (project, resolvedProjectPath) =>
        {
            // Whitespace is trimmed and environment variables are expanded, as in
            // CreateProjectBackup; quotes are not stripped.
            var destinationFolder = new DirectoryInfo(Environment.ExpandEnvironmentVariables(destinationFolderPath.Trim()));
            var projectFolder = new DirectoryInfo(resolvedProjectPath);
            if (IsSameOrChildDirectory(projectFolder, destinationFolder))
            {
                throw new ArgumentException("Der Export-Zielordner darf nicht innerhalb des Projekts liegen.", nameof(destinationFolderPath));
            }

            // The name is resolved before the export information is built, because the destination
            // paths checked below are derived from it.
            var resolvedExportName = ResolveBranchContentExportName(project, projectFolder, exportName);
            var exportInformation = new NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches.BranchContentExportInformation
            {
                WebProject = project,
                DestinationRootFolderPath = destinationFolder,
                Name = resolvedExportName,
                ExportAsSingleFile = exportAsSingleFile
            };

            // The existence check runs before the destination folder is created, so a rejected
            // export does not create it.
            EnsureBranchContentExportTargetDoesNotExist(exportInformation);
            destinationFolder.Create();

            var exportStartedUtc = DateTime.UtcNow;
            NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches.BranchContentExportController.Export(exportInformation);
            var exportFinishedUtc = DateTime.UtcNow;

            // Both modes need the XML file: in folder mode it lies inside the exported base
            // folder.
            var destinationFile = exportInformation.GetDestinationFilePathIntelligent();
            var destinationFolderPathAfterExport = exportAsSingleFile
                ? null
                : exportInformation.GetDestinationBaseFolderPathIntelligent();
            if (destinationFile == null || !destinationFile.Exists)
            {
                throw new InvalidOperationException($"Der Branchen-/Content-Export wurde ausgeführt, aber die erwartete XML-Datei „{destinationFile?.FullName}“ wurde nicht gefunden.");
            }

            // In folder mode the whole export folder is measured. In single-file mode the result
            // is one file with the XML's length.
            var (fileCount, totalSizeBytes) = destinationFolderPathAfterExport is { Exists: true }
                ? GetDirectoryStats(destinationFolderPathAfterExport)
                : (1, destinationFile.Length);
            // In folder mode the package is read from the folder, so the media folder and
            // directory stats are included.
            var packageInfo = ReadBranchContentPackageInfo(destinationFolderPathAfterExport?.FullName ?? destinationFile.FullName);

            var metadata = AutomationServerDiscovery.CreateMetadata(
                "zp_branch_content_export_create",
                "A local NorvoFen branch/content package was exported from the project without building, publishing, or uploading.",
                [
                    "Keep export.file_path or export.folder_path for later archive/import workflows.",
                    "Call zp_branch_content_package_inspect to re-read package counts from disk.",
                    "Call zp_project_backup_create before zp_branch_content_import_replace when rollback matters."
                ],
                [
                    "zp_branch_content_package_inspect",
                    "zp_branch_content_import_replace",
                    "zp_project_backup_create",
                    "zp_project_info",
                    "zp_pages_list",
                    "zp_assets_list",
                    "zp_usage_guide"
                ],
                [
                    "The export always uses the existing runtime branch exporter, which exports all project folders/pages and referenced assets.",
                    "Existing target files/folders are rejected to avoid accidental overwrite.",
                    "This tool writes only to the local destination folder; it does not mutate the opened project."
                ],
                false);

            // FilePath is null in folder mode even though the XML exists there; FolderPath is null
            // in single-file mode.
            return new BranchContentExportCreateResult(
                Metadata: metadata,
                Mutation: new AutomationMutationInfo(
                    "create_branch_content_export",
                    true,
                    ["ExportPackage"],
                    [],
                    null),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Export: new BranchContentExportInfo(
                    DestinationRootFolderPath: destinationFolder.FullName,
                    Name: resolvedExportName,
                    ExportAsSingleFile: exportAsSingleFile,
                    FilePath: exportAsSingleFile ? destinationFile.FullName : null,
                    FolderPath: destinationFolderPathAfterExport?.FullName,
                    FileCount: fileCount,
                    SizeBytes: totalSizeBytes,
                    StartedUtc: exportStartedUtc,
                    FinishedUtc: exportFinishedUtc),
                Package: packageInfo);
        });
    }


    /// <summary>
    /// Replaces the pages of a project with the content of a branch/content package through the
    /// runtime importer. File assets, the logo and page keywords are handled in separate later
    /// steps. It needs explicit confirmation and returns the project info from before and after the
    /// import.
    /// </summary>
    public BranchContentImportMutationResult ImportBranchContentPackage(
        string? projectPath,
        string sourcePath,
        bool confirmReplaceProjectContent,
        bool clearImageAssetsBefore = true,
        bool clearFileAssetsBefore = true,
        bool importLogo = true,
        bool markAllPagesDirty = true,
        bool updateKeywords = true)
    {
        if (!confirmReplaceProjectContent)
        {
            throw new ArgumentException(
                "Der Branchen-/Content-Import ersetzt die Projektseiten dauerhaft. Setzen Sie confirmReplaceProjectContent=true, wenn das beabsichtigt ist.",
                nameof(confirmReplaceProjectContent));
        }

        // The package is parsed before the project is opened, so a missing or malformed package
        // fails without touching the project.
        var packageInfo = ReadBranchContentPackageInfo(sourcePath);
        return OpenProject(projectPath, ReadOnlyMode.ForceOpen, fullLoad: true, (project, resolvedProjectPath) =>
        {
            // projectInfo is captured before the import and returned as BeforeProject for
            // comparison.
            var projectInfo = BuildProjectInfo(project, resolvedProjectPath);
            var warnings = new List<string>();
            var startedUtc = DateTime.UtcNow;
            try
            {
                // clearImageAssetsBefore is passed as ClearAllBefore; file assets are cleared
                // separately by ImportBranchContentFileAssets.
                NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches.BranchContentImportController.Import(
                    new NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches.BranchContentImportInformation
                    {
                        WebProject = project,
                        SourcePath = new ZspFileOrDirectoryInfo(packageInfo.SourcePath),
                        ClearAllBefore = clearImageAssetsBefore,
                        HeaderArticleImageScalingInformation = new NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Header.HeaderArticleImageScalingInformation()
                    });
            }
            finally
            {
                // The finally block re-enables the dependency manager whether the importer
                // succeeds or throws. An importer exception still propagates after this.
                project.DependencyManager.EverythingReallyDisabled = false;
                project.DependencyManager.Enabled = true;
            }

            // File assets come after the runtime import, and each failure on a single file becomes
            // a warning.
            var importedFileAssetCount = ImportBranchContentFileAssets(project, packageInfo, clearFileAssetsBefore, warnings);

            // A failed logo import is downgraded to a warning, so the page import already done is
            // kept and reported.
            if (importLogo)
            {
                try
                {
                    NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches.BranchContentImportController.ImportLogoOnly(
                        new NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches.BranchContentImportInformation
                        {
                            WebProject = project,
                            SourcePath = new ZspFileOrDirectoryInfo(packageInfo.SourcePath),
                            ClearAllBefore = false
                        });
                }
                catch (Exception exception)
                {
                    warnings.Add($"Logo konnte nicht importiert werden: {exception.Message}");
                }
            }

            // Keyword updating is also best-effort: an exception is recorded as a warning and the
            // method continues.
            if (updateKeywords)
            {
                try
                {
                    UpdateAllPageKeywords(project);
                }
                catch (Exception exception)
                {
                    warnings.Add($"Seiten-Schlüsselwörter konnten nicht aktualisiert werden: {exception.Message}");
                }
            }

            var finishedUtc = DateTime.UtcNow;
            // When markAllPagesDirty is set, MarkAllPagesDirtyForAutomation supplies the refresh
            // info. If it returns null, a build-only refresh with a different message is used
            // instead. When the flag is off, the build-only refresh is used directly.
            var refresh = markAllPagesDirty
                ? MarkAllPagesDirtyForAutomation(
                    project,
                    "Branchen-/Content-Paket wurde per AutomationServer importiert.",
                    warnings,
                    requiresPreviewSmoke: true,
                    BranchContentImportRecommendedTools,
                    "Ein Branchen-/Content-Paket wurde importiert und alle Seiten wurden für Preview/Output als geändert markiert. Lese Seiten und Assets neu und starte zp_build_website; nutze zp_preview_smoke oder zp_link_check zur Migrationskontrolle.")
                    ?? CreateBuildOnlyRefreshInfo(
                        project,
                        warnings,
                        "Ein Branchen-/Content-Paket wurde importiert. Das Dirty-Markieren aller Seiten konnte nicht bestätigt werden; starte zp_build_website und prüfe das Ergebnis mit zp_preview_smoke oder zp_link_check.",
                        requiresBuild: true,
                        requiresPreviewSmoke: true,
                        BranchContentImportRecommendedTools)
                : CreateBuildOnlyRefreshInfo(
                    project,
                    warnings,
                    "Ein Branchen-/Content-Paket wurde importiert, aber markAllPagesDirty=false gesetzt. Lese Seiten und Assets neu und starte zp_build_website, damit generierte Ausgabe das importierte Projekt reflektiert.",
                    requiresBuild: true,
                    requiresPreviewSmoke: true,
                    BranchContentImportRecommendedTools);

            var metadata = AutomationServerDiscovery.CreateMetadata(
                "zp_branch_content_import_replace",
                "The branch/content package was imported through the existing runtime importer. Project pages were replaced intentionally after explicit confirmation.",
                [
                    "Call zp_pages_list to inspect the imported page tree.",
                    "Call zp_assets_list to inspect imported image assets.",
                    "Call zp_build_website when local output should reflect the imported content."
                ],
                [
                    "zp_branch_content_package_inspect",
                    "zp_project_backup_create",
                    "zp_pages_list",
                    "zp_assets_list",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "This is a destructive replace operation for project pages.",
                    "Root-level file assets are imported by the AutomationServer after the runtime page/image import; specialized future package formats may still need narrower testing.",
                    "Build and publish are separate explicit steps."
                ],
                false);

            // Mutation scope lists pages, articles, attributes and image and file assets. The
            // final project info is built after all steps, including keyword updates.
            return new BranchContentImportMutationResult(
                Metadata: metadata,
                Mutation: new AutomationMutationInfo(
                    "import_branch_content_replace",
                    true,
                    ["Pages", "Articles", "Attributes", "ImageAssets", "FileAssets"],
                    warnings,
                    refresh),
                Package: packageInfo,
                BeforeProject: projectInfo,
                BuildProjectInfo(project, resolvedProjectPath),
                Import: new BranchContentImportInfo(
                    SourcePath: packageInfo.SourcePath,
                    XmlFilePath: packageInfo.XmlFilePath,
                    ClearImageAssetsBefore: clearImageAssetsBefore,
                    ClearFileAssetsBefore: clearFileAssetsBefore,
                    ImportedFileAssetCount: importedFileAssetCount,
                    ImportLogo: importLogo,
                    MarkAllPagesDirty: markAllPagesDirty,
                    UpdateKeywords: updateKeywords,
                    StartedUtc: startedUtc,
                    FinishedUtc: finishedUtc));
        });
    }


    /// <summary>
    /// Resolves the package's XML file, requires a branch root element, and derives counts from
    /// XPath queries on it. It also decides whether the package is a folder or a single file and
    /// measures it on disk. The file and size figures come from the directory or from the XML file
    /// alone, depending on that decision.
    /// </summary>
    private static BranchContentPackageInfo ReadBranchContentPackageInfo(string sourcePath)
    {
        var (xmlFile, resolvedSourcePath, wasDirectoryInput) = ResolveBranchContentPackageXmlFile(sourcePath);
        var document = LoadBranchContentXmlDocument(xmlFile);
        var root = document.SelectSingleNode("branch")
            ?? throw new InvalidOperationException($"Die Datei „{xmlFile.FullName}“ enthält keinen branch-Root-Knoten.");

        var folder = xmlFile.Directory;
        var mediaFolder = folder?.CombineDirectory("media");
        // A package counts as a folder if a directory was given, if the file is named branch.xml,
        // or if a media folder sits beside it. A file C:\x\export.xml with no media folder next to
        // it is therefore single_file.
        var likelyBranchFolder = wasDirectoryInput
            || xmlFile.Name.Equals("branch.xml", StringComparison.OrdinalIgnoreCase)
            || mediaFolder is { Exists: true };
        // For a single file the stats are (1, XML length). For a folder they cover every file
        // under the XML's directory.
        var (fileCount, totalSizeBytes) = likelyBranchFolder && folder is { Exists: true }
            ? GetDirectoryStats(folder)
            : (1, xmlFile.Length);

        // Queries starting with .// count matching elements at any depth. Bare names like
        // attribute or image count only direct children of the branch root.
        var allPageNodeCount = CountXmlNodes(root, ".//page");
        var folderPageCount = CountXmlNodes(root, ".//page[@type='ProjectFolder']");
        // Normal pages are all page nodes minus ProjectFolder pages. For example, 12 page nodes
        // with 3 folders give 9. Math.Max keeps the result at zero or above.
        var htmlPageNodeCount = folderPageCount == 0 ? allPageNodeCount : Math.Max(0, allPageNodeCount - folderPageCount);
        var pageItemCount = CountXmlNodes(root, ".//pageItem");
        var containerCount = CountXmlNodes(root, ".//container");
        var paragraphCount = CountXmlNodes(root, ".//paragraph");
        var columnCount = CountXmlNodes(root, ".//column");
        var attributeCount = CountXmlNodes(root, "attribute");
        var imageAssetCount = CountXmlNodes(root, "image");
        var fileAssetCount = CountXmlNodes(root, "file");
        var imageCategoryCount = CountXmlNodes(root, "imageCategory");
        var hasLogo = root.SelectSingleNode("logo") != null;
        // Any element whose local name starts with data, at any depth, marks the package as
        // containing embedded media data.
        var hasOnlineDataNodes = CountXmlNodes(root, ".//*[starts-with(local-name(), 'data')]") > 0;
        // Null means there is no media folder, which is kept apart from a media folder with zero
        // files.
        var mediaFileCount = mediaFolder is { Exists: true }
            ? mediaFolder.EnumerateFiles("*", SearchOption.AllDirectories).Count()
            : (int?)null;

        return new BranchContentPackageInfo(
            SourcePath: resolvedSourcePath,
            XmlFilePath: xmlFile.FullName,
            PackageKind: likelyBranchFolder ? "folder" : "single_file",
            BranchName: ReadXmlAttribute(root, "name"),
            BranchVersion: ReadXmlAttribute(root, "version"),
            PageCount: allPageNodeCount,
            ProjectFolderCount: folderPageCount,
            NormalPageCount: htmlPageNodeCount,
            PageItemCount: pageItemCount,
            ContainerCount: containerCount,
            ParagraphCount: paragraphCount,
            ParagraphColumnCount: columnCount,
            GlobalAttributeCount: attributeCount,
            ImageAssetCount: imageAssetCount,
            FileAssetCount: fileAssetCount,
            ImageCategoryCount: imageCategoryCount,
            HasLogo: hasLogo,
            ContainsEmbeddedMediaData: hasOnlineDataNodes,
            ExternalMediaFileCount: mediaFileCount,
            FileCount: fileCount,
            SizeBytes: totalSizeBytes);
    }


    /// <summary>
    /// Imports the package's root-level file nodes as file assets and returns how many were stored.
    /// If clearFileAssetsBefore is set, existing file assets are deleted first. Failures on
    /// individual files become warnings rather than aborting the loop.
    /// </summary>
    private static int ImportBranchContentFileAssets(
        WebProject project,
        BranchContentPackageInfo packageInfo,
        bool clearFileAssetsBefore,
        ICollection<string> warnings)
    {
        // When the package has no file nodes, the method returns before clearing, so existing file
        // assets survive even with clearFileAssetsBefore set.
        if (packageInfo.FileAssetCount <= 0)
        {
            return 0;
        }

        if (clearFileAssetsBefore)
        {
            // ToList takes a snapshot before deleting, so the asset collection is not enumerated
            // while it is being changed.
            project.AssetManager.GetAllFileAssets()
                .ToList()
                .ForEach(static file => file.Delete(CreateStoreInformation()));
        }

        // The XML is resolved and parsed again from the stored SourcePath rather than reusing the
        // document read for packageInfo.
        var (xmlFile, _, _) = ResolveBranchContentPackageXmlFile(packageInfo.SourcePath);
        var document = LoadBranchContentXmlDocument(xmlFile);
        var root = document.SelectSingleNode("branch")
            ?? throw new InvalidOperationException($"Die Datei „{xmlFile.FullName}“ enthält keinen branch-Root-Knoten.");
        // Media files are looked up only for folder packages. For single files the loader gets a
        // null media folder path.
        var mediaFolderPath = packageInfo.PackageKind.Equals("folder", StringComparison.OrdinalIgnoreCase)
            ? xmlFile.Directory?.CombineDirectory("media")
            : null;

        var importedFileAssetCount = 0;
        // A null result from SelectNodes is treated as an empty set.
        foreach (XmlNode fileNode in root.SelectNodes("file")?.Cast<XmlNode>() ?? Array.Empty<XmlNode>())
        {
            try
            {
                var loaded = NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading.FileAssetLoader.LoadFileAsset(
                    fileNode,
                    new NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading.FileAssetLoaderInformation
                    {
                        MediaFolderPath = mediaFolderPath
                    });
                // The category is resolved from the loaded asset's relative source folder, so
                // imported files keep their folder grouping.
                var category = ResolveFileCategory(project, null, loaded.RelativeSourceFolderPath, CreateStoreInformation());
                var asset = loaded.ToFileAsset(project, category);
                asset.Store(CreateStoreInformation());
                importedFileAssetCount++;
            }
            catch (Exception exception)
            {
                // The warning label prefers the source file name, then the name, then the object
                // ID, and finally a fixed fallback text.
                var fileLabel = ReadXmlAttribute(fileNode, "sourceFileName")
                    ?? ReadXmlAttribute(fileNode, "name")
                    ?? ReadXmlAttribute(fileNode, "objectID")
                    ?? "unbekannt";
                warnings.Add($"Datei-Asset „{fileLabel}“ konnte nicht importiert werden: {exception.Message}");
            }
        }

        // Only successfully stored assets are counted; failed ones appear only in warnings.
        return importedFileAssetCount;
    }


    /// <summary>
    /// Loads the branch XML with DTD processing prohibited and no XmlResolver on either the reader
    /// or the document. A file with a DOCTYPE therefore fails with an XmlException, and external
    /// resources are never fetched.
    /// </summary>
    private static System.Xml.XmlDocument LoadBranchContentXmlDocument(FileInfo xmlFile)
    {
        var readerSettings = new System.Xml.XmlReaderSettings
        {
            DtdProcessing = System.Xml.DtdProcessing.Prohibit,
            XmlResolver = null
        };
        var document = new System.Xml.XmlDocument { XmlResolver = null };
        using var reader = System.Xml.XmlReader.Create(xmlFile.FullName, readerSettings);
        document.Load(reader);
        return document;
    }
}
