/*
 * Exposes project user management, screenshot visual-regression comparison and website import as
 * MCP tools. Each tool is a static method: its attribute sets the tool name, title and behaviour
 * hints, and its Description texts document the arguments. Every method passes its arguments in
 * declaration order either to ProjectReadService, which does the work and returns the structured
 * result, or to AutomationJobService, which queues the same operation as an in-memory background
 * job and returns a job handle. Long operations come in pairs: a direct tool with progress and
 * cancellation, and a *_start tool with a job timeout instead.
 */
using System.ComponentModel;
using System.Text.Json;
using System.Threading;
using ModelContextProtocol;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.Jobs;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public sealed partial class NorvoFenProjectTools
{
    /// <summary>
    /// Returns the group IDs that the update, delete and membership tools below expect. ReadOnly
    /// and Idempotent are hints advertised to clients and are not enforced by this method, so
    /// ProjectReadService alone decides what is read or written.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_groups_list",
        Title = "List NorvoFen user groups",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists project user groups with roles, member IDs, and deletion blockers. Call before membership or group changes.")]
    public static UserManagementGroupsResult ListUserManagementGroups(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
    {
        // The path may name the project folder or its configuration file. Resolving which one it
        // is happens in the service.
        return projectReadService.ListUserManagementGroups(projectPath);
    }

    /// <summary>
    /// Idempotent is declared true because the argument names the target value of the flag rather
    /// than flipping it: true disables, false enables. Repeating a call with the same value
    /// therefore asks for the same state.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_settings_update",
        Title = "Update NorvoFen user-management settings",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Toggles the project user-management-disabled flag. It does not create users, groups, permissions, build output, or publish.")]
    public static UserManagementSettingsMutationResult UpdateUserManagementSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Set true to disable project user management, false to enable it.")] bool userManagementDisabled)
    {
        return projectReadService.UpdateUserManagementSettings(projectPath, userManagementDisabled);
    }

    /// <summary>
    /// Declared non-idempotent because each call requests a new group. Role arrives as a string
    /// holding either a name or a numeric value. A null or empty categoryName stands for the
    /// default category. Both conversions are done by the service.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_group_create",
        Title = "Create NorvoFen user group",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a project user group with a role such as None, Administrator, Webmaster, Editor, or Shop. It does not build or publish.")]
    public static UserManagementGroupMutationResult CreateUserManagementGroup(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Required group name.")] string name,
        [Description("Role name or numeric role value. Allowed names: None, Administrator, Webmaster, Editor, Shop.")] string role = "None",
        [Description("Optional category name. Empty value maps to the runtime default category.")] string categoryName = null,
        [Description("Whether the group is active. Defaults to true.")] bool isActive = true)
    {
        // All three of name, role and categoryName are strings passed by position. Reordering this
        // call or the service signature would still compile but would store the values in the
        // wrong fields.
        return projectReadService.CreateUserManagementGroup(projectPath, name, role, categoryName, isActive);
    }

    /// <summary>
    /// The nullable parameters carry the rule that omitted fields stay unchanged: a null name,
    /// role, categoryName or isActive is passed on as null. An empty categoryName is not the same
    /// as null; it maps to the default category.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_group_update",
        Title = "Update NorvoFen user group",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates supported user group metadata. Omitted fields stay unchanged. It does not build or publish.")]
    public static UserManagementGroupMutationResult UpdateUserManagementGroup(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric group ID returned by zp_user_management_groups_list.")] int groupId,
        [Description("Optional replacement group name.")] string name = null,
        [Description("Optional replacement role name or numeric role value.")] string role = null,
        [Description("Optional replacement category name. Empty maps to the runtime default category.")] string categoryName = null,
        [Description("Optional active flag.")] bool? isActive = null)
    {
        return projectReadService.UpdateUserManagementGroup(projectPath, groupId, name, role, categoryName, isActive);
    }

    /// <summary>
    /// confirmDeleteGroup defaults to false and is passed through untouched. Refusing an
    /// unconfirmed call, and checking for remaining users and page permissions, therefore both
    /// happen in the service. This differs from StartWebsiteImportJob, which checks its
    /// confirmation itself.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_group_delete",
        Title = "Delete NorvoFen user group",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Deletes one project user group when it has no users and no page permissions. Requires confirmDeleteGroup=true.")]
    public static UserManagementGroupMutationResult DeleteUserManagementGroup(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric group ID returned by zp_user_management_groups_list.")] int groupId,
        [Description("Must be true to confirm the permanent user group deletion.")] bool confirmDeleteGroup = false)
    {
        return projectReadService.DeleteUserManagementGroup(projectPath, groupId, confirmDeleteGroup);
    }

    /// <summary>
    /// The password is only an input to this method. Whether it stays out of the returned result
    /// depends on the service that builds that result. The description requires a password for a
    /// local user; it may be null when isActiveDirectoryUser is true.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_user_create",
        Title = "Create NorvoFen user",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a project user through WebUser runtime APIs. Password is write-only and never returned. It does not build or publish.")]
    public static UserManagementUserMutationResult CreateUserManagementUser(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Required login name/SAM name. Must satisfy NorvoFen username validation.")] string samName,
        [Description("Write-only password for local users. Required unless isActiveDirectoryUser=true.")] string password = null,
        [Description("Optional domain name.")] string domainName = null,
        [Description("Optional e-mail address.")] string email = null,
        [Description("Optional display name.")] string name = null,
        [Description("Optional category name. Empty value maps to the runtime default category.")] string categoryName = null,
        [Description("Whether the user is active. Defaults to true.")] bool isActive = true,
        [Description("Whether this is an Active Directory user. Defaults to false.")] bool isActiveDirectoryUser = false,
        [Description("Optional replacement group ID list from zp_user_management_groups_list.")] int[] groupIds = null)
    {
        // Ten values go through in declaration order, and five adjacent ones are strings:
        // password, domainName, email, name and categoryName. A swapped pair would still compile
        // and could, for example, store the e-mail address as the display name.
        return projectReadService.CreateUserManagementUser(
            projectPath,
            samName,
            password,
            domainName,
            email,
            name,
            categoryName,
            isActive,
            isActiveDirectoryUser,
            groupIds);
    }

    /// <summary>
    /// Each string field has three states. Null leaves it unchanged. An empty string clears
    /// domainName, email and name, but maps categoryName to the default category. A non-empty
    /// string replaces the value. For groupIds, null keeps the memberships and an empty array
    /// removes them all, so [] must not be sent to mean no change.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_user_update",
        Title = "Update NorvoFen user",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates supported user metadata and optionally replaces group memberships. Omitted fields stay unchanged; password is write-only.")]
    public static UserManagementUserMutationResult UpdateUserManagementUser(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric user ID returned by zp_user_management_users_list.")] int userId,
        [Description("Optional replacement login name/SAM name.")] string samName = null,
        [Description("Optional write-only replacement password. Omit to leave unchanged.")] string password = null,
        [Description("Optional replacement domain name. Empty clears it.")] string domainName = null,
        [Description("Optional replacement e-mail address. Empty clears it.")] string email = null,
        [Description("Optional replacement display name. Empty clears it.")] string name = null,
        [Description("Optional replacement category name. Empty maps to the runtime default category.")] string categoryName = null,
        [Description("Optional active flag.")] bool? isActive = null,
        [Description("Optional Active Directory user flag.")] bool? isActiveDirectoryUser = null,
        [Description("Optional replacement group ID list from zp_user_management_groups_list. Empty removes all memberships.")] int[] groupIds = null)
    {
        // Nulls and empty values are forwarded as they are, which keeps the difference between
        // omitted and cleared fields visible to the service.
        return projectReadService.UpdateUserManagementUser(
            projectPath,
            userId,
            samName,
            password,
            domainName,
            email,
            name,
            categoryName,
            isActive,
            isActiveDirectoryUser,
            groupIds);
    }

    /// <summary>
    /// Replacement semantics make this call idempotent: sending groupIds [3, 5] twice leaves the
    /// user in groups 3 and 5 either way. Unlike the optional groupIds on the user update tool,
    /// this parameter has no default, so a list must be supplied.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_memberships_update",
        Title = "Update NorvoFen user memberships",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Replaces all group memberships for one project user. Empty groupIds removes all memberships. It does not build or publish.")]
    public static UserManagementUserMutationResult UpdateUserManagementMemberships(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric user ID returned by zp_user_management_users_list.")] int userId,
        [Description("Replacement group ID list from zp_user_management_groups_list. Empty removes all memberships.")] int[] groupIds)
    {
        // An empty array is forwarded as it is and means remove every membership. It is not
        // treated as a request to leave memberships unchanged.
        return projectReadService.UpdateUserManagementMemberships(projectPath, userId, groupIds);
    }

    /// <summary>
    /// Follows the same confirmation pattern as group deletion: the false default is forwarded and
    /// enforced by the service. The description says the user's memberships are deleted along with
    /// the user.
    /// </summary>
    [McpServerTool(
        Name = "zp_user_management_user_delete",
        Title = "Delete NorvoFen user",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Deletes one project user and its memberships. Requires confirmDeleteUser=true. It does not build or publish.")]
    public static UserManagementUserMutationResult DeleteUserManagementUser(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric user ID returned by zp_user_management_users_list.")] int userId,
        [Description("Must be true to confirm the permanent user deletion.")] bool confirmDeleteUser = false)
    {
        return projectReadService.DeleteUserManagementUser(projectPath, userId, confirmDeleteUser);
    }

    /// <summary>
    /// Runs rendering, capture and comparison within one tool call, and forwards progress and
    /// cancellationToken to the service. With the default 1280 by 960 viewport there are 1,228,800
    /// pixels, which is under the 3,000,000 maxPixelsToCompare limit, so the described rule
    /// compares every pixel without sampling. With the defaults pixelTolerance 0 and
    /// allowedDifferenceRatio 0, one channel differing by 1 counts as a mismatch.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_visual_regression_compare",
        Title = "Compare project page screenshot with baseline",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a current PNG screenshot for one project page and compares it with an existing baseline PNG. It can render local output first and optionally writes a diff PNG. Prefer the *_start variant for larger pages or short MCP timeouts.")]
    public static Task<ProjectVisualRegressionResult> CompareProjectScreenshotVisualRegression(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Full local path to an existing baseline PNG file.")] string baselinePngPath,
        [Description("Optional numeric page ID returned by zp_pages_list. Omit to use the first project page.")] int? pageId = null,
        [Description("Output flavor to screenshot and compare: Output or Preview. Output is the default because it avoids inline-preview decorations.")] string outputFlavor = "Output",
        [Description("Optional full local target path for the freshly captured PNG. Omit to write a timestamped PNG into the project's temp folder.")] string actualPngPath = null,
        [Description("Optional full local target path for a visual diff PNG. Differences are highlighted red; unchanged pixels are darkened.")] string diffPngPath = null,
        [Description("When true, renders the page before taking the screenshot. This updates local output/preview files and build state.")] bool allowBuild = true,
        [Description("When true, allows replacing actualPngPath if it already exists.")] bool overwriteActualPng = false,
        [Description("When true, allows replacing diffPngPath if it already exists.")] bool overwriteDiffPng = false,
        [Description("Browser viewport width in pixels, from 320 to 10000.")] int browserWidth = 1280,
        [Description("Browser viewport height in pixels, from 240 to 10000.")] int browserHeight = 960,
        [Description("Seconds the screenshot engine waits after page load before capturing, from 0 to 120.")] int sleepSeconds = 3,
        [Description("Optional full local WebView2 runtime folder. Omit to auto-detect from the screenshot engine or local NorvoFen build output.")] string webView2RuntimeFolderPath = null,
        [Description("Per-channel tolerance from 0 to 255. A pixel counts as different when any ARGB channel exceeds this delta.")] int pixelTolerance = 0,
        [Description("Allowed ratio of different compared pixels, from 0 to 1. The default 0 requires an exact pixel match within pixelTolerance.")] double allowedDifferenceRatio = 0,
        [Description("Maximum pixels to compare before sampling is used. Increase for full comparison of very large screenshots.")] int maxPixelsToCompare = 3000000,
        IProgress<ProgressNotificationValue> progress = null,
        CancellationToken cancellationToken = default)
    {
        // The method is not async and hands back the service's Task directly, so errors raised
        // inside that task appear when the caller awaits it. This method does not check the ranges
        // quoted in the descriptions, such as 320 to 10000 for the width.
        return projectReadService.CompareProjectScreenshotVisualRegression(
            projectPath,
            baselinePngPath,
            pageId,
            outputFlavor,
            actualPngPath,
            diffPngPath,
            allowBuild,
            overwriteActualPng,
            overwriteDiffPng,
            browserWidth,
            browserHeight,
            sleepSeconds,
            webView2RuntimeFolderPath,
            pixelTolerance,
            allowedDifferenceRatio,
            maxPixelsToCompare,
            progress,
            cancellationToken);
    }

    /// <summary>
    /// Takes the same comparison arguments as the direct tool but has no progress reporter or
    /// cancellation token; jobTimeoutSeconds bounds the run instead. Per the description, null
    /// means 14400 seconds (4 hours), 10 is raised to 30, and 100000 is capped at 86400 (24 hours).
    /// That clamping happens in the job service; the value is passed on here unchanged.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_visual_regression_compare_start",
        Title = "Start background screenshot visual regression job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Starts zp_project_visual_regression_compare as an in-memory background job and returns immediately with a job_id for polling. Use this when rendering, WebView2 startup, capture, or image comparison may exceed the MCP client's per-tool timeout.")]
    public static AutomationJobStartResult StartProjectScreenshotVisualRegressionJob(
        AutomationJobService jobService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Full local path to an existing baseline PNG file.")] string baselinePngPath,
        [Description("Optional numeric page ID returned by zp_pages_list. Omit to use the first project page.")] int? pageId = null,
        [Description("Output flavor to screenshot and compare: Output or Preview. Output is the default because it avoids inline-preview decorations.")] string outputFlavor = "Output",
        [Description("Optional full local target path for the freshly captured PNG. Omit to write a timestamped PNG into the project's temp folder.")] string actualPngPath = null,
        [Description("Optional full local target path for a visual diff PNG. Differences are highlighted red; unchanged pixels are darkened.")] string diffPngPath = null,
        [Description("When true, renders the page before taking the screenshot. This updates local output/preview files and build state.")] bool allowBuild = true,
        [Description("When true, allows replacing actualPngPath if it already exists.")] bool overwriteActualPng = false,
        [Description("When true, allows replacing diffPngPath if it already exists.")] bool overwriteDiffPng = false,
        [Description("Browser viewport width in pixels, from 320 to 10000.")] int browserWidth = 1280,
        [Description("Browser viewport height in pixels, from 240 to 10000.")] int browserHeight = 960,
        [Description("Seconds the screenshot engine waits after page load before capturing, from 0 to 120.")] int sleepSeconds = 3,
        [Description("Optional full local WebView2 runtime folder. Omit to auto-detect from the screenshot engine or local NorvoFen build output.")] string webView2RuntimeFolderPath = null,
        [Description("Per-channel tolerance from 0 to 255. A pixel counts as different when any ARGB channel exceeds this delta.")] int pixelTolerance = 0,
        [Description("Allowed ratio of different compared pixels, from 0 to 1. The default 0 requires an exact pixel match within pixelTolerance.")] double allowedDifferenceRatio = 0,
        [Description("Maximum pixels to compare before sampling is used. Increase for full comparison of very large screenshots.")] int maxPixelsToCompare = 3000000,
        [Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")] int? jobTimeoutSeconds = null)
    {
        // Arguments are passed by position. browserWidth, browserHeight and sleepSeconds are three
        // adjacent ints, so swapping them would compile without error. Their order must match
        // StartProjectVisualRegression exactly.
        return jobService.StartProjectVisualRegression(
            projectPath,
            baselinePngPath,
            pageId,
            outputFlavor,
            actualPngPath,
            diffPngPath,
            allowBuild,
            overwriteActualPng,
            overwriteDiffPng,
            browserWidth,
            browserHeight,
            sleepSeconds,
            webView2RuntimeFolderPath,
            pixelTolerance,
            allowedDifferenceRatio,
            maxPixelsToCompare,
            jobTimeoutSeconds);
    }

    /// <summary>
    /// OpenWorld is true because the source may be an external URL. confirmWebsiteImport is
    /// forwarded without a check here, so with its false default it is ImportWebsiteAsync that must
    /// refuse. The background variant below checks the flag before anything is queued.
    /// </summary>
    [McpServerTool(
        Name = "zp_website_import",
        Title = "Import website into new project",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Imports an external URL or local downloaded website folder into a new NorvoFen project through the existing Runtime website import controller. It can download dynamic modules and source website data, so confirmWebsiteImport must be true. Prefer zp_website_import_start for remote websites or larger imports.")]
    public static async Task<WebsiteImportResult> ImportWebsite(
        ProjectReadService projectReadService,
        [Description("External website URL or local source folder to import. Missing http/https is normalized by the Runtime importer for web URLs.")] string sourceUrl,
        [Description("Must be true. Confirms that the tool may download website data/dynamic modules and create a new local project.")] bool confirmWebsiteImport = false,
        [Description("Optional root folder for the newly created project. Defaults to the configured NorvoFen projects folder.")] string projectsRootPath = null,
        [Description("Optional additional project-template root used to locate the import boilerplate template.")] string projectTemplatesRootPath = null,
        [Description("Optional Packaging folder path when the server cannot auto-detect built-in templates, layouts, and resources.")] string packagingFolderPath = null,
        [Description("Optional project display/folder-name seed instead of deriving it from the source URL or local folder.")] string webNameOverride = null,
        [Description("Optional empty or non-existing temp folder for downloaded website files. Defaults to a new folder below the system temp directory.")] string tempFolderPath = null,
        [Description("When true, performs the importer's final rebuild after imported pages/assets are persisted. Defaults to true, matching the GUI flow.")] bool rebuildAfterImport = true,
        [Description("When true, deletes downloaded temp files after a successful non-local import cleanup phase.")] bool cleanupDownloadedFiles = false,
        [Description("When true, only downloads/spiders the source website into the temp folder and does not create a NorvoFen project.")] bool downloadOnlyNoImport = false,
        [Description("When false, a source detected as an existing NorvoFen website is not intentionally imported further. Set true to continue anyway.")] bool continueWhenNorvoFenCmsDetected = false,
        [Description("When true, shared project templates may be considered while looking for the import boilerplate template.")] bool allowSharedProjectTemplates = false,
        IProgress<ProgressNotificationValue> progress = null,
        CancellationToken cancellationToken = default)
    {
        // ConfigureAwait(false) lets the continuation run without the captured context. Nothing
        // after the await needs that context, since the result is only returned.
        var result = await projectReadService.ImportWebsiteAsync(
            sourceUrl,
            confirmWebsiteImport,
            projectsRootPath,
            projectTemplatesRootPath,
            packagingFolderPath,
            webNameOverride,
            tempFolderPath,
            rebuildAfterImport,
            cleanupDownloadedFiles,
            downloadOnlyNoImport,
            continueWhenNorvoFenCmsDetected,
            allowSharedProjectTemplates,
            progress,
            cancellationToken).ConfigureAwait(false);
        return result;
    }

    /// <summary>
    /// Checks the confirmation before calling the job service, so an unconfirmed request fails at
    /// once and no job is created. The flag is still forwarded afterwards, and at that point it can
    /// only be true.
    /// </summary>
    [McpServerTool(
        Name = "zp_website_import_start",
        Title = "Start background website import job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Starts zp_website_import as an in-memory background job and returns immediately with a job_id for polling. Use this for remote websites, dynamic module downloads, final rebuilds, or short MCP client timeouts.")]
    public static AutomationJobStartResult StartWebsiteImportJob(
        AutomationJobService jobService,
        [Description("External website URL or local source folder to import. Missing http/https is normalized by the Runtime importer for web URLs.")] string sourceUrl,
        [Description("Must be true. Confirms that the background job may download website data/dynamic modules and create a new local project.")] bool confirmWebsiteImport = false,
        [Description("Optional root folder for the newly created project. Defaults to the configured NorvoFen projects folder.")] string projectsRootPath = null,
        [Description("Optional additional project-template root used to locate the import boilerplate template.")] string projectTemplatesRootPath = null,
        [Description("Optional Packaging folder path when the server cannot auto-detect built-in templates, layouts, and resources.")] string packagingFolderPath = null,
        [Description("Optional project display/folder-name seed instead of deriving it from the source URL or local folder.")] string webNameOverride = null,
        [Description("Optional empty or non-existing temp folder for downloaded website files. Defaults to a new folder below the system temp directory.")] string tempFolderPath = null,
        [Description("When true, performs the importer's final rebuild after imported pages/assets are persisted. Defaults to true, matching the GUI flow.")] bool rebuildAfterImport = true,
        [Description("When true, deletes downloaded temp files after a successful non-local import cleanup phase.")] bool cleanupDownloadedFiles = false,
        [Description("When true, only downloads/spiders the source website into the temp folder and does not create a NorvoFen project.")] bool downloadOnlyNoImport = false,
        [Description("When false, a source detected as an existing NorvoFen website is not intentionally imported further. Set true to continue anyway.")] bool continueWhenNorvoFenCmsDetected = false,
        [Description("When true, shared project templates may be considered while looking for the import boilerplate template.")] bool allowSharedProjectTemplates = false,
        [Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")] int? jobTimeoutSeconds = null)
    {
        // Throwing here, before the job is queued, means no download starts in the background
        // without confirmation. The German message tells the client to set
        // confirmWebsiteImport=true.
        if (!confirmWebsiteImport)
        {
            throw new InvalidOperationException("Website-Import lädt externe oder lokale Website-Daten herunter und kann ein neues Projekt anlegen. Setzen Sie confirmWebsiteImport=true.");
        }

        // Progress and cancellation are not taken here; jobTimeoutSeconds is the only bound on the
        // job. Five bool flags are passed by position in a row, so their order must match
        // StartWebsiteImport exactly or the options would switch silently.
        return jobService.StartWebsiteImport(
            sourceUrl,
            confirmWebsiteImport,
            projectsRootPath,
            projectTemplatesRootPath,
            packagingFolderPath,
            webNameOverride,
            tempFolderPath,
            rebuildAfterImport,
            cleanupDownloadedFiles,
            downloadOnlyNoImport,
            continueWhenNorvoFenCmsDetected,
            allowSharedProjectTemplates,
            jobTimeoutSeconds);
    }
}
