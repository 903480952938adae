/*
 * Builds a publish plan for a project without running the publish engine. PublishDryRun checks its
 * limits, opens the project and has the runtime publish parameters fill their page and non-page
 * job lists for the chosen mode and output flavor. Those raw jobs become envelopes, or a single
 * synthetic whole-folder copy job when the server uploads the entire project folder. The envelopes
 * then feed both the plan summary and the optional FileCopy destination diff. The diff walks the
 * envelopes in order and shares one counters object across the copy, delete and other branches, so
 * the file-scan budget spans the whole run rather than each job. When no publishing server is
 * configured, an empty plan with a warning is returned instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.BuildPublish;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.AutomationServer.Mcp;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Entry point for the dry run. The three limits are checked before the project is opened, so a
    /// bad argument never touches the project. The diff is skipped unless
    /// includeFileCopyDestinationDiff is set.
    /// </summary>
    public PublishDryRunResult PublishDryRun(
        string projectPath,
        string mode = "modified",
        string outputFlavor = "Output",
        int maxJobs = 100,
        bool includeFileCopyDestinationDiff = false,
        int maxFileCopyDiffItems = 200,
        int maxFileCopyFilesToScan = 5000)
    {
        if (maxJobs is < 1 or > 1000)
            throw new ArgumentOutOfRangeException(nameof(maxJobs), maxJobs, "maxJobs muss zwischen 1 und 1000 liegen.");

        // The upper bound comes from the shared content-quality audit limit constant rather than
        // from a literal.
        if (maxFileCopyDiffItems is < 1 or > MaximumContentQualityAuditMaxFindings)
            throw new ArgumentOutOfRangeException(nameof(maxFileCopyDiffItems), maxFileCopyDiffItems, "maxFileCopyDiffItems muss zwischen 1 und 2000 liegen.");

        if (maxFileCopyFilesToScan is < 1 or > 100_000)
            throw new ArgumentOutOfRangeException(nameof(maxFileCopyFilesToScan), maxFileCopyFilesToScan, "maxFileCopyFilesToScan muss zwischen 1 und 100000 liegen.");

        // The project is opened writable because, as the returned notes state, the runtime job
        // planner only yields jobs in writable mode. Nothing here processes or uploads those jobs.
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, true, (project, resolvedProjectPath) =>
        {
            // Mode and flavor are parsed inside the callback, so an unparsable value fails after
            // the project has been opened.
            var publishMode = ParseBuildMode(mode, nameof(mode));
            var selectedOutputFlavor = ParseOutputFlavor(outputFlavor, nameof(outputFlavor));
            var server = project.SettingsPublishing.PublishingServer;
            var outputFolder = project.SettingsOutput.GetOutputBaseFolder();
            var warnings = CreatePublishDryRunWarnings(selectedOutputFlavor);

            // A missing or empty server short-circuits the planner entirely. Raw and effective
            // counts stay zero, and Server and FileCopyDestinationDiff are null even if a diff was
            // requested.
            if (server == null || server.IsEmpty)
            {
                warnings.Add("Es ist keine Publishing-Konfiguration vorhanden; ein echter Publish würde abbrechen.");
                var emptyPlan = CreateEmptyPublishDryRunPlan(publishMode, selectedOutputFlavor, outputFolder, warnings, maxJobs);
                return new PublishDryRunResult(
                    Metadata: AutomationServerDiscovery.CreateMetadata(
                        "zp_publish_dry_run",
                        "Builds a publish plan without running the publish engine, uploading files, testing the connection, or building local output.",
                        new[]
                        {
                            "Configure publish settings before calling zp_publish_website.",
                            "Call zp_publish_preflight_check for readiness and zp_build_website when local output should be current."
                        },
                        new[]
                        {
                            "zp_publish_settings_get",
                            "zp_publish_settings_update",
                            "zp_publish_preflight_check",
                            "zp_build_website",
                            "zp_publish_website",
                            "zp_usage_guide"
                        },
                        new[]
                        {
                            "This tool opens the project writable because the runtime publish-job planner only returns jobs in writable mode, but it does not call PublishEngineManager.Process and does not upload anything.",
                            "It is a point-in-time plan; build or content changes can change the result immediately."
                        }),
                    Project: BuildProjectInfo(project, resolvedProjectPath),
                    Configured: false,
                    Server: null,
                    Plan: emptyPlan,
                    FileCopyDestinationDiff: null);
            }

            // The selected flavor is wrapped into the store information that the publish
            // parameters plan against.
            var parameterInfo = new StoreInformation(selectedOutputFlavor);
            var publishParameter = new PublishParameterInfo(project, parameterInfo);
            // Mode All asks for a republish configuration; every other mode uses the normal
            // publish configuration. Both also fill the internal lists.
            if (publishMode == AutomationBuildMode.All)
            {
                publishParameter.AutoConfigureForRepublish(ListFillMode.AddInternalLists);
            }
            else
            {
                publishParameter.AutoConfigureForPublish(ListFillMode.AddInternalLists);
            }

            // Materializing both lists fixes one snapshot, so the raw counts passed to the plan
            // match the jobs that were turned into envelopes.
            var rawPageJobs = publishParameter.PageJobsToCopy.ToArray();
            var rawNonPageJobs = publishParameter.NonPageJobsToCopy.ToArray();
            var wholeProjectFolderUpload = server.UploadBlockStyle == WebPublishingProtocolUploadBlockStyle.WholeProjectFolder;
            // In whole-folder mode the raw jobs are still counted, but they are replaced by one
            // synthetic job. A plan can therefore show, for example, 40 raw page jobs next to 0
            // effective page jobs and 1 effective non-page job.
            var effectiveJobs = CreateEffectivePublishDryRunJobs(rawPageJobs, rawNonPageJobs, wholeProjectFolderUpload, outputFolder);
            if (wholeProjectFolderUpload)
            {
                warnings.Add("Das Publish-Ziel verwendet WholeProjectFolder; der echte Publish ersetzt die Detail-Jobs durch einen Kopierjob für den gesamten Output-Ordner.");
            }

            var plan = CreatePublishDryRunPlan(
                server,
                publishMode,
                selectedOutputFlavor,
                outputFolder,
                rawPageJobs.Length,
                rawNonPageJobs.Length,
                effectiveJobs,
                warnings,
                maxJobs);
            // The diff uses the effective jobs, so in whole-folder mode it compares the entire
            // output folder against the destination.
            var fileCopyDestinationDiff = includeFileCopyDestinationDiff
                ? CreateFileCopyDestinationDiff(server, outputFolder, effectiveJobs, maxFileCopyDiffItems, maxFileCopyFilesToScan)
                : null;

            return new PublishDryRunResult(
                Metadata: AutomationServerDiscovery.CreateMetadata(
                    "zp_publish_dry_run",
                    "Builds the runtime publish job plan without running the publish engine, uploading files, testing the connection, or building local output.",
                    new[]
                    {
                        plan.TotalJobCount == 0
                            ? "No effective publish jobs are currently planned for the chosen mode/outputFlavor."
                            : "Inspect plan.operation_summaries, plan.source_summary, and plan.jobs before choosing whether to publish.",
                        includeFileCopyDestinationDiff
                            ? "Inspect filecopy_destination_diff for local FileCopy target differences."
                            : "Set includeFileCopyDestinationDiff=true only for FileCopy targets when local destination drift should be checked.",
                        "Run zp_build_website first when generated output must reflect recent changes.",
                        "Call zp_publish_website or zp_publish_website_start with confirmPublishUpload=true only after the plan is acceptable."
                    },
                    new[]
                    {
                        "zp_publish_preflight_check",
                        "zp_build_website",
                        "zp_publish_website",
                        "zp_publish_website_start",
                        "zp_publish_settings_get",
                        "zp_internal_lists_get",
                        "zp_usage_guide"
                    },
                    new[]
                    {
                        "This tool opens the project writable because the runtime publish-job planner only returns jobs in writable mode, but it does not call PublishEngineManager.Process and does not upload anything.",
                        "It does not build local output and does not validate network connectivity.",
                        "For non-FileCopy protocols it cannot compare remote destination files because that would require protocol-specific remote reads.",
                        "The plan is point-in-time; builds, content edits, or cleared internal lists can change it immediately."
                    }),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Configured: true,
                Server: ToPublishServerInfo(server),
                Plan: plan,
                FileCopyDestinationDiff: fileCopyDestinationDiff);
        });
    }

    /// <summary>
    /// Used only when no server is configured. Output-folder facts are still reported so the caller
    /// can see local build state. Protocol, folder and upload style are null because there is no
    /// server to read them from.
    /// </summary>
    private static PublishDryRunPlanInfo CreateEmptyPublishDryRunPlan(
        AutomationBuildMode publishMode,
        OutputFlavor outputFlavor,
        DirectoryInfo? outputFolder,
        IReadOnlyList<string> warnings,
        int maxJobs)
    {
        return new PublishDryRunPlanInfo(
            WouldUploadOrCopy: false,
            Mode: publishMode.ToString(),
            OutputFlavor: outputFlavor.ToString(),
            Protocol: null,
            ServerFolder: null,
            UploadBlockStyle: null,
            WholeProjectFolderUpload: false,
            OutputFolder: outputFolder?.FullName,
            OutputFolderExists: outputFolder?.Exists,
            OutputFolderFileCount: CountFilesOrNull(outputFolder),
            RawPageJobCount: 0,
            RawNonPageJobCount: 0,
            EffectivePageJobCount: 0,
            EffectiveNonPageJobCount: 0,
            TotalJobCount: 0,
            OperationSummaries: Array.Empty<PublishDryRunSummaryInfo>(),
            OriginalTypeSummaries: Array.Empty<PublishDryRunSummaryInfo>(),
            SourceSummary: new PublishDryRunSourceSummaryInfo(0, 0, 0, 0, 0),
            Jobs: Array.Empty<PublishDryRunJobInfo>(),
            JobsTruncated: false,
            MaxJobs: maxJobs,
            Warnings: warnings);
    }

    /// <summary>
    /// Summaries and source counts cover every effective job, while the Jobs list is capped at
    /// maxJobs. With 250 jobs and maxJobs 100, operation counts total 250, Jobs holds 100 and
    /// JobsTruncated is true.
    /// </summary>
    private static PublishDryRunPlanInfo CreatePublishDryRunPlan(
        WebPublishingServer server,
        AutomationBuildMode publishMode,
        OutputFlavor outputFlavor,
        DirectoryInfo outputFolder,
        int rawPageJobCount,
        int rawNonPageJobCount,
        IReadOnlyList<PublishDryRunJobEnvelope> effectiveJobs,
        IReadOnlyList<string> warnings,
        int maxJobs)
    {
        // Every effective job's source is probed on disk, not just the listed ones. Large plans
        // therefore cost one file-system check per job here, plus a second check for each listed
        // job in MapPublishDryRunJob.
        var sources = effectiveJobs.Select(job => CreateSourceState(job.AbsolutePath)).ToArray();
        // Ordinal ordering keeps the summary order stable across cultures. Operation types Delete,
        // Copy, Copy yield Copy:2 then Delete:1.
        var operationSummaries = effectiveJobs
            .GroupBy(job => job.OperationType)
            .OrderBy(group => group.Key, StringComparer.Ordinal)
            .Select(group => new PublishDryRunSummaryInfo(group.Key, group.Count()))
            .ToArray();
        var categorySummaries = effectiveJobs
            .GroupBy(job => job.OriginalType)
            .OrderBy(group => group.Key, StringComparer.Ordinal)
            .Select(group => new PublishDryRunSummaryInfo(group.Key, group.Count()))
            .ToArray();
        var jobInfos = effectiveJobs
            .Take(maxJobs)
            .Select(job => MapPublishDryRunJob(server, outputFolder, job))
            .ToArray();

        // Sources are counted by their state strings, so a state other than the four listed adds
        // to none of the counts. A null size adds 0 bytes.
        var sourceSummary = new PublishDryRunSourceSummaryInfo(
            ExistingFileCount: sources.Count(source => source.State == "file"),
            ExistingDirectoryCount: sources.Count(source => source.State == "directory"),
            MissingSourceCount: sources.Count(source => source.State == "missing"),
            UnknownSourceCount: sources.Count(source => source.State == "unknown"),
            ExistingFileBytes: sources.Sum(source => source.SizeBytes ?? 0L));

        // WholeProjectFolderUpload is recomputed from the server rather than passed in. It agrees
        // with the flag used for the effective jobs because both read the same UploadBlockStyle.
        return new PublishDryRunPlanInfo(
            WouldUploadOrCopy: effectiveJobs.Count > 0,
            Mode: publishMode.ToString(),
            OutputFlavor: outputFlavor.ToString(),
            Protocol: server.WebPublishingProtocol.ToString(),
            ServerFolder: server.ServerFolder,
            UploadBlockStyle: server.UploadBlockStyle.ToString(),
            WholeProjectFolderUpload: server.UploadBlockStyle == WebPublishingProtocolUploadBlockStyle.WholeProjectFolder,
            OutputFolder: outputFolder?.FullName,
            OutputFolderExists: outputFolder?.Exists,
            OutputFolderFileCount: CountFilesOrNull(outputFolder),
            RawPageJobCount: rawPageJobCount,
            RawNonPageJobCount: rawNonPageJobCount,
            EffectivePageJobCount: effectiveJobs.Count(job => job.Category == "page"),
            EffectiveNonPageJobCount: effectiveJobs.Count(job => job.Category == "non_page"),
            TotalJobCount: effectiveJobs.Count,
            OperationSummaries: operationSummaries,
            OriginalTypeSummaries: categorySummaries,
            SourceSummary: sourceSummary,
            Jobs: jobInfos,
            JobsTruncated: effectiveJobs.Count > jobInfos.Length,
            MaxJobs: maxJobs,
            Warnings: warnings);
    }

    /// <summary>
    /// Page envelopes come first, then non-page ones. The order matters because maxJobs keeps only
    /// the leading entries and the diff walks jobs in this order.
    /// </summary>
    private static IReadOnlyList<PublishDryRunJobEnvelope> CreateEffectivePublishDryRunJobs(
        IEnumerable<PublishFileOperationJobInfo> pageJobs,
        IEnumerable<PublishFileOperationJobInfo> nonPageJobs,
        bool wholeProjectFolderUpload,
        DirectoryInfo outputFolder)
    {
        if (wholeProjectFolderUpload)
        {
            // The synthetic job uses Id -1 and zero original ids, so it cannot be mistaken for a
            // planner job. Its Copy type points at the output folder itself, which the diff treats
            // as a directory to scan.
            return new[]
            {
                new PublishDryRunJobEnvelope(
                    Category: "non_page",
                    Id: -1,
                    OperationType: PublishFileOperationType.Copy.ToString(),
                    RelativePath: null,
                    AbsolutePath: outputFolder.FullName,
                    DateUtc: null,
                    OriginalType: FileOperationOriginalType.PublishAssets.ToString(),
                    OriginalId: 0,
                    OriginalSubType: 0,
                    ProjectFolderId: 0,
                    UserReadableName: outputFolder.FullName,
                    ImageCompressionType: null,
                    IsPublishingAsset: false,
                    IsShopJob: false,
                    IsServerBackendJob: false,
                    IsWebFontJob: false)
            };
        }

        return pageJobs.Select(job => CreatePublishDryRunJobEnvelope(job, "page"))
            .Concat(nonPageJobs.Select(job => CreatePublishDryRunJobEnvelope(job, "non_page")))
            .ToArray();
    }

    /// <summary>
    /// Paths and names are normalized to nulls where blank or unresolvable. Enum values become
    /// their names, and later code compares against those names as strings.
    /// </summary>
    private static PublishDryRunJobEnvelope CreatePublishDryRunJobEnvelope(PublishFileOperationJobInfo job, string category)
    {
        return new PublishDryRunJobEnvelope(
            Category: category,
            Id: job.ID,
            OperationType: job.OperationType.ToString(),
            RelativePath: NormalizeOptionalText(job.RelativePath),
            AbsolutePath: NormalizeFullPathOrNull(GetPublishJobAbsolutePath(job)),
            DateUtc: ToNullableUtc(job.Date),
            OriginalType: job.OriginalType.ToString(),
            OriginalId: job.OriginalID,
            OriginalSubType: job.OriginalSubType,
            ProjectFolderId: job.ProjectFolderID,
            UserReadableName: NormalizeOptionalText(job.UserReadableName),
            ImageCompressionType: job.ImageCompressionType.ToString(),
            IsPublishingAsset: job.IsPublishingAsset,
            IsShopJob: job.IsShopJob,
            IsServerBackendJob: job.IsServerBackendJob,
            IsWebFontJob: job.IsWebFontJob);
    }

    /// <summary>
    /// The remote path is taken relative to the output folder. A FileCopy destination path is
    /// produced only for the FileCopy protocol, because other protocols have no local target to
    /// name.
    /// </summary>
    private static PublishDryRunJobInfo MapPublishDryRunJob(WebPublishingServer server, DirectoryInfo outputFolder, PublishDryRunJobEnvelope job)
    {
        var source = CreateSourceState(job.AbsolutePath);
        var remoteRelativePath = GetRemoteRelativePath(outputFolder, job.AbsolutePath);

        return new PublishDryRunJobInfo(
            Category: job.Category,
            Id: job.Id,
            OperationType: job.OperationType,
            RelativePath: job.RelativePath,
            AbsolutePath: job.AbsolutePath,
            SourceState: source.State,
            SourceSizeBytes: source.SizeBytes,
            RemoteRelativePath: remoteRelativePath,
            FileCopyDestinationPath: server.WebPublishingProtocol == WebPublishingProtocolType.FileCopy
                ? CombineFileCopyDestinationPath(server.ServerFolder, remoteRelativePath)
                : null,
            DateUtc: job.DateUtc,
            OriginalType: job.OriginalType,
            OriginalId: job.OriginalId,
            OriginalSubType: job.OriginalSubType,
            ProjectFolderId: job.ProjectFolderId,
            UserReadableName: job.UserReadableName,
            ImageCompressionType: job.ImageCompressionType,
            IsPublishingAsset: job.IsPublishingAsset,
            IsShopJob: job.IsShopJob,
            IsServerBackendJob: job.IsServerBackendJob,
            IsWebFontJob: job.IsWebFontJob);
    }

    /// <summary>
    /// Computed is always true here, so a caller can tell an unsupported or empty diff from one
    /// that was not requested, which is null.
    /// </summary>
    private static PublishFileCopyDestinationDiffInfo CreateFileCopyDestinationDiff(
        WebPublishingServer server,
        DirectoryInfo outputFolder,
        IReadOnlyList<PublishDryRunJobEnvelope> jobs,
        int maxItems,
        int maxFilesToScan)
    {
        // For other protocols every job is reported as an other operation. A plan with 12 jobs
        // gives otherOperationCount 12 and no items.
        if (server.WebPublishingProtocol != WebPublishingProtocolType.FileCopy)
        {
            return new PublishFileCopyDestinationDiffInfo(
                computed: true,
                isSupported: false,
                unsupportedReason: "Der Zielvergleich ist nur für FileCopy-Ziele verfügbar; FTP/SFTP/FTPS/ProducerHosting würden Remote-Dateilesungen benötigen.",
                destinationRoot: null,
                destinationRootExists: null,
                plannedCopyFileCount: 0,
                copyMissingCount: 0,
                copyDifferentCount: 0,
                copySameCount: 0,
                copySourceMissingCount: 0,
                deleteTargetExistsCount: 0,
                deleteTargetMissingCount: 0,
                otherOperationCount: jobs.Count,
                scannedFileCount: 0,
                scanTruncated: false,
                itemsTruncated: false,
                maxItems: maxItems,
                maxFilesToScan: maxFilesToScan,
                items: Array.Empty<PublishFileCopyDestinationDiffItemInfo>(),
                warnings: Array.Empty<string>());
        }

        var warnings = new List<string>();
        var items = new List<PublishFileCopyDestinationDiffItemInfo>();
        var counters = new FileCopyDestinationDiffCounters();
        // The configured server folder is resolved to a full path before use. A blank or
        // unresolvable folder is treated as unsupported, not as an error.
        var destinationRoot = NormalizeFullPathOrNull(server.ServerFolder);

        if (string.IsNullOrWhiteSpace(destinationRoot))
        {
            return CreateUnsupportedFileCopyDestinationDiff(
                "Für FileCopy ist kein Veröffentlichungsordner konfiguriert.",
                maxItems,
                maxFilesToScan);
        }

        foreach (var job in jobs)
        {
            // Once any copy job exhausts the scan budget, the remaining jobs are neither compared
            // nor counted, so all counts describe only the jobs walked so far.
            if (counters.ScanTruncated)
                break;

            // Matching relies on the operation type's enum names as produced by ToString. Any
            // other operation falls through to the default branch.
            switch (job.OperationType)
            {
                case "Copy":
                    AddCopyDiffItems(outputFolder, destinationRoot, job, maxItems, maxFilesToScan, counters, items);
                    break;
                case "Delete":
                case "DeleteFolder":
                    AddDeleteDiffItem(outputFolder, destinationRoot, job, maxItems, counters, items);
                    break;
                default:
                    // The counter is raised before AddDiffItem, so counts keep growing even after
                    // the detail list has stopped accepting rows.
                    counters.OtherOperationCount++;
                    AddDiffItem(items, counters, maxItems, new PublishFileCopyDestinationDiffItemInfo(
                        Status: "other_operation",
                        OperationType: job.OperationType,
                        RelativePath: GetRemoteRelativePath(outputFolder, job.AbsolutePath),
                        SourcePath: job.AbsolutePath,
                        DestinationPath: CombineFileCopyDestinationPath(destinationRoot, GetRemoteRelativePath(outputFolder, job.AbsolutePath)),
                        SourceLength: null,
                        DestinationLength: null,
                        SourceLastWriteTimeUtc: null,
                        DestinationLastWriteTimeUtc: null,
                        Message: "Diese Publish-Operation wird nicht als lokale FileCopy-Dateidifferenz simuliert."));
                    break;
            }
        }

        // The warning reports the configured budget, not the number actually scanned; the exact
        // figure is in scannedFileCount.
        if (counters.ScanTruncated)
        {
            warnings.Add($"Der FileCopy-Zielvergleich wurde nach {maxFilesToScan} gescannten Dateien gekürzt.");
        }

        if (counters.ItemsTruncated)
        {
            warnings.Add($"Die Detailausgabe wurde nach {maxItems} Diff-Zeilen gekürzt; Zähler können weitere Unterschiede enthalten.");
        }

        // Destination existence is checked only once, at the end. A missing root still yields
        // per-file results from the earlier comparisons.
        return new PublishFileCopyDestinationDiffInfo(
            computed: true,
            isSupported: true,
            unsupportedReason: null,
            destinationRoot: destinationRoot,
            destinationRootExists: Directory.Exists(destinationRoot),
            plannedCopyFileCount: counters.PlannedCopyFileCount,
            copyMissingCount: counters.CopyMissingCount,
            copyDifferentCount: counters.CopyDifferentCount,
            copySameCount: counters.CopySameCount,
            copySourceMissingCount: counters.CopySourceMissingCount,
            deleteTargetExistsCount: counters.DeleteTargetExistsCount,
            deleteTargetMissingCount: counters.DeleteTargetMissingCount,
            otherOperationCount: counters.OtherOperationCount,
            scannedFileCount: counters.ScannedFileCount,
            scanTruncated: counters.ScanTruncated,
            itemsTruncated: counters.ItemsTruncated,
            maxItems: maxItems,
            maxFilesToScan: maxFilesToScan,
            items: items,
            warnings: warnings);
    }

    /// <summary>
    /// Unlike the non-FileCopy result, this one reports zero other operations, since no jobs were
    /// examined.
    /// </summary>
    private static PublishFileCopyDestinationDiffInfo CreateUnsupportedFileCopyDestinationDiff(
        string reason,
        int maxItems,
        int maxFilesToScan)
    {
        return new PublishFileCopyDestinationDiffInfo(
            computed: true,
            isSupported: false,
            unsupportedReason: reason,
            destinationRoot: null,
            destinationRootExists: null,
            plannedCopyFileCount: 0,
            copyMissingCount: 0,
            copyDifferentCount: 0,
            copySameCount: 0,
            copySourceMissingCount: 0,
            deleteTargetExistsCount: 0,
            deleteTargetMissingCount: 0,
            otherOperationCount: 0,
            scannedFileCount: 0,
            scanTruncated: false,
            itemsTruncated: false,
            maxItems: maxItems,
            maxFilesToScan: maxFilesToScan,
            items: Array.Empty<PublishFileCopyDestinationDiffItemInfo>(),
            warnings: Array.Empty<string>());
    }

    /// <summary>
    /// A Copy job's source is resolved in order: a blank path, an existing file, an existing
    /// directory, then missing. A path that is both checked as file and directory is therefore
    /// compared as a file.
    /// </summary>
    private static void AddCopyDiffItems(
        DirectoryInfo outputFolder,
        string destinationRoot,
        PublishDryRunJobEnvelope job,
        int maxItems,
        int maxFilesToScan,
        FileCopyDestinationDiffCounters counters,
        ICollection<PublishFileCopyDestinationDiffItemInfo> items)
    {
        var sourcePath = job.AbsolutePath;
        // Envelope paths can be null after normalization. Such jobs are counted as missing sources
        // rather than compared.
        if (string.IsNullOrWhiteSpace(sourcePath))
        {
            counters.CopySourceMissingCount++;
            AddDiffItem(items, counters, maxItems, CreateSourceMissingDiffItem(outputFolder, destinationRoot, job, "Der geplante Copy-Job enthält keinen lokalen Pfad."));
            return;
        }

        if (File.Exists(sourcePath))
        {
            CompareCopyFile(outputFolder, destinationRoot, job, sourcePath, maxItems, maxFilesToScan, counters, items);
            return;
        }

        if (Directory.Exists(sourcePath))
        {
            foreach (var file in EnumerateFilesSafe(sourcePath))
            {
                // The budget is checked before each file. With maxFilesToScan 5000 and 5000 files
                // already scanned, the next file sets ScanTruncated and the loop stops, which also
                // ends the caller's job loop.
                if (counters.ScannedFileCount >= maxFilesToScan)
                {
                    counters.ScanTruncated = true;
                    break;
                }

                CompareCopyFile(outputFolder, destinationRoot, job, file, maxItems, maxFilesToScan, counters, items);
            }

            return;
        }

        // Reached when the path names neither a file nor a directory, for example output that has
        // not been built yet.
        counters.CopySourceMissingCount++;
        AddDiffItem(items, counters, maxItems, CreateSourceMissingDiffItem(outputFolder, destinationRoot, job, "Die lokale Quelldatei oder der lokale Quellordner fehlt."));
    }
}
