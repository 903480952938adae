/*
 * Provides project-reading and mutation helpers, each built as a lambda run inside OpenProject: a
 * resolved attribute view for one page, a create-or-update of a project or page attribute by name,
 * a step-by-step mutation plan, and a text-based classifier for tool error messages. The page view
 * and the upsert resolve pages through GetPageOrProjectFolder and return results wrapped with
 * AutomationServerDiscovery.CreateMetadata. The plan builder and the error classifier read tool
 * guidance from AutomationServerDiscovery.CreateUsageGuide. The plan builder and its private
 * helpers read tool names and guidance limitations to label steps and collect confirmation flag
 * names. The error classifier needs no project and returns the first keyword category that
 * matches.
 */
using System.Net.Http;
using System.Net.Sockets;
using System.Text.Json;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;
public sealed partial class ProjectReadService
{
/// <summary>
/// Resolves every attribute that applies to a page. OpenProject is called with ReadOnlyMode.Yes, so
/// this path calls no Store.
/// </summary>
public PageEffectiveAttributesResult GetPageEffectiveAttributes(string projectPath, int pageId, bool includeTemplateAttributes = true)
    => OpenProject(
        projectPath,
        ReadOnlyMode.Yes,
        (project, resolvedProjectPath) =>
        {
            // The pageId parameter name is passed along so that a lookup failure can point at the
            // argument the caller supplied.
            var page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
            // Template rows are kept when includeTemplateAttributes is true, or when the row is
            // not a template row. Each row is tagged with where its value comes from. The list is
            // then sorted by source and then by name, both case-insensitively, so the order does
            // not change between calls on the same state.
            var attributes = project.AttributeManager.GetAllCumulatedEffectiveAttributes(page)
                .Where(attribute => includeTemplateAttributes || attribute.IsTemplateAttribute == false)
                .Select(attribute => ToAttributeInfo(attribute, GetEffectiveAttributeSource(attribute, page)))
                .OrderBy(attribute => attribute.Source, StringComparer.OrdinalIgnoreCase)
                .ThenBy(attribute => attribute.Name, StringComparer.OrdinalIgnoreCase)
                .ToList();

            // The count passed here is taken after the template filter, so it matches the returned
            // list rather than every cumulated attribute.
            return new PageEffectiveAttributesResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_page_effective_attributes_get",
                    "Use this result to see the attributes that currently apply to one page after local values, inherited page values, global values, and template fallbacks are resolved.",
                    new[]
                    {
                        "Use zp_attribute_create with scope=page to override an inherited/global/template value on this page.",
                        "Use zp_attributes_list when you need persisted attribute IDs for update/delete."
                    },
                    new[] { "zp_attributes_list", "zp_attribute_create", "zp_attribute_update", "zp_pages_list", "zp_usage_guide" },
                    new[] { "The result is a resolved view. Template fallback rows are read-only; create a project/page attribute to override them." }),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                includeTemplateAttributes,
                attributes.Count,
                attributes);
        });

/// <summary>
/// Creates or updates a persisted, non-template attribute found by exact name within one scope.
/// When an optional argument is null, the value already stored is kept on update. On create, Entail
/// gets a default value instead.
/// </summary>
public AttributeMutationResult UpsertAttributeByName(
    string projectPath,
    string scope,
    string name,
    string value,
    int? pageId = null,
    string? categoryName = null,
    string? uiName = null,
    bool? entail = null)
    => OpenProject(
        projectPath,
        ReadOnlyMode.No,
        (project, resolvedProjectPath) =>
        {
            // The scope string is parsed first, so an unknown scope fails before any page lookup
            // or write.
            var attributeScope = ParseAttributeWriteScope(scope, nameof(scope));
            var normalizedName = NormalizeRequired(name, nameof(name));
            // Only page scope needs a page. If pageId is missing there, an ArgumentException
            // naming pageId is thrown. Any other scope leaves page null, which selects the
            // project-level attribute list and the project-level constructor below.
            var page = attributeScope == AutomationAttributeWriteScope.Page
                ? GetPageOrProjectFolder(project, pageId ?? throw new ArgumentException("Für scope=page muss pageId angegeben werden.", nameof(pageId)), nameof(pageId))
                : null;
            // Project-scope attributes are stored with PageID 0. Page-scope attributes are stored
            // with the ID of the resolved page.
            var pageIdForStore = page?.ID ?? 0;
            // The lookup ignores template attributes, so a name that only exists as a template
            // fallback leads to the create branch and adds an override.
            var existing = FindPersistedAttributeByName(project, page, normalizedName);
            var changedParameters = new List<string>();
            var warnings = new List<string>();

            // Create branch: the name check runs before the object is built, so a clash is
            // reported before anything is stored.
            if (existing is null)
            {
                EnsureAttributeNameAvailable(project, normalizedName, pageIdForStore, 0);
                // The constructor depends on scope: it takes the project for project scope and the
                // page for page scope.
                existing = page is null
                    ? new WebAttribute(project)
                    : new WebAttribute(page);
                existing.Name = normalizedName;
                existing.Value = value;
                existing.PageID = pageIdForStore;
                // When entail is not given, a new attribute is created with Entail = true.
                existing.Entail = entail ?? true;
                if (categoryName is not null) existing.CategoryName = NormalizeOptionalCategoryName(categoryName);
                if (uiName is not null) existing.UIName = NormalizeOptionalText(uiName);
                // Validate runs before Store, so an attribute that fails validation is not
                // written.
                existing.Validate(true);
                existing.Store(CreateStoreInformation());

                var operation = "upsert_attribute_created";
                // On create, all six parameter names are reported, including CategoryName and
                // UIName even when they were not supplied.
                changedParameters.AddRange(new[] { "Name", "Value", "Scope", "CategoryName", "UIName", "Entail" });
                // This warning is always added on create, so a caller can tell an insert from an
                // update without comparing fields.
                warnings.Add("No persisted attribute with this name existed in the requested scope; a new project/page attribute was created.");
                // HTML guidance warnings are based on the raw value that was just written.
                AddHtmlMutationGuidanceWarnings(warnings, value);
                return CreateAttributeMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_attribute_upsert",
                    operation,
                    true,
                    changedParameters.Distinct().ToArray(),
                    warnings,
                    existing,
                    null,
                    "The requested project/page attribute was created or updated by scope and name.");
            }
            else
            {
                // Update branch: each field is compared with its current value, and a field is
                // recorded as changed only when it really differs. A repeated call with the same
                // arguments therefore reports no change and skips Store.
                var operation = "upsert_attribute_updated";
                // Plain string inequality is an ordinal, case-sensitive comparison, so "Red"
                // replacing "red" counts as a change.
                if (existing.Value != value)
                {
                    existing.Value = value;
                    changedParameters.Add(nameof(WebAttribute.Value));
                }
                // A null categoryName leaves the stored category as it is. A non-null one is
                // normalized first, then compared ordinally against the current value.
                if (categoryName is not null)
                {
                    var normalized = NormalizeOptionalCategoryName(categoryName);
                    if (!string.Equals(existing.CategoryName, normalized, StringComparison.Ordinal))
                    {
                        existing.CategoryName = normalized;
                        changedParameters.Add(nameof(WebAttribute.CategoryName));
                    }
                }
                // UIName follows the same rule: null means leave it, and any other value is
                // normalized and then compared.
                if (uiName is not null)
                {
                    var normalized = NormalizeOptionalText(uiName);
                    if (!string.Equals(existing.UIName, normalized, StringComparison.Ordinal))
                    {
                        existing.UIName = normalized;
                        changedParameters.Add(nameof(WebAttribute.UIName));
                    }
                }
                // Entail is only touched when the caller gave a value and it differs from the
                // stored flag.
                if (entail.HasValue && existing.Entail != entail.Value)
                {
                    existing.Entail = entail.Value;
                    changedParameters.Add(nameof(WebAttribute.Entail));
                }

                // Validate and Store run only when at least one field changed, so a no-op call
                // performs no write.
                if (changedParameters.Count > 0)
                {
                    existing.Validate(true);
                    existing.Store(CreateStoreInformation());
                }

                // HTML guidance is checked only when the value changed. Other field edits add no
                // HTML warnings.
                if (changedParameters.Contains(nameof(WebAttribute.Value)))
                {
                    AddHtmlMutationGuidanceWarnings(warnings, existing.Value);
                }

                // The changed flag is derived from the change list. For example, if only UIName
                // differed, the result has changed=true and lists only UIName.
                return CreateAttributeMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_attribute_upsert",
                    operation,
                    changedParameters.Count > 0,
                    changedParameters.Distinct().ToArray(),
                    warnings,
                    existing,
                    null,
                    "The requested project/page attribute was created or updated by scope and name.");
            }
        });

/// <summary>
/// Reads the project-level list when page is null, otherwise that page's list. It returns the first
/// non-template entry whose name matches ordinally, so "Title" and "title" count as different
/// names.
/// </summary>
private static WebAttribute? FindPersistedAttributeByName(WebProject project, WebPage? page, string name)
{
    var attributes = page is null
        ? project.AttributeManager.GetAttributes()
        : project.AttributeManager.GetAttributes(page);
    return attributes.FirstOrDefault(attribute =>
        attribute.IsTemplateAttribute == false &&
        string.Equals(attribute.Name, name, StringComparison.Ordinal));
}

/// <summary>
/// Builds a numbered, read-only list of steps for a mutation batch. Nothing is executed. Fixed
/// steps come first and last, with the caller's known tools in between.
/// </summary>
public AutomationMutationPlanResult CreateMutationPlan(
    string projectPath,
    string goal,
    string[]? targetTools = null,
    bool includeBackupStep = true,
    bool includePreflightStep = false,
    bool includeBuildStep = false,
    bool includePublishStep = false)
{
    // The goal is normalized before OpenProject is called, so a goal that NormalizeRequired
    // rejects fails without opening the project.
    var normalizedGoal = NormalizeRequired(goal, nameof(goal));
    // The project is opened read-only only so its path is checked and its summary included. No
    // step is run against it.
    return OpenProject(
        projectPath,
        ReadOnlyMode.Yes,
        (project, resolvedProjectPath) =>
        {
            var usageGuide = AutomationServerDiscovery.CreateUsageGuide();
            // Tool names from the usage guide are keyed with ordinal comparison. ToDictionary
            // throws if the guide lists the same tool name twice.
            var guidanceByTool = usageGuide.Tools.ToDictionary(tool => tool.Tool, StringComparer.Ordinal);
            // Each requested name is normalized, and names that normalize to null are dropped.
            // Duplicates are removed ordinally, keeping the first occurrence, so ["a","b","a"]
            // becomes ["a","b"] in that order.
            var requestedTools = (targetTools ?? Array.Empty<string>())
                .Select(tool => NormalizeOptional(tool))
                .Where(tool => tool != null)
                .Cast<string>()
                .Distinct(StringComparer.Ordinal)
                .ToArray();
            // Names missing from the guide are kept aside. They never become steps, and one
            // warning lists them all.
            var unknownTargetTools = requestedTools
                .Where(tool => !guidanceByTool.ContainsKey(tool))
                .ToArray();
            var steps = new List<AutomationMutationPlanStepInfo>();
            // The plan always starts with this dry-run warning, so the warning list is never
            // empty.
            var warnings = new List<string>
            {
                "This is a planning/dry-run helper only. It validates the project path and tool names, but it does not execute or simulate tool internals."
            };

            // Step 1 is always an inspect call of zp_project_info. AddPlanStep numbers steps in
            // the order they are added.
            AddPlanStep(
                steps,
                "inspect",
                "zp_project_info",
                "Validate the live project path and collect current high-level counts.",
                mutatesProject: false,
                mayTouchRemoteOrPublishTarget: false);

            // The backup step, when included, comes right after inspect, so it is placed before
            // any requested tool.
            if (includeBackupStep)
            {
                AddPlanStep(
                    steps,
                    "backup",
                    "zp_project_backup_create",
                    "Create a local ZIP backup outside the project before running mutations.",
                    mutatesProject: false,
                    mayTouchRemoteOrPublishTarget: false);
            }

            // Requested tools appear in the caller's order, filtered to known names. The phase,
            // the mutation flag, the remote flag and the confirmation names are all derived from
            // the tool name and its guidance text.
            foreach (var tool in requestedTools.Where(tool => guidanceByTool.ContainsKey(tool)))
            {
                var guidance = guidanceByTool[tool];
                AddPlanStep(
                    steps,
                    IsLikelyMutatingTool(tool, guidance) ? "mutate" : "read",
                    tool,
                    guidance.UsageHint,
                    mutatesProject: IsLikelyMutatingTool(tool, guidance),
                    mayTouchRemoteOrPublishTarget: MayTouchRemoteOrPublishTarget(tool, guidance),
                    requiredConfirmations: FindRequiredConfirmations(guidance));
            }

            // A publish request always pulls in a preflight step, even when includePreflightStep
            // is false.
            if (includePreflightStep || includePublishStep)
            {
                AddPlanStep(
                    steps,
                    "preflight",
                    "zp_publish_preflight_check",
                    "Summarize publish readiness and optional local shop validation before build/upload.",
                    mutatesProject: false,
                    mayTouchRemoteOrPublishTarget: false);
            }

            // When both build and publish are requested, they are merged into one combined step
            // instead of two. For example, with backup, one known tool, build and publish, the
            // plan is: 1 inspect, 2 backup, 3 tool, 4 preflight, 5 build_publish, 6 verify.
            if (includePublishStep && includeBuildStep)
            {
                AddPlanStep(
                    steps,
                    "build_publish",
                    "zp_build_and_publish_website",
                    "Build output first and publish only when guarded steps succeed.",
                    mutatesProject: true,
                    mayTouchRemoteOrPublishTarget: true,
                    requiredConfirmations: new[] { "confirmPublishUpload" });
            }
            else
            {
                // Build alone regenerates local output and is marked as mutating the project, but
                // not as reaching a remote target.
                if (includeBuildStep)
                {
                    AddPlanStep(
                        steps,
                        "build",
                        "zp_build_website",
                        "Regenerate local output without uploading.",
                        mutatesProject: true,
                        mayTouchRemoteOrPublishTarget: false);
                }

                // Publish alone is marked as remote-touching and lists confirmPublishUpload as its
                // required confirmation.
                if (includePublishStep)
                {
                    AddPlanStep(
                        steps,
                        "publish",
                        "zp_publish_website",
                        "Publish existing local output to the configured destination.",
                        mutatesProject: true,
                        mayTouchRemoteOrPublishTarget: true,
                        requiredConfirmations: new[] { "confirmPublishUpload" });
                }
            }

            // The plan always ends with a second zp_project_info call, so even an empty
            // targetTools list gives at least two steps.
            AddPlanStep(
                steps,
                "verify",
                "zp_project_info",
                "Re-read project summary after the batch and then call narrower read tools for changed domains.",
                mutatesProject: false,
                mayTouchRemoteOrPublishTarget: false);

            // Unknown names are reported here, after all steps have been built, so the warning
            // order does not depend on where the names appeared in the input.
            if (unknownTargetTools.Length > 0)
            {
                warnings.Add("Unknown targetTools were ignored: " + string.Join(", ", unknownTargetTools) + ".");
            }

            // This backup warning is added only when some step mutates and the backup step was
            // turned off. A plan made only of read steps gets no such warning.
            if (steps.Any(step => step.MutatesProject) && !includeBackupStep)
            {
                warnings.Add("The plan contains mutation steps without a backup step. Consider includeBackupStep=true for broad or risky changes.");
            }

            // The step count is taken from the finished list, so it always equals the number of
            // steps passed alongside it.
            var plan = new AutomationMutationPlanInfo(
                normalizedGoal,
                requestedTools,
                unknownTargetTools,
                steps.Count,
                steps,
                warnings);

            return new AutomationMutationPlanResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_mutation_plan_create",
                    "Use this read-only plan before executing a multi-step mutation batch so the caller and agent share the intended tool order and confirmations.",
                    new[]
                    {
                        "Review warnings and required_confirmations before calling any mutating tool.",
                        "Call zp_usage_guide for richer workflow recipes.",
                        "After executing the plan, re-run the relevant read tools because project state is point-in-time."
                    },
                    new[] { "zp_usage_guide", "zp_project_info", "zp_project_backup_create", "zp_publish_preflight_check", "zp_build_website", "zp_publish_website", "zp_build_and_publish_website" },
                    new[]
                    {
                        "Does not execute tools, does not simulate runtime validation, and does not reserve or lock project state.",
                        "Tool names are checked against current self-discovery guidance."
                    }),
                BuildProjectInfo(project, resolvedProjectPath),
                plan);
        });
}

/// <summary>
/// Classifies a tool error message by keyword. The branches are checked in a fixed order and only
/// the first match counts, so a message that fits several categories gets the earliest one. No
/// project is opened.
/// </summary>
public AutomationErrorDiagnosisResult DiagnoseAutomationError(string errorMessage, string? toolName = null, string? exceptionType = null)
{
    var normalizedMessage = NormalizeRequired(errorMessage, nameof(errorMessage));
    // All keyword lists are compared against this lowercased text. A keyword that contains
    // uppercase letters, such as "NorvoFen 17\\applications", can never match.
    var lower = normalizedMessage.ToLowerInvariant();
    var evidence = new List<string>();
    var guide = AutomationServerDiscovery.CreateUsageGuide();
    // The tool name is matched ordinally against the guide. A blank or unknown name leaves tool
    // null.
    var tool = string.IsNullOrWhiteSpace(toolName) ? null : guide.Tools.FirstOrDefault(item => string.Equals(item.Tool, toolName, StringComparison.Ordinal));
    // By default, up to eight related tools come from the matched guidance, or just zp_usage_guide
    // when no tool matched. Several branches below replace this list with their own.
    var relatedTools = tool?.RelatedTools?.Take(8).ToArray() ?? new[] { "zp_usage_guide" };

    string category;
    string safeRetry;
    string diagnosis;
    IReadOnlyList<string> suggestedActions;

    // Keywords are substring matches, so short ones such as "confirm", "lock" or "path" also match
    // inside longer words. Because confirmation wording is checked first, it wins over every later
    // category.
    if (ContainsAny(lower, new[] { "confirm", "bestätig", "bestaetig" }))
    {
        category = "missing_confirmation";
        safeRetry = "safe_after_explicit_user_or_caller_confirmation";
        diagnosis = "A mutating/destructive/remote tool was called without the required confirm...=true parameter.";
        suggestedActions = new[]
        {
            "Inspect the tool guidance and required confirmation parameter.",
            "Only retry with the confirm flag if the caller intentionally accepts the side effect.",
            "For destructive actions, create or verify a backup first."
        };
        evidence.Add("confirm");
    }
    else if (ContainsAny(lower, new[] { "lizenz", "license", "freeware" }))
    {
        category = "license_or_startup";
        safeRetry = "retry_only_after_fixing_server_license_or_configuration";
        diagnosis = "The AutomationServer was started without an acceptable NorvoFen license or with a license not allowed for automation.";
        suggestedActions = new[]
        {
            "Check the AutomationServer startup arguments, appsettings license value, or ZP_AUTOMATION_LICENSE_KEY.",
            "Restart the AutomationServer after changing license configuration.",
            "Use /health in HTTP mode to verify accepted license metadata."
        };
        evidence.Add("license");
    }
    else if (
        ContainsAny(lower, new[] { "automationserver.exe", "NorvoFen 17\\applications", "norvofen.automationserver", "copy-natives", "copy natives", "native binaries", "native-binaries", "sql ce", "sqlce", "system.data.sqlserverce" }) &&
        ContainsAny(lower, new[] { "access denied", "zugriff verweigert", "file is in use", "being used by another process", "wird von einem anderen prozess verwendet", "prozess kann nicht auf die datei zugreifen", "cannot access the file" }))
    {
        category = "installation_or_native_binary_blocked";
        safeRetry = "do_not_retry_until_server_processes_are_stopped_or_installation_files_are_unblocked";
        diagnosis = "AutomationServer installation, update, SQL-CE native binaries, or copied native files are blocked by a running process, antivirus scanner, or missing write access to the application folder.";
        suggestedActions = new[]
        {
            "Stop running AutomationServer/NorvoFen processes that may hold files in the installation folder.",
            "If this happened during build/publish/deploy, retry only after the native binaries or application files can be copied.",
            "Check antivirus/quarantine and write permissions for the NorvoFen application folder."
        };
        evidence.Add("installation_file_blocked");
        // The tool's own related list is replaced, so only the usage guide is suggested for
        // installation problems.
        relatedTools = new[] { "zp_usage_guide" };
    }
    else if (ContainsAny(lower, new[] { "already used", "already open", "project is open", "project file", "projektdatei", "anderem norvofen-prozess", "anderen norvofen-prozess", "automationserver-thread", "projectusage", "mutex", "lock", "gesperrt", "geöffnet", "schreibend per automation geöffnet", "being used by another process", "used by another process", "wird von einem anderen prozess verwendet", "von einem anderen prozess verwendet", "prozess kann nicht auf die datei zugreifen", "prozess kann nicht auf die projektdatei zugreifen" }))
    {
        category = "project_in_use_or_lock";
        safeRetry = "wait_and_refresh_before_retry";
        diagnosis = "The project is still opened or locked by another NorvoFen process, another AutomationServer operation, or a previous long-running build/publish that outlived the MCP client's request.";
        suggestedActions = new[]
        {
            "Call zp_automation_jobs_list to check whether a background build/publish job is still running in this AutomationServer process.",
            "Close the GUI project copy or wait for the other process to release the project/database lock before retrying write tools.",
            "Do not retry in a tight loop; wait for the prior operation to finish and release locks, especially on UNC/SMB paths.",
            "For future real build/publish work, prefer the *_start job tools and poll zp_automation_job_get to a final status."
        };
        evidence.Add("project_lock");
        relatedTools = new[]
        {
            "zp_automation_jobs_list",
            "zp_automation_job_get",
            "zp_build_website_start",
            "zp_publish_website_start",
            "zp_build_and_publish_website_start",
            "zp_usage_guide"
        };
    }
    else if (ContainsAny(lower, new[] { "unauthorizedaccess", "access denied", "permission denied", "zugriff verweigert", "schreibgeschützt", "read-only", "readonly", "nur lesen", "nur-lese", "keine schreibrechte" }))
    {
        category = "filesystem_permission_denied";
        safeRetry = "do_not_retry_until_permissions_or_readonly_state_are_fixed";
        diagnosis = "The AutomationServer process cannot write to the requested project, output, backup, asset, or destination path because the filesystem denies access or the target is read-only.";
        suggestedActions = new[]
        {
            "Check write permissions and read-only attributes for the project folder, output folder, backup/export target, or asset file mentioned in the error.",
            "Use a local writable path outside protected system folders and outside the project tree for backups/exports.",
            "Retry only after permissions or file attributes have been corrected."
        };
        evidence.Add("write_permission");
        relatedTools = new[] { "zp_project_info", "zp_publish_settings_get", "zp_usage_guide" };
    }
    else if (ContainsAny(lower, new[] { "nicht gefunden", "not found", "directorynotfound", "filenotfound", "ordner", "folder", "pfad", "path" }))
    {
        category = "path_or_identifier_not_found";
        safeRetry = "safe_after_refreshing_state_and_correcting_path_or_id";
        diagnosis = "A supplied path, page/article/shop/entity ID, field name, or folder does not exist in the current point-in-time project state.";
        suggestedActions = new[]
        {
            "Re-run zp_project_info for paths or the narrow list/read tool for IDs.",
            "Avoid stale IDs after external edits or prior mutations.",
            "Use absolute Windows paths when possible."
        };
        evidence.Add("not_found");
    }
    else if (ContainsAny(lower, new[] { "backend-version", "backend version", "unsupported", "action", "web-api", "republish", "neu veröffentlich" }))
    {
        category = "unsupported_remote_backend_feature";
        safeRetry = "do_not_retry_until_shop_backend_is_republished";
        diagnosis = "The local AutomationServer knows a remote shop API action that the currently published PHP shop backend does not expose yet.";
        suggestedActions = new[]
        {
            "Publish the shop/site with the current NorvoFen build so the PHP backend files are updated.",
            "Then retry the remote shop tool.",
            "Use local shop tools while the remote backend is still older."
        };
        evidence.Add("remote_backend");
    }
    else if (ContainsAny(lower, new[] { "ftp", "sftp", "publish", "upload", "connection", "verbindung", "proxy", "tls", "certificate", "zertifikat" }))
    {
        category = "publish_or_connection";
        safeRetry = "retry_after_checking_publish_settings_or_connection";
        diagnosis = "Publish destination settings or the remote connection failed.";
        suggestedActions = new[]
        {
            "Call zp_publish_settings_get to inspect sanitized destination settings.",
            "Call zp_publish_connection_test before publishing generated output.",
            "If quick testing is insufficient, use quickTestOnly=false only with confirmRemoteTestFileUpload=true."
        };
        evidence.Add("publish_connection");
        relatedTools = new[] { "zp_publish_settings_get", "zp_publish_connection_test", "zp_publish_preflight_check", "zp_usage_guide" };
    }
    else if (ContainsAny(lower, new[] { "build failed", "render", "template", "script", "scripting", "error_count", "fehler beim erstellen" }))
    {
        category = "build_or_render";
        safeRetry = "retry_after_fixing_build_errors";
        diagnosis = "The runtime render/build phase failed, commonly due to template, script, article, asset, or project data issues.";
        suggestedActions = new[]
        {
            "Inspect build.log_excerpt and error_count from zp_build_website or zp_build_and_publish_website.",
            "Fix the referenced page/template/script/data issue.",
            "Do not publish stale output unless the caller explicitly accepts that risk."
        };
        evidence.Add("build_render");
        relatedTools = new[] { "zp_build_website", "zp_project_search", "zp_page_articles_list", "zp_usage_guide" };
    }
    else if (exceptionType?.Contains("Argument", StringComparison.OrdinalIgnoreCase) == true ||
        ContainsAny(lower, new[] { "ungültig", "invalid", "must", "muss", "erlaubt", "allowed" }))
    {
        category = "invalid_argument";
        safeRetry = "safe_after_correcting_input";
        diagnosis = "The tool input violated a parameter rule, enum value, required field, or local validation rule.";
        suggestedActions = new[]
        {
            "Call zp_usage_guide and the relevant read/list tool to resolve valid values.",
            "Retry with corrected parameters only.",
            "For raw article values, call zp_article_values_get before writing field names."
        };
        evidence.Add("invalid_argument");
    }
    else
    {
        category = "runtime_or_unknown";
        safeRetry = "inspect_state_before_retry";
        diagnosis = "The error did not match a known AutomationServer category; it may be a runtime exception or project-specific state issue.";
        suggestedActions = new[]
        {
            "Re-run the closest read tool to refresh current state.",
            "Use zp_usage_guide to check the expected workflow.",
            "If the error repeats with valid inputs, capture the exact tool, parameters, and message for code-level debugging."
        };
        evidence.Add("fallback");
    }

    // The suggested actions and related tools are passed both into the metadata and into the
    // diagnosis body. The tool name is reported normalized even when it did not match the guide.
    return new AutomationErrorDiagnosisResult(
        AutomationServerDiscovery.CreateMetadata(
            "zp_error_diagnose",
            "Use this helper after a failed MCP tool call to classify the error and choose a safer next action.",
            suggestedActions,
            relatedTools,
            new[] { "This is heuristic diagnosis based on the error text and optional tool name. It does not replay the failed tool and does not inspect a project." }),
        new AutomationErrorDiagnosisInfo(
            NormalizeOptional(toolName),
            category,
            safeRetry,
            diagnosis,
            evidence,
            suggestedActions,
            relatedTools));
}

/// <summary>
/// Appends a step numbered by the list's current count plus one, so numbers run from 1 with no
/// gaps, in insertion order. A null confirmation list is stored as an empty array.
/// </summary>
private static void AddPlanStep(
    ICollection<AutomationMutationPlanStepInfo> steps,
    string phase,
    string tool,
    string description,
    bool mutatesProject,
    bool mayTouchRemoteOrPublishTarget,
    IReadOnlyList<string>? requiredConfirmations = null)
    => steps.Add(new AutomationMutationPlanStepInfo(
        steps.Count + 1,
        phase,
        tool,
        description,
        mutatesProject,
        mayTouchRemoteOrPublishTarget,
        requiredConfirmations ?? Array.Empty<string>()));

/// <summary>
/// Treats a tool as mutating if its name contains one of the action suffixes (ordinal,
/// case-sensitive), or if any limitation text, lowercased, mentions a confirmation, writes,
/// mutation, deletion or permanence. Any name containing "_publish" or "_build" counts as mutating.
/// </summary>
private static bool IsLikelyMutatingTool(string toolName, AutomationToolGuidance guidance)
    => toolName.Contains("_update", StringComparison.Ordinal)
        || toolName.Contains("_create", StringComparison.Ordinal)
        || toolName.Contains("_delete", StringComparison.Ordinal)
        || toolName.Contains("_copy", StringComparison.Ordinal)
        || toolName.Contains("_move", StringComparison.Ordinal)
        || toolName.Contains("_import", StringComparison.Ordinal)
        || toolName.Contains("_publish", StringComparison.Ordinal)
        || toolName.Contains("_build", StringComparison.Ordinal)
        || guidance.Limitations.Any(limitation => ContainsAny(limitation.ToLowerInvariant(), new[] { "requires confirm", "mutates", "writes", "deletion", "permanent" }));

/// <summary>
/// The name checks look for "publish" or "remote" anywhere, with ordinal matching. The limitation
/// checks use lowercased text, so the guidance can mark remote tools through its wording without
/// following the naming rule.
/// </summary>
private static bool MayTouchRemoteOrPublishTarget(string toolName, AutomationToolGuidance guidance)
    => toolName.Contains("publish", StringComparison.Ordinal)
        || toolName.Contains("remote", StringComparison.Ordinal)
        || guidance.Limitations.Any(limitation => ContainsAny(limitation.ToLowerInvariant(), new[] { "remote", "upload", "publish destination", "backend" }));

/// <summary>
/// Collects confirmation parameter names from both the limitations and the when-to-use texts.
/// Duplicates are removed ordinally, in first-seen order.
/// </summary>
private static IReadOnlyList<string> FindRequiredConfirmations(AutomationToolGuidance guidance)
    => guidance.Limitations.Concat(guidance.WhenToUse)
        .SelectMany(ExtractConfirmNames)
        .Distinct(StringComparer.Ordinal)
        .ToArray();

/// <summary>
/// Lazily yields each word that starts with "confirm" (case-insensitive), extended over letters,
/// digits and underscores. For "requires confirmDelete=true and confirmBackup", it yields
/// "confirmDelete" and then "confirmBackup".
/// </summary>
private static IEnumerable<string> ExtractConfirmNames(string value)
{
    const string prefix = "confirm";
    var index = value.IndexOf(prefix, StringComparison.OrdinalIgnoreCase);
    while (index >= 0)
    {
        // The scan starts right after the prefix, so a bare "confirm" followed by a space yields
        // just "confirm".
        var end = index + prefix.Length;
        while (end < value.Length && (char.IsLetterOrDigit(value[end]) || value[end] == '_'))
        {
            end++;
        }
        // The slice keeps the original casing of the guidance text, so "ConfirmX" is returned as
        // written, not lowercased.
        yield return value[index..end];
        // The next search starts at the end of the current match, so every scan moves forward and
        // the loop always finishes.
        index = value.IndexOf(prefix, end, StringComparison.OrdinalIgnoreCase);
    }
}
}
