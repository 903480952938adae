/*
 * Reads and edits page-level data of a project: the flat page list, the article areas a page's
 * template defines, page and area CSS settings, SEO and output fields, and Open Graph values. Each
 * public method hands a lambda to OpenProject, in read-only mode for queries and writeable mode
 * for edits. The lambda resolves the page, reads or changes values, and wraps the outcome with
 * CreateMetadata tool hints and BuildProjectInfo. Edits collect the names of changed fields, and
 * only a non-empty list leads to validation, storing and marking pages dirty for refresh. Area
 * helpers read the page template's area definitions, fall back to an empty array when that fails,
 * and merge them with area names found in DynamicSettings keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Returns (null, null) when no pageId is given, and rejects an areaName sent without a pageId.
    /// With a pageId the page must be a normal page, because it is looked up through GetNormalPage.
    /// A blank areaName then gives a null area, and any other name goes through ResolveAreaName.
    /// Example: pageId null with areaName "main" throws ArgumentException; pageId 5 with areaName "
    /// " returns (page 5, null).
    /// </summary>
    private static (RuntimeBusinessLogic.Webbing.Pages.WebPage? Page, string? AreaName) ResolveOptionalPageArea(RuntimeBusinessLogic.Webbing.Projects.WebProject project, int? pageId, string? areaName)
    {
        if (!pageId.HasValue)
        {
            // Whitespace-only names count as absent, so only a real area name without a page is an
            // error.
            if (!string.IsNullOrWhiteSpace(areaName))
                throw new ArgumentException("areaName kann nur zusammen mit pageId verwendet werden.", nameof(areaName));

            return (null, null);
        }

        var page = GetNormalPage(project, pageId.Value, nameof(pageId));
        var resolvedAreaName = string.IsNullOrWhiteSpace(areaName) ? null : ResolveAreaName(page, areaName);
        return (page, resolvedAreaName);
    }

    /// <summary>
    /// Throws InvalidOperationException when styleName is not allowed in the area; returning
    /// normally means allowed. The checks run from cheapest to most specific: no template areas,
    /// then an area that accepts every style, then the style names from PageManager. Example: valid
    /// styles ["Text", "Image"] with styleName "Video" throws, while styleName "text" passes if
    /// EqualsNoCase matches it to "Text".
    /// </summary>
    private static void EnsureArticleStyleAllowed(
        RuntimeBusinessLogic.Webbing.Projects.WebProject project,
        RuntimeBusinessLogic.Webbing.Pages.WebPage page,
        string areaName,
        string styleName)
    {
        // An unreadable template or one without areas skips the whole check, so any style is
        // accepted.
        var areaInfos = GetPageTemplateAreaInfosOrEmpty(page);
        if (areaInfos.Length == 0)
            return;

        if (AreaAcceptsAllArticleStyles(areaInfos, areaName))
            return;

        var validStyles = project.PageManager.GetValidArticleStyleNames(page, areaName, false).ToArray();
        // An empty list of valid styles is also treated as no restriction; only a non-empty list
        // without a match throws.
        if (validStyles.Length > 0 && !validStyles.Any(style => style.EqualsNoCase(styleName)))
            throw new InvalidOperationException(
                $"Der Artikelstil „{styleName}“ ist im Artikelbereich „{areaName}“ der Seite {page.ID} nicht erlaubt.");
    }

    /// <summary>
    /// Finds the first template area whose name matches through EqualsNoCase; areas with a null
    /// Name are skipped by the "== true" test. An unknown area returns false, so the caller still
    /// asks PageManager. A known area accepts everything when ValidArticleStyles is null, empty, or
    /// contains the literal "*" compared ordinally. Example: ["*", "Text"] gives true; ["Text"]
    /// gives false.
    /// </summary>
    private static bool AreaAcceptsAllArticleStyles(
        RuntimeBusinessLogic.Layouts.Templates.Files.PageTemplateAreaInfo[] areaInfos,
        string areaName)
    {
        var area = areaInfos.FirstOrDefault(area => area.Name?.EqualsNoCase(areaName) == true);
        if (area == null)
            return false;

        return area.ValidArticleStyles == null || area.ValidArticleStyles.Length == 0 ||
               area.ValidArticleStyles.Any(style => string.Equals(style, "*", StringComparison.Ordinal));
    }

    /// <summary>
    /// Never throws and never returns null: a null template info or null AreaInfos gives an empty
    /// array. Any exception from the template read is written to standard error and also becomes an
    /// empty array. Callers therefore treat an unreadable template like one without areas: the
    /// style check is skipped, ListPageAreas reports zero areas, and GetPageAreaLayoutSettings
    /// lists only areas found in DynamicSettings.
    /// </summary>
    private static RuntimeBusinessLogic.Layouts.Templates.Files.PageTemplateAreaInfo[] GetPageTemplateAreaInfosOrEmpty(RuntimeBusinessLogic.Webbing.Pages.WebPage page)
    {
        try
        {
            var templateInfo = RuntimeBusinessLogic.Layouts.Templates.Files.PageTemplateFileManager.GetPageTemplateInfo(page);
            return templateInfo?.AreaInfos ?? [];
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine($"Artikelbereiche für Seite {page.ID} konnten nicht aus dem Seitentemplate gelesen werden: {ex.Message}");
            return [];
        }
    }

    /// <summary>
    /// Read-only listing of the article areas of one normal page, in the order the template lists
    /// them, with each area's column limit, RSS flag and allowed styles. The reported count is the
    /// length of the mapped list.
    /// </summary>
    public PageAreasListResult ListPageAreas(string projectPath, int pageId)
        => OpenProject(
            projectPath,
            RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                // This lookup also returns project folders, so they are rejected explicitly on the
                // next line rather than by the lookup.
                var page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
                if (page.IsProjectFolder)
                    throw new InvalidOperationException("Projektordner haben keine Artikelbereiche. Verwenden Sie eine normale Seite.");

                var areaInfos = GetPageTemplateAreaInfosOrEmpty(page);
                // Copies ValidArticleStyles unchanged, so a null or empty array reaches the caller
                // and, as AreaAcceptsAllArticleStyles shows, means all styles are allowed.
                var areas = areaInfos.Select(area => new PageAreaInfo(
                    area.Name,
                    area.UIName,
                    area.UserReadableName,
                    area.MaxColumns,
                    area.AllowRssFeedFromArticles,
                    area.ValidArticleStyles)).ToList();

                return new PageAreasListResult(
                    Mcp.AutomationServerDiscovery.CreateMetadata(
                        "zp_page_areas_list",
                        "Use this result before creating articles. It shows the available page areas and which article styles are allowed there.",
                        [
                            "Use area.name as areaName for zp_article_create.",
                            "If validArticleStyles is empty, the area accepts all article styles."
                        ],
                        ["zp_article_create", "zp_page_articles_list", "zp_pages_list", "zp_usage_guide"],
                        [
                            "The list depends on the page template. It does not return article-style field definitions."
                        ]),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToPageInfo(page),
                    areas.Count,
                    areas);
            });

    /// <summary>
    /// Read-only view of the page's own CSS class and inline CSS plus per-area CSS rows. Unlike
    /// ListPageAreas it accepts project folders, for which the area list is simply empty.
    /// </summary>
    public PageLayoutSettingsResult GetPageLayoutSettings(string projectPath, int pageId)
        => OpenProject(
            projectPath,
            RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                var page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
                var areaSettings = GetPageAreaLayoutSettings(page);

                return new PageLayoutSettingsResult(
                    Mcp.AutomationServerDiscovery.CreateMetadata(
                        "zp_page_layout_settings_get",
                        "Use this result to inspect page-level and area-level CSS settings before changing layout styling metadata.",
                        [
                            "Call zp_page_layout_settings_update to change page CSS class, page inline CSS, or area-specific CSS values.",
                            "Call zp_page_areas_list when you need the article-area capabilities for this page."
                        ],
                        ["zp_page_layout_settings_update", "zp_page_areas_list", "zp_pages_list", "zp_build_website", "zp_usage_guide"],
                        [
                            "This tool reads stored DynamicSettings keys for known page and area CSS values. It does not render output."
                        ]),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToPageInfo(page),
                    GetPageCssInfo(page),
                    areaSettings.Count,
                    areaSettings);
            });

    /// <summary>
    /// Each null argument leaves its value untouched. SetValueIfChanged records a field name only
    /// when the new value differs from the current one. The two area maps go through
    /// SetAreaValueMapIfChanged with the page's own area getters and setters. The page is validated
    /// and stored only when at least one name was recorded, and the result re-reads CSS and area
    /// rows after that store.
    /// </summary>
    public PageLayoutSettingsMutationResult UpdatePageLayoutSettings(string projectPath, int pageId, string? cssClass = null, string? inlineCss = null, Dictionary<string, string?>? areaCssClasses = null, Dictionary<string, string?>? areaInlineCss = null)
        => OpenProject(
            projectPath,
            RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.Writeable,
            (project, resolvedProjectPath) =>
            {
                var page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
                var changed = new List<string>();

                SetValueIfChanged(changed, "CssClass", () => page.CssClass, v => page.CssClass = v, cssClass);
                SetValueIfChanged(changed, "InlineCss", () => page.InlineCss, v => page.InlineCss = v, inlineCss);

                // Area values are only visited when a map is passed; a null map leaves all area
                // CSS as it is.
                if (areaCssClasses != null)
                    SetAreaValueMapIfChanged(
                        page,
                        "CssClass",
                        areaCssClasses,
                        page.GetAreaCssClass,
                        page.SetAreaCssClass,
                        changed);

                if (areaInlineCss != null)
                    SetAreaValueMapIfChanged(
                        page,
                        "InlineCss",
                        areaInlineCss,
                        page.GetAreaInlineCss,
                        page.SetAreaInlineCss,
                        changed);

                // Validation runs before Store, so a page that fails validation is not written.
                if (changed.Count > 0)
                {
                    page.Validate(true);
                    page.Store(CreateStoreInformation());
                }

                // Without changes no refresh is triggered and the mutation info reports a null
                // refresh.
                var refresh = changed.Count > 0
                    ? MarkPageDirtyForAutomation(project, page, "Seiten-Layout-Einstellungen wurden per AutomationServer geändert.", null, false)
                    : null;
                // changed.Distinct() in the mutation info keeps each field name once in the
                // reported list even if it was recorded more than once.
                return new PageLayoutSettingsMutationResult(
                    Mcp.AutomationServerDiscovery.CreateMetadata(
                        "zp_page_layout_settings_update",
                        "The requested page or area CSS settings were updated. Omitted optional fields were left unchanged.",
                        [
                            "Call zp_page_layout_settings_get to re-read the effective CSS settings.",
                            "Call zp_build_website afterwards when generated output should reflect changed stylesheet application."
                        ],
                        ["zp_page_layout_settings_get", "zp_page_areas_list", "zp_build_website", "zp_usage_guide"],
                        [
                            "Stored CSS strings are applied by generated output according to their configured CSS application type. This tool does not build output or publish."
                        ],
                        false),
                    new AutomationMutationInfo("update_page_layout_settings", changed.Count > 0, changed.Distinct().ToArray(), [], refresh),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToPageInfo(page),
                    GetPageCssInfo(page),
                    GetPageAreaLayoutSettings(page).Count,
                    GetPageAreaLayoutSettings(page));
            });

    /// <summary>
    /// Builds one flat list of every page that GetAllPagesFlat yields, skipping null entries.
    /// Hierarchy is only available through each entry's ParentPageID, so callers rebuild any tree
    /// themselves.
    /// </summary>
    public PagesListResult ListPages(string projectPath)
        => OpenProject(
            projectPath,
            RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                var pages = project.PageManager
                    .GetAllPagesFlat()
                    .Where(static page => page != null)
                    .Select(ToPageInfo)
                    .ToList();

                return new PagesListResult(
                    Mcp.AutomationServerDiscovery.CreateMetadata(
                        "zp_pages_list",
                        "Use this result to map the project structure, find page IDs, and choose one page for article inspection.",
                        ["Use the id field as pageId for zp_page_articles_list.", "Build a nested navigation tree client-side from parentPageId if a hierarchy is needed."],
                        ["zp_page_articles_list", "zp_page_create", "zp_project_folder_create", "zp_page_update", "zp_page_delete", "zp_project_info", "zp_usage_guide"],
                        ["The list is intentionally flat. It does not include article details or rendered navigation output."]),
                    BuildProjectInfo(project, resolvedProjectPath),
                    pages.Count,
                    pages);
            });

    /// <summary>
    /// Read-only SEO and output snapshot for one page or project folder, built by ToPageSeoInfo so
    /// it matches what UpdatePageSeo returns.
    /// </summary>
    public PageSeoResult GetPageSeo(string projectPath, int pageId)
        => OpenProject(
            projectPath,
            RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                var page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
                var seo = ToPageSeoInfo(page);
                return new PageSeoResult(
                    Mcp.AutomationServerDiscovery.CreateMetadata(
                        "zp_page_seo_get",
                        "Use this result to inspect SEO and output metadata for one page or project folder before changing it.",
                        [
                            "Call zp_page_seo_update to change these fields.",
                            "Call zp_pages_list when you need another pageId.",
                            "Call zp_open_graph_get when social-media preview metadata is relevant."
                        ],
                        ["zp_page_seo_update", "zp_pages_list", "zp_open_graph_get", "zp_build_website", "zp_usage_guide"],
                        [
                            "This tool reads stored page metadata only. It does not run the SEO checker and does not render output."
                        ]),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToPageInfo(page),
                    seo);
            });

    /// <summary>
    /// Every parameter left null keeps its field unchanged; strings go through
    /// SetOptionalStringIfChanged and booleans through SetValueIfChanged, which record the field
    /// name on a real change. Meta keywords are normalized and compared as sets, so only a
    /// different set of keywords counts as a change. Validation, storing and the dirty mark for
    /// refresh happen only when something changed.
    /// </summary>
    public PageSeoMutationResult UpdatePageSeo(string projectPath, int pageId, string? title = null, string? description = null, string? seoKeywords = null, string[]? metaKeywords = null, string? fileName = null, string? fileType = null, string? folderName = null, string? targetUrl = null, string? targetTarget = null, bool? targetNoFollow = null, bool? sitemapFlag = null, bool? alwaysBuild = null)
        => OpenProject(
            projectPath,
            RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.Writeable,
            (project, resolvedProjectPath) =>
            {
                var page = GetPageOrProjectFolder(project, pageId, nameof(pageId));
                var changed = new List<string>();

                SetOptionalStringIfChanged(changed, "Title", () => page.Title, v => page.Title = v, title);
                SetOptionalStringIfChanged(changed, "Description", () => page.Description, v => page.Description = v, description);
                SetOptionalStringIfChanged(changed, "SeoKeywords", () => page.SeoKeywords, v => page.SeoKeywords = v, seoKeywords);
                SetOptionalStringIfChanged(changed, "FileName", () => page.FileName, v => page.FileName = v, fileName);
                SetOptionalStringIfChanged(changed, "FileType", () => page.FileType, v => page.FileType = v, fileType);
                SetOptionalStringIfChanged(changed, "FolderName", () => page.FolderName, v => page.FolderName = v, folderName);
                SetOptionalStringIfChanged(changed, "TargetUrl", () => page.TargetUrl, v => page.TargetUrl = v, targetUrl);
                SetOptionalStringIfChanged(changed, "TargetTarget", () => page.TargetTarget, v => page.TargetTarget = v, targetTarget);
                SetValueIfChanged(changed, "TargetNoFollow", () => page.TargetNoFollow, v => page.TargetNoFollow = v, targetNoFollow);
                SetValueIfChanged(changed, "SitemapFlag", () => page.SitemapFlag, v => page.SitemapFlag = v, sitemapFlag);
                SetValueIfChanged(changed, "AlwaysBuild", () => page.AlwaysBuild, v => page.AlwaysBuild = v, alwaysBuild);

                // A null metaKeywords means untouched, while an empty array is a real value that
                // can clear existing keywords.
                if (metaKeywords != null)
                {
                    var normalizedMetaKeywords = NormalizeMetaKeywords(metaKeywords);
                    // A page without keywords is compared as an empty set. Example: current null
                    // and input [] gives no change, so nothing is stored for this field.
                    var currentMetaKeywords = page.MetaKeywords ?? [];
                    if (!AreStringSetsEqual(currentMetaKeywords, normalizedMetaKeywords))
                    {
                        page.MetaKeywords = normalizedMetaKeywords;
                        changed.Add("MetaKeywords");
                    }
                }

                if (changed.Count > 0)
                {
                    // Validate and Store are called through the WebObjectBase-typed variable, so
                    // the calls bind to the members as declared on that base type.
                    RuntimeBusinessLogic.Webbing.Base.WebObjectBase webObject = page;
                    webObject.Validate(true);
                    webObject.Store(CreateStoreInformation());
                }

                var refresh = changed.Count > 0
                    ? MarkPageDirtyForAutomation(project, page, "Seiten-SEO-/Ausgabemetadaten wurden per AutomationServer geändert.", null, false)
                    : null;
                return new PageSeoMutationResult(
                    Mcp.AutomationServerDiscovery.CreateMetadata(
                        "zp_page_seo_update",
                        "The requested page SEO/output metadata was updated. Omitted optional fields were left unchanged.",
                        [
                            "Call zp_page_seo_get to re-read the current SEO metadata.",
                            "Call zp_build_website afterwards when generated output should reflect changed file, sitemap, or meta fields."
                        ],
                        ["zp_page_seo_get", "zp_pages_list", "zp_open_graph_get", "zp_build_website", "zp_usage_guide"],
                        [
                            "This tool edits stored page metadata only. It does not run the SEO checker, create redirects, build output, or publish."
                        ],
                        false),
                    new AutomationMutationInfo("update_page_seo", changed.Count > 0, changed.Distinct().ToArray(), [], refresh),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToPageInfo(page),
                    ToPageSeoInfo(page));
            });

    /// <summary>
    /// Flat, serializable snapshot of a page's identity, position and visibility; Type is turned
    /// into its enum name through ToString.
    /// </summary>
    private static PageInfo ToPageInfo(RuntimeBusinessLogic.Webbing.Pages.WebPage page)
        => new(
            page.ID,
            page.ParentPageID,
            page.ProjectFolderID,
            page.Type.ToString(),
            page.OrderPosition,
            page.ObjectID,
            page.Name,
            page.Title,
            page.TitleOrName,
            page.FileName,
            page.FolderName,
            page.TargetUrl,
            page.IsActive,
            page.IsVisible,
            page.HideInTree);

    /// <summary>
    /// Null MetaKeywords are reported as an empty array, the same way UpdatePageSeo compares them.
    /// </summary>
    private static PageSeoInfo ToPageSeoInfo(RuntimeBusinessLogic.Webbing.Pages.WebPage page)
        => new(
            page.Title,
            page.Description,
            page.SeoKeywords,
            page.MetaKeywords ?? [],
            page.FileName,
            page.FileType,
            page.FolderName,
            page.TargetUrl,
            page.TargetTarget,
            page.TargetNoFollow,
            page.SitemapFlag,
            page.AlwaysBuild,
            page.TemplateFile,
            page.Language2);

    /// <summary>
    /// The template page is looked up only when ProjectFolderTemplatePageID is above zero. A zero
    /// or negative ID, or a lookup that returns null, leaves the template object ID and name null
    /// through the null-conditional reads. Language and template ID are read through the WebPage
    /// view of the folder, while the bad-URL fields come from the folder type itself.
    /// </summary>
    private static ProjectFolderSettingsInfo ToProjectFolderSettingsInfo(
        RuntimeBusinessLogic.Webbing.Projects.WebProject project,
        RuntimeBusinessLogic.Webbing.Pages.WebProjectFolder projectFolder)
    {
        RuntimeBusinessLogic.Webbing.Pages.WebPage folderPage = projectFolder;
        var template = folderPage.ProjectFolderTemplatePageID > 0
            ? project.PageManager.GetPageByID(folderPage.ProjectFolderTemplatePageID)
            : null;
        return new ProjectFolderSettingsInfo(
            folderPage.Language2,
            folderPage.ProjectFolderTemplatePageID,
            template?.ObjectID,
            template?.Name,
            projectFolder.BadUrlAddress,
            projectFolder.BadUrlTarget,
            projectFolder.BadUrlNoFollow);
    }

    /// <summary>
    /// Reads CssClass and InlineCss through the ICssProps view of the page, so any
    /// interface-specific implementation of these members is what gets reported.
    /// </summary>
    private static PageCssInfo GetPageCssInfo(RuntimeBusinessLogic.Webbing.Pages.WebPage page)
    {
        RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core.ICssProps cssProps = page;
        return new PageCssInfo(cssProps.CssClass, cssProps.InlineCss);
    }

    /// <summary>
    /// Returns no rows for project folders. Template areas come first, in template order and with
    /// their UI names. Area names found only in "areaCssClass." or "areaInlineCss." DynamicSettings
    /// keys follow, sorted case-insensitively and without UI names. The case-insensitive set keeps
    /// each area once, and the first row added wins. Example: template areas "Main" and "Side" with
    /// keys "areaCssClass.main" and "areaInlineCss.Footer" give the rows Main, Side, Footer.
    /// </summary>
    private static IReadOnlyList<PageAreaLayoutSettingsInfo> GetPageAreaLayoutSettings(RuntimeBusinessLogic.Webbing.Pages.WebPage page)
    {
        if (page.IsProjectFolder)
            return [];

        var result = new List<PageAreaLayoutSettingsInfo>();
        var seenAreaNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        foreach (var areaInfo in GetPageTemplateAreaInfosOrEmpty(page))
            AddPageAreaLayoutSettingsRow(result, seenAreaNames, page, areaInfo.Name, areaInfo.UIName, areaInfo.UserReadableName);

        if (page.DynamicSettings != null)
        {
            // Cast<string> expects every DynamicSettings key to be a string and throws
            // InvalidCastException otherwise. A key that is only a prefix, such as
            // "areaCssClass.", yields an empty name that the next filter drops.
            var areaNamesFromDynamicSettings = page.DynamicSettings.Keys
                .Cast<string>()
                .Where(static key =>
                    key.StartsWith("areaCssClass.", StringComparison.OrdinalIgnoreCase) ||
                    key.StartsWith("areaInlineCss.", StringComparison.OrdinalIgnoreCase))
                .Select(GetAreaNameFromDynamicSettingsKey)
                .Where(static areaName => !string.IsNullOrWhiteSpace(areaName))
                .OrderBy(static areaName => areaName, StringComparer.OrdinalIgnoreCase);

            foreach (var areaName in areaNamesFromDynamicSettings)
                AddPageAreaLayoutSettingsRow(result, seenAreaNames, page, areaName, null, null);
        }

        return result;
    }

    private static void AddPageAreaLayoutSettingsRow(
        ICollection<PageAreaLayoutSettingsInfo> result,
        ISet<string> seenAreaNames,
        RuntimeBusinessLogic.Webbing.Pages.WebPage page,
        string? areaName,
        string? areaUiName,
        string? areaUserReadableName)
    {
        // A null area name is stored as the empty string so the set can hold it, and a repeated
        // name, in any letter case, adds no second row because Add returns false.
        var key = areaName ?? string.Empty;
        if (!seenAreaNames.Add(key))
            return;

        result.Add(new PageAreaLayoutSettingsInfo(
            areaName,
            areaUiName,
            areaUserReadableName,
            page.GetAreaCssClass(areaName),
            page.GetAreaInlineCss(areaName)));
    }

    /// <summary>
    /// Strips the matching prefix, compared case-insensitively, and keeps the rest as written.
    /// Example: "AREACSSCLASS.Main" gives "Main". Other keys give null.
    /// </summary>
    private static string? GetAreaNameFromDynamicSettingsKey(string key)
    {
        const string CssPrefix = "areaCssClass.";
        const string InlinePrefix = "areaInlineCss.";

        if (key.StartsWith(CssPrefix, StringComparison.OrdinalIgnoreCase))
            return key[CssPrefix.Length..];

        if (key.StartsWith(InlinePrefix, StringComparison.OrdinalIgnoreCase))
            return key[InlinePrefix.Length..];

        return null;
    }


    /// <summary>
    /// Scope is "template" for template attributes, otherwise "page" when PageID is above zero,
    /// otherwise "global". The page ID is reported only when positive, and the page label falls
    /// back from TitleOrName to Name when the page is missing or the first is null.
    /// </summary>
    private static AttributeInfo ToAttributeInfo(RuntimeBusinessLogic.Webbing.Attributes.WebAttribute attribute, string source)
        => new(
            attribute.ID,
            attribute.IsTemplateAttribute ? "template" : attribute.PageID > 0 ? "page" : "global",
            source,
            attribute.PageID > 0 ? attribute.PageID : null,
            attribute.Page?.TitleOrName ?? attribute.Page?.Name,
            attribute.Name,
            attribute.UIName,
            attribute.UINameIntelligent,
            attribute.CategoryName,
            attribute.Value,
            attribute.Entail,
            attribute.CanChangeEntail,
            attribute.IsTemplateAttribute,
            attribute.Mode.ToString());

    /// <summary>
    /// Uses the same three-way split as the scope in ToAttributeInfo, based only on the attribute
    /// itself.
    /// </summary>
    private static string GetAttributeListSource(RuntimeBusinessLogic.Webbing.Attributes.WebAttribute attribute)
    {
        if (attribute.IsTemplateAttribute)
            return "template";

        return attribute.PageID <= 0 ? "global" : "page";
    }

    /// <summary>
    /// Classifies an attribute relative to the page being viewed: a page attribute owned by another
    /// page is reported as "inherited_page". Example: attribute.PageID 7 seen from page 12 gives
    /// "inherited_page"; from page 7 it gives "page".
    /// </summary>
    private static string GetEffectiveAttributeSource(RuntimeBusinessLogic.Webbing.Attributes.WebAttribute attribute, RuntimeBusinessLogic.Webbing.Pages.WebPage page)
    {
        if (attribute.IsTemplateAttribute)
            return "template";

        if (attribute.PageID <= 0)
            return "global";

        return attribute.PageID != page.ID ? "inherited_page" : "page";
    }

    /// <summary>
    /// Without pageId the result is global: the scope string is "global", the page info is null,
    /// and ToOpenGraphInfo receives a null page. With pageId both normal pages and project folders
    /// are accepted.
    /// </summary>
    public OpenGraphResult GetOpenGraph(string projectPath, int? pageId = null)
        => OpenProject(
            projectPath,
            RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                var page = pageId.HasValue ? GetPageOrProjectFolder(project, pageId.Value, nameof(pageId)) : null;

                return new OpenGraphResult(
                    Mcp.AutomationServerDiscovery.CreateMetadata(
                        "zp_open_graph_get",
                        "Use this result to inspect global or page-specific Open Graph metadata before changing social-media preview settings.",
                        [
                            "Omit pageId for global Open Graph defaults.",
                            "Pass pageId from zp_pages_list for page/project-folder values including inheritance.",
                            "Call zp_open_graph_update to change stored values."
                        ],
                        ["zp_open_graph_update", "zp_pages_list", "zp_attributes_list", "zp_assets_list", "zp_usage_guide"],
                        [
                            "Page-scoped results include inherited values. owns_image=true only when the image is directly assigned on that page/project folder."
                        ]),
                    BuildProjectInfo(project, resolvedProjectPath),
                    page == null ? "global" : "page",
                    page == null ? null : ToPageInfo(page),
                    ToOpenGraphInfo(project, page));
            });

    /// <summary>
    /// Each non-null argument is written to its Open Graph attribute, "og_title", "og_description"
    /// or "og_image", for the page or globally when pageId is null. The image OID is normalized
    /// before it is compared and stored. Changed fields decide the refresh scope: a normal page
    /// marks only itself dirty, while global or project-folder edits mark all pages dirty.
    /// </summary>
    public OpenGraphMutationResult UpdateOpenGraph(string projectPath, int? pageId = null, string? title = null, string? description = null, string? imageOid = null)
        => OpenProject(
            projectPath,
            RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.Writeable,
            (project, resolvedProjectPath) =>
            {
                var page = pageId.HasValue ? GetPageOrProjectFolder(project, pageId.Value, nameof(pageId)) : null;
                var changed = new List<string>();
                // Filled, if at all, by the dirty-marking helper and returned in the mutation
                // info; this method adds nothing to it directly.
                var unmatchedSelectorRulesAfterMutation = new List<string>();

                // Only null skips a field; an empty string is passed on and handled by
                // SetOpenGraphAttributeIfChanged like any other value.
                if (title != null)
                    SetOpenGraphAttributeIfChanged(project, page, "og_title", title, "Title", changed);
                if (description != null)
                    SetOpenGraphAttributeIfChanged(project, page, "og_description", description, "Description", changed);
                if (imageOid != null)
                {
                    var normalizedImageOid = NormalizeOpenGraphImageOid(project, imageOid, nameof(imageOid));
                    SetOpenGraphAttributeIfChanged(project, page, "og_image", normalizedImageOid, "ImageOid", changed);
                }

                // Nested choice: no changes gives null; a normal page refreshes that page; a null
                // page or a project folder refreshes every page, since their values can be
                // inherited by many pages.
                var refresh = changed.Count > 0
                    ? page != null && !page.IsProjectFolder
                        ? MarkPageDirtyForAutomation(project, page, "Open-Graph-Metadaten wurden per AutomationServer geändert.", unmatchedSelectorRulesAfterMutation, false)
                        : MarkAllPagesDirtyForAutomation(project, "Globale oder projektordnerbezogene Open-Graph-Metadaten wurden per AutomationServer geändert.", unmatchedSelectorRulesAfterMutation, false, null, null)
                    : null;

                return new OpenGraphMutationResult(
                    Mcp.AutomationServerDiscovery.CreateMetadata(
                        "zp_open_graph_update",
                        "The requested global or page-specific Open Graph metadata was updated. Omitted optional fields were left unchanged.",
                        [
                            "Call zp_open_graph_get to re-read effective values.",
                            "Call zp_assets_list or zp_image_asset_import before assigning a new Open Graph image.",
                            "Call zp_build_website afterwards when generated output should reflect changed metadata."
                        ],
                        ["zp_open_graph_get", "zp_pages_list", "zp_assets_list", "zp_image_asset_import", "zp_build_website", "zp_usage_guide"],
                        [
                            "Page-scoped empty values remove the local override and reveal inherited/global values. This tool does not delete image assets, build output, or publish."
                        ],
                        false),
                    new AutomationMutationInfo(page == null ? "update_global_open_graph" : "update_page_open_graph", changed.Count > 0, changed.Distinct().ToArray(), unmatchedSelectorRulesAfterMutation, refresh),
                    BuildProjectInfo(project, resolvedProjectPath),
                    page == null ? "global" : "page",
                    page == null ? null : ToPageInfo(page),
                    ToOpenGraphInfo(project, page));
            });
}
