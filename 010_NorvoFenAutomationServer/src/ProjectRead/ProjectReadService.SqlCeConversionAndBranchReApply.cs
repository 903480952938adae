/*
 * Creates or changes project data for the automation server, wrapping each outcome in a result
 * that carries discovery metadata, mutation info and before/after state. The SQL CE conversion and
 * the branch package re-apply follow the same order. They refuse unless their confirm flag is set,
 * settle the backup question through CreateSafetyBackupIfNeededAsync before any read-write open,
 * and then do the work inside an OpenProject callback. The conversion reopens the project
 * read-only afterwards to read the new database state. The re-apply counts pages, assets and users
 * around the native action and its flushes. CreateShopArticleAttribute inserts an attribute into
 * an attribute set at a one-based position and reloads the set to report what was stored.
 */
using System.ComponentModel;
using System.Collections;
using System.Data.Common;
using Microsoft.Extensions.DependencyInjection;
using ModelContextProtocol;
using ModelContextProtocol.AspNetCore;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.Data;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using DbType = NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage.WebDatabaseType;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Opens the project up to three times: read-only to decide whether a backup is needed,
    /// read-write to convert, and read-only again to describe the result. A project already on
    /// SqlCe is reported as not performed rather than rejected. Any type other than SqlServer or
    /// SqlCe throws inside the write callback, which runs after the backup decision.
    /// </summary>
    public async Task<ProjectDatabaseMaintenanceResult> ConvertProjectToSqlCe(
        string projectPath,
        bool confirmConvertToSqlCe,
        string? backupDestinationFolderPath = null,
        bool confirmNoBackup = false,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // Checked before any project is opened, so a missing confirmation changes nothing on disk.
        if (!confirmConvertToSqlCe)
            throw new InvalidOperationException("SQL-CE-Konvertierung verändert Projektkonfiguration und Datenbankdateien. Setzen Sie confirmConvertToSqlCe=true.");

        // This pass is used only for its database type, which decides whether a backup is
        // required. Its Project info does not reach the result.
        var before = OpenProject(
            projectPath,
            ReadOnlyMode.ReadOnly,
            false,
            (project, resolvedProjectPath) => new
            {
                Project = BuildProjectInfo(project, resolvedProjectPath),
                Database = CreateDatabaseStateInfo(project),
            });
        // Compares the string built by CreateDatabaseStateInfo, so an already-SqlCe project needs
        // no backup. Every other type, including types the write callback later rejects, still
        // demands a backup folder or confirmNoBackup.
        var backupRequired = !before.Database.DatabaseType.Equals("SqlCe", StringComparison.OrdinalIgnoreCase);
        // Awaited before the read-write open, so any backup is taken before conversion. With no
        // folder and confirmNoBackup false this throws, and nothing is converted.
        var backup = await CreateSafetyBackupIfNeededAsync(
            projectPath,
            backupDestinationFolderPath,
            confirmNoBackup,
            backupRequired,
            "Die SQL-CE-Konvertierung benötigt vor der Mutation einen Backup-Zielordner oder confirmNoBackup=true.",
            cancellationToken).ConfigureAwait(false);
        // Filled only by the reopen after a conversion; the write callback adds nothing to it.
        var warnings = new List<string>();
        var converted = OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            true,
            (project, resolvedProjectPath) =>
            {
                var startedAt = DateTime.UtcNow;
                // Read inside the write callback rather than reused from the first pass, so Before
                // shows the state at the moment of conversion.
                var databaseBefore = CreateDatabaseStateInfo(project);
                // The type is checked again because the first pass ran in a separate open. Both
                // branches return the same anonymous shape, so the caller reads Performed without
                // casting.
                if (project.DatabaseInformation.DatabaseType == DbType.SqlCe)
                    return new
                    {
                        Project = BuildProjectInfo(project, resolvedProjectPath),
                        Before = databaseBefore,
                        Performed = false,
                        Started = startedAt,
                        Finished = DateTime.UtcNow,
                        Message = "Das Projekt verwendet bereits SqlCe. Es wurde keine Konvertierung ausgeführt.",
                    };

                if (project.DatabaseInformation.DatabaseType != DbType.SqlServer)
                    throw new InvalidOperationException($"Nur SQL-Server-Projekte werden für SQL-CE-Konvertierung unterstützt, nicht {project.DatabaseInformation.DatabaseType}.");

                // A SqlServer type alone is not enough: ProjectMover needs the SqlServer
                // information subclass, and a mismatch throws here.
                var sqlServerInformation = project.DatabaseInformation as SqlServerProjectDatabaseInformation
                    ?? throw new InvalidOperationException("Die SQL-Server-Projektdatenbankinformationen sind nicht verfügbar.");
                var projectMover = new ProjectMover(project);
                // The cancellation token is not passed to this call.
                projectMover.ConvertSqlServerToSqlCe(sqlServerInformation);
                return new
                {
                    Project = BuildProjectInfo(project, resolvedProjectPath),
                    Before = databaseBefore,
                    Performed = true,
                    Started = startedAt,
                    Finished = DateTime.UtcNow,
                    Message = "Das Projekt verwendet nun SqlCe.",
                };
            });
        var projectInfo = converted.Project;
        // When nothing was converted, the state read in the write callback also serves as the
        // after state. After a conversion it starts null and is set only if the reopen below
        // succeeds.
        ProjectDatabaseStateInfo? databaseAfter = converted.Performed ? null : converted.Before;
        if (converted.Performed)
        {
            // A failed reopen does not fail the operation, because the conversion has already
            // happened. The error becomes a warning, and the result keeps the project info from
            // the write callback with a null after state.
            try
            {
                var afterOpen = OpenProject(
                    projectPath,
                    ReadOnlyMode.ReadOnly,
                    false,
                    (project, resolvedProjectPath) => new
                    {
                        Project = BuildProjectInfo(project, resolvedProjectPath),
                        Database = CreateDatabaseStateInfo(project),
                    });
                projectInfo = afterOpen.Project;
                databaseAfter = afterOpen.Database;
            }
            catch (Exception exception)
            {
                warnings.Add($"Projekt wurde konvertiert, konnte aber für die Nachher-Zusammenfassung nicht geöffnet werden: {exception.Message}");
            }
        }

        // The changed-target list is empty when no conversion ran. The last flag of the
        // maintenance info is true only when a backup was required, none was made and the caller
        // opted out with confirmNoBackup.
        return new ProjectDatabaseMaintenanceResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_project_database_convert_to_sqlce",
                "Converts a project database from SQL Server to SQL CE using the same ProjectMover path as the Scheduler convert-to-sqlce command.",
                ["Call zp_project_info to verify the converted project.", "Call zp_build_website when generated output should be refreshed after database migration."],
                ["zp_project_backup_create", "zp_project_info", "zp_build_website", "zp_project_database_convert_to_sqlce_start", "zp_error_diagnose", "zp_usage_guide"],
                [
                    "Requires confirmConvertToSqlCe=true.",
                    "If conversion is needed, pass backupDestinationFolderPath or explicitly set confirmNoBackup=true.",
                    "This mutates project database configuration and local database files; it does not build, publish, or upload.",
                    "Cancellation is cooperative and cannot roll back ProjectMover work already performed.",
                ],
                false),
            new AutomationMutationInfo(
                "convert_project_database_to_sqlce",
                converted.Performed,
                converted.Performed ? ["DatabaseConfiguration", "DatabaseFile"] : Array.Empty<string>(),
                warnings),
            projectInfo,
            backup,
            new ProjectDatabaseMaintenanceInfo(
                "convert_project_database_to_sqlce",
                converted.Started,
                converted.Finished,
                converted.Before,
                databaseAfter,
                converted.Performed,
                backupRequired,
                backup is not null,
                backupRequired && backup is null && confirmNoBackup,
                converted.Message));
    }
    /// <summary>
    /// Reads package info from sourcePath first, then always requires a backup or confirmNoBackup,
    /// unlike the conversion. Inside one read-write open it records counts, refreshes page
    /// keywords, runs the native action, optionally marks pages dirty, flushes, and counts again. A
    /// reported failure of the action throws, so no summary or result is built for that call.
    /// </summary>
    public async Task<BranchContentReApplyResult> ReApplyBranchContentPackage(
        string projectPath,
        string sourcePath,
        bool confirmReApplyBranch,
        string? backupDestinationFolderPath = null,
        bool confirmNoBackup = false,
        bool clearImageAssetsBefore = true,
        bool clearFileAssetsBefore = true,
        bool importLogo = true,
        bool markAllPagesDirty = true,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        if (!confirmReApplyBranch)
            throw new InvalidOperationException("Branch-Reapply ersetzt Projektinhalte dauerhaft. Setzen Sie confirmReApplyBranch=true.");

        // Runs before the backup, so an exception here stops the operation before any backup is
        // written.
        var packageInfo = ReadBranchContentPackageInfo(sourcePath);
        // backupRequired is the constant true here. The call therefore writes a backup, throws, or
        // returns null only when confirmNoBackup is set.
        var backup = await CreateSafetyBackupIfNeededAsync(
            projectPath,
            backupDestinationFolderPath,
            confirmNoBackup,
            true,
            "Branch-Reapply benötigt vor der Mutation einen Backup-Zielordner oder confirmNoBackup=true.",
            cancellationToken).ConfigureAwait(false);

        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            true,
            (project, resolvedProjectPath) =>
            {
                // backup is fully known before the callback opens WebProject (confirmNoBackup / optional backup paths).
                var warnings = new List<string>();
                // Counts active pages in every visibility mode. The same criteria are used after
                // the flushes, so the two counts are comparable.
                var pageCountBefore = project.PageManager.GetPageCount(new WebPageRetrieveCriteria(), PageActiveMode.Active, PageVisibleMode.AllPages);
                var rootFolderIdBefore = project.PageManager.RootProjectFolder?.ID;
                var assetsBefore = CountBranchAssets(project);

                // The action reads the package from the job's source path itself; it is handed the
                // project opened here, so that it applies the package to this open project.
                var sourceProject = project;

                // The keyword refresh runs on the pages as they are before the import. Its
                // per-page failures go into the same warnings list the result reports, and
                // cancellation is honoured inside it, before the action starts.
                var cleanupPrepare = RunCleanupPrepare(project, progress, cancellationToken, warnings);

                // Resolved after the keyword refresh, so a missing native app throws only after
                // keywords have already been updated.
                var sourceApp = GetNativeApp()
                    ?? throw new InvalidOperationException("NativeBranchContentReApplyAction kann nicht erstellt werden, weil keine native NorvoFen-App verfügbar ist (/api/apps/active).");

                // ProjectPath is taken from the opened project rather than from the projectPath
                // argument.
                var jobInformation = new NativeJobInformation
                {
                    ProjectPath = project.ProjectInformation.ProjectPath,
                    SourcePath = sourcePath,
                    // The package's import clears images and files together, so they are cleared
                    // only when both are asked for.
                    ClearAllBefore = clearImageAssetsBefore && clearFileAssetsBefore,
                    ImportLogo = importLogo,
                };
                var action = new NativeBranchContentReApplyAction(sourceApp, sourceProject);
                // Handle is not expected to report failure by throwing. The outcome is read
                // afterwards from CanceledOrFailed and FailureText.
                action.Handle(jobInformation);

                // Only an explicit true counts as failure. A blank FailureText falls back to a
                // generic message.
                if (action.CanceledOrFailed == true)
                {
                    var failureMessage = string.IsNullOrWhiteSpace(action.FailureText)
                        ? "Branch-Content Re-Apply wurde abgebrochen oder ist fehlgeschlagen."
                        : action.FailureText;
                    // Throwing inside the callback means no result is returned. A backup made
                    // earlier remains in place.
                    throw new InvalidOperationException(failureMessage);
                }

                // Runs before the flush sequence below, so the dirty marking happens before
                // pending changes are written out.
                if (markAllPagesDirty)
                {
                    project.DependencyManager.SetAllPagesDirty("Branchen-Paket wurde per AutomationServer erneut angewendet.", PageSetDirtyMode.All);
                }

                // Counting after the action and again after the flushes lets the summary show
                // whether asset counts move when pending data is written. For example, the image
                // counts could read 12 before, 0 after a clearing import, and 30 after the flush.
                var assetsAfterBeforeFlush = CountBranchAssets(project);

                // The flushes run in this order: page information, then the data model, the
                // project, and finally the saved database data.
                project.UpdatePageInformations();
                project.DataModelProvider.Flush();
                project.FlushChanges();
                project.DatabaseInformation.FlushSavedData();

                var assetsAfter = CountBranchAssets(project);
                var pageCountAfter = project.PageManager.GetPageCount(new WebPageRetrieveCriteria(), PageActiveMode.Active, PageVisibleMode.AllPages);
                var rootFolderIdAfter = project.PageManager.RootProjectFolder?.ID;
                var userManagementImportCounts = CreateUserManagementImportCounts(project);
                // The clear flag reported is the combined value actually handed to the action, not
                // either input alone. The sixth argument is a constant false.
                var summary = new ProjectBranchReApplyInfo(
                    sourcePath,
                    project.ProjectInformation.ProjectPath,
                    importLogo,
                    clearImageAssetsBefore && clearFileAssetsBefore,
                    markAllPagesDirty,
                    false,
                    pageCountBefore,
                    pageCountAfter,
                    rootFolderIdBefore,
                    rootFolderIdAfter,
                    assetsBefore.ImageCount,
                    assetsAfterBeforeFlush.ImageCount,
                    assetsAfter.ImageCount,
                    assetsBefore.FileCount,
                    assetsAfterBeforeFlush.FileCount,
                    assetsAfter.FileCount,
                    Warnings: warnings);
                // The mutation is reported as performed, because reaching this point means the
                // action did not report failure.
                return new BranchContentReApplyResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_project_branch_content_reapply",
                        "Re-applies a native NorvoFen .bpk or .zbc branch content package into an existing project using the same NativeBranchContentReApplyAction path the Scheduler GUI uses for its 'Import a full package' action. Unlike zp_project_branch_update (which fast-merges into the current branch), this replaces the destination project's current content with the merged package content, preserving the project's identity and settings.",
                        ["Call zp_project_info to verify the destination project after re-apply.", "Run zp_repository_prepare when platform publishing requires repository-relative Object_RefN keys, then re-run zp_cloud_preflight before any upload plan.", "Use the build/publish/cloud tools separately; import re-apply does not build or upload."],
                        ["zp_project_info", "zp_project_hierarchy", "zp_repository_prepare", "zp_cloud_preflight", "zp_cloud_s3_prefix_prepare", "zp_cloud_ops_listing_list", "zp_project_backup_create", "zp_project_database_convert_to_sqlce", "zp_error_diagnose"],
                        [
                            "Requires confirmReApplyBranch=true. The action replaces destination project contents; ensure the destination is a disposable or intentionally accepted target.",
                            "Provide backupDestinationFolderPath for a .bpk/.zbc safety backup before mutation, or explicitly set confirmNoBackup=true.",
                            "This treats the source path as a native .bpk or .zbc and rejects .zp files; use zp_project_copy_zp for NorvoFen Project transport.",
                            "This imports package content locally; it does not build generated output, publish to destinations, or upload to S3 destinations. Follow with zp_repository_prepare (repository keyword refs) and zp_cloud_preflight when publishing to S3.",
                            "User Management (Memberships, Users, User Groups) is imported as-is by the action. A post-import user-management diagnostics result is attached to the summary; review it before publishing if recreated imports risk account mismatches.",
                        ]),
                    new AutomationMutationInfo(
                        "reapply_branch_content_package",
                        true,
                        [
                            ImportedPackageContentMutationTarget,
                            RefreshesGeneratedProjectOutputTarget,
                        ],
                        warnings,
                        AutomationMutationRefreshInfo.GeneratedOutputRefresh(
                            [
                                "Stale publishing channels can be refreshed explicitly with zp_publishing_channel_operation_channel_refresh_stale after reviewing rollups from zp_publishing_channel_operation_query.",
                            ],
                            true)),
                    BuildProjectInfo(project, resolvedProjectPath),
                    packageInfo,
                    backup,
                    summary,
                    userManagementImportCounts,
                    cleanupPrepare);
            });
    }

    /// <summary>
    /// Returns null in two cases that callers tell apart through their own flags: no backup was
    /// required, or one was required and the caller set confirmNoBackup. A non-blank folder takes
    /// precedence over confirmNoBackup, so passing both still makes a backup. Example: required,
    /// blank folder and confirmNoBackup false throws with missingBackupMessage.
    /// </summary>
    private async Task<ProjectBackupInfo?> CreateSafetyBackupIfNeededAsync(
        string projectPath,
        string? backupDestinationFolderPath,
        bool confirmNoBackup,
        bool backupRequired,
        string missingBackupMessage,
        CancellationToken cancellationToken)
    {
        if (!backupRequired)
            return null;

        if (!string.IsNullOrWhiteSpace(backupDestinationFolderPath))
        {
            // Any exception from CreateProjectBackup propagates, so the caller's mutation never
            // starts.
            var backupResult = await CreateProjectBackup(
                projectPath,
                backupDestinationFolderPath!,
                true,
                true,
                false,
                true,
                false,
                false,
                cancellationToken).ConfigureAwait(false);
            return backupResult.Backup;
        }

        if (!confirmNoBackup)
            throw new InvalidOperationException(missingBackupMessage);

        return null;
    }

    /// <summary>
    /// Walks every active project folder and refreshes the stored keywords of each page reached
    /// through it, deep. A page reached from several folders is handled once. A failure on one page
    /// is counted, and recorded when warnings is not null, without stopping the loop. Cancellation
    /// throws between folders.
    /// </summary>
    private static ProjectCleanupPrepareInfo RunCleanupPrepare(
        WebProject project,
        IProgress<ProgressNotificationValue>? progress,
        CancellationToken cancellationToken,
        ICollection<string>? warnings)
    {
        var startedAt = DateTime.UtcNow;
        var projectFolders = project.PageManager.GetAllProjectFolders(PageActiveMode.Active, PageVisibleMode.AllPages);
        // Deep folder listings can overlap, so pages are deduplicated by ID across all folders.
        var processedPageIds = new HashSet<int>();
        var updatedPageKeywords = 0;
        var keywordFailures = 0;
        var processedProjectFolderCount = 0;

        foreach (var projectFolder in projectFolders)
        {
            // Checked once per folder, not per page, so a folder in progress is finished before
            // cancellation takes effect.
            cancellationToken.ThrowIfCancellationRequested();
            processedProjectFolderCount++;
            if (progress is not null)
            {
                // With 3 folders the reports read 1/3, 2/3 and 3/3, one report per folder before
                // its pages are processed.
                progress.Report(new ProgressNotificationValue
                {
                    Progress = processedProjectFolderCount,
                    Total = Math.Max(1, projectFolders.Count),
                    Message = $"Aktualisiere Seitenschlüsselwörter für Projektordner {processedProjectFolderCount}/{projectFolders.Count}.",
                });
            }
            var pages = project.PageManager.GetAllProjectFolderPagesDeep(
                projectFolder.ID,
                PageActiveMode.Active,
                PageDirtyMode.AllPages,
                StoreInformation.All);
            foreach (WebPage page in pages)
            {
                if (!processedPageIds.Add(page.ID))
                    continue;
                // Counted before the attempt, so the count includes failures and matches the
                // number of distinct pages. With 10 pages and 2 failures it is 10, and
                // keywordFailures is 2.
                updatedPageKeywords++;
                try
                {
                    WebPageKeywordsHelper.UpdateKeywords(page);
                }
                catch (Exception exception)
                {
                    keywordFailures++;
                    warnings?.Add($"Seitenschlüsselwörter für Seite {page.ID} konnten nicht aktualisiert werden: {exception.Message}");
                }
            }
        }

        // Both timestamps are UTC. The message states that only the keyword step is carried out.
        return new ProjectCleanupPrepareInfo(
            startedAt,
            DateTime.UtcNow,
            projectFolders.Count,
            processedPageIds.Count,
            updatedPageKeywords,
            keywordFailures,
            "Aktueller Scheduler-Cleanup aktualisiert gespeicherte Seitenschlüsselwörter; weitere Prepare-Schritte sind in der Runtime derzeit nicht implementiert.");
    }

    /// <summary>
    /// Users and groups come from the user manager, in all activity modes. Memberships come from a
    /// direct COUNT on the UserMembership table, which counts as 0 when the project has no
    /// DataQuerier.
    /// </summary>
    private static UserManagementImportCountsInfo? CreateUserManagementImportCounts(WebProject project)
    {
        var users = project.UserManager.GetAllUsers(UserRetrieveActiveMode.AllUsers);
        var userGroups = project.UserManager.GetAllUserGroups();
        // Convert.ToInt32 accepts whichever numeric type the provider returns for COUNT(*).
        var membershipCount = Convert.ToInt32(project.DataQuerier?.ExecuteValue(
            "SELECT COUNT(*) FROM [UserMembership]",
            new DataCacheInformation(["UserMembership"])) ?? 0);

        return new UserManagementImportCountsInfo(
            users.Count,
            users.Count(user => user.IsActive),
            users.Count(user => user.IsActiveDirectoryUser),
            userGroups.Count,
            userGroups.Count(group => group.IsActive),
            userGroups.Count(group => group.IsActiveDirectoryGroup),
            membershipCount);
    }

    /// <summary>
    /// A missing DatabaseInformation gives an empty type string and null paths instead of an
    /// exception. Refresh runs first because FileInfo caches Exists and Length. Length is read only
    /// for an existing file, since FileInfo.Length throws for a missing one.
    /// </summary>
    private static ProjectDatabaseStateInfo CreateDatabaseStateInfo(WebProject project)
    {
        var databaseInformation = project.DatabaseInformation;
        var databaseFile = databaseInformation?.DatabaseFilePath;
        databaseFile?.Refresh();
        return new ProjectDatabaseStateInfo(
            databaseInformation?.DatabaseType.ToString() ?? string.Empty,
            databaseFile?.FullName,
            databaseFile?.Exists ?? false,
            databaseFile?.Exists is true ? databaseFile.Length : null,
            databaseInformation?.SafeConfigFilePath);
    }

    // -------------------------------------------------------------------
    // Shop Articles (cross-module E-shop attribute management)
    // NorvoFen.RuntimeBusinessLogic Shop Controllers/Models/Infrastructure
    // -------------------------------------------------------------------

    public ShopArticleAttributeMutationResult CreateShopArticleAttribute(
        string projectPath, int attributeSetId, string name, string type, string? languageCode = null,
        int? position = null, int? textMultiLineRowCount = null,
        bool? numericAllowFloat = null, decimal? numericMinValue = null, decimal? numericMaxValue = null,
        bool? selectAllowOwnValues = null, bool? selectShowEmpty = null, string? selectListValues = null)
    {
        // Works inside one read-write open. It loads the set, builds and validates the new
        // attribute, renumbers and stores the whole list, and marks the shop dirty. It then
        // reloads the set to report what was saved.
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                var shopContext = EnsureReadableShop(project);
                var setController = new ShopArticleAttributeSetController(shopContext);
                var attributeSet = GetShopArticleAttributeSet(setController, attributeSetId, nameof(attributeSetId));
                var attributes = GetSortedShopArticleAttributes(attributeSet).ToList();
                // Without a position the attribute goes at the end. With 3 existing attributes
                // targetPosition becomes 4, and 4 is also the upper bound passed to the
                // validation.
                var targetPosition = position ?? attributes.Count + 1;
                ValidateOneBasedPosition(targetPosition, attributes.Count + 1, nameof(position));
                var normalizedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);
                var attributeType = ResolveShopArticleAttributeType(type, nameof(type));
                var normalizedName = NormalizeRequired(name, nameof(name));
                // Defaults are four text rows, no decimals, a numeric range from 0 to
                // DefaultRemoteShopMaxResults, and both select options off. Only one language
                // entry is created, for the resolved language code.
                var attribute = new ShopArticleAttributeModel
                {
                    ArticleAttributeSet = attributeSet,
                    ArticleAttributeSetId = attributeSet.Id ?? 0,
                    Type = attributeType,
                    OrderPosition = targetPosition,
                    TextMultiLineRowCount = textMultiLineRowCount ?? 4,
                    NumericAllowFloat = numericAllowFloat ?? false,
                    NumericMinValue = numericMinValue ?? 0,
                    NumericMaxValue = numericMaxValue ?? DefaultRemoteShopMaxResults,
                    SelectAllowOwnValues = selectAllowOwnValues ?? false,
                    SelectShowEmpty = selectShowEmpty ?? false,
                    Languages =
                    [
                        new ShopArticleAttributeLanguageModel
                        {
                            LanguageCode = normalizedLanguageCode,
                            Name = normalizedName,
                            SelectListValues = NormalizeOptional(selectListValues),
                        },
                    ],
                };
                // Validated before it joins the list, so an invalid attribute leaves the stored
                // set untouched.
                ValidateShopArticleAttribute(attribute, normalizedLanguageCode);
                attributes.Add(attribute);
                // Renumbering works on the in-memory list with the new attribute included, and
                // then the whole list is stored.
                NormalizeShopArticleAttributeOrder(attributes, attribute, targetPosition);
                StoreShopArticleAttributesForAutomation(shopContext, attributeSet, attributes);

                var warnings = new List<string>();
                // Receives the same warnings list that the result reports.
                MarkShopDirtyIfPossible(
                    shopContext,
                    "Shop-Attribut wurde per AutomationServer erstellt.",
                    warnings);
                // The set is reloaded rather than trusting the in-memory models, so the returned
                // ids and positions are the ones read back after storing.
                var refreshedSet = GetShopArticleAttributeSet(setController, attributeSetId, nameof(attributeSetId));
                var refreshedAttributes = GetSortedShopArticleAttributes(refreshedSet);
                // Matches by Id when storing assigned one. Otherwise it uses an exact,
                // case-sensitive name match and takes the last match in sorted order. Last throws
                // if nothing matches.
                var createdAttribute = refreshedAttributes.Last(item => attribute.Id is > 0
                    ? item.Id == attribute.Id
                    : item.Languages?.Any(language => string.Equals(language.Name, normalizedName, StringComparison.Ordinal)) == true);
                return CreateShopArticleAttributeMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_shop_article_attribute_create",
                    "The requested shop article attribute definition was created inside the reusable attribute set.",
                    "create_shop_article_attribute",
                    true,
                    ["Attribute", "Languages", "OrderPosition"],
                    warnings,
                    ToShopArticleAttributeSetInfo(refreshedSet, CountShopArticlesUsingAttributeSet(shopContext, attributeSetId)),
                    ToShopArticleAttributeInfo(createdAttribute, GetShopArticleAttributePosition(refreshedSet, createdAttribute)));
            });
    }
}
