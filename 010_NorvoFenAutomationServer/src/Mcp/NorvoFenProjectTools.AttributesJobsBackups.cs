/*
 * Exposes attribute reading and editing, background build and publish jobs, mutation planning,
 * error diagnosis, backups and branch/content packages as MCP tools on the partial
 * NorvoFenProjectTools class. Each method is a static pass-through: the SDK binds tool arguments
 * to the described parameters and injects ProjectReadService or AutomationJobService, plus any
 * CancellationToken or progress reporter, and the method forwards everything unchanged and returns
 * the service result as structured content. None of the rules stated in the descriptions is
 * checked in this file. The job tools form a cycle: a start call returns a job ID, which the get,
 * list and cancel tools then pass back to the same job service.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;
using ModelContextProtocol;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.Jobs;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public sealed partial class NorvoFenProjectTools
{
    /// <summary>
    /// Read-only listing tool. The ReadOnly, Idempotent and OpenWorld values are hints sent to
    /// clients as tool annotations, and the SDK does not enforce them, so keep them in step with
    /// what the service call really does. Write tools here are keyed by attribute ID, so clients
    /// are told to call this one first to learn the IDs.
    /// </summary>
    [McpServerTool(
        Name = "zp_attributes_list",
        Title = "List NorvoFen project/page attributes",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists persisted global/page attributes and optionally template fallback attributes. Use this before updating or deleting attributes because write tools are ID-based.")]
    public static AttributesListResult ListAttributes(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Attribute scope to list: all, global/project, or page. scope=page without pageId lists persisted page attributes for all pages.")] string scope = "all",
        [Description("Optional page ID from zp_pages_list. When supplied, only attributes for that page are listed.")] int? pageId = null,
        [Description("Whether read-only template/layout fallback attributes should be included for global/all listing.")] bool includeTemplateAttributes = true)
    {
        // scope reaches the service as the caller's raw text, such as all, global, project or
        // page, and this method does not normalise it. Per the description, scope=page with pageId
        // null lists persisted attributes for every page. includeTemplateAttributes defaults to
        // true, so template fallbacks appear unless the caller opts out.
        return projectReadService.ListAttributes(projectPath, scope, pageId, includeTemplateAttributes);
    }

    /// <summary>
    /// Returns one page's resolved attribute set. The description names the sources that are
    /// merged: local page attributes, inherited parent attributes, global attributes and optional
    /// template fallbacks. pageId is a plain int with no default, unlike the nullable pageId of the
    /// listing tool, so the tool schema requires it.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_effective_attributes_get",
        Title = "Read effective NorvoFen page attributes",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Returns the effective attributes for one page after resolving local page attributes, inherited parent attributes, global project attributes, and optional template fallbacks.")]
    public static PageEffectiveAttributesResult GetPageEffectiveAttributes(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Page or project-folder ID returned by zp_pages_list.")] int pageId,
        [Description("Whether read-only template/layout fallback attributes should be included.")] bool includeTemplateAttributes = true)
    {
        // Arguments are forwarded in parameter order. includeTemplateAttributes defaults to true,
        // the same default as in ListAttributes, so both tools show template fallbacks unless told
        // otherwise.
        return projectReadService.GetPageEffectiveAttributes(projectPath, pageId, includeTemplateAttributes);
    }

    /// <summary>
    /// Marked non-idempotent: the name must be unique inside its scope, so a second identical call
    /// cannot simply repeat the first. Use zp_attribute_upsert when a repeat call should update the
    /// existing attribute instead.
    /// </summary>
    [McpServerTool(
        Name = "zp_attribute_create",
        Title = "Create NorvoFen project/page attribute",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a persisted global or page-scoped NorvoFen attribute. Template attributes are read-only; create a persisted attribute to override a template fallback.")]
    public static AttributeMutationResult CreateAttribute(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Attribute scope: global/project or page. For page scope, pageId is required.")] string scope,
        [Description("Internal attribute name/key. Must be unique inside the target scope.")] string name,
        [Description("Optional attribute value. Omit for null; pass an empty string for an empty stored value.")] string? value = null,
        [Description("Required for scope=page. Page or project-folder ID returned by zp_pages_list.")] int? pageId = null,
        [Description("Optional category name. Empty string resets to the standard category.")] string? categoryName = null,
        [Description("Optional UI/display name. Empty string clears the UI name.")] string? uiName = null,
        [Description("Whether the attribute is inherited by child pages when page-scoped. Global attributes are effectively inherited.")] bool entail = true)
    {
        // Null and empty string mean different things and are forwarded untouched, so do not
        // coalesce them before this call. value=null stores null, value="" stores an empty string,
        // categoryName="" resets to the standard category and uiName="" clears the UI name. entail
        // is a plain bool defaulting to true, so an omitted flag reaches the service as true.
        return projectReadService.CreateAttribute(projectPath, scope, name, value, pageId, categoryName, uiName, entail);
    }

    /// <summary>
    /// Partial update by ID in which a nullable parameter left null means keep the current value.
    /// Null cannot also mean "set to null", so two boolean switches cover those cases: storing a
    /// null value and clearing the UI name. Marked idempotent because repeating the same update
    /// leaves the same state.
    /// </summary>
    [McpServerTool(
        Name = "zp_attribute_update",
        Title = "Update NorvoFen project/page attribute",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates a persisted NorvoFen attribute by ID. Omitted optional values remain unchanged. Template attributes cannot be updated directly.")]
    public static AttributeMutationResult UpdateAttribute(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Persisted attribute ID returned by zp_attributes_list. Template attributes have id=0 and cannot be updated.")] int attributeId,
        [Description("Optional new internal name/key. Must stay unique inside the target scope.")] string? name = null,
        [Description("Optional new value. Omit to keep unchanged; use clearValue=true to store null.")] string? value = null,
        [Description("Optional category name. Empty string resets to the standard category.")] string? categoryName = null,
        [Description("Optional UI/display name. Empty string clears the UI name.")] string? uiName = null,
        [Description("Optional inheritance flag.")] bool? entail = null,
        [Description("Optional target scope: global/project or page. Moving to page scope requires pageId.")] string? scope = null,
        [Description("Optional target page or project-folder ID. Can move an attribute to another page; with scope=global this is ignored.")] int? pageId = null,
        [Description("True to set the attribute value to null. This takes precedence over value.")] bool clearValue = false,
        [Description("True to clear the UI/display name. This takes precedence over uiName.")] bool clearUiName = false)
    {
        // All eleven arguments are positional. projectPath, name, value, categoryName, uiName and
        // scope are strings, and clearValue and clearUiName are both bool, so swapping two of them
        // would still compile; keep this order matched to the service signature. Example:
        // value="x" with clearValue=true reaches the service as both values, and per the
        // description the null wins.
        return projectReadService.UpdateAttribute(
            projectPath,
            attributeId,
            name,
            value,
            categoryName,
            uiName,
            entail,
            scope,
            pageId,
            clearValue,
            clearUiName);
    }

    /// <summary>
    /// Finds a persisted attribute by scope plus name rather than by ID, so automation with fixed
    /// keys can write without listing IDs first. value is declared non-nullable and has no default,
    /// so the schema requires it. In CreateAttribute the same parameter is optional.
    /// </summary>
    [McpServerTool(
        Name = "zp_attribute_upsert",
        Title = "Create or update NorvoFen project/page attribute by name",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates or updates a persisted global or page-scoped NorvoFen attribute by scope and internal name/key. This is useful for automation flows with known attribute keys, such as release version/date attributes.")]
    public static AttributeMutationResult UpsertAttribute(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Attribute scope: global/project or page. For page scope, pageId is required.")] string scope,
        [Description("Internal attribute name/key. A persisted attribute with this name in the target scope is updated; otherwise a new one is created.")] string name,
        [Description("Attribute value to store. Pass an empty string for an empty stored value.")] string value,
        [Description("Required for scope=page. Page or project-folder ID returned by zp_pages_list.")] int? pageId = null,
        [Description("Optional category name. Empty string resets to the standard category. Omitted value leaves an existing category unchanged or uses the runtime default for new attributes.")] string? categoryName = null,
        [Description("Optional UI/display name. Empty string clears the UI name on existing attributes.")] string? uiName = null,
        [Description("Optional inheritance flag. Omitted value leaves an existing flag unchanged or uses true for new attributes.")] bool? entail = null)
    {
        // entail is bool? here, not bool as in CreateAttribute, so an omitted flag reaches the
        // service as null. Per the description, null keeps an existing flag or becomes true for a
        // new attribute. categoryName and uiName likewise pass null to mean leave alone on an
        // existing attribute.
        return projectReadService.UpsertAttributeByName(
            projectPath,
            scope,
            name,
            value,
            pageId,
            categoryName,
            uiName,
            entail);
    }

    /// <summary>
    /// Permanent delete by ID. Template attributes are listed with id=0 and are described as
    /// undeletable. Marked non-idempotent because a repeat call targets an ID that was already
    /// removed.
    /// </summary>
    [McpServerTool(
        Name = "zp_attribute_delete",
        Title = "Delete NorvoFen project/page attribute",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Permanently deletes a persisted NorvoFen global/page attribute by ID. Template attributes cannot be deleted.")]
    public static AttributeMutationResult DeleteAttribute(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Persisted attribute ID returned by zp_attributes_list. Template attributes have id=0 and cannot be deleted.")] int attributeId,
        [Description("Required safety confirmation because deletion is permanent in this automation layer.")] bool confirmPermanentDelete = false)
    {
        // confirmPermanentDelete defaults to false, so a call that omits it forwards false. This
        // method does not look at the flag; it only passes it to DeleteAttribute.
        return projectReadService.DeleteAttribute(projectPath, attributeId, confirmPermanentDelete);
    }

    /// <summary>
    /// Background form of zp_build_website. It returns an AutomationJobStartResult holding a job ID
    /// straight away instead of the build result, so clients with short per-tool timeouts can poll
    /// zp_automation_job_get. OpenWorld is false here and true on the two publish starters.
    /// </summary>
    [McpServerTool(
        Name = "zp_build_website_start",
        Title = "Start background website build job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Starts zp_build_website as an in-memory background job and returns immediately with a job_id for polling. Prefer this as the standard path for real/larger projects, UNC/SMB project paths, full rebuilds, and clients with short MCP tool timeouts. Progress is approximate and may overshoot totals; final result counts are authoritative.")]
    public static AutomationJobStartResult StartBuildWebsiteJob(
        AutomationJobService jobService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Build mode: modified/dirty/simple for changed pages and assets, or all/complete/full/rebuild for a full rebuild. Prefer all for global attributes, inherited settings, layout/template changes, or release automation.")] string mode = "modified",
        [Description("Output flavor to render: Output, Preview, or All. Output is the safest default for automation and later publishing.")] string outputFlavor = "Output",
        [Description("Optional page ID returned by zp_pages_list to render a single page. Omit to render all pages selected by the mode.")] int? pageId = null,
        [Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")] int? jobTimeoutSeconds = null)
    {
        // jobTimeoutSeconds goes through raw. Null and out-of-range values such as 10 or 100000
        // are not adjusted in this method, so the 14400 default and the 30 to 86400 range in the
        // description are applied by StartBuildWebsite, not here. pageId null asks for every page
        // selected by mode.
        return jobService.StartBuildWebsite(projectPath, mode, outputFlavor, pageId, jobTimeoutSeconds);
    }

    /// <summary>
    /// Publishes existing file-operation output without building it first; the combined starter is
    /// the tool that builds before publishing. confirmPublishUpload defaults to false, so an
    /// omitted confirmation is forwarded as false.
    /// </summary>
    [McpServerTool(
        Name = "zp_publish_website_start",
        Title = "Start background website publish job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Starts zp_publish_website as an in-memory background job and returns immediately with a job_id for polling. Prefer this as the standard path for real/larger projects, UNC/SMB project paths, and uploads/copies that may exceed the MCP client's per-tool timeout. Publish may have long quiet preparation phases; final processed_item_count is authoritative.")]
    public static AutomationJobStartResult StartPublishWebsiteJob(
        AutomationJobService jobService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Publish job mode: modified/dirty/simple for current dirty file-operation jobs, or all/complete/full/rebuild to republish all available output jobs.")] string mode = "modified",
        [Description("Output flavor whose file-operation state should be published: Output, Preview, or All. Output is the normal website publish target.")] string outputFlavor = "Output",
        [Description("Must be true because this job writes to the configured publish destination.")] bool confirmPublishUpload = false,
        [Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")] int? jobTimeoutSeconds = null)
    {
        // No pageId parameter is offered, so callers cannot narrow a publish to one page through
        // this tool. The arguments go positionally, with the confirmation flag just before the
        // timeout.
        return jobService.StartPublishWebsite(projectPath, mode, outputFlavor, confirmPublishUpload, jobTimeoutSeconds);
    }

    /// <summary>
    /// Background form of BuildAndPublishWebsite, with the same guard switches but without a
    /// progress reporter or cancellation token. Callers follow progress through
    /// zp_automation_job_get and stop the job through zp_automation_job_cancel instead.
    /// </summary>
    [McpServerTool(
        Name = "zp_build_and_publish_website_start",
        Title = "Start background build and publish job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Starts zp_build_and_publish_website as an in-memory background job and returns immediately with a job_id for polling. Prefer this for full release publish workflows, real/larger projects, and UNC/SMB project paths. Progress is approximate; poll until a final job status.")]
    public static AutomationJobStartResult StartBuildAndPublishWebsiteJob(
        AutomationJobService jobService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Build/publish mode: modified/dirty/simple for changed pages and assets, or all/complete/full/rebuild for a full rebuild/republish. Prefer all for global attributes, inherited settings, layout/template changes, or release automation.")] string mode = "modified",
        [Description("Output flavor to build and publish: Output, Preview, or All. Output is the normal website publish target.")] string outputFlavor = "Output",
        [Description("When true, runs zp_publish_connection_test after the build and before publishing.")] bool testConnectionBeforePublish = false,
        [Description("Passed to zp_publish_connection_test. quickTestOnly=true is the default and does not send a remote test file.")] bool quickTestOnly = true,
        [Description("Required when quickTestOnly=false because the full connection test writes and removes a temporary remote test file.")] bool confirmRemoteTestFileUpload = false,
        [Description("Optional website URL override for DNS/PHP checks in the full connection test.")] string? wwwAddressOverride = null,
        [Description("Must be true because this job writes to the configured publish destination after a successful guarded build.")] bool confirmPublishUpload = false,
        [Description("When false, a failed build skips publishing. Set true only when publishing stale/partial output is intentionally acceptable.")] bool publishEvenWhenBuildFailed = false,
        [Description("When false, a failed requested connection test skips publishing. Set true only when publishing despite the failed check is intentionally acceptable.")] bool publishEvenWhenConnectionTestFailed = false,
        [Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")] int? jobTimeoutSeconds = null)
    {
        // Eleven positional arguments holding two runs of three bool flags, split by
        // wwwAddressOverride. A swap inside a run still compiles, so keep the order matched to the
        // service signature. Example with defaults: testConnectionBeforePublish=false,
        // quickTestOnly=true and confirmRemoteTestFileUpload=false run no connection test. Setting
        // the test on with quickTestOnly=false needs the remote-upload confirmation, per the
        // description.
        return jobService.StartBuildAndPublishWebsite(
            projectPath,
            mode,
            outputFlavor,
            testConnectionBeforePublish,
            quickTestOnly,
            confirmRemoteTestFileUpload,
            wwwAddressOverride,
            confirmPublishUpload,
            publishEvenWhenBuildFailed,
            publishEvenWhenConnectionTestFailed,
            jobTimeoutSeconds);
    }

    /// <summary>
    /// Polling endpoint for job IDs returned by the three start tools. Per the description,
    /// progress may stall, overshoot its total or change totals, so callers should wait for a final
    /// status of succeeded, failed, canceled or timed_out rather than judge a job by its progress.
    /// </summary>
    [McpServerTool(
        Name = "zp_automation_job_get",
        Title = "Get background automation job status",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Returns status, approximate phase-based progress, final result, or error for one in-memory AutomationServer background job. Do not treat stale progress, value > total, or changing totals as failure before the server-side timeout; poll until succeeded, failed, canceled, or timed_out.")]
    public static AutomationJobStatusResult GetAutomationJob(
        AutomationJobService jobService,
        [Description("Job ID returned by a *_start tool.")] string jobId)
    {
        // jobId is passed exactly as given. This method does not check whether the ID exists;
        // GetJob receives it as is.
        return jobService.GetJob(jobId);
    }

    /// <summary>
    /// Lets a client that lost a job ID find running build or publish work again. Jobs are
    /// described as in-memory, so the list covers only jobs started in the current server process.
    /// </summary>
    [McpServerTool(
        Name = "zp_automation_jobs_list",
        Title = "List background automation jobs",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists in-memory AutomationServer background jobs so an agent can rediscover active build/publish work.")]
    public static AutomationJobsListResult ListAutomationJobs(
        AutomationJobService jobService,
        [Description("When false, final succeeded/failed/canceled/timed_out jobs are omitted.")] bool includeFinished = true)
    {
        // includeFinished defaults to true. Passing false asks the service to leave out jobs in
        // any of the four final states.
        return jobService.ListJobs(includeFinished);
    }

    /// <summary>
    /// Cancellation is cooperative per the description. This call only requests it, so the job can
    /// keep running until its own next check, and a later zp_automation_job_get shows the status it
    /// ends in.
    /// </summary>
    [McpServerTool(
        Name = "zp_automation_job_cancel",
        Title = "Cancel background automation job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Requests cooperative cancellation for one in-memory AutomationServer background job.")]
    public static AutomationJobCancelResult CancelAutomationJob(
        AutomationJobService jobService,
        [Description("Job ID returned by a *_start tool.")] string jobId)
    {
        // The service's AutomationJobCancelResult is returned unchanged; poll the job afterwards
        // to see how it ended.
        return jobService.CancelJob(jobId);
    }

    /// <summary>
    /// Produces an ordered list of tool calls for a mutation batch without running or simulating
    /// them. That is why it is ReadOnly and Idempotent even though the tools it names write. The
    /// four include switches add backup, preflight, build and publish steps around the mutation
    /// steps.
    /// </summary>
    [McpServerTool(
        Name = "zp_mutation_plan_create",
        Title = "Create a read-only NorvoFen mutation plan",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a reproducible read-only tool-order plan for a requested mutation batch. It validates the project path and current tool names but does not execute or simulate the mutations.")]
    public static AutomationMutationPlanResult CreateMutationPlan(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Human-readable goal for the planned mutation batch.")] string goal,
        [Description("Optional concrete MCP tool names that the agent expects to call, e.g. zp_attribute_upsert or zp_article_text_update.")] string[]? targetTools = null,
        [Description("When true, includes zp_project_backup_create before mutation steps.")] bool includeBackupStep = true,
        [Description("When true, includes zp_publish_preflight_check before build/upload.")] bool includePreflightStep = false,
        [Description("When true, includes a local build step.")] bool includeBuildStep = false,
        [Description("When true, includes a publish/upload step. If includeBuildStep is also true, the plan uses zp_build_and_publish_website.")] bool includePublishStep = false)
    {
        // targetTools may be null and is forwarded unchanged. includeBackupStep defaults to true
        // and the other three switches default to false. Per the description, with
        // includeBuildStep and includePublishStep both true the plan uses the single
        // zp_build_and_publish_website step.
        return projectReadService.CreateMutationPlan(
            projectPath,
            goal,
            targetTools,
            includeBackupStep,
            includePreflightStep,
            includeBuildStep,
            includePublishStep);
    }

    /// <summary>
    /// Takes no project path, because it only classifies the text of an earlier failure. It can
    /// therefore be called even when the failed call's project path was the problem. The result
    /// gives a likely cause, whether a retry is advisable and next steps.
    /// </summary>
    [McpServerTool(
        Name = "zp_error_diagnose",
        Title = "Diagnose a NorvoFen AutomationServer error",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Classifies a failed AutomationServer/MCP tool error message and returns likely cause, retry safety, and next steps for coding agents.")]
    public static AutomationErrorDiagnosisResult DiagnoseAutomationError(
        ProjectReadService projectReadService,
        [Description("The exact error message returned by the failed MCP call.")] string errorMessage,
        [Description("Optional MCP tool name that failed, e.g. zp_publish_website.")] string? toolName = null,
        [Description("Optional exception type if known, e.g. ArgumentException or InvalidOperationException.")] string? exceptionType = null)
    {
        // toolName and exceptionType are optional hints and reach the service as null when
        // omitted. errorMessage should be the exact text the failed call returned, since it is the
        // only required input.
        return projectReadService.DiagnoseAutomationError(errorMessage, toolName, exceptionType);
    }

    /// <summary>
    /// Async tool that writes a ZIP into a caller-chosen folder, which the description requires to
    /// lie outside the project tree. The CancellationToken parameter is bound by the SDK to the
    /// tool request rather than read from the arguments, and it is passed on to the service.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_backup_create",
        Title = "Create NorvoFen project backup",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Creates a local ZIP backup of a NorvoFen project in an explicit destination folder. It does not publish, upload, download online data, or write to cloud backup targets.")]
    public static Task<ProjectBackupCreateResult> CreateProjectBackup(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Full local destination folder for the generated backup ZIP. The folder is created if missing and must be outside the project tree.")] string destinationFolderPath,
        [Description("Include project media folders such as images and files. Defaults to true.")] bool includeMedia = true,
        [Description("Include template/layout folders when they are local or project-specific. Defaults to true.")] bool includeTemplates = true,
        [Description("Include generated output files. Defaults to false because output can usually be rebuilt.")] bool includeOutputFolder = false,
        [Description("Include the current layout and local layout/widget folders. Defaults to true.")] bool includeCurrentLayout = true,
        [Description("Copy the whole project root tree with selected exclusions. Defaults to false.")] bool copyWholeProjectRootTree = false,
        [Description("Include user layout/widget folders from the local installation profile. Defaults to false.")] bool includeUserLayoutsAndWidgets = false,
        CancellationToken cancellationToken = default)
    {
        // The Task is returned without await, so this method adds no async state machine. Any
        // exception the service throws before it produces its task is raised synchronously from
        // this call rather than inside the task. Default selection: media, templates and current
        // layout are included; the output folder, the whole-root copy and user layouts are left
        // out.
        return projectReadService.CreateProjectBackup(
            projectPath,
            destinationFolderPath,
            includeMedia,
            includeTemplates,
            includeOutputFolder,
            includeCurrentLayout,
            copyWholeProjectRootTree,
            includeUserLayoutsAndWidgets,
            cancellationToken);
    }

    /// <summary>
    /// Restores into a new folder and leaves the current project as it is, per the description.
    /// confirmRestoreBackup has no default, so the tool schema lists it as required. The
    /// confirmation flags on the publish and delete tools in this file are optional and default to
    /// false.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_backup_restore_to_folder",
        Title = "Restore NorvoFen project backup to folder",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Restores a local NorvoFen backup ZIP into an explicit new project folder with Zip-Slip protection. It does not overwrite the current project, build, publish, upload, or run GUI upgrade flows.")]
    public static ProjectBackupRestoreResult RestoreProjectBackupToFolder(
        ProjectReadService projectReadService,
        [Description("Full local path to a NorvoFen backup .zip file.")] string backupFilePath,
        [Description("Full local destination folder for the restored project. The folder must be new unless allowEmptyExistingDestination=true and it is empty.")] string destinationFolderPath,
        [Description("Required safety switch. Must be true because this tool writes the restored project files into destinationFolderPath.")] bool confirmRestoreBackup,
        [Description("When true, an already existing but empty destination folder is accepted. Non-empty folders are always rejected.")] bool allowEmptyExistingDestination = false)
    {
        // allowEmptyExistingDestination defaults to false. Setting it to true admits an existing
        // folder only when that folder is empty, and the description says non-empty folders are
        // refused either way. The Zip-Slip protection the description mentions is not done in this
        // method.
        return projectReadService.RestoreProjectBackupToFolder(
            backupFilePath,
            destinationFolderPath,
            confirmRestoreBackup,
            allowEmptyExistingDestination);
    }

    /// <summary>
    /// Counts pages, content, attributes and asset references in a package without opening a
    /// project, so it takes no projectPath. sourcePath can name either the XML file or a folder
    /// holding branch.xml.
    /// </summary>
    [McpServerTool(
        Name = "zp_branch_content_package_inspect",
        Title = "Inspect NorvoFen branch/content package",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Inspects a local NorvoFen branch/content package XML file or folder and returns counts for pages, content, attributes, and asset references. It does not open or modify a project.")]
    public static BranchContentPackageInspectResult InspectBranchContentPackage(
        ProjectReadService projectReadService,
        [Description("Full local path to a branch/content XML file or to a folder containing branch.xml.")] string sourcePath)
    {
        // The source path is forwarded unchanged. ReadOnly and Idempotent are both set, yet
        // OpenWorld is true, like on the other package and backup tools in this file.
        return projectReadService.InspectBranchContentPackage(sourcePath);
    }

    /// <summary>
    /// Writes a package of the kind the inspect and import tools take as sourcePath.
    /// exportAsSingleFile chooses the layout: one XML file with embedded media, or a folder holding
    /// branch.xml plus separate media files.
    /// </summary>
    [McpServerTool(
        Name = "zp_branch_content_export_create",
        Title = "Create NorvoFen branch/content export",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Exports all project folders, pages, page content, global attributes, and referenced assets to a local NorvoFen branch/content package. It writes only to the destination folder and does not mutate, build, publish, or upload the project.")]
    public static BranchContentExportCreateResult CreateBranchContentExport(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Full local destination root folder for the generated package. The folder is created if missing and must be outside the project tree.")] string destinationFolderPath,
        [Description("Optional base file/folder name for the package. Omit to use the project title. Passing a .xml suffix is accepted and stripped.")] string? exportName = null,
        [Description("When true, embeds referenced media in one XML file. When false, creates a folder with branch.xml and external media files. Defaults to true.")] bool exportAsSingleFile = true)
    {
        // exportName null means the project title is used. Per the description, a name such as
        // release.xml is accepted and its suffix stripped. destinationFolderPath must lie outside
        // the project tree.
        return projectReadService.CreateBranchContentExport(
            projectPath,
            destinationFolderPath,
            exportName,
            exportAsSingleFile);
    }

    /// <summary>
    /// Replaces the project's pages through the runtime importer. It is guarded by
    /// confirmReplaceProjectContent, which has no default and so is required. The five cleanup and
    /// follow-up switches all default to true, which gives a full replace import unless the caller
    /// turns some of them off.
    /// </summary>
    [McpServerTool(
        Name = "zp_branch_content_import_replace",
        Title = "Replace project content from NorvoFen branch/content package",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Imports a local NorvoFen branch/content package through the runtime importer and replaces the project's pages. This is destructive and requires confirmReplaceProjectContent=true. It does not build, publish, or upload.")]
    public static BranchContentImportMutationResult ImportBranchContentPackage(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Full local path to a branch/content XML file or to a folder containing branch.xml.")] string sourcePath,
        [Description("Required safety switch. Must be true because this tool permanently replaces project pages.")] bool confirmReplaceProjectContent,
        [Description("When true, clears existing image assets and image categories before importing package images. Defaults to true for a real replace import.")] bool clearImageAssetsBefore = true,
        [Description("When true, clears existing file assets before importing package file assets. Defaults to true for a real replace import.")] bool clearFileAssetsBefore = true,
        [Description("When true, imports the package logo after content import when a logo node is present. Defaults to true.")] bool importLogo = true,
        [Description("When true, marks all pages dirty after import so a later build regenerates output. Defaults to true.")] bool markAllPagesDirty = true,
        [Description("When true, refreshes page keywords after import. Defaults to true.")] bool updateKeywords = true)
    {
        // The five optional switches are passed by name, so their order need not match the service
        // signature, while projectPath, sourcePath and the confirmation go positionally. Keep
        // markAllPagesDirty on when a later build should rebuild everything: per its description,
        // it makes a later build regenerate output for all pages.
        return projectReadService.ImportBranchContentPackage(
            projectPath,
            sourcePath,
            confirmReplaceProjectContent,
            clearImageAssetsBefore: clearImageAssetsBefore,
            clearFileAssetsBefore: clearFileAssetsBefore,
            importLogo: importLogo,
            markAllPagesDirty: markAllPagesDirty,
            updateKeywords: updateKeywords);
    }

    /// <summary>
    /// Runs the build, the optional connection test and the publish inside this one tool call,
    /// which can outlast a client's per-tool timeout on large projects.
    /// zp_build_and_publish_website_start offers the same switches as a background job. Per the
    /// description, publishing is skipped when the build or a requested connection test fails,
    /// unless the matching publishEvenWhen flag is true.
    /// </summary>
    [McpServerTool(
        Name = "zp_build_and_publish_website",
        Title = "Build and publish NorvoFen website output",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Builds local website output through the runtime render engine and then publishes it to the saved publish destination unless a guarded build or connection-test step fails. For real/larger projects, UNC/SMB paths, or release automation, prefer zp_build_and_publish_website_start and poll the job to a final status.")]
    public static Task<BuildAndPublishWebsiteResult> BuildAndPublishWebsite(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Build/publish mode: modified/dirty/simple for changed pages and assets, or all/complete/full/rebuild for a full rebuild/republish. Prefer all for global attributes, inherited settings, layout/template changes, or release automation.")] string mode = "modified",
        [Description("Output flavor to build and publish: Output, Preview, or All. Output is the normal website publish target.")] string outputFlavor = "Output",
        [Description("When true, runs zp_publish_connection_test after the build and before publishing.")] bool testConnectionBeforePublish = false,
        [Description("Passed to zp_publish_connection_test. quickTestOnly=true is the default and does not send a remote test file.")] bool quickTestOnly = true,
        [Description("Required when quickTestOnly=false because the full connection test writes and removes a temporary remote test file.")] bool confirmRemoteTestFileUpload = false,
        [Description("Optional website URL override for DNS/PHP checks in the full connection test.")] string? wwwAddressOverride = null,
        [Description("Must be true because this tool writes to the configured publish destination after a successful guarded build.")] bool confirmPublishUpload = false,
        [Description("When false, a failed build skips publishing. Set true only when publishing stale/partial output is intentionally acceptable.")] bool publishEvenWhenBuildFailed = false,
        [Description("When false, a failed requested connection test skips publishing. Set true only when publishing despite the failed check is intentionally acceptable.")] bool publishEvenWhenConnectionTestFailed = false,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // progress and cancellationToken are bound by the SDK rather than read from tool
        // arguments, and the Task is returned without await. With all defaults,
        // confirmPublishUpload is false, so the caller must set it to true for the publish step
        // described here to go ahead.
        return projectReadService.BuildAndPublishWebsite(
            projectPath,
            mode,
            outputFlavor,
            testConnectionBeforePublish,
            quickTestOnly,
            confirmRemoteTestFileUpload,
            wwwAddressOverride,
            confirmPublishUpload,
            publishEvenWhenBuildFailed,
            publishEvenWhenConnectionTestFailed,
            progress,
            cancellationToken);
    }
}
