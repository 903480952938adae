/*
 * Exposes project-level operations of a local NorvoFen project to MCP clients as tools: page
 * preview and screenshot jobs, branding, favicons, project-folder settings, health checks,
 * snapshots, layouts, logos and runtime upgrades. Each static method forwards its arguments, in
 * declaration order, to ProjectReadService or AutomationJobService and returns that service's
 * result unchanged; this part of the class declares no fields and keeps no state between calls.
 * The synchronous screenshot and upgrade tools take IProgress and CancellationToken, which the SDK
 * fills from the MCP request. The two *_start tools instead hand similar inputs to the job service
 * and return a start result that clients poll by job id. The ReadOnly, Idempotent and OpenWorld
 * settings are published to clients as tool annotation hints; they are not enforced by these
 * methods.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using ModelContextProtocol;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.Jobs;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public sealed partial class NorvoFenProjectTools
{
    /// <summary>
    /// Name is the wire name clients call, not the C# method name. ReadOnly=false and
    /// Idempotent=false tell clients that repeating the call is not free of effects.
    /// UseStructuredContent=true makes the returned AutomationJobStartResult available to clients
    /// as structured JSON.
    /// </summary>
    [McpServerTool(
        Name = "zp_preview_smoke_start",
        Title = "Start background page preview smoke job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Starts zp_preview_smoke as an in-memory background job and returns immediately with a job_id for polling. Use this for larger projects, UNC/SMB paths, or clients with short MCP tool timeouts.")]
    public static AutomationJobStartResult StartPreviewSmokeJob(
        AutomationJobService jobService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Optional numeric page ID returned by zp_pages_list. Omit to use the first project page.")]
        int? pageId = null,
        [Description("Output flavor to inspect: Preview or Output. Preview is the default for visual preflight checks.")]
        string outputFlavor = "Preview",
        [Description("When true, renders the page before inspecting HTML. This updates local output/preview files and build state.")]
        bool allowBuild = true,
        [Description("Maximum missing local src/href references to return, from 0 to 10000. Counts always include the full total.")]
        int maxMissingReferences = 50,
        [Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")]
        int? jobTimeoutSeconds = null)
    {
        // Nothing is awaited here, so the tool answers as soon as StartPreviewSmoke returns.
        // jobTimeoutSeconds stays null when omitted, which leaves the choice of default to the
        // service. Arguments are positional, so a new parameter must be inserted at the matching
        // place in both this call and the service signature.
        return jobService.StartPreviewSmoke(
            projectPath,
            pageId,
            outputFlavor,
            allowBuild,
            maxMissingReferences,
            jobTimeoutSeconds);
    }

    /// <summary>
    /// This tool runs the work inside the MCP request. progress and cancellationToken have no
    /// Description and come last because the SDK binds them from the request's progress token and
    /// cancellation rather than from client arguments. Defaults that apply when a client omits
    /// values: width 1280, height 960, sleep 3 seconds, flavor Output, no overwrite.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_screenshot_create",
        Title = "Create project page screenshot",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a PNG screenshot for one project page through the existing headless screenshot runtime. It can render the page first and needs zpss.exe/WebView2. Prefer zp_project_screenshot_create_start when screenshot generation may run long.")]
    public static Task<ProjectScreenshotResult> CreateProjectScreenshot(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Optional numeric page ID returned by zp_pages_list. Omit to use the first project page.")]
        int? pageId = null,
        [Description("Output flavor to screenshot: Output or Preview. Output is the default because it avoids inline-preview decorations.")]
        string outputFlavor = "Output",
        [Description("Optional full local target PNG path. Omit to write a timestamped PNG into the project's temp folder.")]
        string? outputPngPath = null,
        [Description("When true, renders the page before taking the screenshot. This updates local output/preview files and build state.")]
        bool allowBuild = true,
        [Description("When true, allows replacing outputPngPath if it already exists.")]
        bool overwriteExisting = false,
        [Description("Browser viewport width in pixels, from 320 to 10000.")]
        int browserWidth = 1280,
        [Description("Browser viewport height in pixels, from 240 to 10000.")]
        int browserHeight = 960,
        [Description("Seconds the screenshot engine waits after page load before capturing, from 0 to 120.")]
        int sleepSeconds = 3,
        [Description("Optional full local WebView2 runtime folder. Omit to auto-detect from the screenshot engine or local NorvoFen build output.")]
        string? webView2RuntimeFolderPath = null,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // The service's Task is returned without awaiting, so this method adds no async state
        // machine and the SDK awaits the result. All twelve values pass through in the same order
        // as the parameter list. For example, a call that gives only projectPath sends null,
        // "Output", null, true, false, 1280, 960, 3 and null after it, followed by the bound
        // progress and token.
        return projectReadService.CreateProjectScreenshot(
            projectPath,
            pageId,
            outputFlavor,
            outputPngPath,
            allowBuild,
            overwriteExisting,
            browserWidth,
            browserHeight,
            sleepSeconds,
            webView2RuntimeFolderPath,
            progress,
            cancellationToken);
    }

    /// <summary>
    /// The inputs mirror zp_project_screenshot_create, but progress and cancellation are left out
    /// and jobTimeoutSeconds is added. The method is synchronous and returns a start result rather
    /// than a Task, so its latency is only that of starting the job.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_screenshot_create_start",
        Title = "Start background project screenshot job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Starts zp_project_screenshot_create as an in-memory background job and returns immediately with a job_id for polling. Use this when rendering, WebView2 startup, or screenshot capture may exceed the MCP client's per-tool timeout.")]
    public static AutomationJobStartResult StartProjectScreenshotJob(
        AutomationJobService jobService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Optional numeric page ID returned by zp_pages_list. Omit to use the first project page.")]
        int? pageId = null,
        [Description("Output flavor to screenshot: Output or Preview. Output is the default because it avoids inline-preview decorations.")]
        string outputFlavor = "Output",
        [Description("Optional full local target PNG path. Omit to write a timestamped PNG into the project's temp folder.")]
        string? outputPngPath = null,
        [Description("When true, renders the page before taking the screenshot. This updates local output/preview files and build state.")]
        bool allowBuild = true,
        [Description("When true, allows replacing outputPngPath if it already exists.")]
        bool overwriteExisting = false,
        [Description("Browser viewport width in pixels, from 320 to 10000.")]
        int browserWidth = 1280,
        [Description("Browser viewport height in pixels, from 240 to 10000.")]
        int browserHeight = 960,
        [Description("Seconds the screenshot engine waits after page load before capturing, from 0 to 120.")]
        int sleepSeconds = 3,
        [Description("Optional full local WebView2 runtime folder. Omit to auto-detect from the screenshot engine or local NorvoFen build output.")]
        string? webView2RuntimeFolderPath = null,
        [Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")]
        int? jobTimeoutSeconds = null)
    {
        // The argument list matches the synchronous call in CreateProjectScreenshot up to
        // webView2RuntimeFolderPath. Keeping the two lists aligned means a new screenshot option
        // has to be added to both tools and to both service entry points.
        return jobService.StartProjectScreenshot(
            projectPath,
            pageId,
            outputFlavor,
            outputPngPath,
            allowBuild,
            overwriteExisting,
            browserWidth,
            browserHeight,
            sleepSeconds,
            webView2RuntimeFolderPath,
            jobTimeoutSeconds);
    }

    /// <summary>
    /// Marked read-only and idempotent, so clients may treat repeated calls as harmless. The
    /// attribute only declares this; the behaviour comes from GetProjectBranding in the service.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_branding_get",
        Title = "Read NorvoFen project branding",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads website name, slogan, logo/name visibility, search field visibility, Auto-Dark-Mode, and copyright branding attributes.")]
    public static ProjectBrandingResult GetProjectBranding(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath)
    {
        // Single-argument pass-through. The returned ProjectBrandingResult is what clients receive
        // as structured content.
        return projectReadService.GetProjectBranding(projectPath);
    }

    /// <summary>
    /// ReadOnly=false with Idempotent=true declares that the tool changes the project, but
    /// repeating it with identical arguments is meant to have no further effect.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_branding_update",
        Title = "Update NorvoFen project branding",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates supported website branding/global chrome attributes. It saves attributes only; it does not import logo files, rebuild output, or publish files.")]
    public static ProjectBrandingMutationResult UpdateProjectBranding(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Optional website name. The value is sanitized like the UI by removing script/style blocks and HTML tags. Pass an empty string to clear.")]
        string? websiteName = null,
        [Description("Optional website slogan. Pass an empty string to clear.")]
        string? websiteSlogan = null,
        [Description("Optional logo visibility flag.")]
        bool? showLogo = null,
        [Description("Optional website-name visibility flag.")]
        bool? showWebsiteName = null,
        [Description("Optional search-box visibility flag.")]
        bool? showSearchBox = null,
        [Description("Optional Auto-Dark-Mode flag.")]
        bool? autoDarkMode = null,
        [Description("Optional copyright visibility flag.")]
        bool? showCopyright = null,
        [Description("Optional copyright notice. Pass an empty string to clear.")]
        string? copyrightNotice = null)
    {
        return projectReadService.UpdateProjectBranding(
            projectPath,
            websiteName,
            websiteSlogan,
            showLogo,
            showWebsiteName,
            showSearchBox,
            autoDarkMode,
            showCopyright,
            copyrightNotice);
    }

    /// <summary>
    /// Read-only counterpart of zp_project_favicons_import. It takes only the project path, so
    /// clients can inspect favicon state before deciding on an import.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_favicons_get",
        Title = "Read NorvoFen project favicons",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads the current project favicon source image, optional 32x32 PNG override, source dimensions, and generation state. It does not generate files, build, or publish.")]
    public static ProjectFaviconsResult GetProjectFavicons(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath)
    {
        // Straight pass-through to the service; the ProjectFaviconsResult comes back as returned.
        return projectReadService.GetProjectFavicons(projectPath);
    }

    /// <summary>
    /// Idempotent=false because each call copies files into the project. confirmImport defaults to
    /// false, so a client that omits it sends false to the service.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_favicons_import",
        Title = "Import NorvoFen project favicons",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Copies a local favicon source image into the project's favicon source folder and optionally imports or clears the 32x32 PNG override. It does not generate output, build, or publish.")]
    public static ProjectFaviconsImportResult ImportProjectFavicons(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Full local path to the source favicon image. Supported files are .jpg, .jpeg, .jpe, .png, .gif, .webp, and .svg. Raster/WebP images should be at least 512x512 pixels.")]
        string sourceFilePath,
        [Description("Optional full local path to an exact 32x32 PNG override. Use this when the automatically generated 32x32 icon is too blurry.")]
        string? alternative32x32PngFilePath = null,
        [Description("True to remove the optional 32x32 PNG override. Cannot be combined with alternative32x32PngFilePath.")]
        bool clearAlternative32x32Png = false,
        [Description("Must be true to perform the favicon import. This explicit confirmation prevents accidental project file mutations.")]
        bool confirmImport = false)
    {
        // alternative32x32PngFilePath and clearAlternative32x32Png are forwarded together as
        // received. The rule in the parameter text that they cannot be combined is therefore not
        // checked in this method, and confirmImport reaches the service unchanged.
        return projectReadService.ImportProjectFavicons(
            projectPath,
            sourceFilePath,
            alternative32x32PngFilePath,
            clearAlternative32x32Png,
            confirmImport);
    }

    /// <summary>
    /// projectFolderId has no default, so unlike pageId in other tools the generated schema lists
    /// it as a required argument.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_folder_settings_get",
        Title = "Read NorvoFen project-folder settings",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads project-folder-specific settings such as language code, default template page for new pages, and bad-URL fallback behavior.")]
    public static ProjectFolderSettingsResult GetProjectFolderSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric project-folder ID returned by zp_pages_list.")]
        int projectFolderId)
    {
        // Both values are passed on unchanged; the service resolves the folder ID against the
        // project at projectPath.
        return projectReadService.GetProjectFolderSettings(projectPath, projectFolderId);
    }

    /// <summary>
    /// Only nullable parameters carry the "omit to keep" meaning. projectFolderId is required and
    /// is always forwarded.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_folder_settings_update",
        Title = "Update NorvoFen project-folder settings",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates project-folder-specific settings. Omit optional values to keep them unchanged; pass an empty string to clear string fields.")]
    public static ProjectFolderSettingsMutationResult UpdateProjectFolderSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric project-folder ID returned by zp_pages_list.")]
        int projectFolderId,
        [Description("Optional two-letter or culture language code such as de, en, fr, or de-de. Empty string clears the stored value and falls back to runtime default.")]
        string? languageCode = null,
        [Description("Optional normal page ID to use as the default template page for new pages in this project folder. Pass 0 to clear.")]
        int? templatePageId = null,
        [Description("Optional bad-URL fallback address. Can be an oid:// page URL or an external URL. Empty string clears.")]
        string? badUrlAddress = null,
        [Description("Optional bad-URL target value. Empty string clears.")]
        string? badUrlTarget = null,
        [Description("Optional nofollow flag for the bad-URL fallback.")]
        bool? badUrlNoFollow = null)
    {
        // templatePageId is int?, so null (omitted, keep the value) stays distinct from 0, which
        // is sent on as a real value that the parameter text describes as clearing. badUrlNoFollow
        // likewise keeps null apart from false, and the string fields keep null apart from "".
        return projectReadService.UpdateProjectFolderSettings(
            projectPath,
            projectFolderId,
            languageCode,
            templatePageId,
            badUrlAddress,
            badUrlTarget,
            badUrlNoFollow);
    }

    /// <summary>
    /// The six boolean switches decide which sections the service puts into the rollup. All
    /// annotations mark this tool as a read-only, repeatable query.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_health_check",
        Title = "Run a read-only NorvoFen project health check",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Runs a read-only project health rollup that combines upgrade state, publish readiness, dependency status, internal queues, and persisted link-check state without building or publishing.")]
    public static ProjectHealthCheckResult CheckProjectHealth(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("When true, include zp_publish_preflight_check in the rollup. This checks stored publish settings but does not build, connect, or upload.")]
        bool includePublishPreflight = true,
        [Description("When true and includePublishPreflight=true, include local shop validation in the publish preflight section. Disabled by default to avoid flagging non-shop projects.")]
        bool includeShopValidation = false,
        [Description("When true and includeShopValidation=true, use quick shop validation.")]
        bool quickShopValidation = true,
        [Description("When true, include local layout/widget dependency status.")]
        bool includeDependencyStatus = true,
        [Description("When true, include internal publish/render queues and dirty page counts.")]
        bool includeInternalLists = true,
        [Description("When true, include the last persisted link-check summary without starting a fresh link check.")]
        bool includePersistedLinkCheck = true)
    {
        // Each flag is forwarded on its own. The nesting described to clients, where shop
        // validation applies only under publish preflight and quick mode only under shop
        // validation, is not applied here. With all defaults, the service receives true, false,
        // true, true, true, true in this order.
        return projectReadService.CheckProjectHealth(
            projectPath,
            includePublishPreflight,
            includeShopValidation,
            quickShopValidation,
            includeDependencyStatus,
            includeInternalLists,
            includePersistedLinkCheck);
    }

    /// <summary>
    /// Declared read-only and idempotent; the parameter text promises JSON output with no file
    /// writes. maxItemsPerSection defaults to 1000.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_snapshot_create",
        Title = "Create a read-only NorvoFen project snapshot",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a read-only structural project snapshot with stable fingerprints for project settings, pages, optional article value fingerprints, and optional assets. It returns JSON data only and does not write files.")]
    public static ProjectSnapshotResult CreateProjectSnapshot(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("When true, include article rows with fingerprints over article metadata and stored field values. Raw field values are not returned.")]
        bool includeArticleFingerprints = true,
        [Description("When true, include image/file asset rows in the snapshot and top-level fingerprint.")]
        bool includeAssets = true,
        [Description("Maximum number of page, article, and asset rows returned per section. The top-level fingerprint still covers all scanned rows.")]
        int maxItemsPerSection = 1000)
    {
        // maxItemsPerSection is not range-checked in this method, so zero or negative values reach
        // the service unchanged. The two include flags are forwarded exactly as the client gave
        // them.
        return projectReadService.CreateProjectSnapshot(
            projectPath,
            includeArticleFingerprints,
            includeAssets,
            maxItemsPerSection);
    }

    /// <summary>
    /// Clients are expected to supply one baseline source, either inline JSON or a file path; both
    /// default to null.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_snapshot_compare",
        Title = "Compare a NorvoFen project against a previous snapshot",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Compares the current project state against a previous zp_project_snapshot_create JSON result or snapshot JSON file and returns added, removed, and changed rows.")]
    public static ProjectSnapshotCompareResult CompareProjectSnapshot(
        ProjectReadService projectReadService,
        [Description("Full local path to the current NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Snapshot JSON created by zp_project_snapshot_create. Pass either this or baselineSnapshotFilePath.")]
        string? baselineSnapshotJson = null,
        [Description("Path to a local JSON file containing either a zp_project_snapshot_create result or its nested snapshot object. Pass either this or baselineSnapshotJson.")]
        string? baselineSnapshotFilePath = null,
        [Description("Maximum number of diff rows to return.")]
        int maxChanges = 200)
    {
        // Both baseline arguments are forwarded even when both or neither are set, so choosing
        // between them and rejecting a bad combination happen in CompareProjectSnapshot.
        // maxChanges defaults to 200 and is not clamped here.
        return projectReadService.CompareProjectSnapshot(
            projectPath,
            baselineSnapshotJson,
            baselineSnapshotFilePath,
            maxChanges);
    }

    /// <summary>
    /// Suggested to clients as the first call, since it only needs a projectPath and checks that
    /// the path resolves to a project.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_info",
        Title = "Read NorvoFen project info",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads basic project identity and counts from a local NorvoFen project. Use this first to validate a projectPath and decide which narrower tool to call next.")]
    public static ProjectInfoResult GetProjectInfo(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath)
    {
        // Pass-through; the ProjectInfoResult is returned to the client as structured content.
        return projectReadService.GetProjectInfo(projectPath);
    }

    /// <summary>
    /// The description tells clients to call this before mutations when zp_project_info reports
    /// instruction files. That link between the two tools exists only in the text; nothing here
    /// enforces it.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_agent_instructions_get",
        Title = "Read project-local agent instructions",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads project-local Codex/agent instruction Markdown files such as AGENTS.md from the NorvoFen project root. Call this before content/layout mutations when zp_project_info reports project.agentInstructions.found=true.")]
    public static ProjectAgentInstructionsResult GetProjectAgentInstructions(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Maximum number of characters returned per instruction file. Use the default for normal AGENTS.md files; lower values are useful only for previews.")]
        int maxContentChars = 65536)
    {
        // maxContentChars defaults to 65536 characters per file and is passed on without clamping.
        return projectReadService.GetProjectAgentInstructions(projectPath, maxContentChars);
    }

    /// <summary>
    /// packagingFolderPath is optional. When omitted it stays null, and the service locates
    /// built-in layouts on its own.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_layout_get",
        Title = "Read NorvoFen project layout selection",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads the selected project layout and variant and resolves them against runtime-visible layout scopes. Use before changing layout selection.")]
    public static ProjectLayoutResult GetProjectLayout(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Optional Packaging folder path used to resolve built-in layouts when the server cannot auto-detect them from its installation folder.")]
        string? packagingFolderPath = null)
    {
        // Both values are forwarded as given. A null packagingFolderPath reaches the service as
        // null rather than as an empty string.
        return projectReadService.GetProjectLayout(projectPath, packagingFolderPath);
    }

    /// <summary>
    /// Output from this tool provides the folder names that zp_project_layout_update expects.
    /// Setting includeVariants to false trims the listing to layouts only.
    /// </summary>
    [McpServerTool(
        Name = "zp_layouts_list",
        Title = "List NorvoFen layouts and variants",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists runtime-visible layouts and, optionally, their variants. Use this to choose layoutFolderName and variantFolderName for zp_project_layout_update.")]
    public static LayoutsListResult ListProjectLayouts(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Optional Packaging folder path used to resolve built-in layouts when the server cannot auto-detect them from its installation folder.")]
        string? packagingFolderPath = null,
        [Description("When true, include variants for every listed layout. Set false for a faster layout-only inventory.")]
        bool includeVariants = true)
    {
        // includeVariants defaults to true. The same packagingFolderPath rule as
        // zp_project_layout_get applies.
        return projectReadService.ListProjectLayouts(projectPath, packagingFolderPath, includeVariants);
    }

    /// <summary>
    /// Idempotent=true declares that selecting the same layout and variant again has no further
    /// effect. ReadOnly=false because the stored selection changes.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_layout_update",
        Title = "Update NorvoFen project layout selection",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates the selected project layout and/or variant through the runtime layout settings model. It saves settings only; it does not build or publish.")]
    public static ProjectLayoutMutationResult UpdateProjectLayout(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Optional layout folder name from zp_layouts_list. If omitted, the current layout is kept.")]
        string? layoutFolderName = null,
        [Description("Optional variant folder name from the chosen layout's variants[].folder_name. Pass an empty string or clearVariant=true to clear the variant.")]
        string? variantFolderName = null,
        [Description("Set true to clear the stored variant. Cannot be combined with variantFolderName.")]
        bool clearVariant = false,
        [Description("Optional Packaging folder path used to resolve built-in layouts when the server cannot auto-detect them from its installation folder.")]
        string? packagingFolderPath = null)
    {
        // variantFolderName and clearVariant are passed side by side, so the rule that they cannot
        // be combined is left to UpdateProjectLayout. A null layoutFolderName reaches the service
        // as null, which the parameter text describes as keeping the current layout.
        return projectReadService.UpdateProjectLayout(
            projectPath,
            layoutFolderName,
            variantFolderName,
            clearVariant,
            packagingFolderPath);
    }

    /// <summary>
    /// logoUniqueId is optional. The parameter text says the service falls back to the item 'logo'
    /// when it is omitted.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_logo_get",
        Title = "Read NorvoFen project logo",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads the current layout logo file, display size, layout constraints, and the underlying layout item IDs. It does not import, crop, build, or publish.")]
    public static ProjectLogoResult GetProjectLogo(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Optional layout logo item unique ID. Defaults to the standard website logo item 'logo'.")]
        string? logoUniqueId = null,
        [Description("Optional full path to the Packaging folder. Pass this when the AutomationServer runs from an isolated build output without an adjacent Packaging folder.")]
        string? packagingFolderPath = null)
    {
        // All three values go to the service unchanged, including null for the two optional ones.
        return projectReadService.GetProjectLogo(projectPath, logoUniqueId, packagingFolderPath);
    }

    /// <summary>
    /// Idempotent=false because each import copies a file and may create a layout variant. Like the
    /// favicon import, it requires an explicit confirmImport that defaults to false.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_logo_import",
        Title = "Import NorvoFen project logo",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Copies a local web-ready logo image into the active layout variant and updates the stored display size. It may create an automatic editable variant like the UI. It does not crop, physically resize, build, or publish.")]
    public static ProjectLogoImportResult ImportProjectLogo(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Full local path to the source logo image. Supported web-ready files are .jpg, .jpeg, .png, .gif, .webp, and .svg when the layout item allows SVG.")]
        string sourceFilePath,
        [Description("Optional stored display width in pixels. Omit both targetWidth and targetHeight to use the source image size when it can be detected.")]
        int? targetWidth = null,
        [Description("Optional stored display height in pixels. If only one target dimension is supplied, the other is inferred from the source or current logo aspect ratio.")]
        int? targetHeight = null,
        [Description("Optional logo visibility flag. When supplied, the global show_web_logo branding attribute is updated together with the import.")]
        bool? showLogo = null,
        [Description("Optional layout logo item unique ID. Defaults to the standard website logo item 'logo'.")]
        string? logoUniqueId = null,
        [Description("Optional full path to the Packaging folder. Pass this when the AutomationServer runs from an isolated build output without an adjacent Packaging folder.")]
        string? packagingFolderPath = null,
        [Description("Must be true to perform the logo import. This explicit confirmation prevents accidental layout mutations.")]
        bool confirmImport = false)
    {
        // targetWidth and targetHeight stay nullable, so the service can tell which ones were
        // given. For example, passing only targetWidth 200 sends (200, null), leaving the service
        // to infer the height. showLogo null is likewise distinct from false.
        return projectReadService.ImportProjectLogo(
            projectPath,
            sourceFilePath,
            targetWidth,
            targetHeight,
            showLogo,
            logoUniqueId,
            packagingFolderPath,
            confirmImport);
    }

    /// <summary>
    /// A read-only check that clients can run before other tools to learn whether the project must
    /// be upgraded first.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_upgrade_check",
        Title = "Check project upgrade requirement",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Checks whether a local NorvoFen project requires a runtime upgrade before normal AutomationServer project tools can open it. It does not migrate, backup, build, or publish.")]
    public static ProjectUpgradeCheckResult CheckProjectUpgrade(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath)
    {
        // Pass-through of the single path argument to the service.
        return projectReadService.CheckProjectUpgrade(projectPath);
    }

    /// <summary>
    /// This is the only tool here marked OpenWorld=true, which matches its description of possibly
    /// downloading an upgrade module. It is also not idempotent. confirmProjectUpgrade defaults to
    /// false, so an upgrade proceeds only when the client sets it explicitly.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_upgrade",
        Title = "Upgrade project runtime",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Synchronously performs a confirmed NorvoFen project runtime upgrade using the same converter paths as GUI/Scheduler flows. It can download and execute the dynamic legacy upgrade module, so confirmProjectUpgrade must be true. Prefer zp_project_upgrade_start for older or larger projects.")]
    public static ProjectUpgradePerformResult UpgradeProject(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Must be true. Confirms that the tool may mutate project files through the Runtime upgrade converter.")]
        bool confirmProjectUpgrade = false,
        [Description("When true, passes force=true into the Runtime upgrade check and converter. Use only for deliberate re-run/recovery scenarios.")]
        bool force = false,
        [Description("When true, keeps the converter's temporary project folder on upgrade errors when the Runtime supports it.")]
        bool keepTemporaryProjectOnError = false,
        [Description("When true, asks the converter to tolerate validation errors. Defaults to false for safer automation.")]
        bool ignoreValidationErrors = false,
        [Description("When true, keeps the converted project in the original project folder, matching the Scheduler's headless default.")]
        bool forceRealWebProjectBaseFolder = true,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // The progress and cancellationToken bound from the MCP request are forwarded with the
        // upgrade options, so a long synchronous upgrade can report progress to that request. All
        // five bool values pass through in declaration order, with forceRealWebProjectBaseFolder
        // defaulting to true.
        return projectReadService.UpgradeProject(
            projectPath,
            confirmProjectUpgrade,
            force,
            keepTemporaryProjectOnError,
            ignoreValidationErrors,
            forceRealWebProjectBaseFolder,
            progress,
            cancellationToken);
    }
}
