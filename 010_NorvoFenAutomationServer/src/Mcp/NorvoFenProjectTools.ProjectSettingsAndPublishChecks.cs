/*
 * Exposes NorvoFen project maintenance and publishing operations as MCP tools: runtime upgrade,
 * dependency inspection and repair, settings reads and updates, content search, template-based
 * creation, URL rewriting and publish checks. Every method is a static adapter. The SDK binds tool
 * arguments to its parameters, and the method forwards them unchanged to ProjectReadService or
 * AutomationJobService, which do the actual work and return a structured result. Only the two
 * background-job starters check anything here, refusing to queue a job without its confirmation
 * flag. Clients are expected to call discovery tools first, such as template listing or settings
 * reads that return enum names, and to poll job IDs with other tools.
 */
using System.ComponentModel;
using ModelContextProtocol;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.Jobs;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public sealed partial class NorvoFenProjectTools
{
    /// <summary>
    /// The annotation flags tell MCP clients that this tool is long-running and mutating. OpenWorld
    /// is true because the converter may download modules, and Idempotent is false because each
    /// call queues a new job. UseStructuredContent makes the SDK emit the AutomationJobStartResult
    /// as structured output instead of plain text only.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_upgrade_start",
        Title = "Start background project runtime upgrade job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description(
        "Starts zp_project_upgrade as an in-memory background job and returns immediately with a job_id for polling. " +
        "Use this for older projects, legacy converter runs, dynamic module downloads, or short MCP client timeouts.")]
    public static AutomationJobStartResult StartProjectUpgradeJob(
        AutomationJobService jobService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Must be true. Confirms that the background job may mutate project files through the Runtime upgrade converter.")] bool confirmProjectUpgrade = false,
        [Description("When true, passes force=true into the Runtime upgrade check and converter. Use only for deliberate re-run/recovery scenarios.")] bool force = false,
        [Description("When true, keeps the converter's temporary project folder on upgrade errors when the Runtime supports it.")] bool keepTemporaryProjectOnError = false,
        [Description("When true, asks the converter to tolerate validation errors. Defaults to false for safer automation.")] bool ignoreValidationErrors = false,
        [Description("When true, keeps the converted project in the original project folder, matching the Scheduler's headless default.")] bool forceRealWebProjectBaseFolder = true,
        [Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")] int? jobTimeoutSeconds = null)
    {
        // The guard runs before anything is queued, so an unconfirmed request never creates a job
        // entry. Because it is checked here and not inside the job, the caller gets the error
        // synchronously instead of discovering it later by polling.
        if (!confirmProjectUpgrade)
        {
            // The thrown message is in German and names the exact parameter the client must set.
            // Throwing instead of returning a result object turns the refusal into a tool error
            // for the caller.
            throw new InvalidOperationException("Projekt-Upgrade verändert Projektdateien und nutzt den Runtime-Konverter. Setzen Sie confirmProjectUpgrade=true.");
        }

        // confirmProjectUpgrade is always true at this point because of the guard above, yet it is
        // still forwarded so the job service can apply its own check. jobTimeoutSeconds passes
        // through unclamped; the 30 to 86400 bounds in the description are not applied in this
        // method.
        return jobService.StartProjectUpgrade(
            projectPath,
            confirmProjectUpgrade,
            force,
            keepTemporaryProjectOnError,
            ignoreValidationErrors,
            forceRealWebProjectBaseFolder,
            jobTimeoutSeconds);
    }

    /// <summary>
    /// Marked read-only, idempotent and closed-world because it only inspects local dependency
    /// folders. This lets clients call it freely before deciding whether the repair tools are
    /// needed.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_dependency_status_get",
        Title = "Get project dependency status",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Inspects local layout and widget dependency folders for incomplete content that usually needs the GUI/Scheduler " +
        "dependency download flow before reliable build/publish output.")]
    public static ProjectDependencyStatusResult GetProjectDependencyStatus(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Maximum incomplete widget rows to return, from 1 to 10000. Summary counts always contain the full total.")] int maxWidgets = 200)
    {
        // maxWidgets is handed over as given, with no range check here. The advertised limits of 1
        // to 10000, and the promise that summary counts stay complete, are left to the service.
        return projectReadService.GetProjectDependencyStatus(projectPath, maxWidgets);
    }

    /// <summary>
    /// This is the synchronous counterpart of the repair job starter. OpenWorld is true because it
    /// contacts remote servers, and Idempotent is false because repeating it may download and
    /// replace folders again.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_dependency_repair",
        Title = "Repair project dependencies",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description(
        "Synchronously downloads missing or outdated local layout/widget dependencies for a project. This contacts Zeta " +
        "servers and can replace global layout/widget folders, so confirmDependencyDownload must be true. Prefer " +
        "zp_project_dependency_repair_start for larger projects or short MCP client timeouts.")]
    public static ProjectDependencyRepairResult RepairProjectDependencies(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Must be true. Confirms that the tool may contact Zeta servers and replace local global layout/widget dependency folders.")] bool confirmDependencyDownload = false,
        [Description("When true, checks and repairs the project's current layout dependency folder.")] bool repairCurrentLayout = true,
        [Description("When true, checks and repairs the shared layout dependency folder when present.")] bool repairSharedLayout = true,
        [Description("When true, checks and repairs global widget dependency folders and may mark pages using updated widgets dirty.")] bool repairWidgets = true,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // Unlike the job starter, this method does not check confirmDependencyDownload itself; the
        // flag goes straight to the service. progress and cancellationToken are not tool
        // arguments. The SDK supplies them, so the service can report download progress and stop
        // when the client cancels the request.
        return projectReadService.RepairProjectDependencies(
            projectPath,
            confirmDependencyDownload,
            repairCurrentLayout,
            repairSharedLayout,
            repairWidgets,
            progress,
            cancellationToken);
    }

    /// <summary>
    /// Same parameters as the synchronous repair, minus progress and cancellation, which cannot
    /// outlive this call. A jobTimeoutSeconds value is added for the detached job instead.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_dependency_repair_start",
        Title = "Start background dependency repair job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description(
        "Starts zp_project_dependency_repair as an in-memory background job and returns immediately with a job_id for " +
        "polling. Use this when dependency downloads may exceed the MCP client's per-tool timeout.")]
    public static AutomationJobStartResult StartProjectDependencyRepairJob(
        AutomationJobService jobService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Must be true. Confirms that the background job may contact Zeta servers and replace local global layout/widget dependency folders.")] bool confirmDependencyDownload = false,
        [Description("When true, checks and repairs the project's current layout dependency folder.")] bool repairCurrentLayout = true,
        [Description("When true, checks and repairs the shared layout dependency folder when present.")] bool repairSharedLayout = true,
        [Description("When true, checks and repairs global widget dependency folders and may mark pages using updated widgets dirty.")] bool repairWidgets = true,
        [Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")] int? jobTimeoutSeconds = null)
    {
        // As with the upgrade starter, confirmation is checked before queuing. This keeps an
        // unconfirmed request from ever producing a job that would fail later.
        if (!confirmDependencyDownload)
        {
            // The message is in German and tells the client to set confirmDependencyDownload=true.
            // It is raised as a tool error, not as a result object.
            throw new InvalidOperationException("Dependency-Reparatur kontaktiert Zeta-Server und kann lokale Layout-/Widget-Ordner ersetzen. Setzen Sie confirmDependencyDownload=true.");
        }

        // The confirmation flag is forwarded as true after the guard. The three repair toggles all
        // default to true, so an omitted toggle means that folder group is repaired.
        return jobService.StartProjectDependencyRepair(
            projectPath,
            confirmDependencyDownload,
            repairCurrentLayout,
            repairSharedLayout,
            repairWidgets,
            jobTimeoutSeconds);
    }

    /// <summary>
    /// The read-only counterpart of the output settings update. Clients can use it to see the
    /// stored base folders before changing them.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_output_settings_get",
        Title = "Read NorvoFen local output settings",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Reads the local output and preview base folders. It does not create folders, build, publish, or change publish destination settings.")]
    public static ProjectOutputSettingsResult GetProjectOutputSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
    {
        // The call passes only the project path; the service resolves the project and reads the
        // folders.
        return projectReadService.GetProjectOutputSettings(projectPath);
    }

    /// <summary>
    /// Idempotent is true because applying the same folder, or the same reset, twice leaves the
    /// same stored state. OpenWorld is false since only local settings are written.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_output_settings_update",
        Title = "Update NorvoFen local output settings",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Updates the local output base folder or resets it to the runtime default. It saves settings only; it does not create folders, build, publish, or change publish destination settings.")]
    public static ProjectOutputSettingsMutationResult UpdateProjectOutputSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional output base folder. Relative paths are resolved against the project's content folder; absolute Windows paths are preferred.")] string? outputBaseFolder = null,
        [Description("Set true to remove the stored custom output base folder and use the runtime default again. Cannot be combined with outputBaseFolder.")] bool useDefaultOutputBaseFolder = false)
    {
        // outputBaseFolder and useDefaultOutputBaseFolder are meant to be exclusive, per the
        // description. That conflict is not checked here; both values reach the service as given.
        return projectReadService.UpdateProjectOutputSettings(projectPath, outputBaseFolder, useDefaultOutputBaseFolder);
    }

    /// <summary>
    /// Reads robots.txt generation state only. Pair it with the update tool to see the result of a
    /// change without building.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_robots_txt_get",
        Title = "Read NorvoFen project robots.txt settings",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Reads the project robots.txt generation flag, additional robots.txt lines, delete-pending state, and generation timestamp. It does not build or publish.")]
    public static ProjectRobotsTxtResult GetProjectRobotsTxt(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
    {
        // This is a direct delegation; no transformation happens in this layer.
        return projectReadService.GetProjectRobotsTxt(projectPath);
    }

    /// <summary>
    /// Idempotent because writing the same flag and lines again yields the same saved settings. The
    /// side effect of switching generation off, setting delete-pending, is described to clients as
    /// the service's behaviour, not done here.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_robots_txt_update",
        Title = "Update NorvoFen project robots.txt settings",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Updates supported robots.txt settings through the runtime settings/controller path. It saves settings only; it does not generate output, build, or publish.")]
    public static ProjectRobotsTxtMutationResult UpdateProjectRobotsTxt(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional flag to generate robots.txt. When set from true to false, the delete-pending flag is set like the UI so a later build can remove the output file.")] bool? generateRobotsTxt = null,
        [Description("Optional additional robots.txt lines. Leading and trailing whitespace is trimmed; pass empty string or clearAdditionalLines=true to clear.")] string? additionalLines = null,
        [Description("True to clear additional robots.txt lines. Cannot be combined with additionalLines.")] bool clearAdditionalLines = false)
    {
        // All three optional inputs pass through. A null generateRobotsTxt or additionalLines
        // means leave unchanged, while clearAdditionalLines must not be combined with
        // additionalLines; that conflict is not checked here.
        return projectReadService.UpdateProjectRobotsTxt(projectPath, generateRobotsTxt, additionalLines, clearAdditionalLines);
    }

    /// <summary>
    /// Reads sitemap and RSS options together because their delete-pending and generation-dirty
    /// state are related. The enum names it returns are the values the update tools accept.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_sitemap_rss_get",
        Title = "Read NorvoFen sitemap and RSS settings",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Reads sitemap and RSS generation options, delete-pending flags, generation dirty state, and generation timestamps. It does not build or publish.")]
    public static ProjectSitemapRssResult GetProjectSitemapRss(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
    {
        // Like the other getters, this only forwards the path to the service.
        return projectReadService.GetProjectSitemapRss(projectPath);
    }

    /// <summary>
    /// Generation options arrive as strings, not enum types. Parsing and rejecting unknown names
    /// therefore belongs to the service, and the returned enum names from the get tools are the
    /// values to pass.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_sitemap_rss_update",
        Title = "Update NorvoFen sitemap and RSS settings",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Updates sitemap/RSS generation options and optional delete-pending flags through runtime settings. It saves settings only; it does not generate output, build, or publish.")]
    public static ProjectSitemapRssMutationResult UpdateProjectSitemapRss(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional sitemap generation option. Use enum names returned by zp_project_sitemap_rss_get or zp_project_settings_get.")] string? sitemapGenerationOption = null,
        [Description("Optional RSS generation option. Use enum names returned by zp_project_sitemap_rss_get or zp_project_settings_get.")] string? rssGenerationOption = null,
        [Description("Optional direct override for sitemap delete-pending state. Normally this is set automatically when sitemap generation is disabled.")] bool? wantDeleteSitemap = null,
        [Description("Optional direct override for RSS delete-pending state. Normally this is set automatically when RSS generation is disabled and cleared when RSS generation is enabled.")] bool? wantDeleteRss = null)
    {
        // The two delete-pending overrides are nullable so that omitting them keeps the service's
        // automatic handling. Passing a value here sets that state directly instead.
        return projectReadService.UpdateProjectSitemapRss(
            projectPath,
            sitemapGenerationOption,
            rssGenerationOption,
            wantDeleteSitemap,
            wantDeleteRss);
    }

    /// <summary>
    /// Searches stored runtime data, not rendered output, so results can differ from what a built
    /// site shows. It is read-only and closed-world, meant for finding IDs before calling narrower
    /// tools.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_search",
        Title = "Search NorvoFen project content",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Searches stored project runtime data across pages, articles, attributes, assets, and local shop objects. " +
        "Use this to find likely IDs before calling narrower tools; it does not render or search generated output.")]
    public static ProjectSearchResult SearchProject(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Search text. Multiple terms match when all terms appear in one stored field; an exact phrase match also counts.")] string query,
        [Description("Optional scope filter. Supported values: all, pages, articles, attributes, assets, shop. Omit to search all scopes.")] string[]? scopes = null,
        [Description("Maximum number of hits to return, from 1 to 500. The result reports total_match_count and truncated when more hits exist.")] int maxResults = 100)
    {
        // scopes may be null to mean all scopes, and maxResults is not bounded here. Matching
        // rules, the 1 to 500 range and truncation reporting are applied by the service.
        return projectReadService.SearchProject(projectPath, query, scopes, maxResults);
    }

    /// <summary>
    /// This aggregate read covers the same values that the narrower robots, sitemap and RSS getters
    /// expose. It also supplies the enum names used by several update tools.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_settings_get",
        Title = "Read NorvoFen project settings",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Reads common website-level project settings such as website address, robots/RSS/sitemap generation, output compression, text encoding, and general project flags.")]
    public static ProjectSettingsResult GetProjectSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
    {
        // The getter forwards the project path and returns the service result unchanged.
        return projectReadService.GetProjectSettings(projectPath);
    }

    /// <summary>
    /// Every setting parameter is nullable, so a call only changes the values it supplies.
    /// Idempotent is true because reapplying the same values gives the same stored settings.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_settings_update",
        Title = "Update NorvoFen project settings",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Updates supported website-level project settings through the runtime settings model. It saves settings only; it does not rebuild output or publish files.")]
    public static ProjectSettingsMutationResult UpdateProjectSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional website address. Pass an empty string to clear. Values without protocol are normalized by the runtime to http://.")] string? wwwAddress = null,
        [Description("Optional sitemap generation option. Use the enum names returned by zp_project_settings_get.")] string? sitemapGenerationOption = null,
        [Description("Optional RSS generation option. Use the enum names returned by zp_project_settings_get.")] string? rssGenerationOption = null,
        [Description("Optional flag to generate robots.txt.")] bool? generateRobotsTxt = null,
        [Description("Optional flag for the NorvoFen footer link.")] bool? norvoFenFooterLinkVisible = null,
        [Description("Optional flag to clean up article HTML text.")] bool? cleanupArticleTextsHtml = null,
        [Description("Optional flag to compress generated CSS files.")] bool? compressCssFiles = null,
        [Description("Optional flag to compress generated JavaScript files.")] bool? compressJavaScriptFiles = null,
        [Description("Optional flag to compress inline CSS.")] bool? compressCssInline = null,
        [Description("Optional flag to compress inline JavaScript.")] bool? compressJavaScriptInline = null,
        [Description("Optional flag to compress generated HTML files.")] bool? compressHtmlFiles = null,
        [Description("Optional output text-file encoding name, for example utf-8 or windows-1252. Pass an empty string to use the runtime default.")] string? writtenTextFileEncoding = null,
        [Description("Optional flag to write a BOM when the selected text-file encoding supports it.")] bool? writeTextFilesWithBomIfApplicable = null,
        [Description("Optional flag to show inherited attributes in the UI/runtime metadata.")] bool? showInheritedAttributes = null,
        [Description("Optional flag to allow layout changes for the project.")] bool? allowChangingOfLayout = null)
    {
        // Arguments are forwarded positionally and in declaration order. When adding or reordering
        // a setting, the service signature must change in step, or adjacent bool? values would
        // silently swap.
        return projectReadService.UpdateProjectSettings(
            projectPath,
            wwwAddress,
            sitemapGenerationOption,
            rssGenerationOption,
            generateRobotsTxt,
            norvoFenFooterLinkVisible,
            cleanupArticleTextsHtml,
            compressCssFiles,
            compressJavaScriptFiles,
            compressCssInline,
            compressJavaScriptInline,
            compressHtmlFiles,
            writtenTextFileEncoding,
            writeTextFilesWithBomIfApplicable,
            showInheritedAttributes,
            allowChangingOfLayout);
    }

    /// <summary>
    /// Read-only listing used to discover the templateSelector values that the creation tool
    /// accepts.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_templates_list",
        Title = "List NorvoFen project templates",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Lists local NorvoFen project templates that can be used with zp_project_create_from_template.")]
    public static ProjectTemplatesListResult ListProjectTemplates(
        ProjectReadService projectReadService,
        [Description("Optional parent folder containing project template folders. Omit to use detected global/user template folders.")] string? projectTemplatesRootPath = null,
        [Description("Optional Packaging folder path used to resolve built-in project templates and layouts.")] string? packagingFolderPath = null,
        [Description("Whether hidden/internal shared templates such as _shared are allowed.")] bool allowShared = false)
    {
        // All three inputs are optional. Null roots mean the service detects the template and
        // packaging folders itself, and allowShared exposes the internal shared templates only
        // when true.
        return projectReadService.ListProjectTemplates(projectTemplatesRootPath, packagingFolderPath, allowShared);
    }

    /// <summary>
    /// The only async tool in this file. Idempotent is false because each call creates another
    /// project folder. OpenWorld is false because template resolution and creation are local, per
    /// the annotation.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_create_from_template",
        Title = "Create a NorvoFen project from a template",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Creates a new NorvoFen project from a local project template. Call zp_project_templates_list first to discover templateSelector values.")]
    public static async Task<ProjectCreationResult> CreateProjectFromTemplate(
        ProjectReadService projectReadService,
        [Description("Template path, folder name, display name, or urlPart. Prefer template.path from zp_project_templates_list when available.")] string templateSelector,
        [Description("Name/title for the new website/project.")] string webName,
        [Description("Optional parent folder where the new project folder should be created. Omit to use the standard projects folder.")] string? projectsRootPath = null,
        [Description("Optional parent folder containing project template folders. Use this when templateSelector is a name and templates live outside the detected folders.")] string? projectTemplatesRootPath = null,
        [Description("Optional Packaging folder path used to resolve built-in layouts and templates.")] string? packagingFolderPath = null,
        [Description("Whether to run a full build after creating the project. Defaults to false for fast automation; call build/publish tools later when available.")] bool wantFullBuild = false,
        [Description("Whether hidden/internal shared templates such as _shared are allowed.")] bool allowShared = false,
        CancellationToken cancellationToken = default)
    {
        // The method awaits instead of returning the task so it can use ConfigureAwait(false).
        // Continuations then do not need to resume on a captured context. wantFullBuild defaults
        // to false, so a new project is created without output until a build is run.
        return await projectReadService.CreateProjectFromTemplateAsync(
            templateSelector,
            webName,
            projectsRootPath,
            projectTemplatesRootPath,
            packagingFolderPath,
            wantFullBuild,
            allowShared,
            cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Reads the URL rewriting flag and its generation state. The initial-fill tool depends on this
    /// state, so it is the natural check before filling.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_url_rewriting_get",
        Title = "Read NorvoFen URL rewriting settings",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Reads the Apache URL rewriting flag and generation state. It does not build, publish, or modify rewrite tables.")]
    public static ProjectUrlRewritingResult GetProjectUrlRewriting(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
    {
        // This is a plain delegation with only the project path.
        return projectReadService.GetProjectUrlRewriting(projectPath);
    }

    /// <summary>
    /// Only the flag is written. Filling the rewrite history is a separate tool with its own
    /// confirmation.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_url_rewriting_update",
        Title = "Update NorvoFen URL rewriting settings",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Updates the Apache URL rewriting flag through SettingsDynamic. It saves settings only; it does not build, publish, or fill rewrite history tables.")]
    public static ProjectUrlRewritingMutationResult UpdateProjectUrlRewriting(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional flag for Apache URL rewriting. Omit for an idempotent no-op read-through mutation result.")] bool? isActive = null)
    {
        // A null isActive is passed through; per the description, the service then returns the
        // current state without changing it.
        return projectReadService.UpdateProjectUrlRewriting(projectPath, isActive);
    }

    /// <summary>
    /// Marked idempotent because the fill is described as happening only once. A repeat on an
    /// already filled project therefore should not add records again.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_url_rewriting_initial_fill",
        Title = "Fill NorvoFen URL rewrite history",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Fills the initial URL rewrite history table when Apache URL rewriting is active and not filled yet. Requires explicit confirmation; it does not build or publish.")]
    public static ProjectUrlRewritingInitialFillMutationResult FillInitialUrlRewritingRecords(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Must be true to confirm that the URL rewrite history table should be filled once for this project.")] bool confirmFillRewriteHistory = false)
    {
        // The confirmation flag is forwarded, not checked here, so an unconfirmed call still
        // reaches the service, which is expected to refuse it.
        return projectReadService.FillInitialUrlRewritingRecords(projectPath, confirmFillRewriteHistory);
    }

    /// <summary>
    /// Not read-only, because the full test writes and removes a remote file, and open-world
    /// because it contacts the publish destination. Idempotent is false since each run performs a
    /// new live test.
    /// </summary>
    [McpServerTool(
        Name = "zp_publish_connection_test",
        Title = "Test NorvoFen publish connection",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description(
        "Tests the saved publishing destination through the runtime connection-test controller. quickTestOnly=true is the default and does not send a remote test file.")]
    public static Task<PublishConnectionTestResult> TestPublishConnection(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("When true, only opens/tests the configured connection. When false, a temporary remote test file is uploaded and removed and server requirements may be checked.")] bool quickTestOnly = true,
        [Description("Required when quickTestOnly=false because the full test writes and removes a temporary file on the remote publish destination.")] bool confirmRemoteTestFileUpload = false,
        [Description("Optional website URL used for DNS/PHP checks in the full test. Omit to use the project website address.")] string? wwwAddressOverride = null,
        CancellationToken cancellationToken = default)
    {
        // The service task is returned without awaiting. Any exception the service throws before
        // producing its task therefore surfaces directly from this method, not from inside the
        // returned task. The remote-upload confirmation is only required when quickTestOnly is
        // false, and that check belongs to the service.
        return projectReadService.TestPublishConnection(projectPath, quickTestOnly, confirmRemoteTestFileUpload, wwwAddressOverride, cancellationToken);
    }

    /// <summary>
    /// Read-only but open-world, because browsing can reach the saved remote destination. For
    /// FileCopy targets the description limits browsing to the configured local tree.
    /// </summary>
    [McpServerTool(
        Name = "zp_publish_folder_browse",
        Title = "Browse NorvoFen publish folders",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description(
        "Browses child folders of the saved publish destination. For FileCopy this is limited to the configured local target folder tree.")]
    public static Task<PublishFolderBrowseResult> BrowsePublishFolders(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional start folder. For FileCopy this must be empty, relative to the configured target, or an absolute path inside the configured target.")] string? startFolder = null,
        [Description("When true, include the start/root folder as the top item with direct children. When false, return only direct child folders.")] bool allowRoot = true,
        CancellationToken cancellationToken = default)
    {
        // startFolder may be null to start at the destination root. allowRoot decides whether that
        // root appears as the first item. The task is returned directly, as in the connection
        // test.
        return projectReadService.BrowsePublishFolders(projectPath, startFolder, allowRoot, cancellationToken);
    }

    /// <summary>
    /// Plans jobs from saved state without building, connecting or uploading, so it is safe to call
    /// repeatedly. The optional FileCopy diff reads the destination but writes nothing there.
    /// </summary>
    [McpServerTool(
        Name = "zp_publish_dry_run",
        Title = "Plan NorvoFen publish without uploading",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Creates the runtime publish job plan without building output, testing the connection, or uploading files. Optionally compares planned jobs with a local FileCopy destination.")]
    public static PublishDryRunResult PublishDryRun(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Publish job mode: modified/dirty/simple for current dirty file-operation jobs, or all/complete/full/rebuild to plan a republish of all available output jobs.")] string mode = "modified",
        [Description("Output flavor whose file-operation state should be planned: Output, Preview, or All. Output is the normal website publish target.")] string outputFlavor = "Output",
        [Description("Maximum number of planned jobs returned in plan.jobs. Counts and summaries still cover the full plan.")] int maxJobs = 100,
        [Description("When true and the saved publish target is FileCopy, compare planned local source files with the configured local/UNC destination. No files are written.")] bool includeFileCopyDestinationDiff = false,
        [Description("Maximum number of FileCopy diff item rows to return when includeFileCopyDestinationDiff=true. Counts can exceed this cap.")] int maxFileCopyDiffItems = 200,
        [Description("Maximum number of local source files to scan for FileCopy diff expansion when includeFileCopyDestinationDiff=true.")] int maxFileCopyFilesToScan = 5000)
    {
        // mode and outputFlavor are free strings, parsed by the service; for example mode "full"
        // is described as an alias for planning a complete republish. The three limits cap only
        // returned rows or scanned files, not the counts reported in the plan.
        return projectReadService.PublishDryRun(
            projectPath,
            mode,
            outputFlavor,
            maxJobs,
            includeFileCopyDestinationDiff,
            maxFileCopyDiffItems,
            maxFileCopyFilesToScan);
    }

    /// <summary>
    /// A local-only readiness check meant to run before build or publish automation. It neither
    /// builds nor contacts the network.
    /// </summary>
    [McpServerTool(
        Name = "zp_publish_preflight_check",
        Title = "Check NorvoFen publish readiness",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Checks local publish readiness before build/publish automation: sanitized publish settings plus optional local shop validation. It does not build, test network connectivity, or upload files.")]
    public static PublishPreflightCheckResult CheckPublishPreflight(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("When true, includes zp_shop_validate results in the readiness check. Defaults to true because shop issues can block meaningful publish output.")] bool includeShopValidation = true,
        [Description("Passed to zp_shop_validate. quickShopValidation=true skips heavier option-value, category, and article completeness checks.")] bool quickShopValidation = true)
    {
        // Both shop flags default to true, so an omitted argument gives a quick shop validation.
        // Setting includeShopValidation to false skips the shop part entirely.
        return projectReadService.CheckPublishPreflight(projectPath, includeShopValidation, quickShopValidation);
    }

    /// <summary>
    /// Returns the publish configuration with secrets left out, per its description. Other publish
    /// tools act on this same saved configuration.
    /// </summary>
    [McpServerTool(
        Name = "zp_publish_settings_get",
        Title = "Read NorvoFen publish settings",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description(
        "Reads sanitized publishing configuration for a local NorvoFen project. It does not expose stored secrets, test the connection, build output, or upload files.")]
    public static PublishSettingsResult GetPublishSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
    {
        // This final delegation forwards only the project path and returns the service result
        // unchanged.
        return projectReadService.GetPublishSettings(projectPath);
    }
}
