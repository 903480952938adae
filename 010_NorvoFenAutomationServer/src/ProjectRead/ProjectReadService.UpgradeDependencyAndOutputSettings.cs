/*
 * Runs the web project upgrade check and the upgrade itself, loads projects for the upgrader, and
 * maps upgrade, dependency and output-folder outcomes into automation result records. It also
 * reads or changes the local output base folder. Upgrade work goes from RunProjectUpgradeCheck to
 * PerformProjectUpgrade, which picks one of two converter paths from the check's
 * NeedLegacyConverter flag and hands LoadWebProjectForUpgrade to the upgrader as its project
 * loader; the Map methods then flatten the outcomes. Dependency inspection and repair turn
 * failures into warnings or failed operation records instead of throwing. The two public
 * output-settings methods open the project through OpenProject and end with
 * ToProjectOutputSettingsInfo, which reloads the settings so the returned state matches what is
 * stored.
 */
using System.Diagnostics;
using System.IO;
using ModelContextProtocol;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeApp.Upgrading;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Builds the check request with automation download controllers for layouts and widgets. The
    /// online-command-URL mapper returns the command unchanged and turns a null command into an
    /// empty string.
    /// </summary>
    private static WebProjectUpgradeCheckResult RunProjectUpgradeCheck(string projectRootPath, bool force)
    {
        return WebProjectUpgradeController.CheckUpdate(new WebProjectUpgradeCheckInformation
        {
            WebProjectBaseFolderPath = projectRootPath,
            Force = force,
            LayoutDownloader = new AutomationLayoutDownloadController(),
            WidgetDownloader = new AutomationWidgetDownloadController(),
            GetOnlineCommandUrl = command => command ?? string.Empty
        });
    }

    /// <summary>
    /// Chooses the converter path from the earlier check. A project that needs the legacy converter
    /// is upgraded through an external upgrade process in a dynamic module, and every other project
    /// goes through the linked new converter runtime. Both requests run without UI, pass the
    /// current process ID with a zero window handle, wrap the cancellation token in a Cancelable
    /// for progress, and use one folder environment for backup, caching and project loading.
    /// </summary>
    private static WebProjectUpgradePerformResult? PerformProjectUpgrade(
        string projectRootPath,
        WebProjectUpgradeCheckResult beforeRuntimeCheck,
        bool force,
        bool keepTemporaryProjectOnError,
        bool ignoreValidationErrors,
        bool forceRealWebProjectBaseFolder,
        IProgress<ProgressNotificationValue>? progress,
        CancellationToken cancellationToken)
    {
        // One environment instance is created here and shared by the loaders and by the backup and
        // caching roles, so every project the upgrader loads sees the same folders.
        var upgradeEnvironment = CreateFolderEnvironment(null);

        if (beforeRuntimeCheck.NeedLegacyConverter)
        {
            return WebProjectUpgradeController.PerformUpgradeThroughExternalUpgradeProcessInDynamicModule(new WebProjectUpgradePerformInformation
            {
                WebProjectBaseFolderPath = projectRootPath,
                QuickLoadWebProjectFunc = path => LoadWebProjectForUpgrade(path, ReadOnlyMode.WRITE_SETTINGS_DIGEST_FILES_AND_PAGESTATES_ONLY, upgradeEnvironment),
                Force = force,
                ForceRealWebProjectBaseFolder = forceRealWebProjectBaseFolder,
                IsMajorUpgrade = beforeRuntimeCheck.IsMajorVersionUpgrade,
                NeedLegacyConverter = beforeRuntimeCheck.NeedLegacyConverter,
                ShowUI = false,
                KeepTemporaryProjectOnError = keepTemporaryProjectOnError,
                IgnoreValidationErrors = ignoreValidationErrors,
                MajorUpgradeFromVersion = beforeRuntimeCheck.MajorUpgradeFromVersion,
                LayoutDownloader = new AutomationLayoutDownloadController(),
                WidgetDownloader = new AutomationWidgetDownloadController(),
                BackupEnvironment = upgradeEnvironment,
                CachingEnvironment = upgradeEnvironment,
                UpgradeModuleDownloader = DownloadAndInstallUpgradeModule,
                ParentProcessID = Process.GetCurrentProcess().Id,
                ParentWindowHandle = IntPtr.Zero,
                Progress = new Cancelable(cancellationToken)
            });
        }

        // The new converter also gets a read-only loader that quick-loads single files from disk,
        // alongside the writable loader set in the main request.
        return WebProjectNewUpgradeController.PerformUpgradeWithLinkedNewConverterRuntime(new WebProjectUpgradePerformInformation
        {
            WebProjectBaseFolderPath = projectRootPath,
            QuickLoadWebProjectFunc = path => LoadWebProjectForUpgrade(path, ReadOnlyMode.WRITE_SETTINGS_DIGEST_FILES_AND_PAGESTATES_ONLY, upgradeEnvironment),
            Force = force,
            ForceRealWebProjectBaseFolder = forceRealWebProjectBaseFolder,
            Progress = new Cancelable(cancellationToken),
            IsMajorUpgrade = beforeRuntimeCheck.IsMajorVersionUpgrade,
            NeedLegacyConverter = beforeRuntimeCheck.NeedLegacyConverter,
            ShowUI = false,
            MajorUpgradeFromVersion = beforeRuntimeCheck.MajorUpgradeFromVersion,
            LayoutDownloader = new AutomationLayoutDownloadController(),
            WidgetDownloader = new AutomationWidgetDownloadController(),
            KeepTemporaryProjectOnError = keepTemporaryProjectOnError,
            IgnoreValidationErrors = ignoreValidationErrors,
            UpgradeModuleDownloader = DownloadAndInstallUpgradeModule,
            ParentProcessID = Process.GetCurrentProcess().Id,
            ParentWindowHandle = IntPtr.Zero,
            BackupEnvironment = upgradeEnvironment,
            CachingEnvironment = upgradeEnvironment
        }, new WebProjectNewUpgradeControllerAdditionalInformation
        {
            GlobalFolderEnvironment = upgradeEnvironment,
            PhpCheckEnvironment = upgradeEnvironment,
            QuickLoadWebProjectReadOnlyFunc = path => LoadWebProjectForUpgrade(path, ReadOnlyMode.READ_SINGLE_FILES_FROM_DISK, upgradeEnvironment)
        });
    }

    /// <summary>
    /// Creates a project whose context uses the given environment for every environment role. It
    /// then loads the project fully in the writable mode or quick-loads it in the single-file read
    /// mode; any other mode throws ArgumentOutOfRangeException.
    /// </summary>
    private static WebProject LoadWebProjectForUpgrade(string projectBasePath, ReadOnlyMode mode, AutomationFolderEnvironment environment)
    {
        var webProjectContext = new WebProjectContext
        {
            CachingEnvironment = environment,
            GlobalFolderEnvironment = environment,
            PersistanceEnvironment = environment,
            PreviewOutputWebServerEnvironment = environment,
            WebNotificationEnvironment = environment,
            WebFontsProvider = environment
        };

        var project = new WebProject(webProjectContext, mode);
        // The locator and the web environment both take the project itself, so they can only be
        // attached to the context after the project is constructed and before it is loaded.
        var layoutAndVariantLocator = new NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator.DefaultLayoutAndVariantLocator(project);
        webProjectContext.LayoutAndVariantLocator = layoutAndVariantLocator;
        webProjectContext.WebEnvironment = new NorvoFen.RuntimeBusinessLogic.Webbing.Misc.SimpleWebEnvironment(project);
        // Every open check on this project is answered with success, so that event cannot stop the
        // load below.
        project.Events.CheckOpen.Add((_, e) =>
        {
            e.Success = true;
        }, true);

        switch (mode)
        {
            case ReadOnlyMode.WRITE_SETTINGS_DIGEST_FILES_AND_PAGESTATES_ONLY:
                project.Load(new ZspFileOrDirectoryInfo(projectBasePath));
                break;
            case ReadOnlyMode.READ_SINGLE_FILES_FROM_DISK:
                project.QuickLoad(new ZspFileOrDirectoryInfo(projectBasePath));
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(mode), mode, null);
        }

        return project;
    }

    /// <summary>
    /// Returns null without opening anything when the check says the current runtime cannot open
    /// the project. An error while opening becomes a warning carrying the exception message and
    /// also yields null, so a failed summary never fails the caller.
    /// </summary>
    private static ProjectInfo? TryReadProjectInfoIfOpenable(
        string projectRootPath,
        ProjectUpgradeCheckInfo afterCheck,
        ICollection<string> warnings)
    {
        if (!afterCheck.CanOpenWithCurrentRuntime)
        {
            return null;
        }

        try
        {
            return OpenProject(projectRootPath, ReadOnlyMode.READ_SINGLE_FILES_FROM_DISK, false, (project, resolvedProjectPath) =>
                BuildProjectInfo(project, resolvedProjectPath));
        }
        catch (Exception ex)
        {
            warnings.Add("Projekt wurde geprüft, konnte aber für die Ergebniszusammenfassung nicht geöffnet werden: " + ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Copies the check flags and stamps the mapping time in UTC. The seventh value is true only
    /// when none of NeedUpgrade, NeedLegacyConverter and IsMajorVersionUpgrade is set; for example,
    /// a major upgrade without the other two flags gives false.
    /// </summary>
    private static ProjectUpgradeCheckInfo MapProjectUpgradeCheckInfo(WebProjectUpgradeCheckResult check)
    {
        return new ProjectUpgradeCheckInfo(
            check.NeedUpgrade,
            check.AllowUpgrade,
            check.IsMajorVersionUpgrade,
            check.NeedLegacyConverter,
            check.MajorUpgradeFromVersion,
            check.ShouldAskConfirm,
            !check.NeedUpgrade && !check.NeedLegacyConverter && !check.IsMajorVersionUpgrade,
            DateTime.UtcNow);
    }

    /// <summary>
    /// Flattens an upgrade result into a record that stays valid when result is null, falling back
    /// to empty arrays, DoNotRebuild and not cancelled. Success comes from DidSucceed when there is
    /// a result; without one it is the negation of performed. So a skipped upgrade (performed
    /// false) counts as success, and a performed upgrade without a result counts as failure.
    /// </summary>
    private static ProjectUpgradePerformInfo MapProjectUpgradePerformInfo(
        bool performed,
        WebProjectUpgradePerformResult? result,
        string converterKind,
        bool force,
        bool forceRealWebProjectBaseFolder,
        bool keepTemporaryProjectOnError,
        bool ignoreValidationErrors)
    {
        return new ProjectUpgradePerformInfo(
            performed,
            result?.DidSucceed() ?? !performed,
            converterKind,
            force,
            forceRealWebProjectBaseFolder,
            keepTemporaryProjectOnError,
            ignoreValidationErrors,
            result?.ProjectBasePath,
            result?.OriginalSourceProjectBasePath,
            (result?.WebProjectUpgradeResultRebuildSuggestion ?? WebProjectUpgradeResultRebuildType.DoNotRebuild).ToString(),
            result?.Cancelled ?? false,
            result?.TemporaryProjectOnErrorFolderPath,
            result?.AdditionalFilesToSendDuringProjectReporting ?? Array.Empty<string>(),
            result?.EndUserInfos,
            result?.ErrorsAndWarnings.Select(MapProjectUpgradeMessage).ToArray() ?? Array.Empty<ProjectUpgradeMessageInfo>(),
            result?.Exceptions?.Select(MapProjectUpgradeException).ToArray() ?? Array.Empty<ProjectUpgradeExceptionInfo>(),
            result?.IgnoredValidationExceptions?.Select(MapProjectUpgradeException).ToArray() ?? Array.Empty<ProjectUpgradeExceptionInfo>(),
            MapProjectUpgradeExternalProcess(result?.ExternalProcessInfos));
    }

    /// <summary>
    /// The message type becomes its name string. The error type and error message are null when the
    /// message carries no exception.
    /// </summary>
    private static ProjectUpgradeMessageInfo MapProjectUpgradeMessage(WebProjectUpgradeErrorWarningInfo message)
    {
        return new ProjectUpgradeMessageInfo(message.Type.ToString(), message.Text, message.Error?.GetType().FullName, message.Error?.Message);
    }

    private static ProjectUpgradeExceptionInfo MapProjectUpgradeException(Exception exception)
    {
        // Falls back to the short type name when FullName is null, and keeps the full ToString
        // text, which includes the stack trace, for diagnostics.
        return new ProjectUpgradeExceptionInfo(exception.GetType().FullName ?? exception.GetType().Name, exception.Message, exception.ToString());
    }

    private static ProjectUpgradeExternalProcessInfo? MapProjectUpgradeExternalProcess(WebProjectUpgradePerformResultExternalProcessInfos? information)
    {
        return information is null
            ? null
            : new ProjectUpgradeExternalProcessInfo(
                information.ExternalProcessRemarks,
                information.ExternalProcessPath,
                information.ExternalProcessArguments,
                information.ExternalProcessWorkingDirectory,
                information.ExternalProcessExitCode);
    }

    /// <summary>
    /// Reports a repair operation for one layout through three flags. With no layout they are
    /// false, false, true, meaning nothing was attempted and it still counts as success. After a
    /// completed check they are true, the download outcome, true. When the download throws they are
    /// true, false, false, and the message is the exception text.
    /// </summary>
    private static ProjectDependencyRepairOperationInfo DownloadLayoutDependency(WebProject project, string scope, Layout? layout, Action beforeDownloading)
    {
        if (layout is null)
        {
            return new ProjectDependencyRepairOperationInfo(scope, null, false, false, true, "Kein Layoutordner vorhanden; nichts zu reparieren.");
        }

        try
        {
            // The return value tells whether a download happened; false means the layout was
            // already up to date. beforeDownloading is passed through to the controller unchanged.
            var downloaded = AutomationLayoutDownloadController.CheckDownloadLayout(project, layout, null, beforeDownloading);
            return new ProjectDependencyRepairOperationInfo(scope, layout.BaseFolderPath.Name, true, downloaded, true, downloaded ? "Layout-Abhängigkeiten wurden heruntergeladen." : "Layout-Abhängigkeiten waren bereits aktuell.");
        }
        catch (Exception ex)
        {
            return new ProjectDependencyRepairOperationInfo(scope, layout.BaseFolderPath.Name, true, false, false, ex.Message);
        }
    }

    /// <summary>
    /// Uses the same result shape as the layout repair, under the fixed scope widgets and with no
    /// folder name. Exceptions become a failed operation instead of propagating.
    /// </summary>
    private static ProjectDependencyRepairOperationInfo DownloadWidgetDependencies(WebProject project, Action? progressAction)
    {
        try
        {
            var downloaded = AutomationWidgetDownloadController.CheckDownloadWidgets(project, progressAction);
            return new ProjectDependencyRepairOperationInfo("widgets", null, true, downloaded, true, downloaded ? "Widget-Abhängigkeiten wurden heruntergeladen." : "Widget-Abhängigkeiten waren bereits aktuell.");
        }
        catch (Exception ex)
        {
            return new ProjectDependencyRepairOperationInfo("widgets", null, true, false, false, ex.Message);
        }
    }

    /// <summary>
    /// Gathers the current layout, the shared layout and the incomplete global widgets; read
    /// failures become warnings and null or empty parts rather than exceptions. Only the first
    /// maxWidgets widgets are returned, but the summary counts all of them. With 7 incomplete
    /// widgets and maxWidgets 5, it reports 7 found, 5 returned and a truncated flag of true. A
    /// zero or negative maxWidgets returns none.
    /// </summary>
    private static ProjectDependencyStatusInspection InspectProjectDependencies(WebProject project, ICollection<string> warnings, int maxWidgets)
    {
        var currentLayout = MapDependencyLayout("current", SafeGetCurrentLayout(project, warnings));
        var sharedLayout = MapDependencyLayout("shared", SafeGetSharedLayout(project, warnings));
        var incompleteWidgets = GetIncompleteGlobalWidgets(project, warnings);
        var returnedWidgets = incompleteWidgets.Take(maxWidgets).ToArray();
        // The first flag is true when either layout is incomplete or any widget is incomplete,
        // including widgets beyond the returned limit. A layout that is missing counts as
        // complete.
        var summary = new ProjectDependencyStatusSummaryInfo(
            currentLayout?.IsIncomplete == true || sharedLayout?.IsIncomplete == true || incompleteWidgets.Count > 0,
            currentLayout?.IsIncomplete ?? false,
            sharedLayout?.IsIncomplete ?? false,
            incompleteWidgets.Count,
            returnedWidgets.Length,
            incompleteWidgets.Count > returnedWidgets.Length,
            maxWidgets,
            DateTime.UtcNow);
        return new ProjectDependencyStatusInspection(summary, currentLayout, sharedLayout, returnedWidgets);
    }

    /// <summary>
    /// Wraps GetLayout so that a read error adds a warning and yields null instead of stopping the
    /// inspection.
    /// </summary>
    private static Layout? SafeGetCurrentLayout(WebProject project, ICollection<string> warnings)
    {
        try
        {
            return project.GetLayout(true);
        }
        catch (Exception ex)
        {
            warnings.Add("Aktuelles Layout konnte nicht gelesen werden: " + ex.Message);
            return null;
        }
    }

    private static Layout? SafeGetSharedLayout(WebProject project, ICollection<string> warnings)
    {
        try
        {
            // The shared layout lives in a _shared subfolder of the global layouts folder. A
            // missing context or global folder environment gives a null folder, and a folder that
            // does not exist gives null; neither case adds a warning.
            var sharedFolder = project.Context?.GlobalFolderEnvironment?.FolderStorageManager.GlobalLayoutsFolder.CombineDirectory("_shared");
            return sharedFolder is { Exists: true } ? new Layout(sharedFolder) : null;
        }
        catch (Exception ex)
        {
            warnings.Add("Shared-Layout konnte nicht gelesen werden: " + ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Returns null for a missing layout. Only the version read is guarded: a broken configuration
    /// leaves version null and stores the exception message as the configuration error, so the
    /// layout is still reported.
    /// </summary>
    private static ProjectDependencyLayoutInfo? MapDependencyLayout(string role, Layout? layout)
    {
        if (layout is null)
        {
            return null;
        }

        string? configurationError = null;
        string? version = null;
        try
        {
            version = layout.Configuration.Version.ToString();
        }
        catch (Exception ex)
        {
            configurationError = ex.Message;
        }

        return new ProjectDependencyLayoutInfo(role, layout.BaseFolderPath.Name, layout.BaseFolderPath.FullName, layout.BaseFolderPath.Exists, (layout.IsLayoutIncomplete()), version, configurationError);
    }

    /// <summary>
    /// Scans the direct subfolders of the global widgets folder, keeps those the article-style
    /// helper reports as incomplete, and sorts them by folder name ignoring case. A missing folder
    /// gives an empty list without a warning; any exception during the scan gives an empty list
    /// plus a warning.
    /// </summary>
    private static IReadOnlyList<ProjectDependencyWidgetInfo> GetIncompleteGlobalWidgets(WebProject project, ICollection<string> warnings)
    {
        try
        {
            var widgetsFolder = project.Context?.GlobalFolderEnvironment?.FolderStorageManager.WidgetsFolder;
            if (widgetsFolder is null || !widgetsFolder.Exists)
            {
                return Array.Empty<ProjectDependencyWidgetInfo>();
            }

            return widgetsFolder.SafeGetDirectories()
                .Where(IncompleteArticleStyleHelper.IsArticleStyleIncomplete)
                .Select(MapDependencyWidget)
                .OrderBy(widget => widget.FolderName, StringComparer.OrdinalIgnoreCase)
                .ToArray();
        }
        catch (Exception ex)
        {
            warnings.Add("Globale Widget-Abhängigkeiten konnten nicht vollständig gelesen werden: " + ex.Message);
            return Array.Empty<ProjectDependencyWidgetInfo>();
        }
    }

    private static ProjectDependencyWidgetInfo MapDependencyWidget(DirectoryInfo folder)
    {
        var files = folder.SafeGetFiles();
        // Records how many files the folder holds and whether one of them is named widget.json in
        // any letter case. The incomplete flag is evaluated again for this folder.
        return new ProjectDependencyWidgetInfo(folder.Name, folder.FullName, files.Length, files.Any(file => file.Name.Equals("widget.json", StringComparison.OrdinalIgnoreCase)), IncompleteArticleStyleHelper.IsArticleStyleIncomplete(folder));
    }

    /// <summary>
    /// Opens the project in the single-file read mode and returns discovery metadata naming
    /// follow-up tools, along with the project info and the current output settings; nothing is
    /// written.
    /// </summary>
    public ProjectOutputSettingsResult GetProjectOutputSettings(string projectPath)
    {
        return OpenProject(projectPath, ReadOnlyMode.READ_SINGLE_FILES_FROM_DISK, (project, resolvedProjectPath) => new ProjectOutputSettingsResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_project_output_settings_get",
                "Use this result to inspect the local output and preview base folders before changing build output location.",
                new[]
                {
                    "Call zp_project_output_settings_update to change the local output base folder or reset it to the runtime default.",
                    "Call zp_build_website afterwards when local output should be regenerated in the configured output folder."
                },
                new[]
                {
                    "zp_project_output_settings_update",
                    "zp_project_settings_get",
                    "zp_build_website",
                    "zp_usage_guide"
                },
                new[]
                {
                    "This tool reads local output settings only; it does not create folders, build local output, upload files, or change publish destination settings."
                },
                true),
            BuildProjectInfo(project, resolvedProjectPath),
            ToProjectOutputSettingsInfo(project)));
    }

    /// <summary>
    /// Either resets the output base folder to the runtime default or sets it to a given path. When
    /// outputBaseFolder is null and useDefaultOutputBaseFolder is false, nothing changes and the
    /// current state is returned. The project is opened in the writable settings mode because a
    /// change gets stored.
    /// </summary>
    public ProjectOutputSettingsMutationResult UpdateProjectOutputSettings(string projectPath, string? outputBaseFolder = null, bool useDefaultOutputBaseFolder = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.WRITE_SETTINGS_DIGEST_FILES_AND_PAGESTATES_ONLY, (project, resolvedProjectPath) =>
        {
            // Setting both inputs together is rejected. A whitespace-only path combined with the
            // reset flag does not count as set, so the reset goes ahead.
            if (useDefaultOutputBaseFolder && !string.IsNullOrWhiteSpace(outputBaseFolder))
            {
                throw new ArgumentException("outputBaseFolder und useDefaultOutputBaseFolder können nicht gleichzeitig gesetzt werden.", OutputBaseFolderAttributeName);
            }

            var changedStateParts = new List<string>();
            var warnings = new List<string>();
            // The raw stored value is read first. In the reset branch, a null raw value means
            // nothing is stored, so no change is made or reported.
            var rawBefore = ReadRawOutputBaseFolderForAutomation(project);

            // Loads the output settings before reading or writing them, so the comparison below
            // uses the stored folder.
            project.SettingsOutput.Load();
            if (useDefaultOutputBaseFolder)
            {
                if (rawBefore is not null)
                {
                    // A reset clears the folder on the settings object, deletes the stored dynamic
                    // key, and flushes the dynamic settings.
                    project.SettingsOutput.SetOutputBaseFolder(null);
                    project.SettingsDynamic.DeleteValue(OutputSettingsKey);
                    project.SettingsDynamic.Flush(false);
                    changedStateParts.Add("SettingsOutput.OutputBaseFolder");
                }
            }
            else if (outputBaseFolder != null)
            {
                var newOutputBaseFolder = ResolveOutputBaseFolderForAutomation(project, outputBaseFolder);
                var previousOutputBaseFolder = project.SettingsOutput.GetOutputBaseFolder();
                // Writes only when the resolved folder differs from the current one, so setting
                // the same path again reports no change.
                if (!AreSameDirectory(previousOutputBaseFolder, newOutputBaseFolder))
                {
                    project.SettingsOutput.SetOutputBaseFolder(newOutputBaseFolder);
                    StoreOutputSettingsForAutomation(project, newOutputBaseFolder);
                    changedStateParts.Add("SettingsOutput.OutputBaseFolder");
                }

                // The warning is added whenever the folder is the content folder or lies inside
                // it, even if the setting did not change, because a build there can mix generated
                // files with source files.
                if (IsSameOrChildDirectory(project.SettingsGeneral.WebFolder, newOutputBaseFolder))
                {
                    warnings.Add("Der Output-Basisordner liegt im Projekt-Content-Ordner. Ein späterer Build kann dadurch generierte Dateien mit Projektquelldateien vermischen.");
                }
            }

            if (changedStateParts.Count > 0)
            {
                // Marks the build state as modified only after a real change.
                project.BuildStateModified = true;
            }

            // Refresh info that asks for a build is created only when something changed. No pages
            // are marked dirty, so the new folder receives output only after zp_build_website
            // runs.
            var refresh = changedStateParts.Count > 0
                ? CreateBuildOnlyRefreshInfo(
                    project,
                    warnings,
                    "Der lokale Output-Basisordner wurde geändert. Es wurden keine Seiten dirty markiert; starte zp_build_website, damit die Ausgabe in den konfigurierten Ordner geschrieben wird.",
                    requiresBuild: true)
                : null;

            // The mutation record lists the changed parts after Distinct, so each part name
            // appears at most once.
            return new ProjectOutputSettingsMutationResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_output_settings_update",
                    "The local output base folder setting was updated through SettingsDynamic outputSettings.",
                    new[]
                    {
                        "Call zp_project_output_settings_get to re-read the final state.",
                        "Call zp_build_website afterwards when generated output should be written to the configured output folder."
                    },
                    new[]
                    {
                        "zp_project_output_settings_get",
                        "zp_project_settings_get",
                        "zp_project_backup_create",
                        "zp_build_website",
                        "zp_usage_guide"
                    },
                    new[]
                    {
                        "This tool changes settings only. It does not create folders, build local output, upload files, or change publish destination settings.",
                        "The preview base folder is derived by the runtime from the parent of the output base folder and cannot be set independently."
                    },
                    false),
                new AutomationMutationInfo(
                    "update_project_output_settings",
                    changedStateParts.Count > 0,
                    changedStateParts.Distinct().ToArray(),
                    warnings,
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToProjectOutputSettingsInfo(project));
        });
    }

    /// <summary>
    /// Reloads the output settings before reading, so after an update the values reflect what was
    /// just stored. Paths are normalized with Path.GetFullPath, and the default flag compares the
    /// effective folder with the runtime default. The preview folder is only read here, since the
    /// settings derive it.
    /// </summary>
    private static ProjectOutputSettingsInfo ToProjectOutputSettingsInfo(WebProject project)
    {
        project.SettingsOutput.Load();

        var effectiveOutputBaseFolder = project.SettingsOutput.GetOutputBaseFolder();
        var defaultOutputBaseFolder = GetDefaultOutputBaseFolderForAutomation(project);
        var previewBaseFolder = project.SettingsOutput.GetPreviewBaseFolder();

        return new ProjectOutputSettingsInfo(
            ReadRawOutputBaseFolderForAutomation(project),
            Path.GetFullPath(effectiveOutputBaseFolder.FullName),
            effectiveOutputBaseFolder.Exists,
            Path.GetFullPath(defaultOutputBaseFolder.FullName),
            AreSameDirectory(effectiveOutputBaseFolder, defaultOutputBaseFolder),
            Path.GetFullPath(previewBaseFolder.FullName),
            previewBaseFolder.Exists,
            WebProjectSettingsOutput.LocalPreviewFilePath);
    }

    /// <summary>
    /// Strips surrounding whitespace and then any surrounding double or single quotes, expands
    /// environment variables, and resolves a relative path against the project's web folder. For
    /// example, with web folder C:\proj\web, the input ..\out wrapped in spaces and double quotes
    /// becomes ..\out and then C:\proj\out.
    /// </summary>
    private static DirectoryInfo ResolveOutputBaseFolderForAutomation(WebProject project, string outputBaseFolder)
    {
        var normalizedPath = outputBaseFolder.Trim().Trim('"', '\'');
        // A value made only of spaces or quotes ends up empty and is rejected here; resetting
        // requires useDefaultOutputBaseFolder instead.
        if (string.IsNullOrEmpty(normalizedPath))
        {
            throw new ArgumentException("outputBaseFolder darf nicht leer sein. Verwenden Sie useDefaultOutputBaseFolder=true, um auf den Standard zurückzusetzen.", OutputBaseFolderAttributeName);
        }

        normalizedPath = Environment.ExpandEnvironmentVariables(normalizedPath);
        // A fully qualified path is only normalized. Anything else, including a rooted path
        // without a drive, is resolved with the web folder's full path as the base.
        var fullPath = Path.IsPathFullyQualified(normalizedPath)
            ? Path.GetFullPath(normalizedPath)
            : Path.GetFullPath(normalizedPath, project.SettingsGeneral.WebFolder.FullName);

        return new DirectoryInfo(fullPath);
    }
}
