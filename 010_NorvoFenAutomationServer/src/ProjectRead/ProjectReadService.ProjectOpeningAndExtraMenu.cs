/*
 * Opens NorvoFen web projects for automation calls, and on top of that reads and replaces the six
 * extra-menu slots and returns snapshots of the internal queues. The sync and async open helpers
 * follow the same sequence: check the path, resolve the project root folder, refuse projects that
 * need an upgrade, take a usage handle only for writable opens, build a context where one folder
 * environment fills every environment role, load the project, check the runtime write locks, and
 * run the caller's delegate. Afterwards the locks are released, the project is closed and
 * disposed, and the handle is released. The extra-menu methods work through ExtraMenuController
 * and turn its models into numbered info records. The update compares the slots before and after
 * writing, and only marks pages dirty when something changed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text.Json;
using System.Threading.Tasks;
using ZetaShortPaths;
using NorvoFen.AutomationServer.Diagnostics;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Layouts;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;
using NorvoFen.RuntimeBusinessLogic.Upgrading;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Runs action against a freshly loaded project and tears it down afterwards. The handle is
    /// declared before the project, so the using declarations dispose the project first and the
    /// handle last. The version check runs before the handle is taken, so a project that needs an
    /// upgrade fails without claiming the usage lock.
    /// </summary>
    private static T OpenProject<T>(
        string projectPath,
        ReadOnlyMode readOnlyMode,
        bool fullLoad,
        string? packagingFolderPath,
        Func<WebProject, string, T> action)
    {
        // A null, empty or whitespace-only path is rejected before any file system access.
        if (string.IsNullOrWhiteSpace(projectPath))
            throw new ArgumentException("Ein Projektpfad muss angegeben werden.", nameof(projectPath));

        // Trimming lets a pasted path with stray leading or trailing spaces still resolve.
        ZspFileOrDirectoryInfo path = new ZspFileOrDirectoryInfo(projectPath.Trim());
        WebProjectHelper helper = new WebProjectHelper();
        if (!helper.IsValidWebPath(path))
            throw new InvalidOperationException($"Der Pfad „{projectPath}“ ist kein gültiger NorvoFen-Projektpfad.");

        // The input may point at a file inside the project, so it is resolved to the folder that
        // is actually loaded and passed to action.
        DirectoryInfo projectRoot = ResolveProjectRoot(path);
        EnsureProjectVersionCanBeOpened(projectRoot);

        using ProjectUsageHandle? handle = AcquireProjectUsageHandle(projectRoot, readOnlyMode);

        // A single environment object serves caching, global folders, persistence, preview output,
        // notifications and fonts. A null packagingFolderPath is passed through unchanged.
        AutomationFolderEnvironment folderEnvironment =
            CreateFolderEnvironment(packagingFolderPath);

        // The context is filled before the project is built because WebProject receives it in its
        // constructor.
        WebProjectContext context = new WebProjectContext
        {
            CachingEnvironment = folderEnvironment,
            GlobalFolderEnvironment = folderEnvironment,
            PersistanceEnvironment = folderEnvironment,
            PreviewOutputWebServerEnvironment = folderEnvironment,
            WebNotificationEnvironment = folderEnvironment,
            WebFontsProvider = folderEnvironment,
        };

        using WebProject project = new WebProject(context, readOnlyMode);

        // The locator needs the project instance, so it can only be created after construction and
        // is then attached to the context.
        DefaultLayoutAndVariantLocator locator = new DefaultLayoutAndVariantLocator(project);
        context.LayoutAndVariantLocator = locator;

        bool projectWasLoaded = false;
        // The environments are written again onto whatever context the project exposes.
        // WebEnvironment is set only here because SimpleWebEnvironment needs the project. If
        // Context is null, none of these assignments happen.
        if (project.Context != null)
        {
            project.Context.CachingEnvironment = folderEnvironment;
            project.Context.GlobalFolderEnvironment = folderEnvironment;
            project.Context.PersistanceEnvironment = folderEnvironment;
            project.Context.PreviewOutputWebServerEnvironment = folderEnvironment;
            project.Context.WebEnvironment = new SimpleWebEnvironment(project);
            project.Context.WebNotificationEnvironment = folderEnvironment;
            project.Context.LayoutAndVariantLocator = locator;
            project.Context.WebFontsProvider = folderEnvironment;
        }

        try
        {
            // fullLoad picks Load over QuickLoad. GetInternalLists asks for the full load; the
            // extra-menu methods use an overload that does not pass the flag.
            if (fullLoad)
                project.Load(new ZspFileOrDirectoryInfo(projectRoot.FullName));
            else
                project.QuickLoad(new ZspFileOrDirectoryInfo(projectRoot.FullName));
            // This is set only after loading succeeds. If Load or QuickLoad throws, the finally
            // block skips lock release and Close, and only the disposal of the project and handle
            // remains.
            projectWasLoaded = true;

            // The write guards need the loaded project's lock managers, so they come after
            // loading. If a guard throws, projectWasLoaded is already true and the finally block
            // still releases and closes.
            EnsureRuntimeWriteGuards(project, readOnlyMode);

            // action receives the resolved root folder's full path, not the raw input string.
            return action(project, projectRoot.FullName);
        }
        finally
        {
            if (projectWasLoaded)
            {
                // Locks are released before Close, while the project's lock managers are still
                // usable.
                ReleaseRuntimeWriteGuards(project, readOnlyMode);
                project.Close(NorvoFen.RuntimeBase.ThreadPooling.WaitFinishedInfo.None, true);
            }
        }
    }

    /// <summary>
    /// Convenience overload that forwards a null packaging folder path.
    /// </summary>
    private static Task<T> OpenProjectAsync<T>(
        string projectPath,
        ReadOnlyMode readOnlyMode,
        bool fullLoad,
        Func<WebProject, string, Task<T>> action)
        => OpenProjectAsync(projectPath, readOnlyMode, fullLoad, packagingFolderPath: null, action);

    /// <summary>
    /// Async counterpart of OpenProject. Explicit nested try/finally blocks keep the same teardown
    /// order as the synchronous version: release guards and Close, then Dispose the project, then
    /// dispose the usage handle. Every step of that teardown happens only after the awaited action
    /// has completed or faulted.
    /// </summary>
    private static async Task<T> OpenProjectAsync<T>(
        string projectPath,
        ReadOnlyMode readOnlyMode,
        bool fullLoad,
        string? packagingFolderPath,
        Func<WebProject, string, Task<T>> action)
    {
        if (string.IsNullOrWhiteSpace(projectPath))
            throw new ArgumentException("Ein Projektpfad muss angegeben werden.", nameof(projectPath));

        ZspFileOrDirectoryInfo path = new ZspFileOrDirectoryInfo(projectPath.Trim());
        WebProjectHelper helper = new WebProjectHelper();
        if (!helper.IsValidWebPath(path))
            throw new InvalidOperationException(
                $"Der Pfad „{projectPath}“ ist kein gültiger NorvoFen-Projektpfad.");

        DirectoryInfo projectRoot = ResolveProjectRoot(path);
        EnsureProjectVersionCanBeOpened(projectRoot);

        // The handle is null for non-writable modes. Because it is disposed in the outermost
        // finally, it is released even when creating the environment or constructing the project
        // throws.
        ProjectUsageHandle? handle =
            AcquireProjectUsageHandle(projectRoot, readOnlyMode);

        try
        {
            AutomationFolderEnvironment folderEnvironment =
                CreateFolderEnvironment(packagingFolderPath);

            WebProjectContext context = new WebProjectContext
            {
                CachingEnvironment = folderEnvironment,
                GlobalFolderEnvironment = folderEnvironment,
                PersistanceEnvironment = folderEnvironment,
                PreviewOutputWebServerEnvironment = folderEnvironment,
                WebNotificationEnvironment = folderEnvironment,
                WebFontsProvider = folderEnvironment,
            };

            // Disposal is in the finally block below, which runs after Close in the inner finally.
            WebProject project = new WebProject(context, readOnlyMode);

            try
            {
                DefaultLayoutAndVariantLocator locator = new DefaultLayoutAndVariantLocator(project);
                context.LayoutAndVariantLocator = locator;

                bool projectWasLoaded = false;
                if (project.Context != null)
                {
                    project.Context.CachingEnvironment = folderEnvironment;
                    project.Context.GlobalFolderEnvironment = folderEnvironment;
                    project.Context.PersistanceEnvironment = folderEnvironment;
                    project.Context.PreviewOutputWebServerEnvironment = folderEnvironment;
                    project.Context.WebEnvironment = new SimpleWebEnvironment(project);
                    project.Context.WebNotificationEnvironment = folderEnvironment;
                    project.Context.LayoutAndVariantLocator = locator;
                    project.Context.WebFontsProvider = folderEnvironment;
                }

                try
                {
                    if (fullLoad)
                        project.Load(new ZspFileOrDirectoryInfo(projectRoot.FullName));
                    else
                        project.QuickLoad(new ZspFileOrDirectoryInfo(projectRoot.FullName));
                    projectWasLoaded = true;

                    EnsureRuntimeWriteGuards(project, readOnlyMode);

                    // Because of ConfigureAwait(false), the rest of the method, including the
                    // Close and Dispose in the finally blocks, can continue on a thread-pool
                    // thread instead of the caller's context.
                    T result = await action(project, projectRoot.FullName)
                        .ConfigureAwait(false);
                    return result;
                }
                finally
                {
                    if (projectWasLoaded)
                    {
                        ReleaseRuntimeWriteGuards(project, readOnlyMode);
                        project.Close(
                            NorvoFen.RuntimeBase.ThreadPooling.WaitFinishedInfo.None, true);
                    }
                }
            }
            finally
            {
                // Runs whether or not loading succeeded, unlike Close, which is guarded by
                // projectWasLoaded.
                project.Dispose();
            }
        }
        finally
        {
            // Null-conditional because read-only opens never acquire a handle.
            handle?.Dispose();
        }
    }

    /// <summary>
    /// Asks the upgrade controller whether the folder needs any conversion, and throws if it does.
    /// The exception message lists all the check flags and the major source version so the caller
    /// can see which condition blocked the open.
    /// </summary>
    private static void EnsureProjectVersionCanBeOpened(DirectoryInfo projectRoot)
    {
        WebProjectUpgradeCheckResult upgradeCheck = WebProjectUpgradeController.CheckUpdate(
            new WebProjectUpgradeCheckInformation
            {
                WebProjectBaseFolderPath = projectRoot.FullName,
                GetOnlineCommandUrl = delegate (string command)
                {
                    // The command is returned unchanged, with null mapped to an empty string, so
                    // the check never builds an online URL of its own.
                    return command ?? string.Empty;
                },
            });

        // All three flags must be false for the project to be opened. For example,
        // NeedUpgrade=false with IsMajorVersionUpgrade=true still throws.
        if (!upgradeCheck.NeedUpgrade
            && !upgradeCheck.NeedLegacyConverter
            && !upgradeCheck.IsMajorVersionUpgrade)
        {
            return;
        }

        throw new InvalidOperationException(
            $"Das Projekt „{projectRoot.FullName}“ muss vor der Automation mit NorvoFen aktualisiert werden. "
            + $"NeedUpgrade={upgradeCheck.NeedUpgrade}, NeedLegacyConverter={upgradeCheck.NeedLegacyConverter}, "
            + $"IsMajorVersionUpgrade={upgradeCheck.IsMajorVersionUpgrade}, MajorUpgradeFromVersion={upgradeCheck.MajorUpgradeFromVersion}.");
    }

    /// <summary>
    /// Takes the process-wide usage handle for writable opens only; any other mode returns null
    /// without touching the lock.
    /// </summary>
    private static ProjectUsageHandle? AcquireProjectUsageHandle(
        DirectoryInfo projectRoot,
        ReadOnlyMode readOnlyMode)
    {
        if (readOnlyMode != ReadOnlyMode.Writable)
            return null;

        ProjectUsageHandle? handle = ProjectUsageHelper.TryAcquire(projectRoot.FullName);
        // A null result from TryAcquire is returned as is, and the open continues without a
        // handle. Only a handle object that reports HasHandle=false, meaning another user holds
        // it, is treated as a conflict.
        if (handle == null || handle.HasHandle)
            return handle;

        // The unsuccessful handle is disposed before throwing, so nothing is left open.
        handle.Dispose();
        throw new InvalidOperationException(
            $"Das Projekt „{projectRoot.FullName}“ kann nicht schreibend per Automation geöffnet werden, weil es bereits in einem anderen NorvoFen-Prozess oder AutomationServer-Thread verwendet wird.");
    }

    /// <summary>
    /// For writable opens, checks the cloud write lock first and then the local project lock.
    /// Either check may throw, and OpenProject's finally still releases both locks.
    /// </summary>
    private static void EnsureRuntimeWriteGuards(WebProject project, ReadOnlyMode readOnlyMode)
    {
        if (readOnlyMode != ReadOnlyMode.Writable)
            return;

        project.CloudManager.CheckWriteLock();
        project.ProjectLockManager.CheckWriteLock();
    }

    /// <summary>
    /// Each lock is released in its own try block, so a failure on the cloud lock does not skip the
    /// project lock. Failures are logged as warnings rather than rethrown, so the caller's finally
    /// block still goes on to Close.
    /// </summary>
    private static void ReleaseRuntimeWriteGuards(WebProject project, ReadOnlyMode readOnlyMode)
    {
        if (readOnlyMode != ReadOnlyMode.Writable)
            return;

        try
        {
            project.CloudManager.ReleaseOwnLock();
        }
        catch (Exception ex)
        {
            AutomationServerLog.Warning(
                $"Failed to release cloud lock for project „{project.BaseFolderPath}“: {ex.Message}");
        }

        try
        {
            project.ProjectLockManager.ReleaseOwnLock();
        }
        catch (Exception ex)
        {
            AutomationServerLog.Warning(
                $"Failed to release project lock for project „{project.BaseFolderPath}“: {ex.Message}");
        }
    }

    /// <summary>
    /// Tries three sources in order. First, the normalized web-project path, if that directory
    /// exists. Second, an existing file: for the fixed database file name, its grandparent folder
    /// is returned, so root/sub/&lt;database file&gt; resolves to root; any other file resolves to
    /// its own folder. Last, the path's own directory entry, which is not checked for existence
    /// here.
    /// </summary>
    private static DirectoryInfo ResolveProjectRoot(ZspFileOrDirectoryInfo path)
    {
        string normalized = WebProjectHelper.NormalizeWebProjectPath(path);
        if (!string.IsNullOrWhiteSpace(normalized))
        {
            DirectoryInfo directory = new DirectoryInfo(normalized);
            if (directory.Exists)
                return directory;
        }

        FileInfo? file = path.File;
        if (file != null && file.Exists)
        {
            if (path.File!.Name.Equals(ProjectDatabaseInformationSqlCe.FixDatabaseFileName, StringComparison.OrdinalIgnoreCase))
            {
                DirectoryInfo? parentDir = path.File.Directory;
                // If the database folder has no parent, for example a folder at a drive root, this
                // falls through to the file's own folder.
                if (parentDir?.Parent != null)
                    return parentDir.Parent;
            }
            return path.File.Directory
                   ?? throw new InvalidOperationException($"Der Projektpfad „{path.FullName}“ hat keinen Ordner.");
        }

        return path.Directory
               ?? throw new InvalidOperationException($"Der Projektpfad „{path.FullName}“ hat keinen Ordner.");
    }

    /// <summary>
    /// Read-only lookup of the extra menu. Without pageId it returns the global slots; with pageId
    /// it returns the values the controller resolves for that page or project folder.
    /// ConfiguredItemCount counts slots that have any field set.
    /// </summary>
    public ExtraMenuResult GetExtraMenu(
        string projectPath,
        int? pageId = null)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                // A missing pageId means the global level, so page stays null and the controller
                // is queried without a page.
                WebPage? page = pageId == null ? null : GetPageOrProjectFolder(project, pageId.Value, nameof(pageId));
                ExtraMenuController controller = new ExtraMenuController(project);
                IReadOnlyList<ExtraMenuItemInfo> items = ToExtraMenuItemInfos(
                    controller.GetModels(page));

                ExtraMenuResult result = new ExtraMenuResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_extra_menu_get",
                        "Use this result to inspect global or page-inherited extra-menu entries without handling raw extramenu_* attributes directly.",
                        new[]
                        {
                            "Call zp_extra_menu_update to replace the six extra-menu slots.",
                            "Call zp_attributes_list only when raw attribute-level diagnostics are needed.",
                        },
                        new[]
                        {
                            "zp_extra_menu_update",
                            "zp_attributes_list",
                            "zp_page_effective_attributes_get",
                            "zp_pages_list",
                            "zp_usage_guide",
                        },
                        new[]
                        {
                            "The result returns the six supported runtime slots. Page-level reads include inherited values as resolved by the runtime controller."
                        },
                        true),
                    BuildProjectInfo(project, resolvedProjectPath),
                    page == null ? null : ToPageInfo(page),
                    controller.WantExtraMenu,
                    controller.WantLanguageMenu,
                    controller.CanLanguageMenu,
                    ConfiguredItemCount: items.Count(static item => item.IsConfigured),
                    items);

                return result;
            });
    }

    /// <summary>
    /// Writable update of the slots and the global visibility flags. items=null leaves the slots
    /// untouched, an empty array clears all six, and more than six entries is rejected. The global
    /// flags are refused when a pageId is given.
    /// </summary>
    public ExtraMenuMutationResult UpdateExtraMenu(
        string projectPath,
        int? pageId = null,
        ExtraMenuItemInput[]? items = null,
        bool? wantExtraMenu = null,
        bool? wantLanguageMenu = null)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.Writable,
            (project, resolvedProjectPath) =>
            {
                if (pageId != null)
                {
                    // Mixing page-level slots with global flags in one call throws before anything
                    // is written.
                    if (wantExtraMenu != null || wantLanguageMenu != null)
                        throw new ArgumentException("wantExtraMenu und wantLanguageMenu sind globale Projektflags. Für seitenbezogene Updates bitte ohne pageId separat global setzen.");
                }

                WebPage? page = pageId == null ? null : GetPageOrProjectFolder(project, pageId.Value, nameof(pageId));
                ExtraMenuController controller = new ExtraMenuController(project);

                List<string> changedProperties = new List<string>();
                List<string> warnings = new List<string>();
                AutomationMutationRefreshInfo? refresh = null;

                if (items != null)
                {
                    // Six is the slot limit; a seven-entry array throws before the project is
                    // modified.
                    if (items.Length > 6)
                        throw new ArgumentException("Das Zusatzmenü unterstützt maximal 6 Einträge.", nameof(items));

                    // Reading the slots before and after, instead of trusting the input, means a
                    // call that writes identical values reports no change. For example, sending
                    // back exactly what is stored leaves changedProperties empty.
                    IReadOnlyList<ExtraMenuItemInfo> beforeItems = ToExtraMenuItemInfos(controller.GetModels(page));
                    controller.SetModels(ToExtraMenuModelsForReplace(items), page);
                    IReadOnlyList<ExtraMenuItemInfo> afterItems = ToExtraMenuItemInfos(controller.GetModels(page));

                    if (!ExtraMenuItemsEqual(beforeItems, afterItems))
                        changedProperties.Add(page == null ? "GlobalExtraMenuItems" : $"PageExtraMenuItems:{page.ID}");
                }

                // The flag is written only for global calls and only when it differs from the
                // current value, so a redundant true does not count as a change.
                if (pageId == null && wantExtraMenu.HasValue && controller.WantExtraMenu != wantExtraMenu.Value)
                {
                    controller.WantExtraMenu = wantExtraMenu.Value;
                    changedProperties.Add("WantExtraMenu");
                }

                if (pageId == null && wantLanguageMenu != null)
                {
                    // The warning is added even though the flag is still stored. The controller
                    // reports that the language menu cannot show yet.
                    if (!controller.CanLanguageMenu && wantLanguageMenu == true)
                        warnings.Add("Das Sprachmenü kann erst sichtbar werden, wenn mehr als ein Projektordner vorhanden ist.");

                    if (controller.WantLanguageMenu != wantLanguageMenu.Value)
                    {
                        controller.WantLanguageMenu = wantLanguageMenu.Value;
                        changedProperties.Add("WantLanguageMenu");
                    }
                }

                bool changed = changedProperties.Count > 0;
                // Pages are marked dirty only when at least one property changed. The same
                // warnings list is passed in and later returned in the mutation info.
                if (changed)
                    refresh = MarkAllPagesDirtyForAutomation(project, "Zusatzmenü wurde per AutomationServer geändert.", warnings);

                // The slots are read again after every write so the result shows the resolved
                // values, not the raw input.
                IReadOnlyList<ExtraMenuItemInfo> resolvedItems = ToExtraMenuItemInfos(controller.GetModels(page));

                return new ExtraMenuMutationResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_extra_menu_update",
                        "The extra-menu slots were updated through the runtime ExtraMenuController.",
                        new[]
                        {
                            "Call zp_extra_menu_get to re-read global or page-specific resolved values.",
                            "Call zp_build_website when local output should reflect menu changes.",
                        },
                        new[]
                        {
                            "zp_extra_menu_get",
                            "zp_attributes_list",
                            "zp_page_effective_attributes_get",
                            "zp_build_website",
                            "zp_usage_guide",
                        },
                        new[]
                        {
                            "The runtime supports six slots; this tool replaces the provided slots, clears remaining ones, and treats an empty items list as clear all.",
                            "Global visibility flags cannot be changed in the same call as a page-specific override."
                        }),
                    new AutomationMutationInfo("update_extra_menu", changed, changedProperties, warnings, refresh),
                    BuildProjectInfo(project, resolvedProjectPath),
                    page == null ? null : ToPageInfo(page),
                    controller.WantExtraMenu,
                    controller.WantLanguageMenu,
                    controller.CanLanguageMenu,
                    ConfiguredItemCount: resolvedItems.Count(static item => item.IsConfigured),
                    resolvedItems);
            });
    }

    /// <summary>
    /// Converts models into info records numbered from 1 in list order. A slot counts as configured
    /// when any text field is not blank or NoFollow is set. For example, a slot holding only Target
    /// "_blank" is configured, and an all-empty slot with NoFollow=false is not.
    /// </summary>
    private static IReadOnlyList<ExtraMenuItemInfo> ToExtraMenuItemInfos(IReadOnlyList<ExtraMenuModel> models)
    {
        return models
            .Select(static (model, index) => new ExtraMenuItemInfo(
                Position: index + 1,
                Name: NormalizeOptionalText(model.Name),
                Url: NormalizeOptionalText(model.Url),
                Target: NormalizeOptionalText(model.Target),
                NoFollow: model.NoFollow,
                IsConfigured: !string.IsNullOrWhiteSpace(model.Name)
                              || !string.IsNullOrWhiteSpace(model.Url)
                              || !string.IsNullOrWhiteSpace(model.Target)
                              || model.NoFollow))
            .ToArray();
    }

    /// <summary>
    /// An empty input becomes six blank models, which is how "clear all" is expressed. Any other
    /// input produces exactly as many models as were given; for example, two inputs become two
    /// models. A missing NoFollow defaults to false.
    /// </summary>
    private static IReadOnlyList<ExtraMenuModel> ToExtraMenuModelsForReplace(IReadOnlyList<ExtraMenuItemInput> inputs)
    {
        if (inputs.Count == 0)
        {
            return Enumerable.Range(0, 6)
                .Select(static _ => new ExtraMenuModel())
                .ToArray();
        }

        return inputs
            .Select(static input => new ExtraMenuModel
            {
                Name = NormalizeOptionalText(input.Name),
                Url = NormalizeOptionalText(input.Url),
                Target = NormalizeOptionalText(input.Target),
                NoFollow = input.NoFollow ?? false,
            })
            .ToArray();
    }

    /// <summary>
    /// Compares position by position. Null and empty strings are treated as equal, text comparison
    /// is ordinal and case-sensitive, and lists of different lengths are always unequal. For
    /// example, Name null against "" matches, but "Home" against "home" does not.
    /// </summary>
    private static bool ExtraMenuItemsEqual(
        IReadOnlyList<ExtraMenuItemInfo> left,
        IReadOnlyList<ExtraMenuItemInfo> right)
    {
        if (left.Count != right.Count)
            return false;

        return left.Zip(right).All(pair =>
            pair.First.Position == pair.Second.Position
            && string.Equals(pair.First.Name ?? string.Empty, pair.Second.Name ?? string.Empty, StringComparison.Ordinal)
            && string.Equals(pair.First.Url ?? string.Empty, pair.Second.Url ?? string.Empty, StringComparison.Ordinal)
            && string.Equals(pair.First.Target ?? string.Empty, pair.Second.Target ?? string.Empty, StringComparison.Ordinal)
            && pair.First.NoFollow == pair.Second.NoFollow);
    }

    /// <summary>
    /// The limit must be between 1 and 10000 and is validated before the project is opened, so 0 or
    /// 10001 throws without touching the disk. The project is then opened read-only with a full
    /// load.
    /// </summary>
    public InternalListsResult GetInternalLists(string projectPath, int maxItemsPerList = 1000)
    {
        if (maxItemsPerList is < 1 or > 10000)
            throw new ArgumentOutOfRangeException(nameof(maxItemsPerList), maxItemsPerList, "maxItemsPerList muss zwischen 1 und 10000 liegen.");

        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadOnly,
            fullLoad: true,
            (project, resolvedProjectPath) =>
            {
                // The snapshot is built while the project is still open, because the project is
                // closed as soon as this delegate returns. Each list is capped at maxItemsPerList
                // rows.
                InternalListsSnapshot snapshot = CreateInternalListsSnapshot(project, resolvedProjectPath, maxItemsPerList);

                // The snapshot's project info, summary and the three row lists are copied into the
                // result in that order, after the discovery metadata.
                return new InternalListsResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_internal_lists_get",
                        "Returns the internal publish queue, render queue, and pages with changed preview/output build state, matching the GUI's internal-list sources.",
                        new[]
                        {
                            "Inspect summary.*_count before deciding whether to clear anything.",
                            "Call zp_internal_lists_clear only when the queued internal state should intentionally be marked done or removed.",
                            "Prefer zp_build_website afterwards if dirty pages or render jobs were cleared without regenerating output."
                        },
                        new[]
                        {
                            "zp_internal_lists_clear",
                            "zp_build_website",
                            "zp_publish_website",
                            "zp_publish_preflight_check",
                            "zp_error_diagnose",
                            "zp_usage_guide",
                        },
                        new[]
                        {
                            "The read uses live project data and returns a point-in-time snapshot only.",
                            "Rows are limited by maxItemsPerList per list; summary contains total counts and truncated=true when rows were omitted.",
                            "It does not inspect generated output files or remote publish destinations.",
                        },
                        true),
                    snapshot.Project,
                    snapshot.Summary,
                    snapshot.PublishJobs,
                    snapshot.RenderJobs,
                    snapshot.DirtyPages);
            });
    }
}
