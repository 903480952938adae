/*
 * Reads and updates a web project's robots.txt and sitemap/RSS generation settings, and runs a
 * text search across its stored data, returning each result wrapped with AutomationServerDiscovery
 * metadata. Every public method goes through OpenProject, read-only for the get and search calls
 * and read-write for the updates, and builds its answer from the project handed to the callback.
 * Updates compare each requested value with the stored one and record only real changes. They
 * persist through SettingsGeneral.Store or SettingsDynamic.Flush and raise BuildStateModified so
 * the next build acts on them. Search checks its query, limit and scopes before opening the
 * project, gathers hits scope by scope, then truncates to the limit. A small group of helpers
 * keeps an output base folder as an XML attribute inside a SettingsDynamic entry.
 */
using System.Text.Json.Nodes;
using System.Xml;
using Microsoft.AspNetCore.Http;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Rendering.RobotsTxt;
using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Computes an output folder purely from the project's web folder path, without reading any
    /// stored setting.
    /// </summary>
    private static DirectoryInfo GetDefaultOutputBaseFolderForAutomation(WebProject project)
    {
        string webFolderPath = project.SettingsGeneral.WebFolder.FullName;
        // The default output folder is a sibling named "output" next to the web folder.
        // GetFullPath resolves the "../" (a separator every system reads), so a web folder of C:\P\web gives C:\P\output.
        return new DirectoryInfo(Path.GetFullPath(Path.Combine(webFolderPath, @"../output")));
    }

    /// <summary>
    /// Returns the raw base-folder text from the XML held under OutputSettingsKey, or null when the
    /// entry is missing, not a string, blank, or has no root element. The value comes back
    /// unresolved and may be relative to the web folder, since StoreOutputSettingsForAutomation
    /// writes it that way when it can.
    /// </summary>
    private static string? ReadRawOutputBaseFolderForAutomation(WebProject project)
    {
        object? value = project.SettingsDynamic[OutputSettingsKey];
        // The pattern match both checks the type and binds xml, so a non-string value stored under
        // the key is treated the same as an absent one.
        if (value is not string xml || string.IsNullOrWhiteSpace(xml))
        {
            return null;
        }

        XmlDocument document = new XmlDocument();
        // LoadXml throws XmlException when the stored text is not well-formed; nothing here
        // catches it, so it reaches the caller.
        document.LoadXml(xml);
        if (document.DocumentElement != null)
        {
            return ReadXmlAttribute(document.DocumentElement, OutputBaseFolderAttributeName);
        }
        return null;
    }

    /// <summary>
    /// Writes a fresh "settings" root carrying only the base-folder attribute, so any other
    /// attributes in the previously stored XML are dropped, and flushes SettingsDynamic right away.
    /// </summary>
    private static void StoreOutputSettingsForAutomation(WebProject project, DirectoryInfo outputBaseFolder)
    {
        XmlDocument document = new XmlDocument();
        XmlElement settings = document.CreateElement("settings");
        document.AppendChild(settings);
        // The path is stored relative to the web folder when possible, e.g. web folder C:\P\web
        // and output folder C:\P\output give "..\output".
        settings.SetAttribute(OutputBaseFolderAttributeName, GetRelativePathOrFullPath(project.SettingsGeneral.WebFolder.FullName, outputBaseFolder.FullName));

        project.SettingsDynamic[OutputSettingsKey] = document.OuterXml;
        project.SettingsDynamic.Flush();
    }

    /// <summary>
    /// Path.GetRelativePath returns path unchanged when the two share no common root, such as
    /// different drives; the catch covers the ArgumentException family, including
    /// ArgumentNullException, raised for empty or null arguments, and falls back to an absolute
    /// path.
    /// </summary>
    private static string GetRelativePathOrFullPath(string relativeTo, string path)
    {
        try
        {
            return Path.GetRelativePath(relativeTo, path);
        }
        catch (ArgumentException)
        {
            return Path.GetFullPath(path);
        }
    }

    /// <summary>
    /// Read-only view of the robots.txt settings; the project is opened in ReadOnly mode and the
    /// info comes from ToProjectRobotsTxtInfo.
    /// </summary>
    public ProjectRobotsTxtResult GetProjectRobotsTxt(string projectPath)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                return new ProjectRobotsTxtResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_project_robots_txt_get",
                        "Use this result to inspect the robots.txt generation flag, additional lines, delete-pending state, and generation timestamp without reading raw SettingsDynamic values.",
                        [
                            "Call zp_project_robots_txt_update to change supported robots.txt settings.",
                            "Call zp_build_website afterwards when generated output should contain the current robots.txt state."
                        ],
                        [
                            "zp_project_robots_txt_update",
                            "zp_project_settings_get",
                            "zp_build_website",
                            "zp_usage_guide"
                        ],
                        [
                            "This tool reads robots.txt settings only; it does not generate robots.txt, build local output, or publish files."
                        ]),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToProjectRobotsTxtInfo(project));
            });
    }

    /// <summary>
    /// Each argument left at its default means leave unchanged; clearAdditionalLines asks for the
    /// lines to be removed, which is why it cannot be combined with a new additionalLines value.
    /// </summary>
    public ProjectRobotsTxtMutationResult UpdateProjectRobotsTxt(
        string projectPath,
        bool? generateRobotsTxt = null,
        string? additionalLines = null,
        bool clearAdditionalLines = false)
    {
        // Checked before the project is opened, so a conflicting request fails without read-write
        // access. Example: clearAdditionalLines true with additionalLines "" still throws, because
        // "" is not null.
        if (clearAdditionalLines && additionalLines != null)
        {
            throw new ArgumentException("additionalLines und clearAdditionalLines können nicht gleichzeitig gesetzt werden.", nameof(additionalLines));
        }

        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                List<string> changedProperties = [];
                List<string> skippedProperties = [];

                // The controller is created once and used both to read the current AdditionalLines
                // and to write the new value in this call.
                RobotsTxtController controller = new RobotsTxtController(project);
                if (generateRobotsTxt != null)
                {
                    bool oldValue = project.SettingsGeneral.WantGenerateRobotsTxt;
                    // Only an actual change is stored and reported; passing the current value
                    // leaves the settings, the change list and the build state untouched.
                    if (oldValue != generateRobotsTxt.Value)
                    {
                        project.SettingsGeneral.WantGenerateRobotsTxt = generateRobotsTxt.Value;
                        // Store runs right away because this flag lives in SettingsGeneral, while
                        // the delete flag and additional lines below live in SettingsDynamic and
                        // are flushed there.
                        project.SettingsGeneral.Store();
                        changedProperties.Add(nameof(WebProjectSettingsGeneral.WantGenerateRobotsTxt));

                        // Only a true-to-false switch schedules deletion of an existing
                        // robots.txt; switching false-to-true leaves any pending-delete flag as it
                        // is.
                        if (oldValue && !generateRobotsTxt.Value)
                        {
                            SetRobotsTxtDeletePendingForAutomation(project);
                            changedProperties.Add(WantDeleteRobotsTxtKey);
                        }
                    }
                }

                if (additionalLines != null || clearAdditionalLines)
                {
                    // Clearing maps to null, and null and empty are compared as equal below, so
                    // clearing lines that are already absent or empty records no change.
                    string? normalizedAdditionalLines = clearAdditionalLines
                        ? null
                        : NormalizeOptionalMultilineText(additionalLines);

                    // Ordinal comparison counts case differences as real changes, e.g. "Disallow:
                    // /a" versus "disallow: /a" is a change.
                    if (!string.Equals(controller.AdditionalLines ?? string.Empty, normalizedAdditionalLines ?? string.Empty, StringComparison.Ordinal))
                    {
                        controller.AdditionalLines = normalizedAdditionalLines;
                        project.SettingsDynamic.Flush();
                        changedProperties.Add(nameof(RobotsTxtController.AdditionalLines));
                    }
                }

                // A request that changes nothing leaves BuildStateModified untouched and also gets
                // a null refresh info below.
                if (changedProperties.Count > 0)
                {
                    project.BuildStateModified = true;
                }

                // Refresh info exists only for calls that changed something; its message says no
                // pages were marked dirty, since robots.txt is produced by the next
                // zp_build_website run rather than by page regeneration.
                AutomationMutationRefreshInfo? refreshInfo = changedProperties.Count > 0
                    ? CreateBuildOnlyRefreshInfo(
                        project,
                        skippedProperties,
                        "robots.txt-Einstellungen wurden geändert. Es wurden keine Seiten dirty markiert; starte zp_build_website, damit robots.txt erzeugt, aktualisiert oder gelöscht wird.",
                        true,
                        false,
                        null)
                    : null;

                // The returned state is re-read through ToProjectRobotsTxtInfo after all writes,
                // so it shows stored values, not the request echoed back.
                return new ProjectRobotsTxtMutationResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_project_robots_txt_update",
                        "The supported robots.txt settings were updated through WebProject.SettingsGeneral and RobotsTxtController.",
                        [
                            "Call zp_project_robots_txt_get to re-read the final state.",
                            "Call zp_build_website afterwards when generated output should contain the changed robots.txt file or delete-pending state."
                        ],
                        [
                            "zp_project_robots_txt_get",
                            "zp_project_settings_get",
                            "zp_build_website",
                            "zp_usage_guide"
                        ],
                        [
                            "This tool changes only settings and generation state. It does not generate robots.txt, delete output files immediately, build local output, or publish files.",
                            "When generateRobotsTxt changes from true to false, WantDeleteRobotsTxt is set so the next build can remove an existing output file like the UI path."
                        ],
                        false),
                    new AutomationMutationInfo(
                        "update_project_robots_txt",
                        changedProperties.Count > 0,
                        changedProperties.Distinct().ToArray(),
                        skippedProperties,
                        refreshInfo),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToProjectRobotsTxtInfo(project));
            });
    }

    /// <summary>
    /// Read-only counterpart for sitemap and RSS settings, built from ToProjectSitemapRssInfo.
    /// </summary>
    public ProjectSitemapRssResult GetProjectSitemapRss(string projectPath)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                return new ProjectSitemapRssResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_project_sitemap_rss_get",
                        "Use this result to inspect sitemap and RSS generation options, delete-pending flags, dirty state, and generation timestamps.",
                        [
                            "Call zp_project_sitemap_rss_update to change supported sitemap/RSS settings.",
                            "Call zp_build_website afterwards when generated output should contain or remove sitemap/RSS files."
                        ],
                        [
                            "zp_project_sitemap_rss_update",
                            "zp_project_settings_get",
                            "zp_build_website",
                            "zp_usage_guide"
                        ],
                        [
                            "This tool reads sitemap/RSS generation settings only; it does not generate files, build local output, delete output files, or publish files."
                        ]),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToProjectSitemapRssInfo(project));
            });
    }

    /// <summary>
    /// Option strings are enum names and null means unchanged. The wantDelete flags set the
    /// pending-delete state directly and are applied after the changes derived from the options.
    /// </summary>
    public ProjectSitemapRssMutationResult UpdateProjectSitemapRss(
        string projectPath,
        string? sitemapGenerationOption = null,
        string? rssGenerationOption = null,
        bool? wantDeleteSitemap = null,
        bool? wantDeleteRss = null)
    {
        // Both options are parsed before OpenProject, so any failure ParseEnum raises for a bad
        // name happens before the project is opened for writing.
        ProjectSitemapGenerationOption? parsedSitemapGenerationOption = sitemapGenerationOption == null
            ? null
            : ParseEnum<ProjectSitemapGenerationOption>(sitemapGenerationOption, nameof(sitemapGenerationOption));
        ProjectRssGenerationOption? parsedRssGenerationOption = rssGenerationOption == null
            ? null
            : ParseEnum<ProjectRssGenerationOption>(rssGenerationOption, nameof(rssGenerationOption));

        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                List<string> changedProperties = [];
                List<string> skippedProperties = [];

                WebProjectSettingsGeneral settingsGeneral = project.SettingsGeneral;
                // Tracks whether either option changed, so SettingsGeneral.Store runs at most once
                // after all changes instead of once per option.
                bool storeGeneralSettings = false;

                // The enabled state is captured before any option is assigned, and the transitions
                // below compare it with the new state. Example: a stored option other than None
                // changed to None gives old true and new false, which sets the pending delete.
                bool oldSitemapEnabled = IsSitemapGenerationEnabled(settingsGeneral.SitemapGenerationOption);
                bool oldRssEnabled = IsRssGenerationEnabled(settingsGeneral.RssGenerationOption);

                if (parsedSitemapGenerationOption.HasValue && settingsGeneral.SitemapGenerationOption != parsedSitemapGenerationOption.Value)
                {
                    settingsGeneral.SitemapGenerationOption = parsedSitemapGenerationOption.Value;
                    storeGeneralSettings = true;
                    changedProperties.Add(nameof(WebProjectSettingsGeneral.SitemapGenerationOption));
                }

                if (parsedRssGenerationOption.HasValue && settingsGeneral.RssGenerationOption != parsedRssGenerationOption.Value)
                {
                    settingsGeneral.RssGenerationOption = parsedRssGenerationOption.Value;
                    storeGeneralSettings = true;
                    changedProperties.Add(nameof(WebProjectSettingsGeneral.RssGenerationOption));
                }

                // For the sitemap, only enabled-to-disabled touches the delete flag; re-enabling
                // does not clear it, unlike RSS below.
                if (parsedSitemapGenerationOption.HasValue && oldSitemapEnabled && !IsSitemapGenerationEnabled(settingsGeneral.SitemapGenerationOption))
                {
                    // The setter returns true only when the stored flag actually flipped, so an
                    // already pending delete does not add the key.
                    if (SetSitemapDeletePendingForAutomation(project, true))
                    {
                        changedProperties.Add(WantDeleteSitemapKey);
                    }
                }

                // For RSS, a switch from enabled to disabled sets the delete flag, and any enabled
                // result clears it, even when the given option equals the stored one.
                if (parsedRssGenerationOption.HasValue)
                {
                    bool newRssEnabled = IsRssGenerationEnabled(settingsGeneral.RssGenerationOption);
                    if (oldRssEnabled && !newRssEnabled)
                    {
                        if (SetRssDeletePendingForAutomation(project, true))
                        {
                            changedProperties.Add(WantDeleteRssKey);
                        }
                    }
                    else if (newRssEnabled)
                    {
                        if (SetRssDeletePendingForAutomation(project, false))
                        {
                            changedProperties.Add(WantDeleteRssKey);
                        }
                    }
                }

                // Explicit flags run last and win over the derived ones. Example: switching the
                // sitemap option to None with wantDeleteSitemap false first sets the flag to true,
                // then back to false; the key is added twice and Distinct collapses it to one
                // entry in the result.
                if (wantDeleteSitemap != null)
                {
                    if (SetSitemapDeletePendingForAutomation(project, wantDeleteSitemap.Value))
                    {
                        changedProperties.Add(WantDeleteSitemapKey);
                    }
                }

                if (wantDeleteRss != null)
                {
                    if (SetRssDeletePendingForAutomation(project, wantDeleteRss.Value))
                    {
                        changedProperties.Add(WantDeleteRssKey);
                    }
                }

                // The delete flags have already been flushed through SettingsDynamic at this
                // point; the option values reach SettingsGeneral storage only here.
                if (storeGeneralSettings)
                {
                    settingsGeneral.Store();
                }

                if (changedProperties.Count > 0)
                {
                    project.BuildStateModified = true;
                }

                AutomationMutationRefreshInfo? refreshInfo = changedProperties.Count > 0
                    ? CreateBuildOnlyRefreshInfo(
                        project,
                        skippedProperties,
                        "Sitemap-/RSS-Einstellungen wurden geändert. Es wurden keine Seiten dirty markiert; starte zp_build_website, damit Sitemap- und RSS-Dateien erzeugt, aktualisiert oder gelöscht werden.",
                        true,
                        false,
                        null)
                    : null;

                // The reported state comes from ToProjectSitemapRssInfo after every write, and the
                // change list is de-duplicated because the same delete key can be added by both
                // the derived step and the explicit step.
                return new ProjectSitemapRssMutationResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_project_sitemap_rss_update",
                        "The supported sitemap/RSS generation settings were updated through WebProject.SettingsGeneral and delete-pending flags.",
                        [
                            "Call zp_project_sitemap_rss_get to re-read the final state.",
                            "Call zp_build_website afterwards when generated output should contain changed sitemap/RSS files or delete-pending state."
                        ],
                        [
                            "zp_project_sitemap_rss_get",
                            "zp_project_settings_get",
                            "zp_project_backup_create",
                            "zp_build_website",
                            "zp_usage_guide"
                        ],
                        [
                            "This tool changes settings and generation state only. It does not generate sitemap/RSS files, delete output files immediately, build local output, or publish files.",
                            "When generation changes from enabled to disabled, the matching delete-pending flag is set so the next build can remove existing output files."
                        ],
                        false),
                    new AutomationMutationInfo(
                        "update_project_sitemap_rss",
                        changedProperties.Count > 0,
                        changedProperties.Distinct().ToArray(),
                        skippedProperties,
                        refreshInfo),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToProjectSitemapRssInfo(project));
            });
    }

    /// <summary>
    /// A new RobotsTxtController is built per call, so the values reflect the project at the moment
    /// this runs; the last build date is read from SettingsDynamic and converted through
    /// ToDateTime.
    /// </summary>
    private static ProjectRobotsTxtInfo ToProjectRobotsTxtInfo(WebProject project)
    {
        RobotsTxtController controller = new RobotsTxtController(project);
        return new ProjectRobotsTxtInfo(
            project.SettingsGeneral.WantGenerateRobotsTxt,
            controller.AdditionalLines,
            controller.WantDeleteRobotsTxt,
            controller.NeedGenerateRobotsTxt,
            ToDateTime(project.SettingsDynamic["RobotsTxt.LatestBuildDate"]));
    }

    /// <summary>
    /// Sitemap values come from a SitemapController, while the RSS delete flag and need-generate
    /// state come from RssHelper and project.RssManager; the enabled flags are derived from the
    /// options, not stored.
    /// </summary>
    private static ProjectSitemapRssInfo ToProjectSitemapRssInfo(WebProject project)
    {
        SitemapController sitemapController = new SitemapController(project);

        return new ProjectSitemapRssInfo(
            new ProjectSitemapGenerationInfo(
                project.SettingsGeneral.SitemapGenerationOption.ToString(),
                IsSitemapGenerationEnabled(project.SettingsGeneral.SitemapGenerationOption),
                sitemapController.WantDeleteSitemap,
                sitemapController.NeedGenerateSitemap,
                ToDateTime(project.SettingsDynamic["Sitemap.LatestBuildDate"])),
            new ProjectRssGenerationInfo(
                project.SettingsGeneral.RssGenerationOption.ToString(),
                IsRssGenerationEnabled(project.SettingsGeneral.RssGenerationOption),
                RssHelper.GetWantDeleteRss(project),
                project.RssManager.NeedGenerateRss,
                ToDateTime(project.SettingsDynamic["Rss.LatestBuildDate"])));
    }

    /// <summary>
    /// Unlike the sitemap and RSS setters, this one writes unconditionally and returns nothing, so
    /// its caller records the key whenever it calls it.
    /// </summary>
    private static void SetRobotsTxtDeletePendingForAutomation(WebProject project)
    {
        project.SettingsDynamic[WantDeleteRobotsTxtKey] = true;
        project.SettingsDynamic.Flush();
    }

    /// <summary>
    /// Compares the stored value, read through ToBool, with the requested one and writes and
    /// flushes only on a difference, returning whether a write happened; callers use that result to
    /// decide whether to report the key.
    /// </summary>
    private static bool SetSitemapDeletePendingForAutomation(WebProject project, bool value)
    {
        object? current = project.SettingsDynamic[WantDeleteSitemapKey];
        if (ToBool(current) == value)
        {
            return false;
        }

        project.SettingsDynamic[WantDeleteSitemapKey] = value;
        project.SettingsDynamic.Flush();
        return true;
    }

    /// <summary>
    /// Same compare-then-write pattern as the sitemap setter, applied to WantDeleteRssKey.
    /// </summary>
    private static bool SetRssDeletePendingForAutomation(WebProject project, bool value)
    {
        object? current = project.SettingsDynamic[WantDeleteRssKey];
        if (ToBool(current) == value)
        {
            return false;
        }

        project.SettingsDynamic[WantDeleteRssKey] = value;
        project.SettingsDynamic.Flush();
        return true;
    }

    /// <summary>
    /// General form of the two setters above for any SettingsDynamic key, with the same
    /// write-only-on-difference behavior and a true result only after a write.
    /// </summary>
    private static bool SetSettingsDynamicBoolForAutomation(WebProject project, string key, bool value)
    {
        object? current = project.SettingsDynamic[key];
        if (ToBool(current) == value)
        {
            return false;
        }

        project.SettingsDynamic[key] = value;
        project.SettingsDynamic.Flush();
        return true;
    }

    /// <summary>
    /// Every option other than None counts as enabled.
    /// </summary>
    private static bool IsSitemapGenerationEnabled(ProjectSitemapGenerationOption option)
    {
        return option != ProjectSitemapGenerationOption.None;
    }

    private static bool IsRssGenerationEnabled(ProjectRssGenerationOption option)
    {
        return option != ProjectRssGenerationOption.None;
    }

    /// <summary>
    /// Query, maxResults and scopes are checked before the project is opened, so bad input fails
    /// without loading it. maxResults limits the hits returned, not the total that is reported.
    /// </summary>
    public ProjectSearchResult SearchProject(
        string projectPath,
        string query,
        string[]? scopes = null,
        int maxResults = 100)
    {
        // The query passes through CleanSearchValue, and a query that is empty after cleaning is
        // rejected.
        string normalizedQuery = NormalizeSearchQuery(query);
        if (normalizedQuery.Length <= 0)
        {
            throw new ArgumentException("query muss mindestens einen Suchbegriff enthalten.", nameof(query));
        }

        // The accepted range is 1 to 500 inclusive; e.g. 0 and 501 both throw
        // ArgumentOutOfRangeException.
        if (maxResults is < 1 or > 500)
        {
            throw new ArgumentOutOfRangeException(nameof(maxResults), maxResults, "maxResults muss zwischen 1 und 500 liegen.");
        }

        HashSet<string> parsedScopes = ParseProjectSearchScopes(scopes);
        // Both the split terms and the full cleaned query are handed to each scope's search
        // helper.
        IReadOnlyList<string> terms = SplitSearchTerms(normalizedQuery);

        return OpenProject(
            projectPath,
            ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                List<ProjectSearchHitInfo> allHits = [];
                List<string> warnings = [];

                // Null entries are filtered and the list is sorted by folder, parent, order
                // position and ID, so page-based hits come out in the same order on every run.
                IReadOnlyList<WebPage> allPages = project.PageManager.GetAllPagesFlat()
                    .Where(page => page != null)
                    .Cast<WebPage>()
                    .OrderBy(page => page.ProjectFolderID)
                    .ThenBy(page => page.ParentPageID)
                    .ThenBy(page => page.OrderPosition)
                    .ThenBy(page => page.ID)
                    .ToList();
                // Lookup by page ID for the attribute scope; ToDictionary throws ArgumentException
                // if two pages share an ID.
                Dictionary<int, WebPage> pagesById = allPages.ToDictionary(page => page.ID);

                // Scopes are searched in a fixed order (pages, articles, attributes, assets,
                // shop), whatever order the caller listed them in, and hits are appended in that
                // order.
                if (parsedScopes.Contains("pages"))
                {
                    AddPageSearchHits(allHits, allPages, normalizedQuery, terms);
                }

                if (parsedScopes.Contains("articles"))
                {
                    AddArticleSearchHits(allHits, project, allPages, normalizedQuery, terms);
                }

                if (parsedScopes.Contains("attributes"))
                {
                    AddAttributeSearchHits(allHits, project, pagesById, normalizedQuery, terms, warnings);
                }

                if (parsedScopes.Contains("assets"))
                {
                    AddAssetSearchHits(allHits, project, normalizedQuery, terms);
                }

                if (parsedScopes.Contains("shop"))
                {
                    // Only the shop scope is guarded: an exception there becomes a warning
                    // carrying its message while the other scopes' hits are still returned,
                    // whereas exceptions from the other scopes propagate.
                    try
                    {
                        AddShopSearchHits(allHits, project, normalizedQuery, terms);
                    }
                    catch (Exception ex)
                    {
                        warnings.Add("Shop-Daten wurden bei der Suche übersprungen: " + ex.Message);
                    }
                }

                // The total is counted before truncation, and Take keeps the first maxResults hits
                // in scope order. Example: 230 hits with maxResults 100 report a total of 230, 100
                // returned, and truncated true.
                int totalHits = allHits.Count;
                List<ProjectSearchHitInfo> hits = allHits
                    .Take(maxResults)
                    .ToList();

                // The scope list in the result is sorted case-insensitively, so its order does not
                // depend on how the caller passed the scopes.
                return new ProjectSearchResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_project_search",
                        "Use this result to find likely project objects before choosing narrower tools. It searches stored runtime data, not generated output files.",
                        [
                            "Use related_tool on a hit to fetch detailed context before writing.",
                            "Call zp_pages_list, zp_article_values_get, zp_attributes_list, zp_assets_list, or shop list tools for exact IDs and surrounding data.",
                            "Re-run the search after project changes when stale hits matter."
                        ],
                        [
                            "zp_project_info",
                            "zp_pages_list",
                            "zp_page_articles_list",
                            "zp_article_values_get",
                            "zp_attributes_list",
                            "zp_assets_list",
                            "zp_shop_articles_list",
                            "zp_usage_guide"
                        ],
                        [
                            "This is a metadata/content search over stored project data; it does not render pages and does not search generated HTML output.",
                            "Complex widget-specific payloads are searched as raw stored field values.",
                            "Shop search is skipped with a warning when the shop is disabled or the local shop database cannot be opened."
                        ]),
                    BuildProjectInfo(project, resolvedProjectPath),
                    query,
                    normalizedQuery,
                    parsedScopes.OrderBy(scope => scope, StringComparer.OrdinalIgnoreCase).ToList(),
                    maxResults,
                    totalHits,
                    hits.Count,
                    totalHits > hits.Count,
                    warnings,
                    hits);
            });
    }

    /// <summary>
    /// A null or empty array selects all five scopes. Otherwise each entry is normalized; unknown
    /// names throw, and repeated names or aliases collapse to one entry because the set ignores
    /// case.
    /// </summary>
    private static HashSet<string> ParseProjectSearchScopes(string[]? scopes)
    {
        HashSet<string> result = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        if (scopes == null || scopes.Length == 0)
        {
            result.UnionWith(new[] { "pages", "articles", "attributes", "assets", "shop" });
            return result;
        }

        foreach (string scope in scopes)
        {
            string normalized = NormalizeProjectSearchScope(scope);
            // "all", which also covers an empty or whitespace entry, ends parsing at once and
            // selects every scope, so entries after it are not checked. Example: ["pages", "all",
            // "bogus"] gives all five without error, while ["bogus", "all"] throws.
            if (normalized == "all")
            {
                result.Clear();
                result.UnionWith(new[] { "pages", "articles", "attributes", "assets", "shop" });
                return result;
            }

            result.Add(normalized);
        }

        if (result.Count <= 0)
        {
            throw new ArgumentException("Mindestens ein Such-Scope muss angegeben werden.", nameof(scopes));
        }

        return result;
    }

    /// <summary>
    /// Trims, lower-cases with the invariant culture and turns underscores into hyphens before
    /// matching, so "Attribute_Values" becomes "attribute-values" and maps to "attributes". Null is
    /// treated as empty and so means "all"; the exception for an unknown name carries the raw
    /// input.
    /// </summary>
    private static string NormalizeProjectSearchScope(string? scope)
    {
        string value = (scope ?? string.Empty).Trim().ToLowerInvariant().Replace("_", "-");
        return value switch
        {
            "all" or "" => "all",
            "page" or "pages" or "seiten" => "pages",
            "article" or "articles" or "content" or "contents" or "artikel" or "inhalte" => "articles",
            "attribute" or "attributes" or "attribute-values" or "attributevalues" or "attributevalue" => "attributes",
            "asset" or "assets" or "media" or "medien" or "files" or "images" => "assets",
            "shop" or "online-shop" or "shop-content" => "shop",
            _ => throw new ArgumentOutOfRangeException(nameof(scope), scope, "scope muss all, pages, articles, attributes, assets oder shop sein.")
        };
    }

    /// <summary>
    /// Query cleaning is delegated entirely to CleanSearchValue.
    /// </summary>
    private static string NormalizeSearchQuery(string? query)
    {
        return CleanSearchValue(query);
    }

    /// <summary>
    /// Only the space character separates terms; empty pieces are dropped and the rest are
    /// lower-cased and de-duplicated. Example: "Foo  bar FOO" gives ["foo", "bar"].
    /// </summary>
    private static IReadOnlyList<string> SplitSearchTerms(string normalizedQuery)
    {
        return normalizedQuery.Split(' ', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)
            .Select(term => term.ToLowerInvariant())
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();
    }

    /// <summary>
    /// Builds a hit through CreateSearchHit and appends it only when at least one field matched.
    /// </summary>
    private static void AddSearchHitIfMatching(
        ICollection<ProjectSearchHitInfo> hits,
        string scope,
        string entityType,
        int? id,
        string? key,
        string? title,
        string? objectId,
        int? pageId,
        string? pageName,
        int? articleId,
        string? articleName,
        string? assetType,
        int? assetId,
        int? shopEntityId,
        string? shopEntityName,
        string relatedTool,
        IEnumerable<(string Name, string? Value)> fields,
        string normalizedQuery,
        IReadOnlyList<string> terms)
    {
        ProjectSearchHitInfo? hit = CreateSearchHit(
            scope,
            entityType,
            id,
            key,
            title,
            objectId,
            pageId,
            pageName,
            articleId,
            articleName,
            assetType,
            assetId,
            shopEntityId,
            shopEntityName,
            relatedTool,
            fields,
            normalizedQuery,
            terms);

        if (hit != null)
        {
            hits.Add(hit);
        }
    }

    /// <summary>
    /// Each (Name, Value) field is checked with CreateSearchMatch and fields that give no match are
    /// dropped. An entity with no matching field returns null; otherwise every identifying argument
    /// passes through unchanged and the matches keep the order of the fields.
    /// </summary>
    private static ProjectSearchHitInfo? CreateSearchHit(
        string scope,
        string entityType,
        int? id,
        string? key,
        string? title,
        string? objectId,
        int? pageId,
        string? pageName,
        int? articleId,
        string? articleName,
        string? assetType,
        int? assetId,
        int? shopEntityId,
        string? shopEntityName,
        string relatedTool,
        IEnumerable<(string Name, string? Value)> fields,
        string normalizedQuery,
        IReadOnlyList<string> terms)
    {
        // ToList enumerates fields exactly once, so a lazily produced sequence is evaluated a
        // single time.
        List<ProjectSearchMatchInfo> matches = fields
            .Select(field => CreateSearchMatch(field.Name, field.Value, normalizedQuery, terms))
            .Where(match => match != null)
            .Cast<ProjectSearchMatchInfo>()
            .ToList();

        if (matches.Count <= 0)
        {
            return null;
        }

        return new ProjectSearchHitInfo(
            scope,
            entityType,
            id,
            key,
            title,
            objectId,
            pageId,
            pageName,
            articleId,
            articleName,
            assetType,
            assetId,
            shopEntityId,
            shopEntityName,
            relatedTool,
            matches);
    }
}
