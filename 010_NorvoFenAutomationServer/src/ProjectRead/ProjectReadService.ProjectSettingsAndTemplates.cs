/*
 * Applies project-wide website settings and lists, resolves and creates projects from templates,
 * and reads URL rewriting state for the automation tools. UpdateProjectSettings opens a project
 * read-write and applies only the values the caller supplied. It records the name of every setting
 * that really changed and uses that list to decide whether to store the settings and mark pages
 * dirty. Template listing and template resolution both use GetProjectTemplates to search the
 * template folders. Project creation holds ProjectCreationLock, overrides two persisted folder
 * paths for the duration of creation, restores them afterwards, and then reopens the new project
 * read-only to describe it.
 */
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Configuration;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// A null argument leaves that setting untouched, so callers send only what they want to
    /// change. The settings are written through project.SettingsGeneral in the order below, and the
    /// result reports the keys that changed plus the settings as they stand afterwards.
    /// </summary>
    public ProjectSettingsMutationResult UpdateProjectSettings(
        string projectPath,
        string? wwwAddress = null,
        string? sitemapGenerationOption = null,
        string? rssGenerationOption = null,
        bool? generateRobotsTxt = null,
        bool? norvoFenFooterLinkVisible = null,
        bool? cleanupArticleTextsHtml = null,
        bool? compressCssFiles = null,
        bool? compressJavaScriptFiles = null,
        bool? compressCssInline = null,
        bool? compressJavaScriptInline = null,
        bool? compressHtmlFiles = null,
        string? writtenTextFileEncoding = null,
        bool? writeTextFilesWithBomIfApplicable = null,
        bool? showInheritedAttributes = null,
        bool? allowChangingOfLayout = null)
    {
        // The lambda runs against a project opened for writing, and its return value becomes the
        // method result.
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                // changedKeys holds setting names, plus the delete-pending marker keys, for values
                // that actually differed. Its count decides whether the settings are stored,
                // whether pages are marked dirty and what the mutation reports as changed.
                var changedKeys = new List<string>();
                var warnings = new List<string>();
                var settings = project.SettingsGeneral;
                // The sitemap, RSS and robots.txt states are captured before any assignment, so
                // the code below can spot a switch from enabled to disabled after the new values
                // are applied.
                var previousSitemapEnabled = IsSitemapGenerationEnabled(settings.SitemapGenerationOption);
                var previousRssEnabled = IsRssGenerationEnabled(settings.RssGenerationOption);
                var previousGenerateRobotsTxt = settings.WantGenerateRobotsTxt;

                // An address that is empty after normalization skips validation and is stored as
                // empty, which clears the address. Only a non-empty address must pass
                // IsValidAutomationWwwAddress.
                if (wwwAddress is not null)
                {
                    var normalizedWwwAddress = NormalizeAutomationWwwAddress(wwwAddress.Trim());
                    if (normalizedWwwAddress.Length > 0 && !IsValidAutomationWwwAddress(normalizedWwwAddress))
                    {
                        throw new ArgumentException("Bitte eine gültige Web-Adresse angeben.", nameof(wwwAddress));
                    }

                    // The current value is read with null mapped to empty, so sending an empty
                    // address to a project with no address records no change.
                    SetIfChanged(
                        changedKeys,
                        nameof(settings.WwwAddress),
                        () => settings.WwwAddress ?? string.Empty,
                        value => settings.WwwAddress = value,
                        normalizedWwwAddress);
                }

                // ParseEnum runs only when text was sent. A null argument is passed on as null, so
                // the sitemap option keeps its value.
                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.SitemapGenerationOption),
                    () => settings.SitemapGenerationOption,
                    value => settings.SitemapGenerationOption = value,
                    sitemapGenerationOption is null
                        ? null
                        : ParseEnum<ProjectSitemapGenerationOption>(sitemapGenerationOption, nameof(sitemapGenerationOption)));

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.RssGenerationOption),
                    () => settings.RssGenerationOption,
                    value => settings.RssGenerationOption = value,
                    rssGenerationOption is null
                        ? null
                        : ParseEnum<ProjectRssGenerationOption>(rssGenerationOption, nameof(rssGenerationOption)));

                // The sitemap deletion is marked only when the caller sent an option and
                // generation went from enabled to disabled. The marker key is added only when
                // SetSitemapDeletePendingForAutomation reports that it changed the pending state.
                if (sitemapGenerationOption is not null
                    && previousSitemapEnabled
                    && !IsSitemapGenerationEnabled(settings.SitemapGenerationOption)
                    && SetSitemapDeletePendingForAutomation(project, true))
                {
                    changedKeys.Add(WantDeleteSitemapKey);
                }

                // Both RSS branches run only when an RSS option was sent. Going from enabled to
                // disabled marks deletion pending. Any enabled result clears the pending flag,
                // whether RSS was just switched on or was already on. For example, previous
                // enabled and new disabled sets the flag, while previous disabled and new enabled
                // clears it. In each case the key is added only if the helper reports a change.
                if (rssGenerationOption is not null)
                {
                    var currentRssEnabled = IsRssGenerationEnabled(settings.RssGenerationOption);
                    if (previousRssEnabled && !currentRssEnabled && SetRssDeletePendingForAutomation(project, true))
                    {
                        changedKeys.Add(WantDeleteRssKey);
                    }
                    else if (currentRssEnabled && SetRssDeletePendingForAutomation(project, false))
                    {
                        changedKeys.Add(WantDeleteRssKey);
                    }
                }

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.WantGenerateRobotsTxt),
                    () => settings.WantGenerateRobotsTxt,
                    value => settings.WantGenerateRobotsTxt = value,
                    generateRobotsTxt);

                // This applies only when the caller sent the flag and robots.txt generation went
                // from true to false. The controller is checked first so that a deletion already
                // pending is neither marked again nor reported as a second change.
                if (generateRobotsTxt.HasValue && previousGenerateRobotsTxt && !settings.WantGenerateRobotsTxt)
                {
                    var robotsTxtController = new NorvoFen.RuntimeBusinessLogic.Rendering.RobotsTxt.RobotsTxtController(project);
                    if (!robotsTxtController.WantDeleteRobotsTxt)
                    {
                        SetRobotsTxtDeletePendingForAutomation(project);
                        changedKeys.Add(WantDeleteRobotsTxtKey);
                    }
                }

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.NorvoFenFooterLinkVisible),
                    () => settings.NorvoFenFooterLinkVisible,
                    value => settings.NorvoFenFooterLinkVisible = value,
                    norvoFenFooterLinkVisible);

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.CleanupArticleTextsHtml),
                    () => settings.CleanupArticleTextsHtml,
                    value => settings.CleanupArticleTextsHtml = value,
                    cleanupArticleTextsHtml);

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.CompressCssFiles),
                    () => settings.CompressCssFiles,
                    value => settings.CompressCssFiles = value,
                    compressCssFiles);

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.CompressJavaScriptFiles),
                    () => settings.CompressJavaScriptFiles,
                    value => settings.CompressJavaScriptFiles = value,
                    compressJavaScriptFiles);

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.CompressCssInline),
                    () => settings.CompressCssInline,
                    value => settings.CompressCssInline = value,
                    compressCssInline);

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.CompressJavaScriptInline),
                    () => settings.CompressJavaScriptInline,
                    value => settings.CompressJavaScriptInline = value,
                    compressJavaScriptInline);

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.CompressHtmlFiles),
                    () => settings.CompressHtmlFiles,
                    value => settings.CompressHtmlFiles = value,
                    compressHtmlFiles);

                // An empty or whitespace-only encoding is trimmed to empty and stored without
                // validation. A non-empty name is checked with Encoding.GetEncoding, whose result
                // is discarded. That call throws for an unknown name, so an invalid encoding
                // aborts the update before anything is stored.
                if (writtenTextFileEncoding is not null)
                {
                    var normalizedEncoding = writtenTextFileEncoding.Trim();
                    if (normalizedEncoding.Length > 0)
                    {
                        _ = Encoding.GetEncoding(normalizedEncoding);
                    }

                    // The trimmed name is what gets stored and compared, so " utf-8 " and "utf-8"
                    // count as the same value.
                    SetIfChanged(
                        changedKeys,
                        nameof(settings.RawWrittenTextFileEncoding),
                        () => settings.RawWrittenTextFileEncoding,
                        value => settings.RawWrittenTextFileEncoding = value,
                        normalizedEncoding);
                }

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.WriteTextFilesWithBomIfApplicable),
                    () => settings.WriteTextFilesWithBomIfApplicable,
                    value => settings.WriteTextFilesWithBomIfApplicable = value,
                    writeTextFilesWithBomIfApplicable);

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.ShowInheritedAttributes),
                    () => settings.ShowInheritedAttributes,
                    value => settings.ShowInheritedAttributes = value,
                    showInheritedAttributes);

                SetNullableIfProvided(
                    changedKeys,
                    nameof(settings.AllowChangingOfLayout),
                    () => settings.AllowChangingOfLayout,
                    value => settings.AllowChangingOfLayout = value,
                    allowChangingOfLayout);

                // Settings are stored once, after every assignment. An exception earlier in the
                // method, such as an invalid enum text or web address, leaves the in-memory
                // settings partly changed but never calls Store.
                if (changedKeys.Count > 0)
                {
                    settings.Store();
                }

                // Pages are marked dirty only when something changed. The helper may add to
                // warnings, and those warnings are passed into the mutation info below. With no
                // changes, the refresh info stays null.
                var mutationInfo = changedKeys.Count > 0
                    ? MarkAllPagesDirtyForAutomation(
                        project,
                        "Projektweite Einstellungen wurden per AutomationServer geändert.",
                        warnings)
                    : null;

                // The result is built after Store, so ToProjectSettingsInfo returns the updated
                // values. It also reports whether anything changed and which keys changed.
                var result = new ProjectSettingsMutationResult(
                    AutomationServerDiscovery.CreateMetadata(
                        AutomationServerToolNames.ProjectSettingsUpdate,
                        "The supported website-level project settings were updated through the runtime settings model.",
                        [
                            $"Call {AutomationServerToolNames.ProjectSettingsGet} to re-read settings.",
                            $"Call {AutomationServerToolNames.ProjectRobotsTxtGet} when robots.txt delete-pending state or additional lines matter.",
                            $"Call {AutomationServerToolNames.BuildWebsite} when generated output should reflect these changes.",
                        ],
                        [
                            AutomationServerToolNames.ProjectSettingsGet,
                            AutomationServerToolNames.ProjectRobotsTxtGet,
                            AutomationServerToolNames.ProjectInfo,
                            AutomationServerToolNames.BuildWebsite,
                            AutomationServerToolNames.UsageGuide,
                        ],
                        [
                            "The project display name is intentionally not changed by this tool.",
                            "Changing generation flags does not automatically rebuild local output or publish files.",
                            $"Use {AutomationServerToolNames.ProjectRobotsTxtUpdate} for robots.txt additional lines.",
                        ]),
                    new AutomationMutationInfo(
                        "update_project_settings",
                        changedKeys.Count > 0,
                        changedKeys,
                        warnings,
                        mutationInfo),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToProjectSettingsInfo(project));
                return result;
            });
    }

    /// <summary>
    /// The returned snapshot reads every field from SettingsGeneral at call time. Both generation
    /// options are returned as their enum member names via ToString.
    /// </summary>
    private static ProjectSettingsInfo ToProjectSettingsInfo(WebProject project)
    {
        var settings = project.SettingsGeneral;
        return new ProjectSettingsInfo(
            settings.WwwAddress,
            settings.BeautifiedWwwAddress,
            settings.SitemapGenerationOption.ToString(),
            settings.RssGenerationOption.ToString(),
            settings.WantGenerateRobotsTxt,
            settings.NorvoFenFooterLinkVisible,
            settings.CleanupArticleTextsHtml,
            settings.CompressCssFiles,
            settings.CompressJavaScriptFiles,
            settings.CompressCssInline,
            settings.CompressJavaScriptInline,
            settings.CompressHtmlFiles,
            settings.RawWrittenTextFileEncoding,
            settings.WriteTextFilesWithBomIfApplicable,
            settings.ShowInheritedAttributes,
            settings.AllowChangingOfLayout);
    }

    /// <summary>
    /// Items keep the order that GetProjectTemplates returns, which comes from the display-ordered
    /// folder search. The reported count always equals the number of items.
    /// </summary>
    public ProjectTemplatesListResult ListProjectTemplates(
        string? projectTemplatesRootPath = null,
        string? packagingFolderPath = null,
        bool allowShared = false)
    {
        var templates = GetProjectTemplates(projectTemplatesRootPath, packagingFolderPath, allowShared);
        var items = templates
            .Select(ToProjectTemplateInfo)
            .ToList();

        return new ProjectTemplatesListResult(
            AutomationServerDiscovery.CreateMetadata(
                AutomationServerToolNames.ProjectTemplatesList,
                "Use this result to discover available project templates before creating a new project from a template.",
                [
                    "Use template.path, template.folder_name, or template.name as templateSelector for zp_project_create_from_template.",
                    "Pass projectTemplatesRootPath when templates live outside the detected installation folders.",
                ],
                [
                    AutomationServerToolNames.ProjectCreateFromTemplate,
                    AutomationServerToolNames.ProjectInfo,
                    AutomationServerToolNames.UsageGuide,
                ],
                [
                    "Template availability depends on local packaging/user template folders visible to the AutomationServer process.",
                ],
                true),
            items.Count,
            items);
    }

    /// <summary>
    /// The template is resolved before the creation lock is taken, so an unknown or ambiguous
    /// selector fails at once without waiting for another creation to finish.
    /// </summary>
    public async Task<ProjectCreationResult> CreateProjectFromTemplateAsync(
        string templateSelector,
        string webName,
        string? projectsRootPath = null,
        string? projectTemplatesRootPath = null,
        string? packagingFolderPath = null,
        bool wantFullBuild = false,
        bool allowShared = false,
        CancellationToken cancellationToken = default)
    {
        var resolvedTemplate = ResolveProjectTemplate(
            templateSelector,
            projectTemplatesRootPath,
            packagingFolderPath,
            allowShared);
        var progressMessages = new List<string>();

        // The wait happens outside the try, so Release runs only after the lock was actually
        // acquired. Cancellation during the wait throws without touching the lock.
        await ProjectCreationLock.WaitAsync(cancellationToken).ConfigureAwait(false);
        WebProjectCreateResult createResult;
        try
        {
            // This first environment is used only to find the projects root and the packaging
            // folder. Create makes sure the projects root directory exists before creation starts.
            var environment = CreateFolderEnvironment(packagingFolderPath);
            var projectsRoot = ResolveProjectsRoot(projectsRootPath, environment);
            projectsRoot.Create();

            // The current persisted overrides are saved here so that the finally block can put
            // them back whatever happens during creation.
            var oldProjectsRoot = PersistanceHelper.RestoreValue("alternativeProjectsFolderPath");
            var oldPackagingRoot = PersistanceHelper.RestoreValue("alternativePackagingFolderPath");
            try
            {
                // The projects root is always overridden. The packaging override is written only
                // when a packaging folder was found, so otherwise the previous value stays in
                // effect.
                PersistanceHelper.SaveValue("alternativeProjectsFolderPath", projectsRoot.FullName);
                var packagingRoot = environment.FolderStorageManager.PackagingFolder?.FullName;
                if (!string.IsNullOrEmpty(packagingRoot))
                {
                    PersistanceHelper.SaveValue("alternativePackagingFolderPath", packagingRoot);
                }

                // The environment is built again after the overrides are saved, so the environment
                // passed to creation is built with them in place.
                environment = CreateFolderEnvironment(packagingFolderPath);
                var context = new WebProjectContext
                {
                    GlobalFolderEnvironment = environment,
                };

                var createContext = new WebProjectCreateContext
                {
                    Context = context,
                    BackupEnvironment = environment,
                    ProgressAction = new CreateProgressAction(info =>
                    {
                        // ProgressText wins over FooterText only when it is null. An empty
                        // ProgressText does not fall back, and is then dropped by the whitespace
                        // check. Repeated messages are removed later with Distinct.
                        var message = info?.ProgressText ?? info?.FooterText;
                        if (!string.IsNullOrWhiteSpace(message))
                        {
                            progressMessages.Add(message);
                        }
                    }),
                };

                // IsOnlineChecker always answers false, so creation runs as if offline. Any
                // template that calls for an upgrade hits UpgradeWithLinkedDll, which throws and
                // makes the creation fail.
                var info = new WebProjectCreateInformation2
                {
                    ProjectTemplate = resolvedTemplate,
                    WebName = NormalizeRequired(webName, nameof(webName)),
                    GlobalFolderEnvironment = environment,
                    IsOnlineChecker = () => false,
                    UpgradeWithLinkedDll = _ => throw new InvalidOperationException(
                        "Die Projektvorlage benötigt ein Upgrade, das im AutomationServer noch nicht ausgeführt werden kann."),
                    WantFullBuild = wantFullBuild,
                };

                createResult = await new WebProjectCreationController(createContext)
                    .CreateProjectAsync(info, cancellationToken)
                    .ConfigureAwait(false);
            }
            finally
            {
                // Both values are written back even when creation throws. The packaging value is
                // restored even if it was never overridden.
                PersistanceHelper.SaveValue("alternativeProjectsFolderPath", oldProjectsRoot);
                PersistanceHelper.SaveValue("alternativePackagingFolderPath", oldPackagingRoot);
            }
        }
        finally
        {
            ProjectCreationLock.Release();
        }

        // A missing target path is treated as a failure, because the follow-up project info needs
        // it. The lock has already been released by this point.
        if (createResult.ProjectFileOrFolderPath?.FullName is null)
        {
            throw new InvalidOperationException("Das Projekt wurde erstellt, aber der Zielpfad wurde nicht zurückgegeben.");
        }

        // The new project is reopened read-only from the returned path, so the reported info comes
        // from what creation wrote to disk.
        var projectInfo = OpenProject(
            createResult.ProjectFileOrFolderPath.FullName,
            ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) => BuildProjectInfo(project, resolvedProjectPath));

        // Without a full build there is one warning; with a full build there are none.
        var warnings = wantFullBuild
            ? Array.Empty<string>()
            : ["Für die schnelle Automation-Erstellung wurde kein vollständiger Build ausgeführt."];
        // requiresBuild is the inverse of wantFullBuild, while a preview smoke check is always
        // requested. The recommended tool set also depends on whether a full build ran.
        var mutationInfo = CreateProjectCreationRefreshInfo(
            wantFullBuild
                ? "Das Projekt wurde aus einer Vorlage erstellt und ein vollständiger Build wurde angefordert. Prüfe das neue Projekt mit zp_project_info oder zp_project_health_check und nutze zp_preview_smoke/link_check bei visueller oder HTML-relevanter Weiterarbeit."
                : "Das Projekt wurde aus einer Vorlage erstellt, aber noch nicht vollständig gebaut. Prüfe das neue Projekt mit zp_project_info oder zp_project_health_check und starte zp_build_website, bevor Preview/Output verbindlich beurteilt wird.",
            requiresBuild: !wantFullBuild,
            requiresPreviewSmoke: true,
            recommendedTools: wantFullBuild
                ? ProjectCreationBuiltRecommendedTools
                : ProjectCreationRecommendedTools);
        // The mutation always reports a change with the single key "Project". Progress messages
        // are de-duplicated before they are returned.
        var result = new ProjectCreationResult(
            AutomationServerDiscovery.CreateMetadata(
                AutomationServerToolNames.ProjectCreateFromTemplate,
                "A new NorvoFen project was created from the selected project template using the shared runtime creation controller.",
                [
                    "Use the returned project.projectPath for follow-up calls.",
                    $"Call {AutomationServerToolNames.PagesList} or {AutomationServerToolNames.ProjectInfo} on the returned project path to inspect the new project.",
                ],
                [
                    AutomationServerToolNames.ProjectTemplatesList,
                    AutomationServerToolNames.ProjectInfo,
                    AutomationServerToolNames.PagesList,
                    AutomationServerToolNames.UsageGuide,
                ],
                [
                    "Project creation is serialized inside the AutomationServer because the existing runtime uses process-level folder override settings during creation.",
                    "Templates that require a converter upgrade or online download are not handled by this tool yet.",
                ]),
            new AutomationMutationInfo(
                "create_project_from_template",
                true,
                ["Project"],
                warnings,
                mutationInfo),
            projectInfo,
            ToProjectTemplateInfo(resolvedTemplate),
            progressMessages.Distinct().ToArray());

        return result;
    }

    /// <summary>
    /// A non-blank projectTemplatesRootPath must be an existing directory, and it is added as an
    /// extra search root next to the detected folders. A blank path searches only the detected
    /// folders. Entries that are not ProjectTemplate instances, and templates that
    /// IncompleteProjectTemplateHelper flags as incomplete, are left out.
    /// </summary>
    private static IReadOnlyList<ProjectTemplate> GetProjectTemplates(string? projectTemplatesRootPath, string? packagingFolderPath, bool allowShared)
    {
        var environment = CreateFolderEnvironment(packagingFolderPath);
        var packagingRoots = string.IsNullOrWhiteSpace(projectTemplatesRootPath)
            ? Array.Empty<string>()
            : [ResolveExistingDirectory(projectTemplatesRootPath, nameof(projectTemplatesRootPath)).FullName];

        // The search runs without caching or persistence environments, so only the folder
        // environment shapes which template folders are found.
        var searchContext = new FolderScopeSearchContext(environment, cachingEnvironment: null, persistanceEnvironment: null);
        var searchFolders = new FolderScopeSearchHelper(searchContext)
            .GetFolders(FolderKind.ProjectTemplates, FolderSortOrder.OfDisplay, packagingRoots);

        return ProjectTemplateSelectionController.GetAllProjectTemplates(searchFolders, allowShared)
            .OfType<ProjectTemplate>()
            .Where(projectTemplate =>
                !IncompleteProjectTemplateHelper.IsProjectTemplateIncomplete(projectTemplate))
            .ToList();
    }

    /// <summary>
    /// A selector that points at an existing folder containing infos/project.json is used directly,
    /// without searching and without the allowShared filter. Any other selector is matched
    /// case-insensitively against the folder name, display name, URL part and full path of each
    /// listed template.
    /// </summary>
    private static ProjectTemplate ResolveProjectTemplate(
        string templateSelector,
        string? projectTemplatesRootPath,
        string? packagingFolderPath,
        bool allowShared)
    {
        var selector = NormalizeRequired(templateSelector, nameof(templateSelector));
        var selectorFolder = new DirectoryInfo(selector);
        if (IsProjectTemplateFolder(selectorFolder))
        {
            return new ProjectTemplate(selectorFolder);
        }

        var templates = GetProjectTemplates(projectTemplatesRootPath, packagingFolderPath, allowShared);

        // Each template counts at most once, even if several of its fields match. For example,
        // "Business" matching one template's folder name and another template's display name gives
        // two matches, which is ambiguous.
        var match = templates.Where(template =>
            template.FolderName.EqualsNoCase(selector)
            || template.Name.EqualsNoCase(selector)
            || (template.Configuration.UrlPart is string urlPart && urlPart.EqualsNoCase(selector))
            || template.BaseFolderPath.FullName.EqualsNoCase(selector)).ToArray();

        // Exactly one match is needed. More than one match and no match throw different
        // exceptions, and each message names the tools that help the caller choose.
        if (match.Length == 1)
        {
            return match[0];
        }

        if (match.Length > 1)
        {
            throw new InvalidOperationException($"Die Projektvorlagen-Auswahl „{selector}“ ist mehrdeutig. Verwenden Sie template.path aus zp_project_templates_list.");
        }

        throw new InvalidOperationException($"Die Projektvorlage „{selector}“ wurde nicht gefunden. Rufen Sie zp_project_templates_list auf, um verfügbare Vorlagen zu sehen.");
    }

    /// <summary>
    /// Flattens the template and its configuration into the listing shape. Scope, version and
    /// licence level become strings, and tags are mapped in their configured order.
    /// </summary>
    private static ProjectTemplateInfo ToProjectTemplateInfo(ProjectTemplate projectTemplate)
    {
        return new ProjectTemplateInfo(
            projectTemplate.FolderName,
            projectTemplate.Name,
            projectTemplate.BaseFolderPath.FullName,
            projectTemplate.Scope.ToString(),
            projectTemplate.Configuration.UrlPart,
            projectTemplate.Configuration.Version.ToString(),
            projectTemplate.Configuration.MinLic.ToString(),
            projectTemplate.Configuration.IsSelectable,
            projectTemplate.Configuration.IsProtected,
            projectTemplate.Configuration.OrderPosition,
            projectTemplate.Configuration.RunningIndex,
            projectTemplate.Configuration.Tags
                .Select(tag => new ProjectTemplateTagInfo(
                    tag.Tag,
                    tag.OrderPosition,
                    tag.RunningIndex))
                .ToList());
    }

    /// <summary>
    /// An explicit path is only trimmed and is not checked for existence, because the caller
    /// creates the directory. Without one, the environment's default projects folder is used, and
    /// the method throws if there is none.
    /// </summary>
    private static DirectoryInfo ResolveProjectsRoot(string? projectsRootPath, AutomationFolderEnvironment environment)
    {
        if (!string.IsNullOrWhiteSpace(projectsRootPath))
        {
            return new DirectoryInfo(projectsRootPath.Trim());
        }

        return environment.FolderStorageManager.ProjectsFolder
            ?? throw new InvalidOperationException("Es konnte kein Standard-Projektordner ermittelt werden. Geben Sie projectsRootPath explizit an.");
    }

    /// <summary>
    /// A folder counts as a template only if it exists and contains infos/project.json. A null
    /// result from CombineFile is treated as a missing file.
    /// </summary>
    private static bool IsProjectTemplateFolder(DirectoryInfo folder)
    {
        return folder.Exists
            && (folder.CombineFile("infos", "project.json")?.Exists ?? false);
    }


    /// <summary>
    /// Opens the project read-only and reports its URL rewriting settings together with the project
    /// info. Nothing is changed, built or published.
    /// </summary>
    public ProjectUrlRewritingResult GetProjectUrlRewriting(string projectPath)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) => new ProjectUrlRewritingResult(
                AutomationServerDiscovery.CreateMetadata(
                    AutomationServerToolNames.ProjectUrlRewritingGet,
                    "Use this result to inspect Apache URL rewriting activation and generation state.",
                    [
                        $"Call {AutomationServerToolNames.ProjectUrlRewritingUpdate} to enable or disable URL rewriting.",
                        $"Call {AutomationServerToolNames.BuildWebsite} afterwards when generated output should contain the changed rewrite configuration.",
                    ],
                    [
                        AutomationServerToolNames.ProjectUrlRewritingUpdate,
                        AutomationServerToolNames.ProjectSettingsGet,
                        AutomationServerToolNames.BuildWebsite,
                        AutomationServerToolNames.UsageGuide,
                    ],
                    [
                        "This tool reads URL rewriting settings only; it does not build local output, fill rewrite history tables, or publish files.",
                    ],
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToProjectUrlRewritingInfo(project)));
    }
}
