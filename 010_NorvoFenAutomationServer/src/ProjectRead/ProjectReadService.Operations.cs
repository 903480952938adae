/*
 * Reads and changes a project's Apache URL rewriting state, fills the rewrite history table, and
 * tests or browses the configured publish destination for automation tool calls. Each public
 * operation hands a callback to OpenProject or OpenProjectAsync, works on the opened project
 * inside it, and returns a result record. That record combines discovery metadata, mutation
 * details where something changed, project info and a section specific to the operation.
 * Confirmation flags are checked before the project is opened, so a call missing its confirmation
 * throws without touching the project. The publish operations catch failures from the network or
 * file system and report them as error fields in the result rather than rethrowing them. The
 * private helpers parse flavor and build-mode strings, pick output folders, count files and shape
 * folder trees.
 */
using System.Diagnostics;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Publishing.FolderBrowsing;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// When isActive is null, no setting is touched: updatedProperties stays empty, so the mutation
    /// reports no change and refresh stays null. "IsActive" is recorded only when
    /// SetSettingsDynamicBoolForAutomation returns true for the requested value.
    /// </summary>
    public ProjectUrlRewritingMutationResult UpdateProjectUrlRewriting(string projectPath, bool? isActive = null)
        => OpenProject(projectPath, ReadOnlyMode.Opened, (project, resolvedProjectPath) =>
        {
            var updatedProperties = new List<string>();
            var requestedMissingProperties = new List<string>();

            if (isActive.HasValue && SetSettingsDynamicBoolForAutomation(
                project,
                UrlRewritingIsActiveKey,
                isActive.Value))
            {
                updatedProperties.Add("IsActive");
            }

            // The build state is flagged only when a property was actually recorded, so a call
            // that changes nothing does not mark the project as needing a build.
            if (updatedProperties.Count > 0)
            {
                project.BuildStateModified = true;
            }

            // Refresh guidance is attached only on a real change. It tells the caller that no
            // pages were marked dirty, so a full zp_build_website run is needed to bring the
            // rewrite configuration into the output.
            var refresh = updatedProperties.Count > 0
                ? CreateBuildOnlyRefreshInfo(
                    project,
                    requestedMissingProperties,
                    "URL-Rewriting-Einstellungen wurden geändert. Es wurden keine Seiten dirty markiert; starte zp_build_website, damit Rewrite-Konfiguration und Ausgabezustand aktualisiert werden.")
                : null;

            return new ProjectUrlRewritingMutationResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_project_url_rewriting_update",
                    "The Apache URL rewriting flag was updated through SettingsDynamic.",
                    new[]
                    {
                        "Call zp_project_url_rewriting_get to re-read the final state.",
                        "Call zp_build_website afterwards when generated output should contain the changed rewrite configuration.",
                    },
                    new[]
                    {
                        "zp_project_url_rewriting_get",
                        "zp_project_settings_get",
                        "zp_project_backup_create",
                        "zp_build_website",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "This tool changes the activation flag only. It does not build local output, publish files, or fill the rewrite history table that the desktop UI may fill on first activation.",
                    }),
                Mutation: new AutomationMutationInfo(
                    "update_project_url_rewriting",
                    updatedProperties.Count > 0,
                    updatedProperties,
                    requestedMissingProperties,
                    refresh),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                UrlRewriting: ToProjectUrlRewritingInfo(project));
        });

    /// <summary>
    /// There are two guards, in this order. The confirmation flag is checked before the project is
    /// opened. Active rewriting is checked after the settings have been loaded. The fill itself
    /// runs at most once per project, controlled by the EverFilled flag in SettingsDynamic.
    /// </summary>
    public ProjectUrlRewritingInitialFillMutationResult FillInitialUrlRewritingRecords(
        string projectPath,
        bool confirmFillRewriteHistory = false)
    {
        if (!confirmFillRewriteHistory)
        {
            throw new InvalidOperationException(
                "Das initiale Befüllen der URL-Rewrite-Historie erfordert confirmFillRewriteHistory=true.");
        }

        return OpenProject(projectPath, ReadOnlyMode.Opened, (project, resolvedProjectPath) =>
        {
            // The settings are loaded explicitly before IsActive is read, so the check sees the
            // project's stored state.
            var settings = new NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting.UrlRewritingSettings(project);
            settings.Load();

            if (!settings.IsActive)
            {
                throw new InvalidOperationException(
                    "Apache-URL-Rewriting ist nicht aktiv. Aktivieren Sie es zuerst mit zp_project_url_rewriting_update.");
            }

            var updatedProperties = new List<string>();
            var requestedMissingProperties = new List<string>();
            // Counting rows before and after the fill lets the caller see its effect. On a
            // repeated call nothing is filled, so ProcessedPageCount is 0 and both counts are
            // equal.
            var pageRecordsBeforeFill = CountUrlRewriteRecords(project);
            var pageRecordsFilled = 0;

            // The fill runs only when the flag is not set yet, which makes repeated calls no-ops
            // that return the current counts.
            if (!ToBool(project.SettingsDynamic[UrlRewriteInitialDbFillerEverFilledKey]))
            {
                var controller = new NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting.UrlRewritingPageChangeController(project);
                // The request asks for page IDs using the All active mode and the NotForSaving
                // dirty mode. Each ID is then loaded and passed to NotifyPageStored, which is the
                // step that writes the rewrite records here.
                var pageIds = project.PageManager.GetAllPageIDs(
                    NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageActiveMode.All,
                    NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageDirtyMode.NotForSaving,
                    StoreInformation.All);

                foreach (var pageId in pageIds)
                {
                    var page = project.PageManager.GetPageByID(pageId);
                    controller.NotifyPageStored(page);
                    // This counts pages handed to the controller, not rows written, so it can
                    // differ from the difference between RewriteRecordCountAfter and
                    // RewriteRecordCountBefore.
                    pageRecordsFilled++;
                }

                // The flag is set only after the loop finishes. If any page throws, the flag stays
                // unset and a later call processes every page again.
                project.SettingsDynamic[UrlRewriteInitialDbFillerEverFilledKey] = true;
                project.SettingsDynamic.Flush(false);
                project.BuildStateModified = true;

                // Both the flag and the table are reported as updated, so the mutation shows a
                // change whenever the fill ran, even for a project with zero pages.
                updatedProperties.Add("UrlRewriteInitialDbFiller.EverFilled");
                updatedProperties.Add("PageUrlRewriteInfo");
            }

            var pageRecordsAfterFill = CountUrlRewriteRecords(project);
            var refresh = updatedProperties.Count > 0
                ? CreateBuildOnlyRefreshInfo(
                    project,
                    requestedMissingProperties,
                    "URL-Rewrite-Historie wurde aktualisiert. Es wurden keine Seiten dirty markiert; starte zp_build_website, damit die Rewrite-Ausgabe neu erzeugt wird.")
                : null;

            return new ProjectUrlRewritingInitialFillMutationResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_project_url_rewriting_initial_fill",
                    "The URL rewrite history table was filled once through the runtime page-change controller when needed.",
                    new[]
                    {
                        "Call zp_project_url_rewriting_get to inspect the final fill flag.",
                        "Call zp_build_website afterwards when generated output should contain the rewrite configuration.",
                    },
                    new[]
                    {
                        "zp_project_url_rewriting_get",
                        "zp_project_url_rewriting_update",
                        "zp_project_settings_get",
                        "zp_project_backup_create",
                        "zp_build_website",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "This tool requires URL rewriting to be active and confirmFillRewriteHistory=true.",
                        "It fills only when the initial-fill flag was not set yet; repeated calls are idempotent no-ops.",
                        "It does not build local output or publish files.",
                    }),
                Mutation: new AutomationMutationInfo(
                    "fill_initial_url_rewriting_records",
                    updatedProperties.Count > 0,
                    updatedProperties,
                    requestedMissingProperties,
                    refresh),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                UrlRewriting: ToProjectUrlRewritingInfo(project),
                ProcessedPageCount: pageRecordsFilled,
                RewriteRecordCountBefore: pageRecordsBeforeFill,
                RewriteRecordCountAfter: pageRecordsAfterFill);
        });
    }

    /// <summary>
    /// Builds a read-only snapshot of the rewriting state. The generator is created without page,
    /// store or layout only so that NeedGenerateUrlRewrite can be read. The dates and flags come
    /// directly from SettingsDynamic through ToDateTime and ToBool.
    /// </summary>
    private static ProjectUrlRewritingInfo ToProjectUrlRewritingInfo(WebProject project)
    {
        var generator = new NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting.Rendering.UrlRewritingRenderingGenerator(
            project,
            pageInfo: null,
            storeInfo: null,
            layout: null);
        var settings = new NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting.UrlRewritingSettings(project);

        return new ProjectUrlRewritingInfo(
            IsActive: settings.IsActive,
            NeedGenerateUrlRewrite: generator.NeedGenerateUrlRewrite,
            LatestBuildDate: ToDateTime(project.SettingsDynamic[UrlRewriteLatestBuildDateKey]),
            LastChangeDate: ToDateTime(project.SettingsDynamic[UrlRewriteLastChangeDateKey]),
            EverCreatedRewriteFile: ToBool(project.SettingsDynamic[UrlRewriteEverCreatedRewriteFileKey]),
            InitialRewriteDatabaseFilled: ToBool(project.SettingsDynamic[UrlRewriteInitialDbFillerEverFilledKey]));
    }

    /// <summary>
    /// Returns 0 when the project has no DataQuerier or when the query yields null. Convert.ToInt32
    /// with the invariant culture accepts whichever numeric type COUNT(*) comes back as, for
    /// example a boxed long of 12 becomes 12.
    /// </summary>
    private static int CountUrlRewriteRecords(WebProject project)
    {
        var value = project.DataQuerier?.ExecuteValue(
            "SELECT COUNT(*) FROM [PageUrlRewriteInfo]",
            new NorvoFen.Data.Caching.DataCacheInformation(new[] { "PageUrlRewriteInfo" }));

        return Convert.ToInt32(value ?? 0, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Matching ignores case. For example, "Preview-Output", "outputpreview" and "ALL" all give
    /// OutputAndPreview. Any other text falls back to ParseEnum, so enum member names not listed
    /// here are still accepted there.
    /// </summary>
    private static OutputFlavor ParseOutputFlavor(string? value, string parameterName)
    {
        var normalized = NormalizeRequired(value, parameterName);
        if (normalized.EqualsNoCase("output"))
        {
            return OutputFlavor.Output;
        }

        if (normalized.EqualsNoCase("preview"))
        {
            return OutputFlavor.Preview;
        }

        if (normalized.EqualsNoCase("all")
            || normalized.EqualsNoCase("output-preview")
            || normalized.EqualsNoCase("outputpreview")
            || normalized.EqualsNoCase("preview-output")
            || normalized.EqualsNoCase("previewoutput"))
        {
            return OutputFlavor.OutputAndPreview;
        }

        return ParseEnum<OutputFlavor>(normalized, parameterName);
    }

    /// <summary>
    /// HasFlag decides whether the output folder is returned. Flavors for which the check fails
    /// give null, which CountFilesOrNull treats as "no folder".
    /// </summary>
    private static DirectoryInfo? GetOutputFolder(WebProject project, OutputFlavor outputFlavor)
    {
        return outputFlavor.HasFlag(OutputFlavor.Output)
            ? project.SettingsOutput.GetOutputBaseFolder()
            : null;
    }

    /// <summary>
    /// This mirrors GetOutputFolder for the preview folder. The result is null whenever the flavor
    /// does not include the Preview flag.
    /// </summary>
    private static DirectoryInfo? GetPreviewFolder(WebProject project, OutputFlavor outputFlavor)
    {
        return outputFlavor.HasFlag(OutputFlavor.Preview)
            ? project.SettingsOutput.GetPreviewBaseFolder()
            : null;
    }

    /// <summary>
    /// Null means "not countable" (no folder, a missing folder, or an enumeration error), which
    /// keeps it distinct from an existing but empty folder that gives 0.
    /// </summary>
    private static int? CountFilesOrNull(DirectoryInfo? folder)
    {
        if (folder is null || !folder.Exists)
        {
            return null;
        }

        try
        {
            // EnumerateFiles is lazy, so access errors in nested folders surface during Count().
            // That is why the call sits inside the try.
            return folder.EnumerateFiles("*", SearchOption.AllDirectories).Count();
        }
        catch (Exception exception)
        {
            // Failures are written to standard error and reported as null instead of ending the
            // calling operation.
            Console.Error.WriteLine($"Dateien in „{folder.FullName}“ konnten nicht gezählt werden: {exception.Message}");
            return null;
        }
    }

    /// <summary>
    /// Describes how to run a long operation as a background job. Only the start tool and the hint
    /// vary per caller. The status, list and cancel tool names and the recommendation list are
    /// fixed.
    /// </summary>
    private static AutomationBackgroundJobAlternativeInfo CreateBackgroundJobAlternative(
        string startTool,
        string usageHint)
    {
        return new AutomationBackgroundJobAlternativeInfo(
            StartTool: startTool,
            StatusTool: "zp_automation_job_get",
            ListTool: "zp_automation_jobs_list",
            CancelTool: "zp_automation_job_cancel",
            RecommendedWhen: new[]
            {
                "The operation may exceed the MCP client's per-tool timeout.",
                "The project is large, real-world, or stored on a UNC/SMB network path.",
                "The caller wants the tool call to return quickly and poll progress out-of-band.",
                "The workflow is unattended and can tolerate process-local in-memory job state.",
            },
            UsageHint: usageHint);
    }

    /// <summary>
    /// Maps synonyms case-insensitively. For example, "Dirty" and "changed" give Modified, while
    /// "rebuild" and "FULL" give All. Unlike ParseOutputFlavor there is no enum fallback, so
    /// "partial" throws, and the message quotes the original value rather than the normalized one.
    /// </summary>
    private static AutomationBuildMode ParseBuildMode(string value, string parameterName)
    {
        var normalized = NormalizeRequired(value, parameterName);
        if (normalized.EqualsNoCase("modified")
            || normalized.EqualsNoCase("dirty")
            || normalized.EqualsNoCase("simple")
            || normalized.EqualsNoCase("changes")
            || normalized.EqualsNoCase("changed"))
        {
            return AutomationBuildMode.Modified;
        }

        if (normalized.EqualsNoCase("all")
            || normalized.EqualsNoCase("complete")
            || normalized.EqualsNoCase("full")
            || normalized.EqualsNoCase("rebuild"))
        {
            return AutomationBuildMode.All;
        }

        throw new ArgumentException(
            $"Der Wert „{value}“ ist kein gültiger Build-Modus. Erlaubt: modified, all.",
            parameterName);
    }

    /// <summary>
    /// A quick test needs no confirmation. A full test writes and removes a remote test file, so it
    /// also requires confirmRemoteTestFileUpload. The project is opened with ReadOnlyMode.Full and
    /// fullLoad set to false.
    /// </summary>
    public async Task<PublishConnectionTestResult> TestPublishConnection(
        string projectPath,
        bool quickTestOnly = true,
        bool confirmRemoteTestFileUpload = false,
        string? wwwAddressOverride = null,
        CancellationToken cancellationToken = default)
    {
        if (!quickTestOnly && !confirmRemoteTestFileUpload)
        {
            throw new InvalidOperationException(
                "Ein vollständiger Verbindungstest schreibt eine temporäre Testdatei auf das Publish-Ziel und löscht sie danach wieder. Setzen Sie confirmRemoteTestFileUpload=true, wenn dieser Remote-Test gewünscht ist.");
        }

        var result = await OpenProjectAsync(projectPath, ReadOnlyMode.Full, fullLoad: false, async (project, resolvedProjectPath) =>
        {
            var publishingSettings = project.SettingsPublishing;
            var server = publishingSettings.PublishingServer;
            // An override that is null, empty or only whitespace counts as absent, and the
            // project's WwwAddressWithProtocol is used instead. Any other override is trimmed and
            // normalized first.
            var effectiveWwwAddress = string.IsNullOrWhiteSpace(wwwAddressOverride)
                ? project.SettingsGeneral.WwwAddressWithProtocol
                : NormalizeAutomationWwwAddress(wwwAddressOverride.Trim());

            // Without a configured server, no connection is attempted. The result reports
            // Configured false, identical start and finish times, a duration of 0, and the error
            // type "PublishSettingsMissing".
            if (server is null || server.IsEmpty)
            {
                var now = DateTime.UtcNow;
                return new PublishConnectionTestResult(
                    Metadata: AutomationServerDiscovery.CreateMetadata(
                        "zp_publish_connection_test",
                        "Use this result to see that no publish destination is currently configured.",
                        new[]
                        {
                            "Call zp_publish_settings_update to create a publish destination.",
                            "Call zp_publish_settings_get to inspect current sanitized settings.",
                        },
                        new[]
                        {
                            "zp_publish_settings_update",
                            "zp_publish_settings_get",
                            "zp_usage_guide",
                        },
                        new[]
                        {
                            "No network connection was attempted because the project has no configured publish server.",
                        }),
                    Project: BuildProjectInfo(project, resolvedProjectPath),
                    Configured: false,
                    Server: null,
                    Test: new PublishConnectionTestInfo(
                        Success: false,
                        QuickTestOnly: quickTestOnly,
                        RemoteTestFileWasSent: false,
                        WwwAddress: effectiveWwwAddress,
                        StartedAtUtc: now,
                        FinishedAtUtc: now,
                        DurationMs: 0,
                        ErrorType: "PublishSettingsMissing",
                        ErrorMessage: "Es ist keine Publishing-Konfiguration vorhanden."));
            }

            // This check sits outside the try, so a cancellation requested before the test starts
            // propagates as an exception. A cancellation raised inside TestAsync is caught below
            // and reported as the test error instead.
            cancellationToken.ThrowIfCancellationRequested();
            var started = DateTime.UtcNow;
            var stopwatch = Stopwatch.StartNew();
            Exception? error = null;
            // The test runs on serverForTest, and that same object is what the result reports as
            // Server.
            var serverForTest = server.Clone(project);
            try
            {
                // Uses the context's folder environment when it is an AutomationFolderEnvironment,
                // and otherwise creates one from CreateFolderEnvironment(null).
                var folderEnvironment = project.Context?.GlobalFolderEnvironment as AutomationFolderEnvironment
                    ?? CreateFolderEnvironment(null);
                var controller = new ConnectionTestController(
                    folderEnvironment,
                    serverForTest,
                    new SimpleWwwAddressHolder(effectiveWwwAddress),
                    new AutomationPublishingWebRequestAbstractor());

                await controller.TestAsync(
                    null,
                    quickTestOnly,
                    useInternalTriggerLogger: false,
                    cancellationToken).ConfigureAwait(false);
                // The controller can report a failure through FailedError without throwing. Either
                // way, the failure ends up in error, and the result's Success depends on error
                // alone.
                error = controller.FailedError;
            }
            catch (Exception exception)
            {
                error = exception;
            }
            finally
            {
                // Stopping the stopwatch in finally makes DurationMs cover both the successful and
                // the failing paths. The UTC timestamps are taken separately, just before and
                // after the stopwatch.
                stopwatch.Stop();
            }

            var finished = DateTime.UtcNow;
            // RemoteTestFileWasSent is derived from !quickTestOnly, not from anything the
            // controller reports. The error type, message and full text all come from the single
            // captured exception.
            return new PublishConnectionTestResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_publish_connection_test",
                    "The saved publish destination was tested through the runtime connection-test controller.",
                    new[]
                    {
                        error is null
                            ? "Connection test succeeded; call zp_build_website before any real publish/upload step."
                            : "Inspect error_message and error_detail, then adjust settings with zp_publish_settings_update.",
                        "Use quickTestOnly=false only when a temporary remote test file and PHP/server-requirements check are intentionally desired.",
                    },
                    new[]
                    {
                        "zp_publish_settings_get",
                        "zp_publish_settings_update",
                        "zp_build_website",
                        "zp_publish_website",
                        "zp_project_info",
                        "zp_usage_guide",
                    },
                    new[]
                    {
                        "quickTestOnly=true opens/tests the configured connection without sending the test file.",
                        "quickTestOnly=false writes and removes a temporary remote test file and may perform DNS/PHP requirement checks.",
                        "This tool never uploads generated website output.",
                    }),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Configured: true,
                Server: ToPublishServerInfo(serverForTest),
                Test: new PublishConnectionTestInfo(
                    Success: error is null,
                    QuickTestOnly: quickTestOnly,
                    RemoteTestFileWasSent: !quickTestOnly,
                    WwwAddress: effectiveWwwAddress,
                    StartedAtUtc: started,
                    FinishedAtUtc: finished,
                    DurationMs: stopwatch.ElapsedMilliseconds,
                    ErrorType: error?.GetType().FullName,
                    ErrorMessage: error?.Message,
                    ErrorDetail: error?.ToString()));
        }).ConfigureAwait(false);

        return result;
    }

    /// <summary>
    /// No confirmation is needed because browsing only reads. Unlike TestPublishConnection, the
    /// cancellation check sits inside the try, so a cancelled browse is returned as an error result
    /// instead of being thrown.
    /// </summary>
    public async Task<PublishFolderBrowseResult> BrowsePublishFolders(
        string projectPath,
        string? startFolder = null,
        bool allowRoot = true,
        CancellationToken cancellationToken = default)
    {
        var result = await OpenProjectAsync(projectPath, ReadOnlyMode.Full, fullLoad: false, async (project, resolvedProjectPath) =>
        {
            var server = project.SettingsPublishing.PublishingServer;
            // Without a server, the shared builder receives a synthetic InvalidOperationException,
            // so the missing configuration shows up in the same error fields as real failures.
            if (server is null || server.IsEmpty)
            {
                return CreatePublishFolderBrowseResult(
                    project,
                    resolvedProjectPath,
                    configured: false,
                    server: null,
                    startFolder,
                    allowRoot,
                    supported: false,
                    success: false,
                    items: Array.Empty<PublishFolderInfo>(),
                    error: new InvalidOperationException("Es ist keine Publishing-Konfiguration vorhanden."));
            }

            var serverForBrowse = server.Clone(project);
            Exception? error = null;
            IReadOnlyList<PublishFolderInfo> items = Array.Empty<PublishFolderInfo>();
            var supported = true;

            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                // FileCopy destinations are browsed directly on the local file system. Every other
                // protocol goes through the runtime folder-browse controller.
                if (serverForBrowse.WebPublishingProtocol == WebPublishingProtocolType.FileCopy)
                {
                    items = BrowseFileCopyPublishFolders(serverForBrowse, startFolder, allowRoot);
                }
                else
                {
                    var folderEnvironment = project.Context?.GlobalFolderEnvironment as AutomationFolderEnvironment
                        ?? CreateFolderEnvironment(null);
                    var wwwAddress = project.SettingsGeneral.WwwAddressWithProtocol;
                    var controller = new ConnectionFolderBrowseController(
                        folderEnvironment,
                        serverForBrowse,
                        new SimpleWwwAddressHolder(wwwAddress),
                        new AutomationPublishingWebRequestAbstractor());

                    // A null startFolder is passed as an empty string.
                    var folders = await controller.BrowseAsync(startFolder ?? string.Empty, null, allowRoot, cancellationToken).ConfigureAwait(false);
                    error = controller.FailedError;
                    // Null folders with no error means the protocol cannot browse: supported
                    // becomes false and items stays empty. Null folders together with an error
                    // gives an empty list with the error kept.
                    if (folders is null && error is null)
                    {
                        supported = false;
                    }
                    else
                    {
                        items = (folders ?? Array.Empty<FolderBrowseResultItem>())
                            .Select(ToPublishFolderInfo)
                            .ToList();
                    }
                }
            }
            catch (Exception exception)
            {
                error = exception;
            }

            // Success requires both that no error was captured and that browsing is supported, so
            // an unsupported protocol reports failure without an error message.
            return CreatePublishFolderBrowseResult(
                project,
                resolvedProjectPath,
                configured: true,
                server: serverForBrowse,
                startFolder,
                allowRoot,
                supported,
                success: error is null && supported,
                items,
                error);
        }).ConfigureAwait(false);

        return result;
    }

    /// <summary>
    /// Builds the browse result for both the unconfigured path and the browse path. ItemCount is
    /// taken from items. The error fields are all null when no exception was captured.
    /// </summary>
    private static PublishFolderBrowseResult CreatePublishFolderBrowseResult(
        WebProject project,
        string resolvedProjectPath,
        bool configured,
        WebPublishingServer? server,
        string? startFolder,
        bool allowRoot,
        bool supported,
        bool success,
        IReadOnlyList<PublishFolderInfo> items,
        Exception? error)
    {
        return new PublishFolderBrowseResult(
            Metadata: AutomationServerDiscovery.CreateMetadata(
                "zp_publish_folder_browse",
                "Use this result to inspect child folders of the configured publish destination before changing serverFolder or publishing.",
                new[]
                {
                    success
                        ? "Use returned folder_path values as candidates for zp_publish_settings_update serverFolder."
                        : "Inspect error_message or supported=false before retrying with another startFolder or protocol.",
                    "Call zp_publish_connection_test when connectivity itself needs to be validated.",
                },
                new[]
                {
                    "zp_publish_settings_get",
                    "zp_publish_settings_update",
                    "zp_publish_connection_test",
                    "zp_publish_website",
                    "zp_usage_guide",
                },
                new[]
                {
                    "This tool reads/browses the configured publish destination only; it does not build or upload website output.",
                    "Not every publish protocol supports remote folder browsing.",
                    "For FileCopy, browsing is limited to the configured local serverFolder tree.",
                },
                true),
            Project: BuildProjectInfo(project, resolvedProjectPath),
            Configured: configured,
            Server: server is null ? null : ToPublishServerInfo(server),
            Browse: new PublishFolderBrowseInfo(
                Success: success,
                Supported: supported,
                StartFolder: startFolder,
                AllowRoot: allowRoot,
                ItemCount: items.Count,
                Items: items,
                ErrorType: error?.GetType().FullName,
                ErrorMessage: error?.Message,
                ErrorDetail: error?.ToString()));
    }

    /// <summary>
    /// With allowRoot set, the result is one item for the browse root with its sorted children
    /// nested inside it. Otherwise it is the flat list of those children. For example, a root with
    /// children "b" and "A" gives [root{A, b}] or [A, b].
    /// </summary>
    private static IReadOnlyList<PublishFolderInfo> BrowseFileCopyPublishFolders(
        WebPublishingServer server,
        string? startFolder,
        bool allowRoot)
    {
        // FileCopy browsing needs a configured local folder, because every start folder is
        // resolved and bounded against it.
        if (string.IsNullOrWhiteSpace(server.ServerFolder))
        {
            throw new InvalidOperationException("Für FileCopy ist kein Veröffentlichungsordner konfiguriert.");
        }

        var root = ResolveExistingDirectory(server.ServerFolder, "ServerFolder");
        var browseRoot = ResolveFileCopyBrowseStartFolder(root, startFolder);
        var children = browseRoot.GetDirectories()
            .OrderBy(directory => directory.Name, StringComparer.OrdinalIgnoreCase)
            .Select(directory => ToPublishFolderInfo(directory, includeChildren: false))
            .ToList();

        return allowRoot
            ? new[] { ToPublishFolderInfo(browseRoot, includeChildren: true, childItems: children) }
            : children;
    }

    /// <summary>
    /// Environment variables are expanded first. A relative start folder has any '/' changed to the
    /// platform separator and is combined with the root: for root C:\site, "img/thumbs" becomes
    /// C:\site\img\thumbs. A rooted path is used as given, but it must still lie inside the root or
    /// an ArgumentException is thrown.
    /// </summary>
    private static DirectoryInfo ResolveFileCopyBrowseStartFolder(DirectoryInfo root, string? startFolder)
    {
        if (string.IsNullOrWhiteSpace(startFolder))
        {
            return root;
        }

        var expanded = Environment.ExpandEnvironmentVariables(startFolder.Trim());
        var candidatePath = Path.IsPathRooted(expanded)
            ? expanded
            : Path.Combine(root.FullName, expanded.Replace('/', Path.DirectorySeparatorChar));

        var candidate = ResolveExistingDirectory(candidatePath, "startFolder");
        if (!IsSameOrChildDirectory(root, candidate))
        {
            throw new ArgumentException(
                "Der FileCopy-Startordner muss innerhalb des konfigurierten Veröffentlichungsordners liegen.",
                nameof(startFolder));
        }

        return candidate;
    }

    /// <summary>
    /// Child folders are listed one level deep, sorted case-insensitively. Each child is built with
    /// includeChildren false, so its HasChildFolders comes from a disk probe instead of a nested
    /// list.
    /// </summary>
    private static PublishFolderInfo ToPublishFolderInfo(DirectoryInfo directory, bool includeChildren)
    {
        var childItems = includeChildren
            ? directory.GetDirectories()
                .OrderBy(child => child.Name, StringComparer.OrdinalIgnoreCase)
                .Select(child => ToPublishFolderInfo(child, includeChildren: false))
                .ToList()
            : new List<PublishFolderInfo>();

        return ToPublishFolderInfo(directory, includeChildren, childItems);
    }

    /// <summary>
    /// HasChildFolders comes from childItems when the children were collected. Otherwise it is
    /// found by checking the disk for any subdirectory, which adds one level of look-ahead without
    /// building a nested list.
    /// </summary>
    private static PublishFolderInfo ToPublishFolderInfo(
        DirectoryInfo directory,
        bool includeChildren,
        IReadOnlyList<PublishFolderInfo> childItems)
    {
        return new PublishFolderInfo(
            FolderName: directory.Name,
            FolderPath: directory.FullName,
            HasChildFolders: includeChildren ? childItems.Count > 0 : directory.EnumerateDirectories().Any(),
            ChildItems: childItems);
    }

    /// <summary>
    /// Converts the controller's item tree recursively, turning a null ChildItems into an empty
    /// list at every level.
    /// </summary>
    private static PublishFolderInfo ToPublishFolderInfo(FolderBrowseResultItem item)
    {
        return new PublishFolderInfo(
            FolderName: item.FolderName,
            FolderPath: item.FolderPath,
            HasChildFolders: item.HasChildFolders,
            ChildItems: (item.ChildItems ?? Array.Empty<FolderBrowseResultItem>())
                .Select(ToPublishFolderInfo)
                .ToList());
    }
}
