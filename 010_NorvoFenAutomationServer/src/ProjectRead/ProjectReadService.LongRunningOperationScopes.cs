/*
 * Holds the per-call state and step logic for long-running project operations on a WebProject.
 * These operations run a saved Active Directory import, convert the project database to SQL CE,
 * re-apply a branch/content package, import Headstart shop articles from an XLSX file, update a
 * shop option value, and serve the callbacks of a website import. The caller fills each scope's
 * public fields first, then calls its run method with the loaded project and its resolved path.
 * Most scopes move forward through a fixed number of progress steps. Each step goes through a
 * ReportProgress method that first throws if the cancellation token is set and then reports to the
 * optional progress sink. Results combine discovery metadata, mutation info and project snapshots
 * taken before and after the change, and non-fatal problems are collected as warning strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ModelContextProtocol;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Import;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Moving;
using Zeta.VoyagerLibrary.Core.Common.IO;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    private sealed partial class ActiveDirectoryImportRunScope
    {
        /// <summary>
        /// Splits the import into three progress steps. The configuration is resolved by the
        /// scope's configurationUniqueId, user-management counts are read before and after the
        /// importer runs, and UTC start and end times are stamped around the run. The result always
        /// carries RequiresBuild true and lists Users, Groups and Memberships as mutated with an
        /// empty warning list, whatever the counts show.
        /// </summary>
        internal UserManagementActiveDirectoryImportRunResult RunActiveDirectoryImport(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project, string resolvedProjectPath)
        {
            NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings.ActiveDirectoryImportConfiguration configuration = default(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings.ActiveDirectoryImportConfiguration);
            ActiveDirectoryImportConfigurationInfo configurationInfo = default(ActiveDirectoryImportConfigurationInfo);
            // The configuration is looked up before any progress is reported, so an unknown id
            // fails before step 1 of 3 is ever sent.
            configuration = ProjectReadService.GetActiveDirectoryImportConfiguration(project, configurationUniqueId, "configurationUniqueId");
            configurationInfo = ProjectReadService.ToActiveDirectoryImportConfigurationInfo(configuration);
            // The "before" counts are read ahead of startedAtUtc and the importer call, so
            // comparing them with the "after" counts shows what the import changed.
            var before = ProjectReadService.CreateUserManagementImportCounts(project);
            var startedAtUtc = DateTime.UtcNow;
            // The cancellation check inside ReportProgress runs here before the importer starts,
            // so a request that is already cancelled never reaches the LDAP server.
            ReportProgress(
                1f,
                3f,
                "Führe Active-Directory-Import aus.");
            // The importer gets a cancelable built from the same token, so cancellation can also
            // take effect inside the import and not only at the step boundaries around it.
            project.UserManager.ImportFromActiveDirectory(configuration, ProjectReadService.CreateCancelable(cancellationToken), ProjectReadService.CreateStoreInformation());
            // If cancellation arrives during the import, this report throws after the import has
            // already run, and the "after" counts and the result are never produced.
            ReportProgress(
                2f,
                3f,
                "Lese Benutzerverwaltungs-Zähler nach dem Active-Directory-Import.");
            var after = ProjectReadService.CreateUserManagementImportCounts(project);
            var completedAtUtc = DateTime.UtcNow;
            ReportProgress(
                3f,
                3f,
                "Active-Directory-Import abgeschlossen.");
            // The metadata names this tool, the follow-up tools to call and usage notes. The
            // configuration info object provides both the separate configuration entry and the id
            // and name inside the run info.
            return new UserManagementActiveDirectoryImportRunResult(AutomationServerDiscovery.CreateMetadata(
                    "zp_user_management_ad_import_run",
                    "Runs a saved Active Directory import configuration through the Runtime user-management importer.",
                    new[]
                    {
                        "Call zp_user_management_users_list and zp_user_management_groups_list to inspect imported users/groups.",
                        "Call zp_build_website when generated access-control output should reflect changed users or groups."
                    },
                    new[]
                    {
                        "zp_user_management_ad_import_configs_list",
                        "zp_user_management_users_list",
                        "zp_user_management_groups_list",
                        "zp_build_website",
                        "zp_error_diagnose",
                        "zp_usage_guide"
                    },
                    new[]
                    {
                        "Requires confirmActiveDirectoryImport=true.",
                        "Contacts the configured LDAP/Active Directory server.",
                        "LDAP passwords are not returned.",
                        "Build and publish remain separate explicit steps."
                    }),
                new AutomationMutationInfo(
                    "run_active_directory_import",
                    true,
                    new[] { "Users", "Groups", "Memberships" },
                    Array.Empty<string>()),
                ProjectReadService.BuildProjectInfo(project, resolvedProjectPath),
                configurationInfo,
                before,
                after,
                new ActiveDirectoryImportRunInfo(
                    configurationInfo.UniqueId,
                    configurationInfo.Name,
                    startedAtUtc,
                    completedAtUtc,
                    RequiresBuild: true));
        }
        /// <summary>
        /// The token is checked before reporting, so every step boundary is also a cancellation
        /// point that throws OperationCanceledException. A null progress sink only skips the
        /// report; the check still happens.
        /// </summary>
        internal void ReportProgress(float current, float total, string message)
        {
            cancellationToken.ThrowIfCancellationRequested();
            progress?.Report(new ProgressNotificationValue
            {
                Progress = current,
                Total = total,
                Message = message
            });
        }
    }

    /// <summary>
    /// Carries the token, the progress sink and a cached move callback for one SQL CE conversion.
    /// </summary>
    private sealed class SqlCeConversionScope
    {
        public System.Threading.CancellationToken cancellationToken;
        public System.IProgress<ModelContextProtocol.ProgressNotificationValue> progress;
        /// <summary>
        /// Stays null until the first conversion, which assigns ReportMoveProgress to it. Later
        /// moves reuse that delegate, and a value preset by the caller is used as is.
        /// </summary>
        public MoveProgressAction moveProgressAction;

        public SqlCeConversionScope() { }

        /// <summary>
        /// Returns project info, the database state before the call, whether a conversion happened,
        /// UTC start and end, and a message. The already-SQL-CE path returns the current project
        /// info with the flag false; the conversion path returns null project info with the flag
        /// true.
        /// </summary>
        internal ValueTuple<
                NorvoFen.AutomationServer.ProjectRead.ProjectInfo, NorvoFen.AutomationServer.ProjectRead.ProjectDatabaseStateInfo, bool, DateTime, DateTime,
                string> ConvertToSqlCe(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project, string resolvedProjectPath)
        {
            var startedAtUtc = DateTime.UtcNow;
            var databaseStateBefore = ProjectReadService.CreateDatabaseStateInfo(project);
            // When DatabaseInformation is null the comparison is false, so execution moves on to
            // the config-path check below, which then throws.
            if (project.DatabaseInformation?.DatabaseType == NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage.WebDatabaseType.SqlCe)
            {
                var completedAtUtc = DateTime.UtcNow;
                // On the no-op path the progress jumps straight to 2 of 2 and step 1 is never
                // reported.
                ReportProgress(
                    2f,
                    2f,
                    "Projekt verwendet bereits SQL CE.");
                return new(
                    ProjectReadService.BuildProjectInfo(project, resolvedProjectPath),
                    databaseStateBefore,
                    false,
                    startedAtUtc,
                    completedAtUtc,
                    "Projekt verwendet bereits SQL CE; keine Konvertierung nötig.");
            }
            // The null-conditional chain throws InvalidOperationException when
            // DatabaseInformation, its ConfigurationFileSettings or the ConfigFilePath is null.
            if (project.DatabaseInformation?.ConfigurationFileSettings?.ConfigFilePath == null)
            {
                throw new
InvalidOperationException("Die Projekt-Datenbankkonfiguration hat keinen Konfigurationsdateipfad.");
            }
            ReportProgress(
                1f,
                2f,
                "Konvertiere Projekt nach SQL CE.");
            // The move configuration is built from the project's database config file path and a
            // flag that is true only when the project's ReadOnlyMode is ReadOnly.
            var configuration =
new ProjectMoveDatabaseHelper(project.DatabaseInformation.ConfigurationFileSettings.ConfigFilePath).MakeSqlCeMoveConfiguration(project.ReadOnlyMode ==
ReadOnlyMode.ReadOnly);
            // Every status message from the mover goes through the cached callback, so each
            // message is also a cancellation check.
            var mover =
new ProjectMover(project, configuration)
            {
                Action = moveProgressAction ?? (moveProgressAction = ReportMoveProgress)
            };
            // The try/finally disposes the mover whenever it implements IDisposable, whether Move
            // finishes, fails, or is interrupted by a cancellation thrown from a progress
            // callback. Casting through object lets the check compile whatever interfaces
            // ProjectMover declares.
            try
            {
                // Runs synchronously. A cancellation observed in ReportMoveProgress throws out of
                // Move, and the project can be left partly moved.
                mover.Move();
                var completedAtUtc =
DateTime.UtcNow;
                ReportProgress(
                    2f,
                    2f,
                    "SQL-CE-Konvertierung abgeschlossen.");
                // Unlike the no-op path, the first tuple item is null here, so consumers must
                // handle missing project info after a real conversion.
                return new(
                    null,
                    databaseStateBefore,
                    true,
                    startedAtUtc,
                    completedAtUtc,
                    "Projekt wurde nach SQL CE konvertiert.");
            }
            finally
            {
                ((object)mover as
IDisposable)?.Dispose();
            }
        }
        /// <summary>
        /// Same pattern as the other scopes: throw on cancellation first, then report only if a
        /// sink is present.
        /// </summary>
        internal void ReportProgress(float current, float total, string message)
        {
            cancellationToken.ThrowIfCancellationRequested();
            progress?.Report(new ProgressNotificationValue
            {
                Progress = current,
                Total = total,
                Message = message
            });
        }
        /// <summary>
        /// Pins mover messages to step 1 of 2, so during the move the text changes but the progress
        /// fraction stays at one half.
        /// </summary>
        internal void ReportMoveProgress(string message)
        {
            ReportProgress(1f, 2f, message);
        }
    }

    /// <summary>
    /// Carries the package, the clear and import flags, and an optional backup reference for one
    /// re-apply run. The backup is only copied into the result.
    /// </summary>
    private sealed class BranchContentReApplyScope
    {
        public System.Threading.CancellationToken cancellationToken;
        public System.IProgress<ModelContextProtocol.ProgressNotificationValue> progress;
        public BranchContentPackageInfo packageInfo;
        public bool clearImageAssetsBefore;
        public bool clearFileAssetsBefore;
        public bool importLogo;
        public bool markAllPagesDirty;
        public ProjectBackupInfo backup;

        public BranchContentReApplyScope() { }

        /// <summary>
        /// Works in four reported steps: package import, then file assets and logo, then
        /// cleanup/prepare, then completion. Failures in the package import, the file asset import
        /// or the cleanup propagate, while failures of the logo import and of dirty marking become
        /// warnings. The warning list collected along the way becomes the warning list of the
        /// mutation info.
        /// </summary>
        internal BranchContentReApplyResult ReApplyBranchContent(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project, string resolvedProjectPath)
        {
            var dependencyWarnings = new List<string>();
            // Captured before anything is imported, so the result can show the project info both
            // before and after the import.
            var projectInfoBeforeImport = ProjectReadService.BuildProjectInfo(project, resolvedProjectPath);
            var startedAtUtc = DateTime.UtcNow;

            ReportProgress(
                1f,
                4f,
                "Importiere Branch-/Content-Paket.");
            try
            {
                // ClearAllBefore is driven only by clearImageAssetsBefore. File assets are cleared
                // separately, based on clearFileAssetsBefore.
                BranchContentImportController.Import(new BranchContentImportInformation
                {
                    WebProject = project,
                    SourcePath = new(packageInfo.SourcePath),
                    ClearAllBefore = clearImageAssetsBefore,
                    HeaderArticleImageScalingInformation = new()
                });
            }
            finally
            {
                // The finally block turns the dependency manager back on whatever state the import
                // left it in, including when Import throws. The exception still propagates
                // afterwards, and step 2 is then never reported.
                project.DependencyManager.EverythingReallyDisabled = false;
                project.DependencyManager.Enabled = true;
            }

            ReportProgress(
                2f,
                4f,
                "Importiere Datei-Assets und Logo aus Branch-/Content-Paket.");
            // The returned count feeds ImportedFileAssetCount in the result. Helper problems go
            // into the shared warning list.
            var importedFileAssetCount = ProjectReadService.ImportBranchContentFileAssets(project, packageInfo, clearFileAssetsBefore, dependencyWarnings);
            // The logo-only import always passes ClearAllBefore false, so it cannot wipe the
            // content that was just imported. Any exception is downgraded to a warning that
            // includes its message.
            if (importLogo)
            {
                try
                {
                    BranchContentImportController.ImportLogoOnly(new BranchContentImportInformation
                    {
                        WebProject = project,
                        SourcePath = new(packageInfo.SourcePath),
                        ClearAllBefore = false
                    });
                }
                catch (Exception ex)
                {
                    dependencyWarnings.Add($"Logo konnte nicht importiert werden: {ex.Message}");
                }
            }
            // Marks pages and distributable articles dirty when requested. A failure is recorded
            // as a warning and does not abort the run.
            if (markAllPagesDirty)
            {
                try
                {
                    project.DependencyManager.SetAllPagesDirty("Branch-/Content-Paket wurde per AutomationServer erneut angewendet.", PageSetDirtyMode.PagesAndDistributableArticles);
                }
                catch (Exception ex)
                {
                    dependencyWarnings.Add($"Seiten konnten nicht dirty markiert werden: {ex.Message}");
                }
            }

            ReportProgress(
                3f,
                4f,
                "Führe Cleanup/Prepare nach Branch-Reapply aus.");
            // The progress sink and token are handed on directly, so the cleanup step's own
            // reports reach the same client and can be cancelled as well.
            var cleanupPrepare = ProjectReadService.RunCleanupPrepare(project, progress, cancellationToken, dependencyWarnings);

            var completedAtUtc = DateTime.UtcNow;
            ReportProgress(
                4f,
                4f,
                "Branch-Reapply abgeschlossen.");
            // UpdateKeywords is always reported as true, and the mutated list always names the
            // same seven content areas regardless of the flags passed.
            return new BranchContentReApplyResult(AutomationServerDiscovery.CreateMetadata(
                    "zp_branch_content_reapply",
                    "Re-applies a local branch/content package to a project and then runs the Scheduler cleanup-and-prepare step.",
                    new[]
                    {
                        "Call zp_pages_list and zp_assets_list to inspect imported content.",
                        "Call zp_build_website when local output should reflect the imported branch.",
                        "Keep backup.file_path for rollback when a backup was created."
                    },
                    new[]
                    {
                        "zp_branch_content_package_inspect",
                        "zp_project_backup_create",
                        "zp_pages_list",
                        "zp_assets_list",
                        "zp_build_website",
                        "zp_branch_content_reapply_start",
                        "zp_error_diagnose",
                        "zp_usage_guide"
                    },
                    new[]
                    {
                        "Requires confirmReApplyBranch=true.",
                        "Requires backupDestinationFolderPath or confirmNoBackup=true.",
                        "This is a destructive replace-style import for project content.",
                        "Build and publish remain separate explicit steps."
                    }),
                new AutomationMutationInfo(
                    "reapply_branch_content",
                    true,
                    new[]
                    {
                        "Pages",
                        "Articles",
                        "Attributes",
                        "ImageAssets",
                        "FileAssets",
                        "Logo",
                        "PageKeywords"
                    },
                    dependencyWarnings),
                backup,
                packageInfo,
                projectInfoBeforeImport,
                ProjectReadService.BuildProjectInfo(project, resolvedProjectPath),
                new BranchContentImportInfo(
                    packageInfo.SourcePath,
                    packageInfo.XmlFilePath,
                    clearImageAssetsBefore,
                    clearFileAssetsBefore,
                    importedFileAssetCount,
                    importLogo,
                    markAllPagesDirty,
                    UpdateKeywords: true,
                    startedAtUtc,
                    completedAtUtc),
                cleanupPrepare);
        }
        /// <summary>
        /// Throws on cancellation before reporting. With a null sink only the check runs.
        /// </summary>
        internal void ReportProgress(float current, float total, string message)
        {
            cancellationToken.ThrowIfCancellationRequested();
            progress?.Report(new ProgressNotificationValue
            {
                Progress = current,
                Total = total,
                Message = message
            });
        }
    }

    /// <summary>
    /// Holds the source path and target category id for one Headstart article import.
    /// </summary>
    private sealed class ShopHeadstartArticlesImportScope
    {
        public string sourceFilePath;
        public int destinationCategoryId;

        public ShopHeadstartArticlesImportScope() { }

        /// <summary>
        /// Validates the file, resolves the destination category, snapshots the existing article
        /// ids, runs the importer, and then finds the new articles by diffing the ids. The
        /// importer's own count is checked against that diff, and any mismatch becomes a warning.
        /// </summary>
        internal ShopHeadstartArticlesImportResult ImportHeadstartArticles(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project, string resolvedProjectPath)
        {
            var shop = ProjectReadService.EnsureReadableShop(project);
            // Surrounding whitespace is trimmed first, then quotes are stripped from both ends,
            // environment variables are expanded and the result is made absolute. For example, `
            // "%TEMP%\a.xlsx" ` becomes the full path of a.xlsx in the temp folder.
            var sourceFile = new FileInfo(System.IO.Path.GetFullPath(Environment.ExpandEnvironmentVariables(sourceFilePath.Trim().Trim('"'))));
            // The existence check comes before the extension check, so a missing file with any
            // extension reports FileNotFoundException.
            if (!sourceFile.Exists)
            {
                throw new FileNotFoundException($"Die Headstart-Shop-Artikelimportdatei „{sourceFile.FullName}“ wurde nicht gefunden.", sourceFile.FullName);
            }
            // The comparison ignores case, so ".XLSX" is accepted but ".xls" and ".csv" are
            // rejected.
            if (!string.Equals(sourceFile.Extension, ".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Der Headstart-Shop-Artikelimport erwartet eine .xlsx-Datei.", nameof(sourceFilePath));
            }

            var categoryController = new ShopCategoryController(shop);
            var articleController = new ShopArticleController(shop);
            var articleCategoryController = new ShopArticlesCategoriesController(shop);
            // The destination category is resolved before the import, so an unknown id fails
            // without touching the shop.
            var destinationCategory = ProjectReadService.GetShopCategory(categoryController, destinationCategoryId, nameof(destinationCategoryId));
            // Articles with a null Id are stored as 0. A new article without an Id is therefore
            // not treated as new if id 0 was already present.
            var beforeArticleIds = articleController.GetAll(false).Select(article => article.Id ?? 0).ToHashSet();
            var progressMessages = new List<string>();
            var startedAtUtc = DateTime.UtcNow;
            var importedArticleCount = 0;
            // The cancelable always answers Continue and DisableCancel does nothing, so this
            // import cannot be stopped once it starts. Progress text is only collected into
            // progressMessages, and blank messages are dropped.
            ShopLocalDataHeadstartImportController.Import(
                StoreInformation.All,
                new ShopLocalDataHeadstartImportInformation
                {
                    Cancelable = new Cancelable(_ => CancelMode.Continue),
                    SourceFilePath = sourceFile,
                    Project = project,
                    DestinationCategory = destinationCategory,
                    ReportProgress = message =>
                    {
                        if (!string.IsNullOrWhiteSpace(message))
                        {
                            progressMessages.Add(message);
                        }
                    },
                    DisableCancel = () => { },
                    UseAutomationStore = true
                },
                out importedArticleCount);

            var dependencyWarnings = new List<string>();
            // The shop is marked dirty only when the importer reports at least one article; a
            // count of 0 leaves it untouched.
            if (importedArticleCount > 0)
            {
                ProjectReadService.MarkShopDirtyIfPossible(shop, "Shop-Artikel wurden per AutomationServer-Headstart-Import importiert.", dependencyWarnings);
            }
            // The result lists every article whose id was not in the snapshot, in ascending id
            // order and converted with its category links.
            var importedArticleIds = articleController.GetAll(false)
                .Where(article => !beforeArticleIds.Contains(article.Id ?? 0))
                .OrderBy(article => article.Id ?? 0)
                .Select(article => ProjectReadService.ToShopArticleInfo(article, articleCategoryController))
                .ToList();
            var completedAtUtc = DateTime.UtcNow;
            // For example, if the importer reports 5 but only 4 ids are new, this warning records
            // both numbers; the import itself is not rolled back.
            if (importedArticleIds.Count != importedArticleCount)
            {
                dependencyWarnings.Add($"Der Import meldete {importedArticleCount} Artikel, danach wurden {importedArticleIds.Count} neue Artikel-IDs erkannt.");
            }
            // The refresh info it returns is attached to the mutation info, and output is flagged
            // only when the count is above zero.
            var refresh = ProjectReadService.MarkShopOutputDirtyForAutomation(
                project,
                importedArticleCount > 0,
                dependencyWarnings,
                "Shop-Artikel wurden per AutomationServer-Headstart-Import importiert.");

            // The mutation counts as changed and lists ShopArticles only when the reported count
            // is positive, even if the id diff found articles.
            return new ShopHeadstartArticlesImportResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_headstart_articles_import",
                    "Headstart shop articles were imported from a local XLSX file through the existing runtime import parser in automation mode.",
                    new[]
                    {
                        "Call zp_shop_articles_list to refresh the article list for the destination category.",
                        "Call zp_build_website when generated shop output should reflect the imported articles."
                    },
                    new[]
                    {
                        "zp_shop_categories_list",
                        "zp_shop_articles_list",
                        "zp_shop_article_images_list",
                        "zp_shop_validate",
                        "zp_build_website",
                        "zp_usage_guide"
                    },
                    new[]
                    {
                        "The import format is intentionally small: column 1 Name, 2 Number, 3 ShortDescription, 4 Description, 5 Price, 6 ImageFile.",
                        "Relative ImageFile values are resolved relative to the XLSX file folder.",
                        "The tool imports local data only; it does not build, publish, or contact the online shop backend."
                    }),
                new AutomationMutationInfo(
                    "import_shop_headstart_articles",
                    importedArticleCount > 0,
                    importedArticleCount > 0 ? new[] { "ShopArticles" } : Array.Empty<string>(),
                    dependencyWarnings,
                    refresh),
                ProjectReadService.BuildProjectInfo(project, resolvedProjectPath),
                ProjectReadService.ToShopStateInfo(project),
                new ShopHeadstartArticlesImportInfo(
                    sourceFile.FullName,
                    sourceFile.Name,
                    destinationCategoryId,
                    importedArticleCount,
                    progressMessages,
                    startedAtUtc,
                    completedAtUtc),
                ProjectReadService.ToShopCategoryInfo(destinationCategory, categoryController, articleCategoryController),
                importedArticleIds);
        }
    }

    /// <summary>
    /// Provides the progress filter, the new-article test and the article conversion as methods
    /// over shared fields. All three fields must be set before any method is called.
    /// </summary>
    private sealed class ShopHeadstartArticlesImportCallbacks
    {
        public List<string> progressMessages;
        public HashSet<int> beforeArticleIds;
        public ShopArticlesCategoriesController articleCategoryController;
        public ShopHeadstartArticlesImportCallbacks() { }
        /// <summary>
        /// Drops null, empty and whitespace-only messages and keeps the rest in arrival order.
        /// </summary>
        internal void AddProgressMessage(string message)
        {
            if (!string.IsNullOrWhiteSpace(message))
            {
                progressMessages.Add(message);
            }
        }
        /// <summary>
        /// Treats a null Id as 0, matching how the snapshot set is built.
        /// </summary>
        internal bool IsNewArticle(NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleModel article)
        {
            return !beforeArticleIds.Contains(article.Id ?? 0);
        }
        internal ShopArticleInfo ToArticleInfo(NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopArticleModel article)
        {
            return ProjectReadService.ToShopArticleInfo(article, articleCategoryController);
        }
    }

    /// <summary>
    /// A null resolvedCategoryId matches every value. Otherwise the category ids are compared
    /// without regard to case, and a value with no category never matches.
    /// </summary>
    private sealed class ShopOptionValueCategoryFilter
    {
        public string resolvedCategoryId;
        public ShopOptionValueCategoryFilter() { }
        internal bool MatchesCategory(ProjectReadService.ShopOptionValueAutomationItem value)
        {
            if (resolvedCategoryId !=
null)
            {
                return value.Info.Category?.Id.EqualsNoCase(resolvedCategoryId) == true;
            }
            return true;
        }
    }

    /// <summary>
    /// Holds the key and either a new value or a reset request for one shop option value.
    /// </summary>
    private sealed class ShopOptionValueUpdateScope
    {
        public bool resetToDefault;
        public string value;
        public string key;
        public ShopOptionValueUpdateScope() { }
        /// <summary>
        /// Finds the stored override for a known key, or creates a new model, and computes the new
        /// value. The change is written only when the value differs and there is something worth
        /// storing.
        /// </summary>
        internal ShopOptionValueMutationResult UpdateShopOptionValue(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project, string resolvedProjectPath)
        {
            // Either a value or resetToDefault is required. An empty string counts as a value;
            // only null is rejected.
            if (!resetToDefault && value == null)
            {
                throw new ArgumentException("Geben Sie value an oder setzen Sie resetToDefault=true.", nameof(value));
            }

            var shop = ProjectReadService.EnsureReadableShop(project);
            var controller = new ShopOptionValueController(shop);
            // The key is first resolved against the known option values. The stored record is then
            // matched case-insensitively on that canonical key, not on the raw input.
            var knownValue = ProjectReadService.GetKnownShopOptionValue(shop, key);
            var existing = controller.GetAll(true).FirstOrDefault(optionValue => optionValue.Key.EqualsNoCase(knownValue.Info.Key));
            // With no stored record, a new unsaved model keyed by the canonical key stands in, so
            // the comparison below starts from an empty value.
            var model =
existing ?? new ShopOptionValueModel
            {
                Key = knownValue.Info.Key
            };
            // The old value is normalized the same way as the new one, so formatting differences
            // alone do not count as a change.
            var previousDisplayValue = ProjectReadService.NormalizeShopOptionStoredValue(model.Value);
            // A reset sets Value to null. Otherwise the input is converted according to the
            // option's info and then normalized.
            model.Value = resetToDefault ? null : ProjectReadService.NormalizeShopOptionStoredValue(ProjectReadService.ConvertShopOptionValueInput(knownValue.Info, value));
            // CheckResetIfDefault is given the shop and can change Value, so the result is
            // normalized again before it is compared.
            model.CheckResetIfDefault(shop);
            model.Value = ProjectReadService.NormalizeShopOptionStoredValue(model.Value);

            var changedFields = new List<string>();
            var warnings = new List<string>();
            // The comparison is ordinal, so a change in letter case alone counts as a change.
            if (!string.Equals(previousDisplayValue, model.Value, StringComparison.Ordinal))
            {
                changedFields.Add(nameof(ShopOptionValueModel.Value));
            }

            // A difference is stored only when a record already exists or the new value is
            // non-empty. With no record, a change that leaves Value null or empty stores nothing.
            var changed = changedFields.Count > 0 && (existing
!= null || !string.IsNullOrEmpty(model.Value));

            if (changed)
            {
                // The shop is marked dirty only after the model has been stored, and dirty-marking
                // problems become warnings.
                controller.StoreForAutomation(model);
                ProjectReadService.MarkShopDirtyIfPossible(shop, "Shop-Optionswert wurde per AutomationServer geändert.", warnings);
            }
            else if (changedFields.Count > 0)
            {
                // Reached when the value differed but no record existed and the new value came out
                // empty, so nothing was written.
                warnings.Add("Der neue Wert entspricht dem Standardwert; es wurde kein eigener Shop-Optionswert-Datensatz angelegt.");
            }

            // The changed flag passed here is changedFields.Count > 0, so it can be true when only
            // the default-value warning was produced. The setting info shows the stored model when
            // a write happened, otherwise the existing record or the known value's model.
            return ProjectReadService.CreateShopOptionValueMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_option_value_update",
                "The requested shop option value override was updated through the runtime shop option value model.",
                "update_shop_option_value",
                changedFields.Count > 0,
                changedFields,
                warnings,
                ProjectReadService.ToShopOptionValueSettingInfo(knownValue with
                {
                    Model = changed ? model : existing ?? knownValue.Model
                }));
        }
    }

    /// <summary>
    /// Compares keys without regard to case against the resolved known value's canonical key.
    /// </summary>
    private sealed class ShopOptionValueKeyMatcher
    {
        public ProjectReadService.ShopOptionValueAutomationItem knownValue;
        public ShopOptionValueKeyMatcher() { }
        internal bool MatchesKey(NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopOptionValueModel optionValue)
        {
            return optionValue.Key.EqualsNoCase(knownValue.Info.Key);
        }
    }

    /// <summary>
    /// Matches a language whose code equals normalizedLanguageCode, ignoring case.
    /// </summary>
    private sealed class ShopTextLanguageMatcher
    {
        public string normalizedLanguageCode;

        public ShopTextLanguageMatcher() { }

        internal bool MatchesLanguage(NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopTextLanguageModel language)
        {
            return language.LanguageCode.EqualsNoCase(normalizedLanguageCode);
        }
    }

    /// <summary>
    /// Holds the callbacks a website import calls. The shared progressMessages and warnings lists
    /// and the token must be set before the import starts, and detectedCmsType is filled in during
    /// the run.
    /// </summary>
    private sealed class WebsiteImportScope
    {
        public System.Threading.CancellationToken cancellationToken;
        public System.IProgress<ModelContextProtocol.ProgressNotificationValue> progress;
        public List<WebsiteImportProgressMessageInfo> progressMessages;
        public string detectedCmsType;
        public bool continueWhenNorvoFenCmsDetected;
        public List<string> warnings;

        public WebsiteImportScope() { }
        /// <summary>
        /// Throws on cancellation before reporting, so each fixed step below is also a cancellation
        /// point.
        /// </summary>
        internal void ReportProgress(float current, float total, string message)
        {
            cancellationToken.ThrowIfCancellationRequested();
            progress?.Report(new ProgressNotificationValue
            {
                Progress = current,
                Total = total,
                Message = message
            });
        }
        /// <summary>
        /// Turns importer notifications into progress. Notifications without text are ignored, and
        /// at most 200 are kept. The message shown prefers ProgressText, then FooterText, then
        /// StageText, then a fixed fallback. This method reports to the sink directly instead of
        /// calling ReportProgress.
        /// </summary>
        internal void OnImportNotify(ImportNotifyInfo info)
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (!ProjectReadService.HasImportProgressText(info))
            {
                return;
            }

            // At 200 entries, new notifications are no longer stored but are still reported as
            // progress.
            if (progressMessages.Count < 200)
            {
                progressMessages.Add(new WebsiteImportProgressMessageInfo(
                    info.Stage,
                    info.OfStage,
                    ProjectReadService.NormalizeOptionalText(info.StageText),
                    ProjectReadService.NormalizeOptionalText(info.ProgressText),
                    ProjectReadService.NormalizeOptionalText(info.FooterText),
                    DateTime.UtcNow));
            }

            var message = ProjectReadService.NormalizeOptionalText(info.ProgressText)
                ?? ProjectReadService.NormalizeOptionalText(info.FooterText)
                ?? ProjectReadService.NormalizeOptionalText(info.StageText)
                ?? "Website-Import läuft.";
            // A non-positive OfStage falls back to a total of 5.
            var total = info.OfStage > 0
                ? info.OfStage
                : 5;
            // Without a stage the current value is the stored-message count capped at the total.
            // For example, 12 stored messages with a total of 5 give 5 of 5.
            var current = info.Stage > 0
                ? info.Stage
                : Math.Min(total, progressMessages.Count);
            progress?.Report(new ProgressNotificationValue
            {
                Progress = current,
                Total = total,
                Message = message
            });
        }
        /// <summary>
        /// Checking and downloading the template share step 1 of a 7-step scale, so either one
        /// shows the same position.
        /// </summary>
        internal void OnCheckingImportTemplate()
        {
            ReportProgress(1f, 7f, "Prüfe Import-Projektvorlage beim Backend.");
        }
        internal void OnDownloadingImportTemplate()
        {
            ReportProgress(1f, 7f, "Lade Import-Projektvorlage herunter.");
        }
        /// <summary>
        /// Both shared-layout callbacks use step 2 of 7.
        /// </summary>
        internal void OnCheckingSharedLayouts()
        {
            ReportProgress(2f, 7f, "Shared-Layout-Abhängigkeiten werden geprüft.");
        }
        internal void OnDownloadingSharedLayouts()
        {
            ReportProgress(2f, 7f, "Shared-Layout-Abhängigkeiten werden heruntergeladen.");
        }
        /// <summary>
        /// The argument is ignored. The answer depends only on whether the token has been cancelled
        /// when the importer asks.
        /// </summary>
        internal CancelMode GetCancelMode(object e)
        {
            return cancellationToken.IsCancellationRequested
                ? CancelMode.Cancel
                : CancelMode.Continue;
        }
        /// <summary>
        /// Each module check passes the token and prefers the console version of the module. The
        /// helper's returned string goes straight back to the caller.
        /// </summary>
        internal string CheckHtmlSpiderModule()
        {
            return AutomationDynamicModuleDownloadController.CheckAndDownloadModule("htmlspider", cancellationToken, preferConsoleVersion: true);
        }
        internal string CheckHtmlImporterModule()
        {
            return AutomationDynamicModuleDownloadController.CheckAndDownloadModule("htmlimporter", cancellationToken, preferConsoleVersion: true);
        }
        internal string CheckUpgradeModule()
        {
            return AutomationDynamicModuleDownloadController.CheckAndDownloadModule("upgrade", cancellationToken, preferConsoleVersion: true);
        }
        /// <summary>
        /// Returns an already-completed task, so no work is awaited; the boolean result is the only
        /// signal sent back to the caller.
        /// </summary>
        internal System.Threading.Tasks.Task<bool> OnCmsTypeDetected(string cmsType)
        {
            detectedCmsType = cmsType;
            // A source detected as NorvoFen stops the import unless
            // continueWhenNorvoFenCmsDetected is set; the match is a case-insensitive substring,
            // and the detected type is stored either way.
            if (!string.IsNullOrWhiteSpace(cmsType)
                && cmsType.Contains("NorvoFen", StringComparison.OrdinalIgnoreCase)
                && !continueWhenNorvoFenCmsDetected)
            {
                warnings.Add("Die Quelle wurde als NorvoFen-Website erkannt. Der Import wurde gemäß continueWhenNorvoFenCmsDetected=false abgebrochen.");
                return Task.FromResult(false);
            }
            return Task.FromResult(true);
        }
    }
    private sealed partial class WebsiteImportEnvironmentScope
    {
        /// <summary>
        /// Pairs the folder environment with the website import scope whose callbacks run in it.
        /// </summary>
        public AutomationFolderEnvironment environment;
        public ProjectReadService.WebsiteImportScope websiteImportScope;
        public WebsiteImportEnvironmentScope() { }
    }
}
