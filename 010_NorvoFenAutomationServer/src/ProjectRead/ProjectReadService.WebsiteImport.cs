using System.Diagnostics;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using ModelContextProtocol;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Security;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;
using NorvoFen.RuntimeApp.Upgrading;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBusinessLogic.Licensing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.AutomationServer.Mcp;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Matches only the opening of an img tag whose name is followed by whitespace, "&gt;" or "/",
    /// so tags such as "&lt;imgx" are not counted.
    /// </summary>
    private static readonly Regex ContentAuditImageRegex = new(
        @"<\s*img(?=\s|>|/)",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Compiled);

    private static readonly Regex ContentAuditImageTagRegex = new(
        @"<\s*img\b(?<attributes>[^>]*)>",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Compiled);

    /// <summary>
    /// The closing quote must match the opening one through the backreference, so an apostrophe
    /// inside a double-quoted alt value does not end the value early.
    /// </summary>
    private static readonly Regex ContentAuditImageAltRegex = new(
        @"\balt\s*=\s*(['""])(?<value>.*?)\1",
        RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant | RegexOptions.Compiled);

    private static readonly Regex ContentAuditH1Regex = new(
        @"<\s*h1(?=\s|>|/)",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Compiled);

    private static readonly IReadOnlyList<string> BuildRecommendedTools = new[]
    {
        "zp_build_website"
    };

    private static readonly IReadOnlyList<string> BuildPreviewRecommendedTools = new[]
    {
        "zp_build_website",
        "zp_preview_smoke",
        "zp_link_check"
    };

    private static readonly IReadOnlyList<string> ShopMutationRecommendedTools = new[]
    {
        "zp_shop_summary_get",
        "zp_shop_validate",
        "zp_build_website",
        "zp_preview_smoke",
        "zp_link_check"
    };

    private static readonly IReadOnlyList<string> UserManagementMutationRecommendedTools = new[]
    {
        "zp_user_management_users_list",
        "zp_user_management_groups_list",
        "zp_build_website"
    };

    private static readonly IReadOnlyList<string> UserManagementConfigurationRecommendedTools = new[]
    {
        "zp_user_management_ad_import_configs_list",
        "zp_user_management_users_list",
        "zp_user_management_groups_list"
    };

    private static readonly IReadOnlyList<string> AssetInventoryRecommendedTools = new[]
    {
        "zp_assets_list",
        "zp_asset_categories_list"
    };

    private static readonly IReadOnlyList<string> ProjectCreationRecommendedTools = new[]
    {
        "zp_project_info",
        "zp_project_health_check",
        "zp_build_website",
        "zp_preview_smoke"
    };

    private static readonly IReadOnlyList<string> ProjectCreationBuiltRecommendedTools = new[]
    {
        "zp_project_info",
        "zp_project_health_check",
        "zp_preview_smoke",
        "zp_link_check"
    };

    private static readonly IReadOnlyList<string> BranchContentImportRecommendedTools = new[]
    {
        "zp_pages_list",
        "zp_assets_list",
        "zp_project_health_check",
        "zp_build_website",
        "zp_preview_smoke",
        "zp_link_check"
    };

    private static readonly IReadOnlyList<string> RemoteShopBackendRecommendedTools = new[]
    {
        "zp_shop_remote_order_get",
        "zp_shop_remote_orders_list",
        "zp_shop_remote_backend_session_create"
    };

    /// <summary>
    /// The attribute value is matched lazily up to the same quote character; unquoted values are
    /// not matched.
    /// </summary>
    private static readonly Regex HtmlReferenceRegex = new(
        @"(?<attribute>src|href)\s*=\s*(['""])(?<url>.*?)\1",
        RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

    private static readonly Regex HtmlTitleRegex = new(
        @"<title[^>]*>(?<title>.*?)</title>",
        RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

    /// <summary>
    /// The closing tag must have the same level as the opening one, so "&lt;h2&gt;...&lt;/h3&gt;"
    /// does not match.
    /// </summary>
    private static readonly Regex HtmlHeadingRegex = new(
        @"<h(?<level>[1-6])\b[^>]*>(?<text>.*?)</h\k<level>>",
        RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);

    private static readonly Regex HtmlTagRegex = new(
        @"<[^>]+>",
        RegexOptions.Singleline | RegexOptions.CultureInvariant);

    // Built once: the copy in ProjectReadService.SnapshotsProjectInfoAndLayouts.cs stands beside its reader.
#if AUTOMATION_SERVER_DUPLICATES
    /// <summary>
    /// Relative paths use backslash separators, so they combine as expected on Windows paths.
    /// </summary>
    private static readonly string[] ProjectAgentInstructionRelativePaths =
    [
        "AGENTS.md",
        "CODEX.md",
        ".codex\\AGENTS.md",
        ".codex\\CODEX.md",
        ".codex\\project.md"
    ];
#endif

    private static readonly SemaphoreSlim ProjectCreationLock = new(1, 1);

    public async Task<WebsiteImportResult> ImportWebsiteAsync(
        string sourceUrl,
        bool confirmWebsiteImport,
        string? projectsRootPath = null,
        string? projectTemplatesRootPath = null,
        string? packagingFolderPath = null,
        string? webNameOverride = null,
        string? tempFolderPath = null,
        bool rebuildAfterImport = true,
        bool cleanupDownloadedFiles = false,
        bool downloadOnlyNoImport = false,
        bool continueWhenNorvoFenCmsDetected = false,
        bool allowSharedProjectTemplates = false,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        if (!confirmWebsiteImport)
        {
            throw new InvalidOperationException(
                "Website-Import lädt externe oder lokale Website-Daten herunter und kann ein neues Projekt anlegen. Setzen Sie confirmWebsiteImport=true.");
        }

        string normalizedSourceUrl = NormalizeRequired(sourceUrl, nameof(sourceUrl));

        DateTime startedUtc = DateTime.UtcNow;
        Stopwatch stopwatch = Stopwatch.StartNew();

        List<WebsiteImportProgressMessageInfo> progressMessages = [];
        List<string> warnings = [];
        bool templateDownloadChanged = false;
        string? detectedCmsType = null;

        // Called from the import controller when the source site is recognized as a supported CMS
        // type. Returning false tells the controller not to continue; a warning is left so the
        // caller knows a backup restore must be chosen instead.
        bool WaitForContinueWhenNorvoFenCmsDetected()
        {
            cancellationToken.ThrowIfCancellationRequested();

            if (continueWhenNorvoFenCmsDetected)
            {
                return true;
            }

            warnings.Add("Ein unterstützter Zeta-CMS-Typ "
                + (detectedCmsType ?? "(unbekannt)")
                + " wurde erkannt. Wenn beabsichtigt, müssen Sie noch die Wiederherstellung aus dem gewünschten Backup wählen.");

            return false;
        }

        // Every progress report also checks for cancellation, so a cancelled token surfaces as an
        // exception at the next reported step rather than only at awaited calls.
        void ReportProgress(float current, float total, string message)
        {
            cancellationToken.ThrowIfCancellationRequested();
            progress?.Report(new ProgressNotificationValue
            {
                Progress = current,
                Total = total,
                Message = message
            });
        }

        // Notifications with no stage, progress or footer text are dropped. The first non-blank
        // text wins in the order progress, stage, footer. Every import notification is reported as
        // step 5 of 7, so fine-grained import progress never moves the overall bar.
        void Report(ImportNotifyInfo info)
        {
            if (!HasImportProgressText(info))
            {
                return;
            }

            string message = !string.IsNullOrWhiteSpace(info.ProgressText)
                ? info.ProgressText
                : !string.IsNullOrWhiteSpace(info.StageText)
                    ? info.StageText
                    : info.FooterText;

            ReportProgress(5, 7, message);
        }

        ProjectInfo? projectInfo = null;
        WebProjectImportResult? importResult = null;
        ProjectTemplateInfo templateInfo;
        string resolvedProjectsRootPath;
        string resolvedTempFolderPath;

        // A single static semaphore serializes every caller that creates a project in this
        // process, because the persisted alternative folder values below are process-wide and two
        // overlapping imports would read each other's overrides. The wait observes the token, so a
        // cancelled caller never holds the lock.
        await ProjectCreationLock.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            AutomationFolderEnvironment environment = CreateFolderEnvironment(packagingFolderPath);

            DirectoryInfo projectsRoot = ResolveProjectsRoot(projectsRootPath, environment);
            resolvedProjectsRootPath = projectsRoot.FullName;

            projectsRoot.Create();

            DirectoryInfo tempFolder = ResolveImportTempFolder(tempFolderPath);
            resolvedTempFolderPath = tempFolder.FullName;

            // The current persisted folder overrides are captured first so the finally block can
            // put them back. Restoring happens even when the import throws, so a failed run leaves
            // no changed global folder setting behind.
            object? oldProjectsRoot = PersistanceHelper.RestoreValue("alternativeProjectsFolderPath");
            object? oldPackagingRoot = PersistanceHelper.RestoreValue("alternativePackagingFolderPath");

            try
            {
                // The resolved projects root is written as a persisted value so that shared
                // runtime code, which reads folders from persistence rather than from parameters,
                // creates the project under this root.
                PersistanceHelper.SaveValue(
                    "alternativeProjectsFolderPath",
                    projectsRoot.FullName);
                // The packaging folder is only overridden when the environment reports one; an
                // empty or missing path leaves the previous persisted value in place until the
                // finally block writes it back.
                string? oldProducerRoot = environment.FolderStorageManager.PackagingFolder?.FullName;
                if (!string.IsNullOrEmpty(oldProducerRoot))
                {
                    PersistanceHelper.SaveValue(
                        "alternativePackagingFolderPath",
                        oldProducerRoot!);
                }
                // The environment is built a second time because the first instance was created
                // before the persisted overrides were written; only this second one sees the
                // temporary projects root and packaging folder.
                environment = CreateFolderEnvironment(packagingFolderPath);

                ReportProgress(0, 7, "Suche Import-Projektvorlage.");
                ProjectTemplate projectTemplate = ResolveImportProjectTemplate(
                    environment,
                    projectTemplatesRootPath,
                    allowSharedProjectTemplates);
                templateInfo = ToProjectTemplateInfo(projectTemplate);
                ReportProgress(1, 7, "Prüfe Import-Projektvorlage auf fehlende Inhalte.");
                templateDownloadChanged = AutomationProjectTemplateDownloadController.CheckDownloadProjectTemplate(
                    environment,
                    projectTemplate,
                    cancellationToken,
                    () => ReportProgress(1, 7, "Lade fehlende Inhalte der Import-Projektvorlage."),
                    () => ReportProgress(1, 7, "Fehlende Inhalte der Import-Projektvorlage geladen."));

                // After missing template content is downloaded, the template is recreated from its
                // base folder so that its cached state reflects the new files; the scope is
                // carried over because the constructor takes only the folder. The template info is
                // refreshed for the same reason.
                if (templateDownloadChanged)
                {
                    projectTemplate = new ProjectTemplate(projectTemplate.BaseFolderPath)
                    {
                        Scope = projectTemplate.Scope
                    };
                    templateInfo = ToProjectTemplateInfo(projectTemplate);
                }

                // The completeness check runs after the optional repair download, so it only fails
                // when the download could not fill the gaps.
                if (IncompleteProjectTemplateHelper.IsProjectTemplateIncomplete(projectTemplate))
                {
                    throw new InvalidOperationException(
                        "Die Import-Projektvorlage „" + projectTemplate.BaseFolderPath.FullName + "“ ist unvollständig und konnte nicht repariert werden.");
                }

                ReportProgress(2, 7, "Prüfe Shared-Layout-Abhängigkeiten.");

                // A throwaway read-only project exists only to let the shared-layout check resolve
                // and fetch layout dependencies before the import starts; it is disposed right
                // after.
                using (WebProject previewProject = new(CreateImportContext(environment), ReadOnlyMode.ReadOnly))
                {
                    AutomationLayoutDownloadController.CheckDownloadSharedLayout(
                        previewProject,
                        () =>
                            ReportProgress(2, 7, "Lade Shared-Layout."),
                        () =>
                            ReportProgress(2, 7, "Shared-Layout geladen."));
                }

                ReportProgress(3, 7, "Starte Website-Import.");

                WebsiteImportController importController = new();

                WebProjectImportResult result = await importController.ImportAsync(
                    StoreInformation.All,
                    new WebProjectImportInformation
                    {
                        UpgradeWithLinkedDll = information => PerformLinkedProjectUpgrade(
                            information,
                            environment,
                            progress,
                            cancellationToken),
                        ProjectTemplate = projectTemplate,
                        SourceUrl = normalizedSourceUrl,
                        WebNameOverride = NormalizeOptionalText(webNameOverride),
                        TempPath = tempFolder.FullName,
                        DownloadOnlyNoImport = downloadOnlyNoImport,
                        Cleanup = cleanupDownloadedFiles,
                        RebuildAfterImport = rebuildAfterImport,
                        IsOnlineChecker = () => true,
                        WantCancel = new Cancelable((_ =>
                        {
                            return cancellationToken.IsCancellationRequested ? CancelMode.Cancel : CancelMode.Continue;
                        })),
                        Progress = new ImportProgressAction(Report),
                        LayoutDownloader = new AutomationLayoutDownloadController(),
                        WidgetDownloader = new AutomationWidgetDownloadController(),
                        BackupEnvironment = environment,
                        HtmlSpiderModuleDownloader = () =>
                            AutomationDynamicModuleDownloadController.CheckAndDownloadModule(
                                "html_spider",
                                cancellationToken,
                                true),
                        HtmlImportModuleDownloader = () =>
                            AutomationDynamicModuleDownloadController.CheckAndDownloadModule(
                                "html_import",
                                cancellationToken,
                                true),
                        UpgradeModuleDownloader = () =>
                            AutomationDynamicModuleDownloadController.CheckAndDownloadModule(
                                "upgrade",
                                cancellationToken,
                                true),
                        ParentWindowHandle = IntPtr.Zero,
                        Context = CreateImportContext(environment),
                        CmsTypeDetected = info =>
                        {
                            detectedCmsType = info.CmsType;
                            warnings.Add(
                                "Das CMS der eingelesenen Webseite wurde erkannt: "
                                + (info.CmsType ?? "(unbekannt)")
                                + ".");

                            return Task.FromResult(WaitForContinueWhenNorvoFenCmsDetected());
                        },
                        GetOnlineCommandUrl = (command) => command ?? string.Empty
                    },
                    cancellationToken).ConfigureAwait(false);

                importResult = result;

                string? resolvedProjectPath = result.ProjectFileOrFolderPath?.FullName;
                // A project is only opened for the summary when the controller returned a path and
                // the run was not download-only; in download-only mode the path can exist but no
                // project is read, so counts stay zero.
                if (!string.IsNullOrEmpty(resolvedProjectPath) && !downloadOnlyNoImport)
                {
                    ReportProgress(6, 7, "Lese importiertes Projekt zur Ergebniszusammenfassung.");
                    projectInfo = OpenProject(
                        resolvedProjectPath!,
                        ReadOnlyMode.ReadOnly,
                        (project, resolvedProjectPath) => BuildProjectInfo(project, resolvedProjectPath));
                }
            }
            finally
            {
                // These writes run on both success and failure, and they write back the exact
                // objects read earlier, including null when no override existed before.
                PersistanceHelper.SaveValue(
                    "alternativeProjectsFolderPath",
                    oldProjectsRoot);
                PersistanceHelper.SaveValue(
                    "alternativePackagingFolderPath",
                    oldPackagingRoot);
            }
        }
        finally
        {
            // Released in its own outer finally so the lock is freed even if restoring the
            // persisted values throws.
            ProjectCreationLock.Release();
        }

        stopwatch.Stop();
        DateTime finishedUtc = DateTime.UtcNow;

        ReportProgress(7, 7, "Website-Import-Werkzeug abgeschlossen.");

        List<string> changedAreas = [];
        if (!downloadOnlyNoImport && projectInfo is not null)
        {
            changedAreas.Add("Project");
        }

        if (templateDownloadChanged)
        {
            changedAreas.Add("ProjectTemplateDependencies");
        }

        // Three outcomes: a new project yields reload hints whose tool list depends on whether a
        // rebuild already ran (a catalog reload is only requested when it did not); template-only
        // changes yield a hint to rerun without downloadOnlyNoImport; with no change there is no
        // refresh info.
        AutomationMutationRefreshInfo? refresh = projectInfo is not null
            ? CreateProjectCreationRefreshInfo(
                rebuildAfterImport
                    ? "Der Website-Import hat ein neues Projekt angelegt und RebuildAfterImport war aktiv. Prüfe das Ergebnis mit zp_project_info, zp_project_health_check, zp_preview_smoke oder zp_link_check, bevor weitere Inhaltsänderungen oder Publishing folgen."
                    : "Der Website-Import hat ein neues Projekt angelegt, aber keinen Rebuild ausgeführt. Starte zp_build_website und prüfe danach mit zp_preview_smoke oder zp_link_check, bevor weitere Inhaltsänderungen oder Publishing folgen.",
                requiresBuild: !rebuildAfterImport,
                requiresPreviewSmoke: true,
                recommendedTools: rebuildAfterImport
                    ? ProjectCreationBuiltRecommendedTools
                    : ProjectCreationRecommendedTools)
            : changedAreas.Count > 0
                ? CreateProjectCreationRefreshInfo(
                    "Der Website-Import hat lokale Import-/Projektvorlagen-Abhängigkeiten geändert, aber kein neues Projekt angelegt. Lese bei Bedarf zp_project_templates_list neu oder starte den Import erneut mit downloadOnlyNoImport=false.",
                    requiresBuild: false,
                    requiresPreviewSmoke: false,
                    recommendedTools: new[]
                    {
                        "zp_project_templates_list",
                        "zp_website_import",
                        "zp_usage_guide"
                    })
                : null;
        AutomationMutationInfo mutation = new(
            Operation: "website_import",
            Changed: changedAreas.Count > 0,
            ChangedFields: changedAreas,
            Warnings: warnings,
            Refresh: refresh);

        WebsiteImportSourceInfo source = new(
            SourceUrl: normalizedSourceUrl,
            NormalizedSourceUrl: importResult?.DownloadedToFolderPath is null ? null : normalizedSourceUrl,
            IsLocalSource: IsLocalImportSource(normalizedSourceUrl),
            DetectedCmsType: detectedCmsType ?? importResult?.SourceCmsType);

        WebsiteImportOptionsInfo options = new(
            DownloadOnlyNoImport: downloadOnlyNoImport,
            RebuildAfterImport: rebuildAfterImport,
            CleanupDownloadedFiles: cleanupDownloadedFiles,
            ContinueWhenNorvoFenCmsDetected: continueWhenNorvoFenCmsDetected,
            WebNameOverride: NormalizeOptionalText(webNameOverride),
            ProjectsRootPath: resolvedProjectsRootPath ?? string.Empty,
            ProjectTemplatesRootPath: NormalizeOptionalText(projectTemplatesRootPath),
            PackagingFolderPath: NormalizeOptionalText(packagingFolderPath));

        WebsiteImportPathsInfo paths = new(
            ProjectPath: projectInfo?.ProjectPath ?? importResult?.ProjectFileOrFolderPath?.FullName,
            DownloadedToFolderPath: importResult?.DownloadedToFolderPath,
            TempFolderPath: resolvedTempFolderPath ?? string.Empty);

        WebsiteImportSummaryInfo summary = new(
            ImportedProjectCreated: projectInfo is not null,
            TemplateDownloadChanged: templateDownloadChanged,
            PageCount: projectInfo?.PageCount ?? 0,
            ArticleCount: projectInfo?.ArticleCount ?? 0,
            ImageAssetCount: projectInfo?.ImageAssetCount ?? 0,
            FileAssetCount: projectInfo?.FileAssetCount ?? 0,
            StartedUtc: startedUtc,
            FinishedUtc: finishedUtc,
            DurationMs: stopwatch.ElapsedMilliseconds);

        return new WebsiteImportResult(
            Metadata: AutomationServerDiscovery.CreateMetadata(
                "zp_website_import",
                "Imports an external URL or local downloaded website folder into a new NorvoFen project through the shared Runtime website import controller.",
                [
                    projectInfo is null
                        ? "Inspect paths.downloaded_to_folder_path and rerun with downloadOnlyNoImport=false when a project should be created."
                        : "Use the returned project.projectPath for follow-up inspection, build, link-check, preview-smoke, or screenshot tools.",
                    "Run zp_link_check or zp_preview_smoke after import when migrated links and generated HTML should be checked."
                ],
                [
                    "zp_website_import_start",
                    "zp_project_info",
                    "zp_pages_list",
                    "zp_link_check",
                    "zp_preview_smoke",
                    "zp_project_screenshot_create",
                    "zp_build_website",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                ],
                [
                    "Requires confirmWebsiteImport=true.",
                    "Creates a new project; it does not import into or overwrite an existing project.",
                    "Can contact the source website, Zeta backend services, and dynamic module downloads.",
                    "No remote publish/upload is performed.",
                    "Cancellation is cooperative and cannot roll back files already downloaded or a project already created."
                ]),
            Mutation: mutation,
            Source: source,
            Project: projectInfo,
            Template: templateInfo,
            Options: options,
            Paths: paths,
            Summary: summary,
            ProgressMessages: progressMessages,
            Warnings: warnings);
    }

    private static bool HasImportProgressText(ImportNotifyInfo info)
        => !string.IsNullOrWhiteSpace(info.StageText)
           || !string.IsNullOrWhiteSpace(info.ProgressText)
           || !string.IsNullOrWhiteSpace(info.FooterText);

    /// <summary>
    /// With no path given, a fresh folder named "zp-import-" plus a 32-character hex GUID is placed
    /// under the system temp path, so runs never collide. A given path is trimmed and may already
    /// exist, but only when empty; any file or subfolder makes it fail so earlier data is never
    /// mixed into the import.
    /// </summary>
    private static DirectoryInfo ResolveImportTempFolder(string? tempFolderPath)
    {
        DirectoryInfo tempFolder = string.IsNullOrWhiteSpace(tempFolderPath)
            ? new DirectoryInfo(Path.Combine(
                Path.GetTempPath(),
                "zp-import-" + Guid.NewGuid().ToString("N")))
            : new DirectoryInfo(tempFolderPath.Trim());

        if (tempFolder.Exists
            && (tempFolder.SafeGetFiles().Length > 0
                || tempFolder.SafeGetDirectories().Length > 0))
        {
            throw new InvalidOperationException(
                "Der temporäre Importordner „" + tempFolder.FullName + "“ existiert bereits und ist nicht leer.");
        }

        return tempFolder;
    }

    private static bool IsLocalImportSource(string sourceUrl)
        => ProducerFileHelper.IsFilePath(sourceUrl);

    /// <summary>
    /// An explicit templates root must already exist and is added as an extra search folder on top
    /// of the environment folders; when blank, only the environment folders are searched. Shared
    /// templates are only considered when allowed by the caller.
    /// </summary>
    private static ProjectTemplate ResolveImportProjectTemplate(
        AutomationFolderEnvironment environment,
        string? projectTemplatesRootPath,
        bool allowSharedProjectTemplates)
    {
        string[] extraFolders = string.IsNullOrWhiteSpace(projectTemplatesRootPath)
            ? []
            : [ResolveExistingDirectory(
                projectTemplatesRootPath,
                nameof(projectTemplatesRootPath)).FullName];

        FolderScopeSearchContext context = new(environment, null, null);
        FolderScopeSearchFolders folders = new FolderScopeSearchHelper(context).GetFolders(
            FolderKind.ProjectTemplates,
            FolderSortOrder.BoilerplateProjectTemplates,
            extraFolders);

        ProjectTemplate? projectTemplate =
            ProjectTemplateSelectionController.GetImportBoilerplateProjectTemplate(folders, allowSharedProjectTemplates);

        if (projectTemplate is null)
        {
            throw new InvalidOperationException(
                "Keine Import-Projektvorlage gefunden. Prüfen Sie packagingFolderPath oder projectTemplatesRootPath.");
        }

        return projectTemplate;
    }

    /// <summary>
    /// One environment object serves every environment role of the context. A new context is
    /// created per call, so the preview project and the import do not share one instance.
    /// </summary>
    private static WebProjectContext CreateImportContext(AutomationFolderEnvironment environment)
    {
        WebProjectContext context = new()
        {
            CachingEnvironment = environment,
            GlobalFolderEnvironment = environment,
            PersistanceEnvironment = environment,
            PreviewOutputWebServerEnvironment = environment,
            WebNotificationEnvironment = environment,
            WebFontsProvider = environment,
        };

        context.LayoutAndVariantLocator = new DefaultLayoutAndVariantLocator(null);

        return context;
    }

    /// <summary>
    /// Bridges the import controller's linked upgrade request to the upgrade runtime. A missing
    /// check result is replaced by a default one, so major-upgrade and legacy-converter flags fall
    /// back to their defaults instead of failing.
    /// </summary>
    private static WebProjectUpgradePerformResult PerformLinkedProjectUpgrade(
        UpgradeWithLinkedDllInformation information,
        AutomationFolderEnvironment environment,
        IProgress<ProgressNotificationValue>? progress,
        CancellationToken cancellationToken)
    {
        WebProjectUpgradeCheckResult checkResult = information.UpgradeCheckResult ?? new();

        return WebProjectNewUpgradeController.PerformUpgradeWithLinkedNewConverterRuntime(
            new WebProjectUpgradePerformInformation
            {
                WebProjectBaseFolderPath = information.WebProjectBaseFolderPath,
                QuickLoadWebProjectFunc = path => LoadWebProjectForUpgrade(path, ReadOnlyMode.ReadWrite, environment),
                Force = information.Force,
                ForceRealWebProjectBaseFolder = false,
                Progress = new Cancelable(userState =>
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        return CancelMode.Cancel;
                    }

                    // Upgrade messages are reported as step 4 of 7 and blank messages are skipped;
                    // cancellation is checked before reporting so a cancelled run stops without
                    // emitting further text.
                    string? message = userState?.ToString();
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        progress?.Report(new ProgressNotificationValue
                        {
                            Progress = 4,
                            Total = 7,
                            Message = message
                        });
                    }

                    return CancelMode.Continue;
                }),
                IsMajorUpgrade = checkResult.IsMajorVersionUpgrade,
                NeedLegacyConverter = checkResult.NeedLegacyConverter,
                ShowUI = false,
                MajorUpgradeFromVersion = checkResult.MajorUpgradeFromVersion,
                LayoutDownloader = new AutomationLayoutDownloadController(),
                WidgetDownloader = new AutomationWidgetDownloadController(),
                KeepTemporaryProjectOnError = false,
                IgnoreValidationErrors = false,
                UpgradeModuleDownloader = () => AutomationDynamicModuleDownloadController.CheckAndDownloadModule(
                    "upgrade",
                    cancellationToken,
                    true),
                ParentWindowHandle = IntPtr.Zero,
                BackupEnvironment = environment
            },
            new()
            {
                GlobalFolderEnvironment = environment,
                PhpCheckEnvironment = environment,
                QuickLoadWebProjectReadOnlyFunc = path => LoadWebProjectForUpgrade(path, ReadOnlyMode.ReadOnly, environment)
            });
    }

    private sealed partial record ArticleTextFieldCandidate(
        int Index,
        string FieldName,
        string NameKey,
        string LabelKey,
        string DisplayNameKey,
        string TypeKey,
        string JsonTypeKey,
        bool IsHtmlFieldType,
        bool IsForGuiOnly,
        bool FromDefinition);
}
