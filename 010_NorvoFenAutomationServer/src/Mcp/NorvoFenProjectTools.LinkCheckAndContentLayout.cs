/*
 * Exposes project operations to Model Context Protocol clients as named tools. Each static method
 * carries an McpServerTool attribute whose name, title and hint flags the server advertises, and
 * its body forwards the arguments unchanged to one call: mostly on ProjectReadService, once on
 * AutomationJobService and once on AutomationServerDiscovery. Service-typed parameters are
 * supplied by the server's dependency injection rather than by the client. IProgress and
 * CancellationToken parameters are bound by the SDK to the request's progress notifications and
 * cancellation. Nothing here inspects an argument, so validation, range handling and confirmation
 * checks belong to the called services, and default parameter values only make arguments optional
 * in the advertised schema.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using ModelContextProtocol;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer;
using NorvoFen.AutomationServer.Jobs;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public sealed partial class NorvoFenProjectTools
{
    /// <summary>
    /// This is the only tool in this part that returns a Task, so the server awaits the service's
    /// build while the request stays open. The progress reporter and cancellation token are passed
    /// straight through, so a cancelled request stops the build only if the service observes the
    /// token. The hint flags tell clients that calls change state and that repeating one is not a
    /// no-op. mode and outputFlavor are free strings handed on as given, and a null pageId means no
    /// single-page restriction.
    /// </summary>
    [McpServerTool(
        Name = "zp_build_website",
        Title = "Build NorvoFen website output",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Builds local NorvoFen website output through the runtime render engine. This updates build state and output files, but does not upload. For real/larger projects, UNC/SMB paths, or release automation, prefer zp_build_website_start because progress is approximate and the direct tool call may exceed client timeouts.")]
    public static Task<BuildWebsiteResult> BuildWebsite(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Build mode: modified/dirty/simple for changed pages and assets, or all/complete/full/rebuild for a full rebuild. Prefer all for global attributes, inherited settings, layout/template changes, or release automation.")] string mode = "modified",
        [Description("Output flavor to render: Output, Preview, or All. Output is the safest default for automation and later publishing.")] string outputFlavor = "Output",
        [Description("Optional page ID returned by zp_pages_list to render a single page. Omit to render all pages selected by the mode.")] int? pageId = null,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
        => projectReadService.BuildWebsite(projectPath, mode, outputFlavor, pageId, progress, cancellationToken);

    /// <summary>
    /// This is the read-only counterpart of UpsertBulkAttributes and takes the same batch
    /// parameters in the same order, so an identical batch can be sent to both. changesJson and
    /// changesCsvPath are both optional; supplying both or neither reaches the service unfiltered.
    /// csvDelimiter is a nullable string rather than a char, so an empty, multi-character or null
    /// value is also forwarded for the service to deal with.
    /// </summary>
    [McpServerTool(
        Name = "zp_bulk_attributes_validate",
        Title = "Validate bulk NorvoFen project/page attribute upserts",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Validates a JSON or CSV batch of project/page attribute upserts without changing the project. Use this before zp_bulk_attributes_upsert for larger known-key attribute changes.")]
    public static BulkAttributesValidationResult ValidateBulkAttributes(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("JSON array, or an object with a changes array. Rows support scope, name, value, page_id/pageId, category_name/categoryName, ui_name/uiName, and entail.")] string? changesJson = null,
        [Description("Path to a CSV file with header columns scope,name,value and optional page_id,category_name,ui_name,entail. Use either changesJson or changesCsvPath, not both.")] string? changesCsvPath = null,
        [Description("Single-character CSV delimiter. Use ; for German spreadsheet exports when needed.")] string? csvDelimiter = ",",
        [Description("Maximum number of per-row change details returned. Summary counts still cover the whole validated batch.")] int maxChanges = 500)
        => projectReadService.ValidateBulkAttributes(projectPath, changesJson, changesCsvPath, csvDelimiter, maxChanges);

    /// <summary>
    /// The parameters mirror ValidateBulkAttributes one for one, plus the confirmation flag, so a
    /// batch that passed validation can be resent verbatim. The flag is idempotent, unlike the
    /// create tools below, because upserting the same rows twice is advertised as leaving the same
    /// values. confirmBulkAttributeUpsert defaults to false, so a client that omits it forwards
    /// false, and the service decides what an unconfirmed call does.
    /// </summary>
    [McpServerTool(
        Name = "zp_bulk_attributes_upsert",
        Title = "Apply bulk NorvoFen project/page attribute upserts",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Applies a validated JSON or CSV batch of project/page attribute upserts. The batch is validated first and is not applied if any row has validation errors.")]
    public static BulkAttributesUpsertResult UpsertBulkAttributes(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("JSON array, or an object with a changes array. Rows support scope, name, value, page_id/pageId, category_name/categoryName, ui_name/uiName, and entail.")] string? changesJson = null,
        [Description("Path to a CSV file with header columns scope,name,value and optional page_id,category_name,ui_name,entail. Use either changesJson or changesCsvPath, not both.")] string? changesCsvPath = null,
        [Description("Single-character CSV delimiter. Use ; for German spreadsheet exports when needed.")] string? csvDelimiter = ",",
        [Description("Maximum number of per-row change details returned. Summary counts still cover the whole applied batch.")] int maxChanges = 500,
        [Description("Required safety confirmation because one batch can create or update many project/page attributes.")] bool confirmBulkAttributeUpsert = false)
        => projectReadService.UpsertBulkAttributes(projectPath, changesJson, changesCsvPath, csvDelimiter, maxChanges, confirmBulkAttributeUpsert);

    /// <summary>
    /// A null pageId means no page filter, and includeInactive widens the scan. maxFindings is
    /// forwarded as given with no check here. Any enforcement of the 1 to 2000 range stated in its
    /// description therefore has to happen in the service.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_content_quality_audit",
        Title = "Audit NorvoFen article content quality",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Read-only heuristic audit for stored article FieldValues. Flags direct img HTML, H1 usage, multiple H1s per page, and Header-area ambiguity before or after content mutations.")]
    public static ProjectContentQualityAuditResult AuditProjectContentQuality(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional normal page ID returned by zp_pages_list. Omit to scan all normal pages.")] int? pageId = null,
        [Description("Whether inactive pages and inactive articles should also be scanned.")] bool includeInactive = false,
        [Description("Maximum number of findings to return, between 1 and 2000.")] int maxFindings = 250)
        => projectReadService.AuditProjectContentQuality(projectPath, pageId, includeInactive, maxFindings);

    /// <summary>
    /// This tool takes neither a service nor any argument and returns whatever
    /// AutomationServerDiscovery.CreateUsageGuide builds. Because it has no project parameter, a
    /// client can call it before it knows any project path.
    /// </summary>
    [McpServerTool(
        Name = "zp_usage_guide",
        Title = "NorvoFen Automation usage guide",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Returns a self-discovery guide for the NorvoFen Automation MCP server, including tool selection, workflows, safety rules, limitations, and response conventions.")]
    public static UsageGuideResult GetUsageGuide()
        => AutomationServerDiscovery.CreateUsageGuide();

    /// <summary>
    /// A single service call covers both scopes, told apart only by whether pageId is null. Null
    /// selects the global settings, and a value selects page or project-folder scope, for which the
    /// description promises resolved inherited values.
    /// </summary>
    [McpServerTool(
        Name = "zp_extra_menu_get",
        Title = "Read NorvoFen extra menu",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads the six runtime extra-menu slots globally or for a concrete page/project folder, including resolved inherited values for page scope.")]
    public static ExtraMenuResult GetExtraMenu(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional page or project-folder ID from zp_pages_list. Omit for global extra-menu settings.")] int? pageId = null)
        => projectReadService.GetExtraMenu(projectPath, pageId);

    /// <summary>
    /// Every optional argument defaults to null so the service can tell an omitted argument from a
    /// given one. items null means the slots are not being replaced, and the nullable bools
    /// separate "unset" from false. A pageId combined with either global flag is forwarded
    /// unchanged, so the rule that global flags require an absent pageId lives in the service. The
    /// tool is flagged idempotent because it replaces slots rather than appending to them.
    /// </summary>
    [McpServerTool(
        Name = "zp_extra_menu_update",
        Title = "Update NorvoFen extra menu",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Replaces the runtime extra-menu slots globally or for a concrete page/project folder. Global visibility flags can be changed only without pageId. It does not build or publish.")]
    public static ExtraMenuMutationResult UpdateExtraMenu(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional page or project-folder ID from zp_pages_list. Omit for global extra-menu settings.")] int? pageId = null,
        [Description("Optional replacement list of up to six extra-menu slots. Missing trailing slots are cleared. Omit to change only global flags.")] ExtraMenuItemInput[]? items = null,
        [Description("Optional global flag to show the extra menu. Only valid when pageId is omitted.")] bool? wantExtraMenu = null,
        [Description("Optional global flag to show the language menu. Only valid when pageId is omitted.")] bool? wantLanguageMenu = null)
        => projectReadService.UpdateExtraMenu(projectPath, pageId, items, wantExtraMenu, wantLanguageMenu);

    /// <summary>
    /// This is a read-only listing. maxItemsPerList applies to each list separately, so with the
    /// default of 1000 a response can hold up to 1000 publish-queue rows plus 1000 render-queue
    /// rows plus 1000 page rows. The stated 1 to 10000 range is not checked here.
    /// </summary>
    [McpServerTool(
        Name = "zp_internal_lists_get",
        Title = "Get internal queues and dirty page states",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads the internal publish queue, render queue, and pages with changed preview/output build state. This mirrors the sources shown by the NorvoFen GUI's internal-list dialog.")]
    public static InternalListsResult GetInternalLists(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Maximum rows to return per internal list, from 1 to 10000. Summary counts always contain the full total.")] int maxItemsPerList = 1000)
        => projectReadService.GetInternalLists(projectPath, maxItemsPerList);

    /// <summary>
    /// The tool is flagged non-idempotent because a second call meets queues that the first one
    /// already changed. A single long array carries either queue job IDs or page IDs, so the scope
    /// string decides how its values are read; null means no ID filter within that scope.
    /// confirmClearInternalState defaults to false, so omitting it forwards false.
    /// </summary>
    [McpServerTool(
        Name = "zp_internal_lists_clear",
        Title = "Clear internal queues or dirty page states",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Clears internal publish/render queues or marks dirty page build states as built. Requires confirmClearInternalState=true because this changes build/publish bookkeeping without rendering, deleting, or uploading files.")]
    public static InternalListsClearResult ClearInternalLists(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Scope to clear: all, publish, render, or pages. Use IDs only with publish, render, or pages.")] string scope = "all",
        [Description("Optional job/page IDs to clear within the selected scope. For publish/render these are queue job IDs; for pages these are page IDs.")] long[]? ids = null,
        [Description("Required safety switch. Must be true because the tool permanently removes internal queue entries or marks dirty pages as built.")] bool confirmClearInternalState = false)
        => projectReadService.ClearInternalLists(projectPath, scope, ids, confirmClearInternalState);

    /// <summary>
    /// OpenWorld is true because checkExternalLinks can reach outside hosts, and ReadOnly is false
    /// because persistResults can write the project-local cache. The call is synchronous, but it
    /// still receives the request's progress reporter and cancellation token so the service can
    /// report on and stop a long scan. The call forwards four bools and an int by position, so
    /// reordering the parameters on either side would silently swap meanings.
    /// </summary>
    [McpServerTool(
        Name = "zp_link_check",
        Title = "Check project links",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Runs the NorvoFen runtime link checker synchronously against stored page/article content. Internal checks validate Zeta object references; external checks optionally contact HTTP/HTTPS targets. Prefer zp_link_check_start for larger projects or external checks.")]
    public static LinkCheckResult CheckLinks(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("When true, validates internal oid:// references to pages, articles, images, and files.")] bool checkInternalLinks = true,
        [Description("When true, checks external HTTP/HTTPS URLs. This can contact third-party servers and may be slow or transient.")] bool checkExternalLinks = false,
        [Description("When true, writes the scan result to the same project-local cache used by the GUI and Task-Bar-Buddy. Leave false for a pure one-off QA check.")] bool persistResults = false,
        [Description("When true, skips the scan for projects that were never published, matching the Task-Bar-Buddy background policy.")] bool skipIfProjectWasNeverPublished = false,
        [Description("Maximum issue rows to return, from 1 to 1000. The scan still reports total issue_count and truncated=true when more issues exist.")] int maxIssues = 200,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
        => projectReadService.CheckLinks(
            projectPath,
            checkInternalLinks,
            checkExternalLinks,
            persistResults,
            skipIfProjectWasNeverPublished,
            maxIssues,
            progress,
            cancellationToken);

    /// <summary>
    /// The tool goes through AutomationJobService rather than ProjectReadService and returns a
    /// start result instead of scan results. It takes no progress reporter or cancellation token,
    /// so nothing from the MCP request is handed to the job. Its check options match CheckLinks one
    /// for one and are forwarded in the same positional order. jobTimeoutSeconds stays null when
    /// omitted, which leaves the default and bounds to the job service.
    /// </summary>
    [McpServerTool(
        Name = "zp_link_check_start",
        Title = "Start background link check job",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Starts zp_link_check as an in-memory background job and returns immediately with a job_id for polling. Use this for larger projects, external URL checks, UNC/SMB project paths, or clients with short MCP tool timeouts.")]
    public static AutomationJobStartResult StartLinkCheckJob(
        AutomationJobService jobService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("When true, validates internal oid:// references to pages, articles, images, and files.")] bool checkInternalLinks = true,
        [Description("When true, checks external HTTP/HTTPS URLs. This can contact third-party servers and may be slow or transient.")] bool checkExternalLinks = false,
        [Description("When true, writes the scan result to the same project-local cache used by the GUI and Task-Bar-Buddy. Leave false for a pure one-off QA check.")] bool persistResults = false,
        [Description("When true, skips the scan for projects that were never published, matching the Task-Bar-Buddy background policy.")] bool skipIfProjectWasNeverPublished = false,
        [Description("Maximum issue rows to return, from 1 to 1000. The scan still reports total issue_count and truncated=true when more issues exist.")] int maxIssues = 200,
        [Description("Optional cooperative server-side job timeout in seconds. Defaults to 14400 seconds. Values below 30 are raised to 30; values above 86400 are capped.")] int? jobTimeoutSeconds = null)
        => jobService.StartLinkCheck(
            projectPath,
            checkInternalLinks,
            checkExternalLinks,
            persistResults,
            skipIfProjectWasNeverPublished,
            maxIssues,
            jobTimeoutSeconds);

    /// <summary>
    /// This is the only link-check tool here with OpenWorld false, because it reads stored results
    /// instead of scanning. What it returns depends on an earlier scan that persisted results, for
    /// example CheckLinks or StartLinkCheckJob with persistResults true. maxIssues limits only the
    /// returned rows.
    /// </summary>
    [McpServerTool(
        Name = "zp_link_check_results_get",
        Title = "Get persisted link check results",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Returns the last project-local link-check results persisted by the GUI, Task-Bar-Buddy, or AutomationServer scans with persistResults=true. Does not start a new scan or contact external URLs.")]
    public static LinkCheckPersistedResultsResult GetPersistedLinkCheckResults(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Maximum issue rows to return, from 1 to 1000. The result still reports total issue_count and truncated=true when more issues exist.")] int maxIssues = 200)
        => projectReadService.GetPersistedLinkCheckResults(projectPath, maxIssues);

    /// <summary>
    /// pageId is a required int with no default, so clients must first obtain it from a page
    /// listing. The IDs this tool returns feed GetArticleValues, GetArticleLayoutSettings and the
    /// two article update tools.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_articles_list",
        Title = "List NorvoFen page articles",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists lightweight article metadata for one NorvoFen page. Call zp_pages_list first to discover the numeric pageId.")]
    public static PageArticlesListResult ListPageArticles(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("The numeric NorvoFen page ID returned by zp_pages_list.")] int pageId)
        => projectReadService.ListPageArticles(projectPath, pageId);

    /// <summary>
    /// This is the read half of the pair with UpdateArticleValues. It is keyed by the same
    /// articleId, so the field names returned here are the keys a client later puts in the update
    /// dictionary.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_values_get",
        Title = "Read NorvoFen article field values",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads raw string field values for one article and returns style field definitions when available. Call zp_page_articles_list first to discover articleId.")]
    public static ArticleValuesResult GetArticleValues(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("The numeric article ID returned by zp_page_articles_list.")] int articleId)
        => projectReadService.GetArticleValues(projectPath, articleId);

    /// <summary>
    /// The tool shares its articleId parameter with UpdateArticleLayoutSettings. Reading first lets
    /// a client see the current class and inline CSS before deciding which of them to omit, keep or
    /// clear in the update.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_layout_settings_get",
        Title = "Read NorvoFen article layout CSS settings",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads article-level CSS class and inline CSS stored in article DynamicSettings. Call this before zp_article_layout_settings_update.")]
    public static ArticleLayoutSettingsResult GetArticleLayoutSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric article ID returned by zp_page_articles_list.")] int articleId)
        => projectReadService.GetArticleLayoutSettings(projectPath, articleId);

    /// <summary>
    /// includeArticles defaults to true; passing false asks the service for the container,
    /// paragraph and column levels only. The IDs in this result are the containerId, paragraphId
    /// and elementId inputs of the layout tools below.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_content_structure_get",
        Title = "Read NorvoFen page content structure",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads the nested container, paragraph, paragraph-column, and article structure of one page. Call zp_pages_list first to discover pageId.")]
    public static PageContentStructureResult GetPageContentStructure(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("The numeric NorvoFen page ID returned by zp_pages_list.")] int pageId,
        [Description("Whether to include article rows under paragraph columns. Pass false for a lighter structural response.")] bool includeArticles = true)
        => projectReadService.GetPageContentStructure(projectPath, pageId, includeArticles);

    /// <summary>
    /// elementType is a raw string, and its description also admits "column" besides the three
    /// listed names, so any mapping of names and aliases happens in the service. elementId is read
    /// within the chosen type, so the same number can refer to different elements under different
    /// elementType values.
    /// </summary>
    [McpServerTool(
        Name = "zp_content_layout_settings_get",
        Title = "Read NorvoFen content layout CSS settings",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads CSS class and inline CSS for one content layout element. Supported elementType values are container, paragraph, and paragraph_column. Call zp_page_content_structure_get first for IDs.")]
    public static ContentLayoutSettingsResult GetContentLayoutSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Element kind: container, paragraph, paragraph_column, or column.")] string elementType,
        [Description("Numeric ID of the selected container, paragraph, or paragraph column.")] int elementId)
        => projectReadService.GetContentLayoutSettings(projectPath, elementType, elementId);

    /// <summary>
    /// Dictionary is written fully qualified because System.Collections.Generic is not imported in
    /// this file. Values are nullable so a JSON null can express removal: for example,
    /// {"Title":"A","Old":null} sets Title and drops Old. removeFieldNames is a second way to
    /// remove fields, and both collections may be null and are forwarded as given.
    /// allowUnknownFields defaults to true, so field-name checking is opt-in.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_values_update",
        Title = "Update NorvoFen article field values",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates raw string field values for one article. Omitted fields stay unchanged; null values or removeFieldNames remove stored fields.")]
    public static ArticleValuesMutationResult UpdateArticleValues(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("The numeric article ID returned by zp_page_articles_list.")] int articleId,
        [Description("Dictionary of fieldName -> string value. A null value removes that field. Use zp_article_values_get to discover field names.")] System.Collections.Generic.Dictionary<string, string?>? values = null,
        [Description("Optional list of field names to remove from the article.")] string[]? removeFieldNames = null,
        [Description("When false and the style exposes field definitions, unknown field names are rejected.")] bool allowUnknownFields = true)
        => projectReadService.UpdateArticleValues(
            projectPath,
            articleId,
            values,
            removeFieldNames,
            allowUnknownFields);

    /// <summary>
    /// Each string defaults to null, which stays distinct from an empty string all the way to the
    /// service. Null means leave unchanged and "" means clear, so sending cssClass "" and omitting
    /// inlineCss clears only the class. The tool is flagged idempotent because it sets values
    /// rather than accumulating them.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_layout_settings_update",
        Title = "Update NorvoFen article layout CSS settings",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates article-level CSS class and inline CSS. Omitted fields remain unchanged; empty string values clear the stored setting.")]
    public static ArticleLayoutSettingsMutationResult UpdateArticleLayoutSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric article ID returned by zp_page_articles_list.")] int articleId,
        [Description("Optional article-level CSS class. Omit to leave unchanged; pass an empty string to clear.")] string? cssClass = null,
        [Description("Optional article-level inline CSS. Omit to leave unchanged; pass an empty string to clear.")] string? inlineCss = null)
        => projectReadService.UpdateArticleLayoutSettings(projectPath, articleId, cssClass, inlineCss);

    /// <summary>
    /// This tool has the same null-versus-empty semantics as UpdateArticleLayoutSettings, but
    /// addresses a container, paragraph or column through elementType and elementId. All five
    /// arguments are forwarded by position.
    /// </summary>
    [McpServerTool(
        Name = "zp_content_layout_settings_update",
        Title = "Update NorvoFen content layout CSS settings",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates CSS class and inline CSS for one content layout element. Supported elementType values are container, paragraph, and paragraph_column. Omitted fields remain unchanged; empty string values clear the stored setting.")]
    public static ContentLayoutSettingsMutationResult UpdateContentLayoutSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Element kind: container, paragraph, paragraph_column, or column.")] string elementType,
        [Description("Numeric ID of the selected container, paragraph, or paragraph column.")] int elementId,
        [Description("Optional CSS class. Omit to leave unchanged; pass an empty string to clear.")] string? cssClass = null,
        [Description("Optional inline CSS. Omit to leave unchanged; pass an empty string to clear.")] string? inlineCss = null)
        => projectReadService.UpdateContentLayoutSettings(
            projectPath,
            elementType,
            elementId,
            cssClass,
            inlineCss);

    /// <summary>
    /// The tool is flagged non-idempotent because each call creates another element. It is the
    /// first step of the chain container, paragraph, paragraph column. A null position means
    /// append, areaName is passed through as free text, and the optional CSS arguments let a client
    /// create a styled element without a separate update call.
    /// </summary>
    [McpServerTool(
        Name = "zp_content_container_create",
        Title = "Create a NorvoFen content container",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates an empty content container on a page and area. Add paragraphs, paragraph columns, and articles afterwards.")]
    public static ContentLayoutElementMutationResult CreateContentContainer(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric normal page ID returned by zp_pages_list.")] int pageId,
        [Description("Target page area name, e.g. Standard or Header. Use zp_page_areas_list first when possible.")] string areaName,
        [Description("Optional container order position in the selected page area. Omit to append.")] int? position = null,
        [Description("Optional CSS class for the new container.")] string? cssClass = null,
        [Description("Optional inline CSS for the new container.")] string? inlineCss = null)
        => projectReadService.CreateContentContainer(
            projectPath,
            pageId,
            areaName,
            position,
            cssClass,
            inlineCss);

    /// <summary>
    /// containerId must come from the page structure or from CreateContentContainer's result. As
    /// with the other create tools, a null position appends, and repeated calls add further
    /// paragraphs.
    /// </summary>
    [McpServerTool(
        Name = "zp_content_paragraph_create",
        Title = "Create a NorvoFen content paragraph",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates an empty paragraph inside an existing content container. Add paragraph columns and articles afterwards.")]
    public static ContentLayoutElementMutationResult CreateContentParagraph(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric container ID returned by zp_page_content_structure_get or zp_content_container_create.")] int containerId,
        [Description("Optional paragraph order position inside the container. Omit to append.")] int? position = null,
        [Description("Optional CSS class for the new paragraph.")] string? cssClass = null,
        [Description("Optional inline CSS for the new paragraph.")] string? inlineCss = null)
        => projectReadService.CreateContentParagraph(
            projectPath,
            containerId,
            position,
            cssClass,
            inlineCss);

    /// <summary>
    /// This is the last of the three create steps; it needs a paragraphId from the structure or
    /// from CreateContentParagraph. The column ID it returns is where articles are placed.
    /// </summary>
    [McpServerTool(
        Name = "zp_content_paragraph_column_create",
        Title = "Create a NorvoFen content paragraph column",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates an empty paragraph column inside an existing paragraph. Pass the returned paragraphColumnId to zp_article_create.")]
    public static ContentLayoutElementMutationResult CreateContentParagraphColumn(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric paragraph ID returned by zp_page_content_structure_get or zp_content_paragraph_create.")] int paragraphId,
        [Description("Optional column order position inside the paragraph. Omit to append.")] int? position = null,
        [Description("Optional CSS class for the new paragraph column.")] string? cssClass = null,
        [Description("Optional inline CSS for the new paragraph column.")] string? inlineCss = null)
        => projectReadService.CreateContentParagraphColumn(
            projectPath,
            paragraphId,
            position,
            cssClass,
            inlineCss);

    /// <summary>
    /// This is the only tool in this part that sets Destructive explicitly. It takes two
    /// confirmation bools, both defaulting to false, and they are forwarded adjacently by position.
    /// Swapping confirmPermanentDelete and deleteContainedArticles on either side would change
    /// which confirmation the service sees.
    /// </summary>
    [McpServerTool(
        Name = "zp_content_layout_element_delete",
        Title = "Delete a NorvoFen content layout element",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        Destructive = true,
        UseStructuredContent = true)]
    [Description("Permanently deletes a content layout element. Supported elementType values are container, paragraph, and paragraph_column. Elements containing articles require deleteContainedArticles=true.")]
    public static ContentLayoutElementMutationResult DeleteContentLayoutElement(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Element kind: container, paragraph, paragraph_column, or column.")] string elementType,
        [Description("Numeric ID of the selected container, paragraph, or paragraph column.")] int elementId,
        [Description("Must be true to confirm permanent deletion.")] bool confirmPermanentDelete = false,
        [Description("Set true to delete contained articles together with the layout element.")] bool deleteContainedArticles = false)
        => projectReadService.DeleteContentLayoutElement(
            projectPath,
            elementType,
            elementId,
            confirmPermanentDelete,
            deleteContainedArticles);

    /// <summary>
    /// position is a required int. Its non-negative rule is stated only in the description and is
    /// not checked here. The tool is flagged idempotent because moving an element to the same
    /// position twice yields the same order, and the element keeps its current parent.
    /// </summary>
    [McpServerTool(
        Name = "zp_content_layout_element_reorder",
        Title = "Reorder a NorvoFen content layout element",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Changes the numeric order position of a content layout element inside its current parent. Supported elementType values are container, paragraph, and paragraph_column.")]
    public static ContentLayoutElementMutationResult ReorderContentLayoutElement(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Element kind: container, paragraph, paragraph_column, or column.")] string elementType,
        [Description("Numeric ID of the selected container, paragraph, or paragraph column.")] int elementId,
        [Description("New non-negative numeric order position inside the element's current parent.")] int position)
        => projectReadService.ReorderContentLayoutElement(
            projectPath,
            elementType,
            elementId,
            position);
}
