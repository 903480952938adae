/*
 * Runs long project operations as in-memory background jobs that callers start, poll, list and
 * cancel by ID. Each public Start method captures its arguments in a closure and passes it to
 * StartJob. StartJob registers an AutomationJobState in the shared dictionary, launches
 * RunJobAsync on the thread pool and returns at once. RunJobAsync arms the job's timeout, then
 * waits for the single-permit gate, so only one operation body runs at a time, and records
 * success, failure, cancellation or timeout on the job. GetJob, ListJobs and CancelJob read that
 * state through ToInfo, and every entry point first calls PruneJobs to drop old finished jobs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using ModelContextProtocol;
using NorvoFen.AutomationServer.Diagnostics;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Jobs;

/// <summary>
/// Kapselt langlaufende AutomationServer-Operationen als pollbare Hintergrundjobs.
/// Der Dienst hält Jobs nur im Speicher, serialisiert aber schwere Runtime-Operationen bewusst.
/// </summary>
public sealed class AutomationJobService
{
    /// <summary>
    /// PruneJobs drops a finished job once it is older than this, measured from FinishedAtUtc. A
    /// job that ran for hours therefore stays visible for four hours after it ended, not after it
    /// started.
    /// </summary>
    private static readonly TimeSpan FinishedJobRetention = TimeSpan.FromHours(4);
    /// <summary>
    /// Applies when the caller passes no timeout. NormalizeTimeout clamps explicit values into the
    /// range set by the next two fields.
    /// </summary>
    private static readonly TimeSpan DefaultJobTimeout = TimeSpan.FromHours(4);
    /// <summary>
    /// Lower and upper bounds for an explicit jobTimeoutSeconds. Values outside the range are
    /// clamped, not rejected.
    /// </summary>
    private static readonly TimeSpan MinimumJobTimeout = TimeSpan.FromSeconds(30);
    private static readonly TimeSpan MaximumJobTimeout = TimeSpan.FromHours(24);
    /// <summary>
    /// Soft cap on the dictionary size. PruneJobs evicts only finished jobs to get under it, so
    /// queued, running or cancel_requested jobs can keep the count above 100.
    /// </summary>
    private const int MaximumJobCount = 100;
    /// <summary>
    /// Length of each job's recent-message history. When the history is full, AddMessage drops the
    /// oldest entry before adding a new one.
    /// </summary>
    private const int RecentMessageLimit = 40;

    private readonly ProjectReadService projectReadService;
    /// <summary>
    /// Every job of this process, keyed by JobId. Lookups ignore case, so an ID sent back in upper
    /// case still resolves. Entries leave the dictionary only through PruneJobs, which also
    /// disposes them.
    /// </summary>
    private readonly ConcurrentDictionary<string, AutomationJobState> _jobs;
    /// <summary>
    /// Single-permit gate that lets at most one job's operation body run at a time. Other jobs wait
    /// on it inside RunJobAsync, and that waiting time already counts against their timeout.
    /// </summary>
    private readonly SemaphoreSlim _longRunningGate;

    /// <summary>
    /// Erstellt den Job-Dienst über dem vorhandenen ProjectReadService.
    /// </summary>
    public AutomationJobService(ProjectReadService projectReadService)
    {
        this.projectReadService = projectReadService;
        _jobs = new ConcurrentDictionary<string, AutomationJobState>(StringComparer.OrdinalIgnoreCase);
        // With an initial and maximum count of one, the semaphore works as a mutual-exclusion
        // lock. A job can await it asynchronously, and the job's token can cancel the wait.
        _longRunningGate = new SemaphoreSlim(1, 1);
    }

    /// <summary>
    /// Startet einen Build als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartBuildWebsite(string projectPath, string mode, string outputFlavor, int? pageId, int? jobTimeoutSeconds)
    {
        // The lambda only captures the arguments; nothing is validated or executed here. The build
        // runs later inside RunJobAsync, after the gate is acquired, and receives the job's
        // progress adapter and token. Errors from the build call therefore show up as a failed
        // job, not as an exception from this method.
        return StartJob(
            operation: "build_website",
            startToolName: "zp_build_website_start",
            sourceToolName: "zp_build_website",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: async (progress, cancellationToken) => await projectReadService.BuildWebsite(
                projectPath,
                mode,
                outputFlavor,
                pageId,
                progress,
                cancellationToken).ConfigureAwait(false));
    }

    /// <summary>
    /// Startet einen Publish-Upload als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartPublishWebsite(string projectPath, string mode, string outputFlavor, bool confirmPublishUpload, int? jobTimeoutSeconds)
    {
        // Uses the same pattern as the build starter. The operation string contains publish, which
        // later selects publish-specific progress notes, the guidance about long preparation
        // phases, and the warning against blind retries after a failure.
        return StartJob(
            operation: "publish_website",
            startToolName: "zp_publish_website_start",
            sourceToolName: "zp_publish_website",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: async (progress, cancellationToken) => await projectReadService.PublishWebsite(
                projectPath,
                mode,
                outputFlavor,
                confirmPublishUpload,
                progress,
                cancellationToken).ConfigureAwait(false));
    }

    /// <summary>
    /// Startet Build und Publish als zusammengesetzten Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartBuildAndPublishWebsite(
        string projectPath,
        string mode,
        string outputFlavor,
        bool testConnectionBeforePublish,
        bool quickTestOnly,
        bool confirmRemoteTestFileUpload,
        string wwwAddressOverride,
        bool confirmPublishUpload,
        bool publishEvenWhenBuildFailed,
        bool publishEvenWhenConnectionTestFailed,
        int? jobTimeoutSeconds)
    {
        // This operation name contains both build and publish, so IsBuildOperation and
        // IsPublishOperation are both true. The job reports both sets of extra notes and guidance,
        // and its failure guidance includes the publish retry warning.
        return StartJob(
            operation: "build_and_publish_website",
            startToolName: "zp_build_and_publish_website_start",
            sourceToolName: "zp_build_and_publish_website",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: async (progress, cancellationToken) => await projectReadService.BuildAndPublishWebsite(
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
                cancellationToken).ConfigureAwait(false));
    }

    /// <summary>
    /// Startet die projektbezogene Link-Prüfung als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartLinkCheck(
        string projectPath,
        bool checkInternalLinks,
        bool checkExternalLinks,
        bool persistResults,
        bool skipIfProjectWasNeverPublished,
        int maxIssues,
        int? jobTimeoutSeconds)
    {
        // This lambda is not async. If the runtime call's return type is not exactly Task<object>,
        // C# binds the lambda to the StartJob overload that takes an object-returning function,
        // which invokes it only inside RunJobAsync. The operation name link_check selects the
        // link-check progress notes and failure guidance.
        return StartJob(
            operation: "link_check",
            startToolName: "zp_link_check_start",
            sourceToolName: "zp_link_check",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: (progress, cancellationToken) => projectReadService.CheckLinks(
                projectPath,
                checkInternalLinks,
                checkExternalLinks,
                persistResults,
                skipIfProjectWasNeverPublished,
                maxIssues,
                progress,
                cancellationToken));
    }

    /// <summary>
    /// Startet einen gezielten Dependency-Repair-Backendlauf als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartProjectDependencyRepair(
        string projectPath,
        bool confirmDependencyDownload,
        bool repairCurrentLayout,
        bool repairSharedLayout,
        bool repairWidgets,
        int? jobTimeoutSeconds)
    {
        // The operation string is matched by substring in AutomationJobState. Renaming
        // project_dependency_repair so that it no longer contains dependency_repair would change
        // which notes and guidance the job reports, and nothing would fail.
        return StartJob(
            operation: "project_dependency_repair",
            startToolName: "zp_project_dependency_repair_start",
            sourceToolName: "zp_project_dependency_repair",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: (progress, cancellationToken) => projectReadService.RepairProjectDependencies(
                projectPath,
                confirmDependencyDownload,
                repairCurrentLayout,
                repairSharedLayout,
                repairWidgets,
                progress,
                cancellationToken));
    }

    /// <summary>
    /// Startet den Legacy-Converter-Pfad als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartProjectUpgrade(
        string projectPath,
        bool confirmProjectUpgrade,
        bool force,
        bool keepTemporaryProjectOnError,
        bool ignoreValidationErrors,
        bool forceRealWebProjectBaseFolder,
        int? jobTimeoutSeconds)
    {
        // As with the other starters, the runtime call happens in the background, not here.
        // Argument errors or refusals it raises appear later as a failed job with the exception's
        // message and type, and this method still returns a job ID.
        return StartJob(
            operation: "project_upgrade",
            startToolName: "zp_project_upgrade_start",
            sourceToolName: "zp_project_upgrade",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: (progress, cancellationToken) => projectReadService.UpgradeProject(
                projectPath,
                confirmProjectUpgrade,
                force,
                keepTemporaryProjectOnError,
                ignoreValidationErrors,
                forceRealWebProjectBaseFolder,
                progress,
                cancellationToken));
    }

    /// <summary>
    /// Startet den Preview-/Report-/Routing-Smoke als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartPreviewSmoke(
        string projectPath,
        int? pageId,
        string outputFlavor,
        bool allowBuild,
        int maxMissingReferences,
        int? jobTimeoutSeconds)
    {
        // The operation name preview_smoke selects phase-based progress notes. On failure, it also
        // adds guidance that local output may already have been rendered.
        return StartJob(
            operation: "preview_smoke",
            startToolName: "zp_preview_smoke_start",
            sourceToolName: "zp_preview_smoke",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: async (progress, cancellationToken) => await projectReadService.CheckPreviewSmoke(
                projectPath,
                pageId,
                outputFlavor,
                allowBuild,
                maxMissingReferences,
                progress,
                cancellationToken).ConfigureAwait(false));
    }

    /// <summary>
    /// Startet die projektbezogene WebView2-Screenshot-Erstellung als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartProjectScreenshot(
        string projectPath,
        int? pageId,
        string outputFlavor,
        string outputPngPath,
        bool allowBuild,
        bool overwriteExisting,
        int browserWidth,
        int browserHeight,
        int sleepSeconds,
        string webView2RuntimeFolderPath,
        int? jobTimeoutSeconds)
    {
        // The operation name contains screenshot, so IsScreenshotOperation is true. The
        // visual-regression operation name below does not contain that word, so it receives only
        // its own notes.
        return StartJob(
            operation: "project_screenshot",
            startToolName: "zp_project_screenshot_create_start",
            sourceToolName: "zp_project_screenshot_create",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: async (progress, cancellationToken) => await projectReadService.CreateProjectScreenshot(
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
                cancellationToken).ConfigureAwait(false));
    }

    /// <summary>
    /// Startet den Screenshot-Vergleich gegen eine Baseline-PNG als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartProjectVisualRegression(
        string projectPath,
        string baselinePngPath,
        int? pageId,
        string outputFlavor,
        string actualPngPath,
        string diffPngPath,
        bool allowBuild,
        bool overwriteActualPng,
        bool overwriteDiffPng,
        int browserWidth,
        int browserHeight,
        int sleepSeconds,
        string webView2RuntimeFolderPath,
        int pixelTolerance,
        double allowedDifferenceRatio,
        int maxPixelsToCompare,
        int? jobTimeoutSeconds)
    {
        // The closure captures all sixteen operation arguments and forwards them in order. ToInfo
        // reports only the project path among them, so job info does not show which tolerances or
        // output paths were used.
        return StartJob(
            operation: "project_visual_regression",
            startToolName: "zp_project_visual_regression_compare_start",
            sourceToolName: "zp_project_visual_regression_compare",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: async (progress, cancellationToken) => await projectReadService.CompareProjectScreenshotVisualRegression(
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
                cancellationToken).ConfigureAwait(false));
    }

    /// <summary>
    /// Startet den standalone Website-Import als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartWebsiteImport(
        string sourceUrl,
        bool confirmWebsiteImport,
        string projectsRootPath,
        string projectTemplatesRootPath,
        string packagingFolderPath,
        string webNameOverride,
        string tempFolderPath,
        bool rebuildAfterImport,
        bool cleanupDownloadedFiles,
        bool downloadOnlyNoImport,
        bool continueWhenNorvoFenCmsDetected,
        bool allowSharedProjectTemplates,
        int? jobTimeoutSeconds)
    {
        // There is no project path yet, so the source URL is stored as the job's project path. It
        // appears in the queued log line and in job info, and the network-path notes apply only if
        // this value begins with two backslashes.
        return StartJob(
            operation: "website_import",
            startToolName: "zp_website_import_start",
            sourceToolName: "zp_website_import",
            projectPath: sourceUrl,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: async (progress, cancellationToken) => await projectReadService.ImportWebsiteAsync(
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
                cancellationToken).ConfigureAwait(false));
    }

    /// <summary>
    /// Startet einen Active-Directory-Import als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartUserManagementActiveDirectoryImport(
        string projectPath,
        string configurationUniqueId,
        bool confirmActiveDirectoryImport,
        int? jobTimeoutSeconds)
    {
        // The operation name active_directory_import selects notes that warn about quiet directory
        // query phases. On failure, it adds guidance that users and groups may already have
        // changed.
        return StartJob(
            operation: "active_directory_import",
            startToolName: "zp_user_management_ad_import_run_start",
            sourceToolName: "zp_user_management_ad_import_run",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: (progress, cancellationToken) => projectReadService.RunUserManagementActiveDirectoryImport(
                projectPath,
                configurationUniqueId,
                confirmActiveDirectoryImport,
                progress,
                cancellationToken));
    }

    /// <summary>
    /// Startet die SQL-CE-Konvertierung als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartProjectSqlCeConversion(
        string projectPath,
        bool confirmConvertToSqlCe,
        string backupDestinationFolderPath,
        bool confirmNoBackup,
        int? jobTimeoutSeconds)
    {
        // IsSqlCeConversionOperation matches only while the operation name keeps convert_to_sqlce
        // as a substring. The backup folder and the no-backup confirmation are forwarded exactly
        // as given.
        return StartJob(
            operation: "database_convert_to_sqlce",
            startToolName: "zp_project_database_convert_to_sqlce_start",
            sourceToolName: "zp_project_database_convert_to_sqlce",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: async (progress, cancellationToken) => await projectReadService.ConvertProjectToSqlCe(
                projectPath,
                confirmConvertToSqlCe,
                backupDestinationFolderPath,
                confirmNoBackup,
                progress,
                cancellationToken).ConfigureAwait(false));
    }

    /// <summary>
    /// Startet den Branch-Re-Apply-Import als Hintergrundjob.
    /// </summary>
    /// <returns>Jobkennung und Pollinganleitung.</returns>
    public AutomationJobStartResult StartBranchContentReApply(
        string projectPath,
        string sourcePath,
        bool confirmReApplyBranch,
        string backupDestinationFolderPath,
        bool confirmNoBackup,
        bool clearImageAssetsBefore,
        bool clearFileAssetsBefore,
        bool importLogo,
        bool markAllPagesDirty,
        int? jobTimeoutSeconds)
    {
        // IsBranchReApplyOperation matches branch_content_reapply. As for every job, the timeout
        // starts counting when RunJobAsync begins, before the job obtains the gate.
        return StartJob(
            operation: "branch_content_reapply",
            startToolName: "zp_branch_content_reapply_start",
            sourceToolName: "zp_branch_content_reapply",
            projectPath: projectPath,
            jobTimeoutSeconds: jobTimeoutSeconds,
            operationFunc: async (progress, cancellationToken) => await projectReadService.ReApplyBranchContentPackage(
                projectPath,
                sourcePath,
                confirmReApplyBranch,
                backupDestinationFolderPath,
                confirmNoBackup,
                clearImageAssetsBefore,
                clearFileAssetsBefore,
                importLogo,
                markAllPagesDirty,
                progress,
                cancellationToken).ConfigureAwait(false));
    }

    /// <summary>
    /// Gibt den aktuellen Zustand eines Jobs mit Progress und Ergebnis zurück.
    /// </summary>
    /// <returns>Jobzustand.</returns>
    public AutomationJobStatusResult GetJob(string jobId)
    {
        // Pruning first means that a job finished more than four hours ago is reported as not
        // found rather than returned.
        PruneJobs();
        // Throws ArgumentException for a blank ID and InvalidOperationException for an unknown
        // one. Neither is caught here, so both reach the caller.
        var job = ResolveJob(jobId);

        // The response combines metadata whose first hint depends on whether the job is final, a
        // snapshot of the job taken under its lock, and the fixed polling advice.
        return new AutomationJobStatusResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_automation_job_get",
                "Returns the current state, progress messages, final result, or error for one in-memory AutomationServer job.",
                new[] {
                    job.IsFinal
                        ? "Inspect job.result or job.error; no further polling is needed."
                        : "Poll zp_automation_job_get again until status is succeeded, failed, canceled, or timed_out.",
                    "Use zp_automation_job_cancel only while can_cancel=true and cancellation is intended."
                },
                new[] { "zp_automation_jobs_list", "zp_automation_job_cancel", "zp_build_website_start", "zp_publish_website_start", "zp_build_and_publish_website_start", "zp_link_check_start", "zp_project_upgrade_start", "zp_project_dependency_repair_start", "zp_preview_smoke_start", "zp_project_screenshot_create_start", "zp_project_visual_regression_compare_start", "zp_website_import_start", "zp_user_management_ad_import_run_start", "zp_project_database_convert_to_sqlce_start", "zp_branch_content_reapply_start", "zp_error_diagnose" },
                new[] {
                    "Jobs are in-memory only and disappear when the AutomationServer process exits.",
                    "Cancellation depends on the underlying runtime honoring cancellation checks."
                },
                true),
            job.ToInfo(),
            CreatePollingInfo());
    }

    /// <summary>
    /// Listet laufende und zuletzt beendete Jobs dieses Serverprozesses.
    /// </summary>
    /// <returns>Jobliste.</returns>
    public AutomationJobsListResult ListJobs(bool includeFinished = true)
    {
        PruneJobs();
        // Takes a snapshot of the values, newest first by creation time. With
        // includeFinished=false, queued, running and cancel_requested jobs are kept, because
        // IsFinal counts only the four terminal statuses.
        var jobs = _jobs.Values
            .Where(job => includeFinished || !job.IsFinal)
            .OrderByDescending(job => job.CreatedAtUtc)
            .Select(job => job.ToInfo())
            .ToArray();

        // job_count is just the length of the array. The retention hint prints the four hours
        // through the 0.# format, giving 4, and names the cap of 100.
        return new AutomationJobsListResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_automation_jobs_list",
                "Lists in-memory AutomationServer jobs so an agent can rediscover running long operations without blocking on the original tool call.",
                new[] {
                    "Call zp_automation_job_get for a concrete job_id to retrieve full status and final result.",
                    "Use includeFinished=false when only active work matters."
                },
                new[] { "zp_automation_job_get", "zp_automation_job_cancel", "zp_build_website_start", "zp_publish_website_start", "zp_build_and_publish_website_start", "zp_link_check_start", "zp_project_upgrade_start", "zp_project_dependency_repair_start", "zp_preview_smoke_start", "zp_project_screenshot_create_start", "zp_project_visual_regression_compare_start", "zp_website_import_start", "zp_user_management_ad_import_run_start", "zp_project_database_convert_to_sqlce_start", "zp_branch_content_reapply_start" },
                new[] {
                    "Jobs are not persisted across AutomationServer restarts.",
                    "Finished jobs are retained for a bounded time and count only."
                },
                true),
            jobs,
            jobs.Length,
            $"Finished jobs are kept for about {FinishedJobRetention.TotalHours:0.#} hours, with a maximum of {MaximumJobCount} in-memory jobs.");
    }

    /// <summary>
    /// Fordert kooperative Cancellation für einen Job an.
    /// </summary>
    /// <returns>Aktueller Jobzustand.</returns>
    public AutomationJobCancelResult CancelJob(string jobId)
    {
        PruneJobs();
        var job = ResolveJob(jobId);
        // RequestCancel returns false when the job is already final or a cancel was already
        // requested. In both cases the response still carries the current job snapshot and a
        // message explaining the outcome.
        var cancelRequested = job.RequestCancel();

        return new AutomationJobCancelResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_automation_job_cancel",
                "Requests cancellation for a running or queued AutomationServer job.",
                new[] {
                    cancelRequested
                        ? "Poll zp_automation_job_get until the job reaches canceled, timed_out, failed, or succeeded."
                        : "The job is already final or cancellation was already requested; inspect job.status."
                },
                new[] { "zp_automation_job_get", "zp_automation_jobs_list" },
                new[] {
                    "Cancellation is cooperative; a publish protocol or render phase may finish before it observes cancellation.",
                    "Cancellation does not roll back partially written local output or remote publish changes."
                },
                false),
            job.ToInfo(),
            cancelRequested,
            cancelRequested
                ? "Cancellation was requested. Poll the job until it reaches a final status."
                : "The job could not be newly canceled because it is already final or cancellation had already been requested.");
    }

    /// <summary>
    /// This overload receives non-async operations whose return value is not a Task&lt;object&gt;.
    /// It adapts them to the task-based overload without running them.
    /// </summary>
    private AutomationJobStartResult StartJob(
        string operation,
        string startToolName,
        string sourceToolName,
        string projectPath,
        int? jobTimeoutSeconds,
        Func<IProgress<ProgressNotificationValue>, CancellationToken, object> operationFunc)
    {
        // The wrapper calls operationFunc only when RunJobAsync invokes it, so the synchronous
        // work occupies a thread-pool thread while holding the gate. An exception it throws
        // surfaces inside RunJobAsync's try block and marks the job failed; an
        // OperationCanceledException marks it canceled or timed out.
        return StartJob(
            operation,
            startToolName,
            sourceToolName,
            projectPath,
            jobTimeoutSeconds,
            (progress, cancellationToken) => Task.FromResult(operationFunc(progress, cancellationToken)));
    }

    private AutomationJobStartResult StartJob(
        string operation,
        string startToolName,
        string sourceToolName,
        string projectPath,
        int? jobTimeoutSeconds,
        Func<IProgress<ProgressNotificationValue>, CancellationToken, Task<object>> operationFunc)
    {
        // Pruning runs before the add, so the new job counts toward the cap only at the next
        // prune.
        PruneJobs();

        // Example: null gives four hours, 10 gives 30 seconds, 90 stays 90 seconds, and 100000
        // (about 27.8 hours) gives 24 hours.
        var timeout = NormalizeTimeout(jobTimeoutSeconds);
        // The N format yields 32 hex digits without hyphens. The constructor also fixes
        // CreatedAtUtc and TimeoutAtUtc here, before the job is queued.
        var job = new AutomationJobState(Guid.NewGuid().ToString("N"), operation, startToolName, sourceToolName, projectPath, timeout);
        // TryAdd fails only if an entry with this ID already exists. In that case the job is never
        // started, and the caller gets an exception instead of a start result.
        if (!_jobs.TryAdd(job.JobId, job))
        {
            throw new InvalidOperationException($"Der Automation-Job „{job.JobId}“ konnte nicht registriert werden.");
        }

        AutomationServerLog.Info($"Automation job queued. JobId={job.JobId}; Operation={operation}; SourceTool={sourceToolName}; ProjectPath={projectPath}");
        // The returned task is discarded, so RunJobAsync has to handle every failure itself, and
        // nobody awaits it. This method returns before the job has even waited for the gate.
        _ = Task.Run(() => RunJobAsync(job, operationFunc));

        return new AutomationJobStartResult(
            AutomationServerDiscovery.CreateMetadata(
                startToolName,
                "Starts the requested long-running operation in the AutomationServer background job queue and returns immediately.",
                new[] {
                    "Poll zp_automation_job_get with the returned job_id until status is final.",
                    "Use zp_automation_job_cancel if the operation should be stopped before it completes.",
                    "Use the synchronous source tool only when the caller can tolerate a long tool call and wants MCP progress notifications in the same request."
                },
                new[] { "zp_automation_job_get", "zp_automation_jobs_list", "zp_automation_job_cancel", sourceToolName },
                new[] {
                    "The returned job exists only in the current AutomationServer process memory.",
                    "Long-running jobs are serialized inside this process to reduce runtime state conflicts.",
                    "Server-side timeout cancels the job cooperatively; it cannot undo already written local files, persisted scan caches, or remote upload side effects."
                },
                false),
            job.ToInfo(),
            CreatePollingInfo());
    }

    /// <summary>
    /// Drives one job from queued to a final status. The order is: arm the timeout, wait for the
    /// gate, mark the job running, run the operation with the job's progress adapter and token,
    /// record the outcome, and release the gate only if it was acquired.
    /// </summary>
    private async Task RunJobAsync(AutomationJobState job, Func<IProgress<ProgressNotificationValue>, CancellationToken, Task<object>> operationFunc)
    {
        var acquiredGate = false;

        try
        {
            // The status stays queued until MarkRunning. This message only fills the progress text
            // and history while the job waits.
            job.Report(new ProgressNotificationValue { Progress = 0, Message = "Wartet auf exklusiven Langläufer-Slot." });
            // Arming the timeout before the wait means time spent queued behind another job counts
            // against this job. A job that waits too long leaves WaitAsync with a cancellation and
            // ends as timed_out without ever running.
            job.CancellationTokenSource.CancelAfter(job.Timeout);
            // Waiting with the job's token lets a cancel or a timeout end the wait. WaitAsync then
            // throws OperationCanceledException before acquiredGate is set.
            await _longRunningGate.WaitAsync(job.CancellationTokenSource.Token).ConfigureAwait(false);
            acquiredGate = true;

            job.MarkRunning();
            job.Report(new ProgressNotificationValue { Progress = 0, Message = "Operation läuft." });
            var stopwatch = Stopwatch.StartNew();
            // The adapter writes each report straight into the job state. The same token carries
            // both a user cancel and the timeout into the operation, so either one takes effect
            // only where the operation observes the token.
            var result = await operationFunc(new AutomationJobProgress(job), job.CancellationTokenSource.Token).ConfigureAwait(false);
            stopwatch.Stop();

            // Success is recorded only when the awaited result arrives. If a cancel was requested
            // but the operation returned normally, the job still ends as succeeded.
            job.MarkSucceeded(result);
            AutomationServerLog.Info($"Automation job succeeded. JobId={job.JobId}; Operation={job.Operation}; DurationMs={stopwatch.ElapsedMilliseconds}");
        }
        catch (OperationCanceledException exception)
        {
            // Any OperationCanceledException lands here, whether it comes from the gate wait, from
            // the job token or from a token inside the operation. MarkCanceledOrTimedOut then
            // chooses between canceled and timed_out by the clock.
            job.MarkCanceledOrTimedOut(exception);
            AutomationServerLog.Warning($"Automation job canceled or timed out. JobId={job.JobId}; Operation={job.Operation}; Status={job.Status}", null);
        }
        catch (Exception exception)
        {
            // Every other exception marks the job failed and keeps the exception's type, message
            // and full text for the error info.
            job.MarkFailed(exception);
            AutomationServerLog.Error($"Automation job failed. JobId={job.JobId}; Operation={job.Operation}", exception);
        }
        finally
        {
            // Release the permit only when this job owns it. Releasing after a failed wait would
            // either throw SemaphoreFullException or admit a second job while another one holds
            // the gate.
            if (acquiredGate)
            {
                _longRunningGate.Release();
            }
        }
    }

    /// <summary>
    /// Trims the ID before the lookup, so whitespace around an ID sent by a client is tolerated.
    /// The dictionary comparer makes the match ignore case.
    /// </summary>
    private AutomationJobState ResolveJob(string jobId)
    {
        if (string.IsNullOrWhiteSpace(jobId))
        {
            throw new ArgumentException("Eine jobId muss angegeben werden.", nameof(jobId));
        }

        if (_jobs.TryGetValue(jobId.Trim(), out var job))
        {
            return job;
        }

        throw new InvalidOperationException($"Der Automation-Job „{jobId}“ wurde nicht gefunden. Jobs sind nur pro laufendem AutomationServer-Prozess im Speicher vorhanden.");
    }

    /// <summary>
    /// Zero and negative values fall below the 30-second floor and return it. Any int converts to a
    /// TimeSpan without overflow, so very large values simply clamp to 24 hours.
    /// </summary>
    private static TimeSpan NormalizeTimeout(int? jobTimeoutSeconds)
    {
        if (jobTimeoutSeconds is null)
        {
            return DefaultJobTimeout;
        }

        var timeout = TimeSpan.FromSeconds(jobTimeoutSeconds.Value);
        if (timeout < MinimumJobTimeout)
        {
            return MinimumJobTimeout;
        }

        return timeout > MaximumJobTimeout ? MaximumJobTimeout : timeout;
    }

    /// <summary>
    /// No timer drives this method; it runs only at the start of StartJob, GetJob, ListJobs and
    /// CancelJob. An idle server therefore keeps expired jobs until the next call.
    /// </summary>
    private void PruneJobs()
    {
        var now = DateTime.UtcNow;
        // Iterates a snapshot, because other calls may add or remove entries concurrently. Only
        // the call whose TryRemove succeeds disposes the removed job, so two concurrent prunes do
        // not both dispose it.
        foreach (var jobPair in _jobs.ToArray())
        {
            var job = jobPair.Value;
            // Only final jobs with a finish time qualify. Queued, running and cancel_requested
            // jobs are never expired, however old they are.
            if (job.IsFinal && job.FinishedAtUtc is { } finishedAtUtc && now - finishedAtUtc > FinishedJobRetention)
            {
                if (_jobs.TryRemove(jobPair.Key, out var removedJob))
                {
                    removedJob.Dispose();
                }
            }
        }

        // Example: 103 entries remain after expiry and only 2 of them are final. The second pass
        // removes those 2 and leaves 101, because the cap is never enforced against active jobs.
        var overflow = _jobs.Count - MaximumJobCount;
        if (overflow <= 0)
        {
            return;
        }

        // Evicts the oldest finished jobs first, ordered by finish time with creation time as the
        // fallback, and removes at most overflow entries.
        foreach (var job in _jobs.Values
            .Where(job => job.IsFinal)
            .OrderBy(job => job.FinishedAtUtc ?? job.CreatedAtUtc)
            .Take(overflow)
            .ToArray())
        {
            if (_jobs.TryRemove(job.JobId, out var removedJob))
            {
                removedJob.Dispose();
            }
        }
    }

    /// <summary>
    /// Fixed advice shared by the start and status responses. The intervals are recommendations for
    /// the client; nothing in this class enforces or checks them.
    /// </summary>
    private static AutomationJobPollingInfo CreatePollingInfo()
    {
        return new AutomationJobPollingInfo(
            StatusTool: "zp_automation_job_get",
            CancelTool: "zp_automation_job_cancel",
            ListTool: "zp_automation_jobs_list",
            RecommendedInitialPollSeconds: 2,
            RecommendedPollSecondsWhileRunning: 5,
            RecommendedPollSecondsLongQuietPhase: 30,
            RecommendedPollSecondsLargeProject: 60,
            DoNotInferFailureFromStaleProgressBeforeTimeout: true,
            UsageHint: "Use *_start tools for operations that may exceed the MCP client's per-tool timeout. The start call returns quickly; the background job has its own cooperative server-side timeout.",
            TimeoutModel: "Call zp_automation_job_get with job_id until status is succeeded, failed, canceled, or timed_out. For large projects, UNC/SMB project paths, or long quiet phases, poll less aggressively and use the final job.result counts as authoritative.");
    }

    /// <summary>
    /// Forwards each report synchronously into the job state on the thread that calls Report.
    /// Unlike Progress&lt;T&gt;, it does not post through a synchronization context, so the next
    /// poll already sees a report once Report has returned.
    /// </summary>
    private sealed class AutomationJobProgress : IProgress<ProgressNotificationValue>
    {
        private readonly AutomationJobState _job;

        public AutomationJobProgress(AutomationJobState job)
        {
            _job = job;
        }

        public void Report(ProgressNotificationValue value)
        {
            _job.Report(value);
        }
    }

    /// <summary>
    /// Mutable state of one job. _sync guards the result, error, message, progress fields, message
    /// history and status changes, and ToInfo copies them under the same lock so that each snapshot
    /// is internally consistent. The token source lives as long as the dictionary entry and is
    /// disposed when PruneJobs removes the entry.
    /// </summary>
    private sealed class AutomationJobState : IDisposable
    {
        private readonly object _sync = new();
        private readonly List<string> _recentMessages = new();
        private object? _result;
        private AutomationJobErrorInfo? _error;
        private string? _message;
        private double _progress;
        private double? _total;
        private DateTime? _lastProgressAtUtc;
        /// <summary>
        /// RequestCancel sets this once, so a second cancel returns false even though
        /// cancel_requested is not a final status.
        /// </summary>
        private bool _cancelRequested;

        public AutomationJobState(
            string jobId,
            string operation,
            string toolName,
            string sourceToolName,
            string projectPath,
            TimeSpan timeout)
        {
            JobId = jobId;
            Operation = operation;
            ToolName = toolName;
            SourceToolName = sourceToolName;
            ProjectPath = projectPath;
            Timeout = timeout;
            CreatedAtUtc = DateTime.UtcNow;
            // The deadline is computed from the creation time, while RunJobAsync arms the timer
            // slightly later. The one-second slack in MarkCanceledOrTimedOut covers that gap.
            TimeoutAtUtc = CreatedAtUtc + timeout;
            CancellationTokenSource = new CancellationTokenSource();
        }

        public string JobId { get; }

        public string Operation { get; }

        public string ToolName { get; }

        public string SourceToolName { get; }

        public string ProjectPath { get; }

        public TimeSpan Timeout { get; }

        public DateTime CreatedAtUtc { get; }

        public DateTime? StartedAtUtc { get; private set; }

        public DateTime? FinishedAtUtc { get; private set; }

        public DateTime TimeoutAtUtc { get; }

        public CancellationTokenSource CancellationTokenSource { get; }

        /// <summary>
        /// The status moves from queued to running and then to one of succeeded, failed, canceled
        /// or timed_out, with cancel_requested possible in between. The setter is private, so only
        /// the Mark methods and RequestCancel change it.
        /// </summary>
        public string Status { get; private set; } = "queued";

        public bool IsFinal
        {
            get { return AutomationJobStatus.IsFinal(Status); }
        }

        public void MarkRunning()
        {
            lock (_sync)
            {
                StartedAtUtc = DateTime.UtcNow;
                Status = "running";
            }
        }

        public void MarkSucceeded(object result)
        {
            lock (_sync)
            {
                _result = result;
                FinishedAtUtc = DateTime.UtcNow;
                Status = "succeeded";
                // Forces the final counters to look complete. With total 50 and progress 37,
                // progress becomes 50 and the percent becomes 100. With no total, progress is
                // raised to at least 1 and the percent stays null.
                _progress = _total ?? Math.Max(_progress, 1);
                _message = "Operation abgeschlossen.";
                AddMessage(_message);
            }
        }

        public void MarkCanceledOrTimedOut(OperationCanceledException exception)
        {
            lock (_sync)
            {
                FinishedAtUtc = DateTime.UtcNow;
                // Classifies by the clock, not by which token fired. Example: with a 30-second
                // timeout created at t=0, a cancellation at t=29 s or later is reported as
                // timed_out, and one at t=10 s as canceled, so a manual cancel in the final second
                // also reads as timed_out.
                Status = DateTime.UtcNow >= TimeoutAtUtc.AddSeconds(-1) ? "timed_out" : "canceled";
                // Keeps the exception's type name and full text as detail, while the message is
                // one of two fixed texts chosen by the status just set.
                _error = new AutomationJobErrorInfo(
                    exception.GetType().FullName ?? nameof(OperationCanceledException),
                    Status == "timed_out" ? "Der Automation-Job hat sein serverseitiges Timeout erreicht." : "Der Automation-Job wurde abgebrochen.",
                    exception.ToString());
                _message = _error.Message;
                AddMessage(_message);
            }
        }

        public void MarkFailed(Exception exception)
        {
            lock (_sync)
            {
                FinishedAtUtc = DateTime.UtcNow;
                Status = "failed";
                // A missing FullName falls back to the short type name. The raw exception message
                // becomes both the error message and the current progress text.
                _error = new AutomationJobErrorInfo(
                    exception.GetType().FullName ?? exception.GetType().Name,
                    exception.Message,
                    exception.ToString());
                _message = exception.Message;
                AddMessage(_message);
            }
        }

        /// <summary>
        /// Records the request under the lock, then calls Cancel outside it. Cancel runs registered
        /// callbacks synchronously, and calling it here keeps _sync free while they run.
        /// </summary>
        public bool RequestCancel()
        {
            lock (_sync)
            {
                if (IsFinal || _cancelRequested)
                {
                    return false;
                }

                _cancelRequested = true;
                // Overwrites queued or running. If the operation then finishes without observing
                // the token, MarkSucceeded replaces this status with succeeded.
                Status = "cancel_requested";
                _message = "Cancellation requested.";
                AddMessage(_message);
            }

            CancellationTokenSource.Cancel();
            return true;
        }

        /// <summary>
        /// Replaces progress, total and message wholesale, so a report with a null message clears
        /// the current text. Only non-blank messages enter the history, and they are trimmed first.
        /// </summary>
        public void Report(ProgressNotificationValue value)
        {
            lock (_sync)
            {
                _progress = value.Progress;
                _total = value.Total is null ? null : value.Total.Value;
                _message = value.Message;
                _lastProgressAtUtc = DateTime.UtcNow;

                if (!string.IsNullOrWhiteSpace(value.Message))
                {
                    AddMessage(value.Message.Trim());
                }
            }
        }

        /// <summary>
        /// The duration runs from the start, or from creation if the job never started, to the
        /// finish, or to now. Percent examples: progress 1 of total 3 gives 33.33, 120 of 100
        /// clamps to 100, and a total of zero or null gives null.
        /// </summary>
        public AutomationJobInfo ToInfo()
        {
            lock (_sync)
            {
                var endedAt = FinishedAtUtc ?? DateTime.UtcNow;
                var startedAt = StartedAtUtc ?? CreatedAtUtc;
                var durationMilliseconds = (endedAt - startedAt).TotalMilliseconds;
                var percent = _total is not null and > 0
                    ? Math.Round(Math.Max(0, Math.Min(100, (_progress / _total.Value) * 100)), 2)
                    : (double?)null;

                // The result is serialized with its runtime type on every call, so members of the
                // concrete type are included. The JSON is produced while the lock is held.
                return new AutomationJobInfo(
                    JobId,
                    Operation,
                    ToolName,
                    SourceToolName,
                    Status,
                    ProjectPath,
                    CreatedAtUtc,
                    StartedAtUtc,
                    FinishedAtUtc,
                    TimeoutAtUtc,
                    Math.Max(0, (long)durationMilliseconds),
                    new AutomationJobProgressInfo(
                        _progress,
                        _total,
                        percent,
                        _message,
                        _lastProgressAtUtc,
                        _recentMessages.ToArray(),
                        CreateProgressSemantics()),
                    CanCancel: !IsFinal,
                    ResultAvailable: _result is not null,
                    Result: _result is null ? null : JsonSerializer.SerializeToElement(_result, _result.GetType()),
                    Error: _error,
                    Guidance: CreateGuidance());
            }
        }

        public void Dispose()
        {
            CancellationTokenSource.Dispose();
        }

        /// <summary>
        /// Callers hold _sync. A message equal to the newest entry is skipped, so repeated
        /// identical reports leave a single entry. At 40 entries the oldest is removed first, so
        /// the list never grows past 40.
        /// </summary>
        private void AddMessage(string message)
        {
            if (_recentMessages.LastOrDefault() == message)
            {
                return;
            }

            if (_recentMessages.Count >= RecentMessageLimit)
            {
                _recentMessages.RemoveAt(0);
            }

            _recentMessages.Add(message);
        }

        /// <summary>
        /// Returns the operation-specific lines first and then one status line. Queued and running
        /// jobs, which match no status test, fall through to the final active-job text.
        /// </summary>
        private IReadOnlyList<string> CreateGuidance()
        {
            var operationGuidance = CreateOperationGuidance();

            if (Status == "succeeded")
            {
                return operationGuidance.Concat(new[] { "The job completed successfully. Inspect result for the source tool's normal response object; final result counts are authoritative." }).ToArray();
            }

            if (Status == "failed")
            {
                // Each check below is independent, so an operation name matching several flags
                // collects every matching warning. build_and_publish_website, for example, gets
                // the publish warning.
                var failedGuidance = new List<string>
                {
                    "The job failed. Use error.message/error.detail and optionally zp_error_diagnose before retrying."
                };
                if (IsPublishOperation)
                {
                    failedGuidance.Add("Do not blindly retry publish jobs because remote side effects may be partial.");
                }

                if (IsLinkCheckOperation)
                {
                    failedGuidance.Add("For external link checks, retry only after considering transient network/proxy/remote-server behavior.");
                }

                if (IsDependencyRepairOperation)
                {
                    failedGuidance.Add("Dependency repair may have replaced local layout/widget folders before failure; inspect zp_project_dependency_status_get before retrying.");
                }

                if (IsProjectUpgradeOperation)
                {
                    failedGuidance.Add("Project upgrade may have created temporary converter backup/revert state or changed project files before failure; inspect zp_project_upgrade_check before retrying.");
                }

                if (IsPreviewSmokeOperation)
                {
                    failedGuidance.Add("Preview smoke may have rendered local output before failure; inspect the reported HTML path or rerun with allowBuild=false before retrying a full build.");
                }

                if (IsVisualRegressionOperation)
                {
                    failedGuidance.Add("Visual-regression jobs may have rendered local output or created the actual PNG before failing; inspect screenshot.error_message, comparison.error_message, and generated files before retrying.");
                }

                if (IsScreenshotOperation)
                {
                    failedGuidance.Add("Screenshot jobs may have rendered local output before failing in WebView2 or zpss.exe; inspect screenshot.error_message before retrying.");
                }

                if (IsWebsiteImportOperation)
                {
                    failedGuidance.Add("Website import may have downloaded source files, dynamic modules, project templates, or created a partial project before failure; inspect the temp/project folders before retrying.");
                }

                if (IsActiveDirectoryImportOperation)
                {
                    failedGuidance.Add("Active Directory import may have already changed users, groups, or memberships before failure; inspect user-management lists before retrying.");
                }

                if (IsSqlCeConversionOperation)
                {
                    failedGuidance.Add("SQL CE conversion may have changed database configuration or files before failure; inspect the backup and project database state before retrying.");
                }

                if (IsBranchReApplyOperation)
                {
                    failedGuidance.Add("Branch re-apply may have replaced project pages/assets before failure; inspect the backup and project content before retrying.");
                }

                return operationGuidance.Concat(failedGuidance).ToArray();
            }

            if (Status == "timed_out")
            {
                return operationGuidance.Concat(new[] { "The job reached its server-side timeout. Retry with a higher jobTimeoutSeconds only after checking whether the previous operation left local output or remote publish changes." }).ToArray();
            }

            if (Status == "canceled")
            {
                return operationGuidance.Concat(new[] { "The job was canceled cooperatively. Check whether local output or remote publish side effects need cleanup." }).ToArray();
            }

            if (Status == "cancel_requested")
            {
                return operationGuidance.Concat(new[] { "Cancellation has been requested. Continue polling until the job reaches a final status." }).ToArray();
            }

            return operationGuidance.Concat(new[] { "The job is still active. Poll zp_automation_job_get again; use zp_automation_job_cancel only if stopping is intended. Do not infer failure from value > total or from stale progress before the server-side timeout." }).ToArray();
        }

        private AutomationJobProgressSemanticsInfo CreateProgressSemantics()
        {
            List<string> notes;
            // The if-else chain picks exactly one base note set; the first match wins, and the
            // build/publish texts serve as the fallback for any name matching none of the tests.
            // The independent checks after the chain then append every matching extra note,
            // including the network-path note.
            if (IsLinkCheckOperation)
            {
                notes = new List<string>
                {
                    "Link-check progress is message-based and approximate.",
                    "The runtime checker reports currently processed pages and found issues, but not a stable total link count.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }
            else if (IsDependencyRepairOperation)
            {
                notes = new List<string>
                {
                    "Dependency repair progress is phase-based and approximate.",
                    "Layout and widget downloads can spend quiet time in network/proxy/backend calls.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }
            else if (IsProjectUpgradeOperation)
            {
                notes = new List<string>
                {
                    "Project upgrade progress is converter-phase-based and approximate.",
                    "Legacy converter runs can spend quiet time downloading dynamic modules, starting an external process, creating internal backups, or validating the converted project.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }
            else if (IsPreviewSmokeOperation)
            {
                notes = new List<string>
                {
                    "Preview-smoke progress is phase-based and approximate.",
                    "Rendering can spend quiet time in layout, dependency, PHP, copy, or bundle work.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }
            else if (IsVisualRegressionOperation)
            {
                notes = new List<string>
                {
                    "Visual-regression progress is phase-based and approximate.",
                    "Rendering, WebView2 screenshot capture, PNG loading, pixel comparison, and optional diff-image generation can each spend quiet time.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }
            else if (IsScreenshotOperation)
            {
                notes = new List<string>
                {
                    "Screenshot progress is phase-based and approximate.",
                    "The WebView2 screenshot engine can spend quiet time starting the external zpss.exe process, loading local files, and waiting before capture.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }
            else if (IsWebsiteImportOperation)
            {
                notes = new List<string>
                {
                    "Website-import progress is phase-based and approximate.",
                    "Spidering, HTML import, dynamic module downloads, project creation, dependency repair, and final rebuild can each spend quiet time.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }
            else if (IsActiveDirectoryImportOperation)
            {
                notes = new List<string>
                {
                    "Active Directory import progress is phase-based and approximate.",
                    "LDAP queries and membership reconciliation can spend quiet time depending on directory size and server latency.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }
            else if (IsSqlCeConversionOperation)
            {
                notes = new List<string>
                {
                    "SQL CE conversion progress is phase-based and approximate.",
                    "ProjectMover can spend quiet time copying database tables, indexes, constraints, and configuration.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }
            else if (IsBranchReApplyOperation)
            {
                notes = new List<string>
                {
                    "Branch re-apply progress is phase-based and approximate.",
                    "Backup creation, XML import, asset import, logo import, dirty marking, and cleanup can each spend quiet time.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }
            else
            {
                notes = new List<string>
                {
                    "Build/publish progress is phase-based and approximate.",
                    "Runtime totals may be revised, become temporarily unknown, or be exceeded by later copy, bundle, remote comparison, upload setup, or finalization phases.",
                    "Use progress.percent only as a rough UI indicator; poll until the job status is final."
                };
            }

            if (IsBuildOperation)
            {
                notes.Add("Build mode=modified can skip pages indirectly affected by global attributes or inherited settings; use mode=all for release automation or global/layout/template changes.");
            }

            if (IsPublishOperation)
            {
                notes.Add("Publish can spend several minutes preparing file-operation jobs or comparing remote state before upload progress advances; final processed_item_count is authoritative.");
            }

            if (IsLinkCheckOperation)
            {
                notes.Add("External URL checks can be slow or transient because they contact third-party servers and depend on network/proxy behavior.");
            }

            if (IsDependencyRepairOperation)
            {
                notes.Add("The operation contacts Zeta servers and can replace local global layout/widget folders; final result operations show which scopes changed.");
            }

            if (IsProjectUpgradeOperation)
            {
                notes.Add("The operation can mutate project files through the Runtime converter and can download/execute the dynamic legacy upgrade module when needed.");
            }

            if (IsPreviewSmokeOperation)
            {
                notes.Add("The operation can render local Output/Preview files and then checks generated HTML references on disk.");
            }

            if (IsVisualRegressionOperation)
            {
                notes.Add("The operation can render local Output/Preview files, create an actual PNG through zpss.exe/WebView2, read a baseline PNG, and optionally write a diff PNG.");
            }

            if (IsScreenshotOperation)
            {
                notes.Add("The operation can render local Output/Preview files and creates a PNG through zpss.exe/WebView2.");
            }

            if (IsWebsiteImportOperation)
            {
                notes.Add("The operation can contact the source website and Zeta backend services, download dynamic modules, create a new project, and optionally rebuild local output.");
            }

            if (IsActiveDirectoryImportOperation)
            {
                notes.Add("The operation contacts the configured LDAP/Active Directory server and can create, update, deactivate, or reconnect users and groups.");
            }

            if (IsSqlCeConversionOperation)
            {
                notes.Add("The operation can create a local backup and mutate project database configuration/files through ProjectMover.");
            }

            if (IsBranchReApplyOperation)
            {
                notes.Add("The operation can create a local backup, replace project content/assets/logo, mark pages dirty, and refresh page keywords.");
            }

            if (IsUncOrNetworkPath)
            {
                notes.Add("The project path is a UNC/network path; SMB/WAN latency can make opening, finalization, lock release, and progress updates noticeably slower.");
            }

            // Every semantics flag is constant; only Notes varies with the operation and the path.
            return new AutomationJobProgressSemanticsInfo(
                PercentIsUiIndicatorOnly: true,
                ProgressValueMayExceedTotal: true,
                ProgressTotalMayChange: true,
                ProgressIsEstimate: true,
                LongQuietPhasesAreExpected: true,
                DoNotInferFailureFromStaleProgressBeforeTimeout: true,
                FinalResultCountsAreAuthoritative: true,
                Notes: notes);

        }

        private IReadOnlyList<string> CreateOperationGuidance()
        {
            // The nested conditional picks the first matching operation sentence, with the
            // build/publish sentence as the fallback. The independent checks after it then add one
            // line for each matching flag.
            var guidance = new List<string>
            {
                IsLinkCheckOperation
                    ? "Progress counters are approximate for link-check jobs because the runtime reports current pages/issues rather than a stable total link count."
                    : IsProjectUpgradeOperation
                        ? "Progress counters are approximate for project-upgrade jobs because the converter reports phases rather than a stable item count."
                        : IsPreviewSmokeOperation
                            ? "Progress counters are approximate for preview-smoke jobs because rendering and HTML inspection are phase-based."
                            : IsVisualRegressionOperation
                                ? "Progress counters are approximate for visual-regression jobs because rendering, WebView2 capture, image loading, and pixel comparison are phase-based."
                                : IsScreenshotOperation
                                    ? "Progress counters are approximate for screenshot jobs because rendering, WebView2 startup, page loading, and capture are phase-based."
                                    : IsWebsiteImportOperation
                                        ? "Progress counters are approximate for website-import jobs because spidering, dynamic module downloads, project creation, import, and rebuild are phase-based."
                                        : IsActiveDirectoryImportOperation
                                            ? "Progress counters are approximate for Active Directory import jobs because LDAP queries and reconciliation are phase-based."
                                            : IsSqlCeConversionOperation
                                                ? "Progress counters are approximate for SQL CE conversion jobs because backup creation and ProjectMover phases are coarse."
                                                : IsBranchReApplyOperation
                                                    ? "Progress counters are approximate for branch re-apply jobs because backup, import, asset/logo handling, and cleanup are phase-based."
                                                    : "Progress counters are approximate; value > total, changing totals, and temporarily unchanged progress messages are expected for build/publish jobs."
            };

            if (IsBuildOperation)
            {
                guidance.Add("For global attributes, inherited settings, layout/template changes, or release automation, prefer mode=all over mode=modified.");
            }

            if (IsPublishOperation)
            {
                guidance.Add("Publish may have long preparation or finalization phases before visible upload progress changes; continue polling until a final status.");
            }

            if (IsLinkCheckOperation)
            {
                guidance.Add("External link checks can have long quiet phases while remote servers or proxies respond; continue polling until a final status.");
            }

            if (IsDependencyRepairOperation)
            {
                guidance.Add("Dependency repair can have long quiet phases while Zeta backend download checks and archive extraction run; continue polling until a final status.");
            }

            if (IsProjectUpgradeOperation)
            {
                guidance.Add("Project upgrade can have long quiet phases while converter backup, external process execution, dependency repair, and validation run; continue polling until a final status.");
            }

            if (IsPreviewSmokeOperation)
            {
                guidance.Add("Preview smoke can have quiet render phases before HTML inspection starts; continue polling until a final status.");
            }

            if (IsVisualRegressionOperation)
            {
                guidance.Add("Visual-regression jobs can have quiet phases while WebView2/zpss.exe captures, PNGs load, pixels are compared, or diff images are written; continue polling until a final status.");
            }

            if (IsScreenshotOperation)
            {
                guidance.Add("Screenshot jobs can have quiet phases while WebView2 and zpss.exe start or wait for page load; continue polling until a final status.");
            }

            if (IsWebsiteImportOperation)
            {
                guidance.Add("Website import can have long quiet phases while downloading the source website, dynamic modules, templates, dependencies, or rebuilding output; continue polling until a final status.");
            }

            if (IsActiveDirectoryImportOperation)
            {
                guidance.Add("Active Directory import can have long quiet phases while LDAP queries, group/user lookups, and membership reconciliation run; continue polling until a final status.");
            }

            if (IsSqlCeConversionOperation)
            {
                guidance.Add("SQL CE conversion can have long quiet phases while backup creation and database copy steps run; continue polling until a final status.");
            }

            if (IsBranchReApplyOperation)
            {
                guidance.Add("Branch re-apply can have long quiet phases while backups, XML import, asset import, logo import, dirty marking, and cleanup run; continue polling until a final status.");
            }

            if (IsUncOrNetworkPath)
            {
                guidance.Add("This job uses a UNC/network project path; longer quiet phases and delayed lock release are normal, especially over WAN/SMB.");
            }

            return guidance;
        }

        /// <summary>
        /// Every operation flag is a case-insensitive substring test on Operation, so one name can
        /// set several flags. Renaming an operation string changes these results without any error.
        /// </summary>
        private bool IsBuildOperation
        {
            get { return Operation.Contains("build", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsPublishOperation
        {
            get { return Operation.Contains("publish", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsLinkCheckOperation
        {
            get { return Operation.Contains("link_check", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsDependencyRepairOperation
        {
            get { return Operation.Contains("dependency_repair", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsProjectUpgradeOperation
        {
            get { return Operation.Contains("project_upgrade", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsPreviewSmokeOperation
        {
            get { return Operation.Contains("preview_smoke", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsScreenshotOperation
        {
            get { return Operation.Contains("screenshot", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsVisualRegressionOperation
        {
            get { return Operation.Contains("visual_regression", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsWebsiteImportOperation
        {
            get { return Operation.Contains("website_import", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsActiveDirectoryImportOperation
        {
            get { return Operation.Contains("active_directory_import", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsSqlCeConversionOperation
        {
            get { return Operation.Contains("convert_to_sqlce", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsBranchReApplyOperation
        {
            get { return Operation.Contains("branch_content_reapply", StringComparison.OrdinalIgnoreCase); }
        }

        private bool IsUncOrNetworkPath
        {
            // Tests only for a leading double backslash, so a network share reached through a
            // drive letter is not detected, and neither is any path that does not start that way.
            get { return ProjectPath.StartsWith(@"\\", StringComparison.Ordinal); }
        }
    }
}
