/*
 * Builds read-only project snapshots, compares a stored snapshot against the live project, and
 * assembles health-check rollups. CompareProjectSnapshot reads and schema-checks a baseline, then
 * opens the project. It rebuilds a current snapshot with the baseline's own options and diffs
 * pages, articles and assets row by row. CreateProjectSnapshotInfo sorts every section
 * deterministically and hashes each row from a separator-joined canonical string. It then hashes
 * the whole snapshot into one fingerprint before trimming the rows it returns. The health side
 * counts check severities, derives one status from them and turns fix tools into next-step hints.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Rejects a bad limit and an unsupported schema before opening the project. It then diffs the
    /// baseline against a fresh snapshot. Totals are counted over the full change list, and only
    /// the returned rows are capped. For example, 250 detected changes with maxChanges 200 return
    /// 200 rows, report truncated as true, and still count all 250 by type.
    /// </summary>
    public ProjectSnapshotCompareResult CompareProjectSnapshot(
        string projectPath,
        string? baselineSnapshotJson = null,
        string? baselineSnapshotFilePath = null,
        int maxChanges = 200)
    {
        // The accepted range is 1 to 10,000 inclusive, so 0 or 10,001 throws before any baseline
        // is read.
        if (maxChanges is < 1 or > 10_000)
            throw new ArgumentOutOfRangeException(nameof(maxChanges), maxChanges, "maxChanges muss zwischen 1 und 10000 liegen.");

        // This value is only a label for the result. A non-blank file path wins over the JSON
        // parameter, with whitespace and surrounding double quotes stripped before it is made
        // absolute.
        var baselineSource = string.IsNullOrWhiteSpace(baselineSnapshotFilePath) ? "json_parameter" : Path.GetFullPath(baselineSnapshotFilePath.Trim().Trim('"'));
        var baseline = ReadBaselineSnapshot(baselineSnapshotJson, baselineSnapshotFilePath);
        // Only schema "1" is accepted, which is the version CreateProjectSnapshotInfo writes. The
        // comparison is ordinal, so any other spelling is refused.
        if (!string.Equals(baseline.SchemaVersion, "1", StringComparison.Ordinal))
            throw new InvalidOperationException($"Snapshot-Schema „{baseline.SchemaVersion}“ wird nicht unterstützt.");

        // The entire diff runs inside the callback passed to OpenProject, and the callback's
        // return value becomes this method's result.
        return OpenProject(projectPath, ReadOnlyMode.SubstitutePlaceholders, fullLoad: true, (project, resolvedProjectPath) =>
        {
            var warnings = new List<string>();
            // The current snapshot reuses the baseline's options, and options are part of the
            // hashed canonical form. With different options, the two fingerprints would differ
            // even for an unchanged project.
            var current = CreateProjectSnapshotInfo(project, resolvedProjectPath, baseline.Options.IncludeArticleFingerprints, baseline.Options.IncludeAssets, baseline.Options.MaxItemsPerSection);
            var changes = new List<ProjectSnapshotChangeInfo>();
            // Changes are appended page rows first, then article rows, then asset rows. When
            // maxChanges cuts the list, asset rows are the first to be dropped.
            AddPageSnapshotChanges(changes, baseline.Pages, current.Pages);
            AddArticleSnapshotChanges(changes, baseline.Articles, current.Articles);
            AddAssetSnapshotChanges(changes, baseline.Assets, current.Assets);

            // Rows past MaxItemsPerSection never reach the Pages, Articles or Assets arrays. The
            // fingerprint, however, is hashed over all rows, so a truncated side can change
            // without producing a diff row.
            if (baseline.Summary.Truncated || current.Summary.Truncated)
            {
                warnings.Add("Mindestens ein Snapshot war in den zurückgegebenen Detailzeilen gekürzt; der Top-Level-Fingerprint erkennt trotzdem Änderungen, aber die Detail-Diff-Liste kann unvollständig sein.");
            }

            // Change types are matched case-insensitively, and "changed" rows are reported as the
            // updated count. Any other change type falls into none of the three counts.
            var addedChanges = changes.Count(change => change.ChangeType.EqualsNoCase("added"));
            var removedChanges = changes.Count(change => change.ChangeType.EqualsNoCase("removed"));
            var updatedChanges = changes.Count(change => change.ChangeType.EqualsNoCase("changed"));
            // Take keeps list order, so truncated is true only when more changes exist than
            // maxChanges allows.
            var returnedChanges = changes.Take(maxChanges).ToArray();
            var truncated = changes.Count > returnedChanges.Length;
            // The fingerprint also covers project info and general settings, which have no row
            // diff. It can therefore differ while the change list is empty, for example when only
            // the sitemap option was switched.
            var fingerprintChanged = !string.Equals(baseline.Fingerprint, current.Fingerprint, StringComparison.Ordinal);

            return new ProjectSnapshotCompareResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_snapshot_compare",
                    "Compares the current project state to a previous read-only project snapshot and returns added, removed, and changed rows.",
                    [
                        changes.Count == 0 ? "No returned snapshot changes were detected." : "Inspect changes and call the related_tool for affected sections when deeper inspection is needed.",
                        truncated ? "Increase maxChanges if more diff rows are needed." : "Call zp_project_health_check or build/link tools when readiness should be validated after the diff.",
                    ],
                    [
                        "zp_project_snapshot_create",
                        "zp_project_health_check",
                        "zp_pages_list",
                        "zp_page_articles_list",
                        "zp_assets_list",
                        "zp_usage_guide",
                    ],
                    [
                        "Compares only the snapshot schema returned by zp_project_snapshot_create.",
                        "If either snapshot was truncated, detailed row changes can be incomplete even when top-level fingerprints differ.",
                        "Does not build, render, publish, or inspect remote destinations.",
                    ]),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Summary: new ProjectSnapshotCompareSummaryInfo(
                    fingerprintChanged,
                    baseline.Fingerprint,
                    current.Fingerprint,
                    addedChanges,
                    removedChanges,
                    updatedChanges,
                    returnedChanges.Length,
                    truncated,
                    maxChanges,
                    DateTime.UtcNow),
                Baseline: CreateSnapshotReference(baseline, baselineSource),
                Current: CreateSnapshotReference(current, "current_project"),
                Changes: returnedChanges,
                Warnings: warnings);
        });
    }

    /// <summary>
    /// Status follows a fixed precedence: any "error" check gives "error", otherwise any "warning"
    /// gives "warning", otherwise "ok". With 0 errors, 2 warnings and 5 infos, status is "warning"
    /// and the healthy flag is true because errorCount is 0. Optional sections may be null, which
    /// leaves the matching summary fields null instead of false.
    /// </summary>
    private static ProjectHealthCheckResult CreateProjectHealthResult(
        string projectPath,
        ProjectInfo project,
        IReadOnlyList<ProjectHealthCheckItemInfo> checks,
        IReadOnlyList<string> warnings,
        ProjectUpgradeCheckInfo? upgrade,
        ProjectHealthPublishInfo? publish,
        ProjectHealthDependencyInfo? dependencies,
        ProjectHealthInternalStateInfo? internalState,
        ProjectHealthPersistedLinkCheckInfo? persistedLinkCheck,
        bool canOpenProject)
    {
        // Severities are compared case-insensitively. A severity outside these three is counted
        // nowhere and cannot raise the status.
        var errorCount = checks.Count(check => check.Severity.EqualsNoCase("error"));
        var warningCount = checks.Count(check => check.Severity.EqualsNoCase("warning"));
        var infoCount = checks.Count(check => check.Severity.EqualsNoCase("info"));
        var status = errorCount > 0 ? "error" : warningCount > 0 ? "warning" : "ok";

        return new ProjectHealthCheckResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_project_health_check",
                "Use this read-only rollup before or after MCP mutation batches to decide whether narrower validation, build, publish, or repair tools are needed.",
                BuildHealthNextSteps(status, checks),
                [
                    "zp_project_info",
                    "zp_project_upgrade_check",
                    "zp_project_dependency_status_get",
                    "zp_publish_preflight_check",
                    "zp_internal_lists_get",
                    "zp_link_check_results_get",
                    "zp_project_snapshot_create",
                    "zp_usage_guide",
                ],
                [
                    "Does not build, render, publish, test network connectivity, or start a fresh link check.",
                    "Shop validation is opt-in because disabled shop functionality is normal for many projects.",
                    "This is a point-in-time rollup over existing read-only checks; use narrow tools for full details.",
                ]),
            ProjectPath: projectPath,
            Project: project,
            Summary: new ProjectHealthSummaryInfo(
                Status: status,
                errorCount == 0,
                CanOpenProject: canOpenProject,
                CanBuild: publish?.CanBuild,
                CanPublishAfterBuild: publish?.CanPublishAfterBuild,
                NeedsUpgrade: upgrade?.NeedUpgrade,
                NeedsDependencyDownload: dependencies?.NeedsDependencyDownload,
                HasInternalPendingWork: internalState?.HasPendingWork,
                PersistedLinkIssues: persistedLinkCheck?.IssueCount,
                ErrorCount: errorCount,
                WarningCount: warningCount,
                InfoCount: infoCount,
                CheckedUtc: DateTime.UtcNow,
                RecommendedNextSteps: BuildHealthNextSteps(status, checks)),
            Upgrade: upgrade,
            Publish: publish,
            Dependencies: dependencies,
            InternalState: internalState,
            PersistedLinkCheck: persistedLinkCheck,
            Checks: checks,
            Warnings: warnings);
    }

    /// <summary>
    /// Returns between two and six hints. The "ok" status gets two fixed hints. Any other status
    /// gets up to five fix-tool lines, or one generic line when no check has a fix tool, followed
    /// by the rerun reminder.
    /// </summary>
    private static IReadOnlyList<string> BuildHealthNextSteps(string status, IReadOnlyList<ProjectHealthCheckItemInfo> checks)
    {
        if (status.EqualsNoCase("ok"))
        {
            return
            [
                "Use zp_project_snapshot_create before a mutation batch when before/after drift detection is useful.",
                "Use zp_build_website or zp_link_check_start when generated output or live link state must be validated.",
            ];
        }

        // Deduplication runs on the formatted sentence, case-insensitively, so repeated checks
        // with the same tool and code collapse into one line. Take(5) then keeps the first five
        // unique lines in check order.
        var actions = checks
            .Where(check => !string.IsNullOrWhiteSpace(check.FixTool))
            .Select(check => $"Use {check.FixTool} for {check.Code}.")
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .Take(5)
            .ToList();

        if (actions.Count == 0)
            actions.Add("Inspect checks[] and use related_tool for the affected section.");

        actions.Add("Rerun zp_project_health_check after fixes or intentional waivers.");
        return actions;
    }

    /// <summary>
    /// A sub-check that threw is recorded as a warning, not an error. On its own it can raise the
    /// status at most to "warning", and it points to the diagnosis tool with the exception message
    /// as its description.
    /// </summary>
    private static void AddCheckException(ICollection<ProjectHealthCheckItemInfo> checks, string code, string title, Exception exception, string relatedTool)
    {
        checks.Add(new ProjectHealthCheckItemInfo(
            Code: code,
            Severity: "warning",
            Title: title,
            Description: exception.Message,
            RelatedTool: relatedTool,
            FixTool: "zp_error_diagnose"));
    }

    /// <summary>
    /// Null, empty and whitespace-only values are skipped, so the null-forgiving operator only ever
    /// sees filtered values.
    /// </summary>
    private static void AddWarnings(ICollection<string> target, IEnumerable<string?> values)
    {
        foreach (var value in values.Where(value => !string.IsNullOrWhiteSpace(value)))
            target.Add(value!);
    }

    /// <summary>
    /// Maps any casing of "error" or "warning" to its lowercase form. Everything else, including
    /// null or an unknown word like "critical", becomes "info", so "WARNING" yields "warning".
    /// </summary>
    private static string NormalizeHealthSeverity(string severity)
    {
        return severity != null && severity.EqualsNoCase("error") ? "error" :
            severity != null && severity.EqualsNoCase("warning") ? "warning" :
            "info";
    }

    /// <summary>
    /// Uses the same 1 to 10,000 range as maxChanges in CompareProjectSnapshot.
    /// </summary>
    private static void ValidateSnapshotMaxItems(int maxItemsPerSection)
    {
        if (maxItemsPerSection is < 1 or > 10_000)
            throw new ArgumentOutOfRangeException(nameof(maxItemsPerSection), maxItemsPerSection, $"maxItemsPerSection muss zwischen 1 und {10_000} liegen.");
    }

    /// <summary>
    /// Sorting every section by stable keys makes the same project always hash to the same
    /// fingerprint, whatever order the managers return items in. The fingerprint is computed over
    /// the full arrays, and only the returned row arrays are cut to maxItemsPerSection. CreatedUtc
    /// is not hashed, so two snapshots of an unchanged project taken at different times match.
    /// </summary>
    private static ProjectSnapshotInfo CreateProjectSnapshotInfo(
        WebProject project,
        string resolvedProjectPath,
        bool includeArticleFingerprints,
        bool includeAssets,
        int maxItemsPerSection)
    {
        var projectInfo = BuildProjectInfo(project, resolvedProjectPath);
        // Pages are ordered by folder, parent, position, then ID. The ID comes last as a
        // tie-breaker so that equal positions still sort the same way each time.
        var pages = project.PageManager.GetAllPagesFlat()
            .Cast<NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage>()
            .Where(page => page != null)
            .OrderBy(page => page.ProjectFolderID)
            .ThenBy(page => page.ParentPageID)
            .ThenBy(page => page.OrderPosition)
            .ThenBy(page => page.ID)
            .ToArray();

        var pageSnapshots = pages.Select(page => CreatePageSnapshot(project, page)).ToArray();
        // Articles are gathered only from non-folder pages, in every active mode, so inactive
        // articles are included. When this option is off the section is empty, yet the fingerprint
        // still differs from an option-on snapshot because the options themselves are hashed.
        var articleSnapshots = includeArticleFingerprints
            ? pages
                .Where(page => !page.IsProjectFolder)
                .SelectMany(page => project.PageManager.GetArticles(page, NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageActiveMode.All))
                .OrderBy(article => article.PageID)
                .ThenBy(article => article.AreaName, StringComparer.OrdinalIgnoreCase)
                .ThenBy(article => article.OrderPosition)
                .ThenBy(article => article.ID)
                .Select(CreateArticleSnapshot)
                .ToArray()
            : [];
        // Image and file assets are merged into one list, ordered by type case-insensitively, then
        // by ID.
        var assetSnapshots = includeAssets
            ? project.AssetManager.GetAllImageAssets()
                .Select(asset => CreateAssetSnapshot(ToAssetInfo(asset)))
                .Concat(project.AssetManager.GetAllFileAssets().Select(asset => CreateAssetSnapshot(ToAssetInfo(asset))))
                .OrderBy(asset => asset.Type, StringComparer.OrdinalIgnoreCase)
                .ThenBy(asset => asset.Id)
                .ToArray()
            : [];
        var settingsSnapshot = CreateProjectSnapshotSettings(project);
        var options = new ProjectSnapshotOptionsInfo(includeArticleFingerprints, includeAssets, maxItemsPerSection);
        // Counts describe the full sections and the Returned values describe the capped ones. With
        // 12,000 pages and a limit of 10,000, PageCount is 12,000, PagesReturned is 10,000 and
        // Truncated is true.
        var summary = new ProjectSnapshotSummaryInfo(
            PageCount: pageSnapshots.Length,
            PagesReturned: Math.Min(pageSnapshots.Length, maxItemsPerSection),
            ArticleCount: articleSnapshots.Length,
            ArticlesReturned: Math.Min(articleSnapshots.Length, maxItemsPerSection),
            AssetCount: assetSnapshots.Length,
            AssetsReturned: Math.Min(assetSnapshots.Length, maxItemsPerSection),
            Truncated: pageSnapshots.Length > maxItemsPerSection || articleSnapshots.Length > maxItemsPerSection || assetSnapshots.Length > maxItemsPerSection);
        var projectSnapshot = new ProjectSnapshotProjectInfo(
            projectInfo.ProjectPath,
            projectInfo.ProjectName,
            projectInfo.WwwAddress,
            projectInfo.DatabaseType,
            projectInfo.PageCount,
            projectInfo.ProjectFolderCount,
            projectInfo.ArticleCount,
            projectInfo.ImageAssetCount,
            projectInfo.FileAssetCount);
        // The hash input combines project info, settings, every page, article and asset row, and
        // the options.
        var fingerprint = HashCanonical(BuildSnapshotCanonical(projectSnapshot, settingsSnapshot, pageSnapshots, articleSnapshots, assetSnapshots, options));

        return new ProjectSnapshotInfo(
            SchemaVersion: "1",
            CreatedUtc: DateTime.UtcNow,
            Fingerprint: fingerprint,
            Options: options,
            Project: projectSnapshot,
            Settings: settingsSnapshot,
            Summary: summary,
            Pages: pageSnapshots.Take(maxItemsPerSection).ToArray(),
            Articles: articleSnapshots.Take(maxItemsPerSection).ToArray(),
            Assets: assetSnapshots.Take(maxItemsPerSection).ToArray());
    }

    /// <summary>
    /// Enum options are stored as their string names, so they compare as text in the snapshot.
    /// </summary>
    private static ProjectSnapshotSettingsInfo CreateProjectSnapshotSettings(WebProject project)
    {
        var settings = project.SettingsGeneral;
        return new ProjectSnapshotSettingsInfo(
            WwwAddress: settings.WwwAddress,
            SitemapGenerationOption: settings.SitemapGenerationOption.ToString(),
            RssGenerationOption: settings.RssGenerationOption.ToString(),
            GenerateRobotsTxt: settings.WantGenerateRobotsTxt,
            CompressCssFiles: settings.CompressCssFiles,
            CompressJavaScriptFiles: settings.CompressJavaScriptFiles,
            CompressHtmlFiles: settings.CompressHtmlFiles,
            WrittenTextFileEncoding: settings.RawWrittenTextFileEncoding);
    }

    /// <summary>
    /// Project folders report 0 articles without querying the page manager. The hashed canonical
    /// string includes fields missing from the returned record, such as Description, MetaKeywords,
    /// SitemapFlag and TemplateFile. A page's hash can therefore change while none of its visible
    /// fields do. Fields are joined with the U+001F unit separator so adjacent values keep distinct
    /// boundaries, and null MetaKeywords become an empty string.
    /// </summary>
    private static ProjectPageSnapshotInfo CreatePageSnapshot(WebProject project, NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage page)
    {
        var articleCount = page.IsProjectFolder ? 0 : project.PageManager.GetArticles(page, NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageActiveMode.All).Count;
        var canonical = string.Join('\u001F',
            page.ID,
            page.ParentPageID,
            page.ProjectFolderID,
            page.Type.ToString(),
            page.OrderPosition,
            page.ObjectID,
            page.Name,
            page.Title,
            page.Description,
            page.SeoKeywords,
            string.Join(",", page.MetaKeywords ?? []),
            page.FileName,
            page.FileType,
            page.FolderName,
            page.TargetUrl,
            page.TargetTarget,
            page.TargetNoFollow,
            page.SitemapFlag,
            page.AlwaysBuild,
            page.TemplateFile,
            page.Language2,
            page.IsActive,
            page.IsVisible,
            page.HideInTree,
            articleCount);
        return new ProjectPageSnapshotInfo(
            page.ID,
            page.ParentPageID,
            page.ProjectFolderID,
            page.Type.ToString(),
            page.OrderPosition,
            page.ObjectID,
            page.Name,
            page.Title,
            page.FileName,
            page.FolderName,
            page.TargetUrl,
            page.IsActive,
            page.IsVisible,
            page.HideInTree,
            articleCount,
            HashCanonical(canonical));
    }

    /// <summary>
    /// Field values are sorted by name case-insensitively and joined with U+001E, and that string
    /// is nested as the last U+001F-separated field. Their source order therefore never changes the
    /// hash. EditorType, ItemTemplateName and the field values are hashed but not returned, so an
    /// edited article body shows up only as a changed hash.
    /// </summary>
    private static ProjectArticleSnapshotInfo CreateArticleSnapshot(NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article)
    {
        var fieldValues = GetArticleFieldValues(article);
        var valuesCanonical = string.Join('\u001E', fieldValues
            .OrderBy(value => value.Name, StringComparer.OrdinalIgnoreCase)
            .Select(value => value.Name + "=" + value.Value));
        var canonical = string.Join('\u001F',
            article.ID,
            article.PageID,
            article.ContainerID,
            article.ParagraphID,
            article.ParagraphColumnID,
            article.AreaName,
            article.OrderPosition,
            article.ObjectID,
            article.Name,
            article.StyleName,
            article.EditorType.ToString(),
            article.ItemTemplateName,
            article.IsActive,
            article.AlwaysBuild,
            valuesCanonical);
        return new ProjectArticleSnapshotInfo(
            article.ID,
            article.PageID,
            article.ContainerID,
            article.ParagraphID,
            article.ParagraphColumnID,
            article.AreaName,
            article.OrderPosition,
            article.ObjectID,
            article.Name,
            article.StyleName,
            article.IsActive,
            article.AlwaysBuild,
            HashCanonical(canonical));
    }
}
