/*
 * Exposes page, project-folder, content-layout, SEO, Open Graph, permission and preview operations
 * on a local NorvoFen project as MCP tools, each a static method that forwards its arguments,
 * unchanged and in the same order, to the ProjectReadService method of the same name and returns
 * that result as structured content. The methods hold no state of their own; every call names its
 * project through projectPath, so calls are independent of one another. Read tools carry ReadOnly
 * = true, and every tool carries OpenWorld = false. Among writes, move, update and set tools are
 * marked idempotent, while create, copy, delete and the preview check are not. The descriptions
 * set a calling order: zp_pages_list supplies the IDs most other tools take, zp_page_areas_list
 * supplies area names, and each get tool is meant to run before its update counterpart.
 */
using ModelContextProtocol;
using ModelContextProtocol.Server;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public sealed partial class NorvoFenProjectTools
{
    /// <summary>
    /// One tool handles three element kinds, and elementType decides which target argument is
    /// meant: containers use targetPageId/targetAreaName, paragraphs use targetContainerId, and
    /// paragraph columns use targetParagraphId. Every target defaults to null, so a call with only
    /// position reorders the element inside its current parent. The ProjectReadService parameter is
    /// not part of the tool's input schema; the MCP SDK resolves it from the server's services, and
    /// only the remaining parameters become tool arguments. Example: moving paragraph 42 into
    /// container 7 at position 0 passes elementType "paragraph", elementId 42, targetContainerId 7
    /// and position 0, with the other targets left null.
    /// </summary>
    [McpServerTool(
        Name = "zp_content_layout_element_move",
        Title = "Move a NorvoFen content layout element",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Moves a content layout element to a supported target parent or changes its order position. Containers accept targetPageId/targetAreaName, paragraphs accept targetContainerId, and paragraph columns accept targetParagraphId.")]
    public static ContentLayoutElementMutationResult MoveContentLayoutElement(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Element kind: container, paragraph, paragraph_column, or column.")] string elementType,
        [Description("Numeric ID of the selected container, paragraph, or paragraph column.")] int elementId,
        [Description("Optional new non-negative numeric order position inside the target or current parent.")] int? position = null,
        [Description("For container moves: optional target normal page ID returned by zp_pages_list.")] int? targetPageId = null,
        [Description("For container moves: optional target page area name. Use zp_page_areas_list first when possible.")] string? targetAreaName = null,
        [Description("For paragraph moves: optional target container ID returned by zp_page_content_structure_get or zp_content_container_create.")] int? targetContainerId = null,
        [Description("For paragraph-column moves: optional target paragraph ID returned by zp_page_content_structure_get or zp_content_paragraph_create.")] int? targetParagraphId = null)
    {
        // Target arguments that do not fit the chosen kind still reach the service, as null or as
        // whatever the client sent, so any interpretation per elementType happens in
        // ProjectReadService.MoveContentLayoutElement and not in this wrapper.
        return projectReadService.MoveContentLayoutElement(
            projectPath,
            elementType,
            elementId,
            position,
            targetPageId,
            targetAreaName,
            targetContainerId,
            targetParagraphId);
    }

    /// <summary>
    /// Takes the same arguments as the move tool plus asSymlink, but is marked Idempotent = false
    /// because each call is described as adding a new subtree. asSymlink defaults to false, so a
    /// caller gets a full copy unless it opts in, and the description limits symlink/reference rows
    /// to kinds where they are supported.
    /// </summary>
    [McpServerTool(
        Name = "zp_content_layout_element_copy",
        Title = "Copy a NorvoFen content layout element",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Copies a content layout element and its contained subtree to a supported target parent. Containers accept targetPageId/targetAreaName, paragraphs accept targetContainerId, and paragraph columns accept targetParagraphId.")]
    public static ContentLayoutElementMutationResult CopyContentLayoutElement(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Element kind: container, paragraph, paragraph_column, or column.")] string elementType,
        [Description("Numeric ID of the selected container, paragraph, or paragraph column.")] int elementId,
        [Description("Optional copied element order position inside the target or current parent. Omit to append.")] int? position = null,
        [Description("For container copies: optional target normal page ID returned by zp_pages_list.")] int? targetPageId = null,
        [Description("For container copies: optional target page area name. Use zp_page_areas_list first when possible.")] string? targetAreaName = null,
        [Description("For paragraph copies: optional target container ID returned by zp_page_content_structure_get or zp_content_container_create.")] int? targetContainerId = null,
        [Description("For paragraph-column copies: optional target paragraph ID returned by zp_page_content_structure_get or zp_content_paragraph_create.")] int? targetParagraphId = null,
        [Description("Set true to copy the layout element subtree as runtime symlink/reference rows where supported.")] bool asSymlink = false)
    {
        // A null position is passed on as null, and the description tells clients that omitting it
        // appends the copy after the existing children of the target.
        return projectReadService.CopyContentLayoutElement(
            projectPath,
            elementType,
            elementId,
            position,
            targetPageId,
            targetAreaName,
            targetContainerId,
            targetParagraphId,
            asSymlink);
    }

    /// <summary>
    /// Only parentPageId and name are required. The three flags are plain bools, not nullable, so
    /// omitting them actively creates an active, visible page that is shown in the internal tree.
    /// String options left null are described as letting NorvoFen calculate the file and folder
    /// names or keep the runtime default title.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_create",
        Title = "Create a NorvoFen page",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates an empty normal page below an existing page or project folder. Call zp_pages_list first to discover the parentPageId.")]
    public static PageMutationResult CreatePage(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric ID of the parent page or project folder returned by zp_pages_list.")] int parentPageId,
        [Description("Required display name for the new page.")] string name,
        [Description("Optional page title. Omit to keep the runtime default.")] string? title = null,
        [Description("Optional output file name without path. Omit to let NorvoFen calculate it.")] string? fileName = null,
        [Description("Optional output folder name. Omit to let NorvoFen calculate it.")] string? folderName = null,
        [Description("Optional redirect target URL for the page.")] string? targetUrl = null,
        [Description("Whether the new page is active and published.")] bool isActive = true,
        [Description("Whether the new page is visible in public navigation.")] bool isVisible = true,
        [Description("Whether the new page is hidden in the internal page tree.")] bool hideInTree = false)
    {
        // Arguments are forwarded unchanged; defaults have already been applied by this point, so
        // the service cannot tell an omitted flag from an explicit true or false.
        return projectReadService.CreatePage(
            projectPath,
            parentPageId,
            name,
            title,
            fileName,
            folderName,
            targetUrl,
            isActive,
            isVisible,
            hideInTree);
    }

    /// <summary>
    /// isActive and isVisible are nullable here, but hideInTree is a plain bool defaulting to
    /// false. An omitted hideInTree therefore always reaches the service as false, while omitted
    /// isActive and isVisible arrive as null, which the description says activates the copy and
    /// makes it visible. copyChildren defaults to false, so only the root page and its content are
    /// copied unless recursion is requested. A null name is described as producing the source name
    /// with 'Kopie' appended.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_copy",
        Title = "Copy a NorvoFen page",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Copies a normal page below an existing page or project folder, including page content and optionally child pages. Call zp_pages_list first to discover source and target IDs.")]
    public static PageMutationResult CopyPage(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric source normal page ID returned by zp_pages_list.")] int pageId,
        [Description("Numeric ID of the target parent page or project folder returned by zp_pages_list.")] int parentPageId,
        [Description("Optional display name for the copied page. Omit to append 'Kopie' to the source name.")] string? name = null,
        [Description("Optional order position below the target parent. Omit to append.")] int? position = null,
        [Description("Set true to recursively copy child pages.")] bool copyChildren = false,
        [Description("Optional active flag for the copied root page. Omit to activate it.")] bool? isActive = null,
        [Description("Optional visible flag for the copied root page. Omit to make it visible.")] bool? isVisible = null,
        [Description("Whether the copied root page is hidden in the internal page tree.")] bool hideInTree = false)
    {
        // All nine arguments after projectReadService are passed in declaration order; the
        // nullable flags keep their null so the service can apply its own defaults.
        return projectReadService.CopyPage(
            projectPath,
            pageId,
            parentPageId,
            name,
            position,
            copyChildren,
            isActive,
            isVisible,
            hideInTree);
    }

    /// <summary>
    /// No target parent is taken because project folders sit at the project root. Unlike CopyPage,
    /// all three visibility flags are nullable and described as keeping the source value when
    /// omitted. copyPages defaults to true, the opposite of CopyPage's copyChildren, so a default
    /// call copies the whole page tree. An omitted folderName is described as leaving the output
    /// folder name empty rather than calculated, so it can be set later with zp_page_update or
    /// zp_page_seo_update.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_folder_copy",
        Title = "Copy a NorvoFen project folder",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Copies a project folder at the project root, including local folder attributes/permissions and optionally the full contained page tree. Call zp_pages_list first to discover the projectFolderId.")]
    public static PageMutationResult CopyProjectFolder(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric source project-folder ID returned by zp_pages_list.")] int projectFolderId,
        [Description("Optional display name for the copied project folder. Omit to append 'Kopie' to the source name.")] string? name = null,
        [Description("Optional project-folder title. Omit to copy the source title.")] string? title = null,
        [Description("Optional output folder name for the copied project folder. Omit to leave it empty so it can be set explicitly later.")] string? folderName = null,
        [Description("Set true to copy all normal pages below the project folder recursively. Set false to copy only the project-folder shell, attributes, and permissions.")] bool copyPages = true,
        [Description("Optional active flag for the copied project folder. Omit to keep the source value.")] bool? isActive = null,
        [Description("Optional visible flag for the copied project folder. Omit to keep the source value.")] bool? isVisible = null,
        [Description("Optional internal-tree hidden flag for the copied project folder. Omit to keep the source value.")] bool? hideInTree = null)
    {
        // Forwarded unchanged, including copyPages, which already holds its default of true when
        // the client omits it.
        return projectReadService.CopyProjectFolder(
            projectPath,
            projectFolderId,
            name,
            title,
            folderName,
            copyPages,
            isActive,
            isVisible,
            hideInTree);
    }

    /// <summary>
    /// Takes no parent ID because the description places new project folders at the project root.
    /// Pages are added afterwards through zp_page_create, using the new folder's ID as
    /// parentPageId. The flags are plain bools with the same defaults as CreatePage: active,
    /// visible, and shown in the internal tree.
    /// </summary>
    [McpServerTool(
        Name = "zp_project_folder_create",
        Title = "Create a NorvoFen project folder",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates an empty project folder at the project root. Use zp_page_create afterwards to add pages to it.")]
    public static PageMutationResult CreateProjectFolder(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Required display name for the new project folder.")] string name,
        [Description("Optional project-folder title. Omit to keep the runtime default.")] string? title = null,
        [Description("Optional output folder name. Omit to let NorvoFen calculate it.")] string? folderName = null,
        [Description("Whether the new project folder is active and published.")] bool isActive = true,
        [Description("Whether the new project folder is visible in public navigation.")] bool isVisible = true,
        [Description("Whether the new project folder is hidden in the internal page tree.")] bool hideInTree = false)
    {
        // The seven arguments are forwarded in declaration order; a null title or folderName is
        // passed through so the runtime default or calculated name can apply.
        return projectReadService.CreateProjectFolder(
            projectPath,
            name,
            title,
            folderName,
            isActive,
            isVisible,
            hideInTree);
    }

    /// <summary>
    /// A read-only lookup for one page: it returns the area names and the article styles each area
    /// allows. Those names are the values other tools expect for targetAreaName when moving or
    /// copying containers, and for the keys of areaCssClasses and areaInlineCss in
    /// zp_page_layout_settings_update.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_areas_list",
        Title = "List NorvoFen page article areas",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists article areas available on one NorvoFen page and the article styles allowed in each area. Call this before zp_article_create.")]
    public static PageAreasListResult ListPageAreas(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("The numeric NorvoFen page ID returned by zp_pages_list.")] int pageId)
    {
        // The description mentions only pages here, while the layout-settings and SEO tools also
        // accept project-folder IDs.
        return projectReadService.ListPageAreas(projectPath, pageId);
    }

    /// <summary>
    /// Returns page-level and per-area CSS class and inline CSS as stored in the page's
    /// DynamicSettings, and accepts either a page ID or a project-folder ID. Reading first matters
    /// because the update tool leaves omitted fields untouched, so a client needs the current
    /// values to know what a partial update will keep.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_layout_settings_get",
        Title = "Read NorvoFen page layout CSS settings",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads page-level CSS class/inline CSS and area-level CSS class/inline CSS stored in page DynamicSettings. Call this before zp_page_layout_settings_update.")]
    public static PageLayoutSettingsResult GetPageLayoutSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("The numeric NorvoFen page or project-folder ID returned by zp_pages_list.")] int pageId)
    {
        // Forwards only the path and ID; there is no scope switch here, unlike the Open Graph
        // reader.
        return projectReadService.GetPageLayoutSettings(projectPath, pageId);
    }

    /// <summary>
    /// Each string field has three states: null leaves the value unchanged, an empty string clears
    /// it, and any other value replaces it. The maps work the same way per area: a null map changes
    /// no areas, and each key changes only that area. Example: cssClass omitted, inlineCss omitted
    /// and areaCssClasses = {"main": "wide", "footer": ""} sets main to "wide", clears footer's
    /// class, and leaves the page-level values, all other areas and all area inline CSS as they
    /// were.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_layout_settings_update",
        Title = "Update NorvoFen page layout CSS settings",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates page-level CSS class/inline CSS and area-level CSS class/inline CSS. Omitted fields remain unchanged; empty string values clear the stored setting.")]
    public static PageLayoutSettingsMutationResult UpdatePageLayoutSettings(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("The numeric NorvoFen page or project-folder ID returned by zp_pages_list.")] int pageId,
        [Description("Optional page-level CSS class. Omit to leave unchanged; pass an empty string to clear.")] string? cssClass = null,
        [Description("Optional page-level inline CSS. Omit to leave unchanged; pass an empty string to clear.")] string? inlineCss = null,
        [Description("Optional map of areaName -> CSS class. Area names come from zp_page_areas_list; empty string clears one area setting.")] Dictionary<string, string?>? areaCssClasses = null,
        [Description("Optional map of areaName -> inline CSS. Area names come from zp_page_areas_list; empty string clears one area setting.")] Dictionary<string, string?>? areaInlineCss = null)
    {
        // The two dictionaries are handed to the service exactly as received from argument
        // binding; this wrapper neither checks nor normalises the area names used as keys.
        return projectReadService.UpdatePageLayoutSettings(
            projectPath,
            pageId,
            cssClass,
            inlineCss,
            areaCssClasses,
            areaInlineCss);
    }

    /// <summary>
    /// Returns every page and project folder as one flat list. It is the source of the pageId,
    /// parentPageId and projectFolderId values that most of the other tools in this class take, so
    /// clients are directed to call it first.
    /// </summary>
    [McpServerTool(
        Name = "zp_pages_list",
        Title = "List NorvoFen pages",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists all pages and project folders in a local NorvoFen project as a flat structure. Use this to find page IDs before calling zp_page_articles_list.")]
    public static PagesListResult ListPages(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath)
    {
        // Takes only the project path, so each call covers the whole project and has no paging or
        // filter.
        return projectReadService.ListPages(projectPath);
    }

    /// <summary>
    /// Read-only counterpart of zp_page_seo_update, covering the same fields: title, description,
    /// keywords, file and folder names, sitemap flag, redirect target and rebuild flag, for either
    /// a page or a project folder.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_seo_get",
        Title = "Read NorvoFen page SEO metadata",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads SEO and output metadata for one page or project folder, including title, description, keywords, file/folder names, sitemap flag, redirect target, and rebuild flag.")]
    public static PageSeoResult GetPageSeo(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric page or project-folder ID returned by zp_pages_list.")] int pageId)
    {
        // Forwarded as is; the ID may belong to either a page or a project folder.
        return projectReadService.GetPageSeo(projectPath, pageId);
    }

    /// <summary>
    /// String fields follow the same rule as the layout update: null leaves unchanged, an empty
    /// string clears, and anything else sets the value. metaKeywords replaces the whole list; an
    /// empty array clears it and null leaves it. The three bools are nullable and can only be left
    /// or set, never cleared. Example: passing title "" and alwaysBuild true clears the title, sets
    /// the always-build flag and leaves the other ten fields untouched.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_seo_update",
        Title = "Update NorvoFen page SEO metadata",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates SEO and output metadata for one page or project folder. Omitted optional fields remain unchanged; empty strings clear string fields.")]
    public static PageSeoMutationResult UpdatePageSeo(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric page or project-folder ID returned by zp_pages_list.")] int pageId,
        [Description("Optional SEO/browser title. Omit to leave unchanged; pass an empty string to clear.")] string? title = null,
        [Description("Optional meta description. Omit to leave unchanged; pass an empty string to clear.")] string? description = null,
        [Description("Optional SEO keywords text field. Omit to leave unchanged; pass an empty string to clear.")] string? seoKeywords = null,
        [Description("Optional replacement meta keyword list. Omit to leave unchanged; pass an empty array to clear.")] string[]? metaKeywords = null,
        [Description("Optional output file name without path. Omit to leave unchanged; pass an empty string to clear.")] string? fileName = null,
        [Description("Optional output file extension such as .html. Omit to leave unchanged; pass an empty string to clear.")] string? fileType = null,
        [Description("Optional output folder name. Omit to leave unchanged; pass an empty string to clear.")] string? folderName = null,
        [Description("Optional redirect target URL/OID. Omit to leave unchanged; pass an empty string to clear.")] string? targetUrl = null,
        [Description("Optional redirect target frame/window. Omit to leave unchanged; pass an empty string to clear.")] string? targetTarget = null,
        [Description("Optional redirect nofollow flag. Omit to leave unchanged.")] bool? targetNoFollow = null,
        [Description("Optional stored sitemap flag. Its meaning follows the project sitemap generation option. Omit to leave unchanged.")] bool? sitemapFlag = null,
        [Description("Optional always-build flag. Omit to leave unchanged.")] bool? alwaysBuild = null)
    {
        // All twelve optional fields are forwarded in declaration order, after projectPath and
        // pageId; keep this order in step with ProjectReadService.UpdatePageSeo if either
        // signature changes.
        return projectReadService.UpdatePageSeo(
            projectPath,
            pageId,
            title,
            description,
            seoKeywords,
            metaKeywords,
            fileName,
            fileType,
            folderName,
            targetUrl,
            targetTarget,
            targetNoFollow,
            sitemapFlag,
            alwaysBuild);
    }

    /// <summary>
    /// pageId chooses the scope: null reads the global Open Graph defaults, and a value reads the
    /// effective metadata of that page or project folder. The same null-or-ID switch drives
    /// zp_open_graph_update.
    /// </summary>
    [McpServerTool(
        Name = "zp_open_graph_get",
        Title = "Read NorvoFen Open Graph metadata",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads global Open Graph defaults or page/project-folder effective Open Graph metadata. Omit pageId for global values; pass pageId for page scope.")]
    public static OpenGraphResult GetOpenGraph(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional numeric page or project-folder ID returned by zp_pages_list. Omit for global Open Graph defaults.")] int? pageId = null)
    {
        // The nullable pageId is passed through as is, so choosing the scope happens in the
        // service.
        return projectReadService.GetOpenGraph(projectPath, pageId);
    }

    /// <summary>
    /// pageId picks global or page scope in the same way as the reader. For each field, null leaves
    /// it unchanged, and an empty string is described as clearing the value or, at page scope,
    /// removing the page's override. imageOid expects an ObjectID/OID listed by zp_assets_list.
    /// Example: pageId 12 with title "" and the other fields omitted removes only page 12's title
    /// override.
    /// </summary>
    [McpServerTool(
        Name = "zp_open_graph_update",
        Title = "Update NorvoFen Open Graph metadata",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates global or page-specific Open Graph metadata. Omit pageId for global values; pass pageId for page scope. Omitted fields remain unchanged.")]
    public static OpenGraphMutationResult UpdateOpenGraph(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional numeric page or project-folder ID returned by zp_pages_list. Omit for global Open Graph defaults.")] int? pageId = null,
        [Description("Optional Open Graph title. Omit to leave unchanged; pass an empty string to clear/remove the page override.")] string? title = null,
        [Description("Optional Open Graph description. Omit to leave unchanged; pass an empty string to clear/remove the page override.")] string? description = null,
        [Description("Optional image ObjectID/OID from zp_assets_list. Omit to leave unchanged; pass an empty string to clear/remove the page override.")] string? imageOid = null)
    {
        // Forwarded unchanged; the three text fields keep their null or empty-string distinction
        // all the way to the service.
        return projectReadService.UpdateOpenGraph(
            projectPath,
            pageId,
            title,
            description,
            imageOid);
    }

    /// <summary>
    /// Lists user-group permissions for one page or project folder. includeInherited defaults to
    /// true, so a caller must pass false to see only entries stored on this page itself. Those
    /// local entries are the only ones zp_page_permission_delete can remove.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_permissions_list",
        Title = "List NorvoFen page permissions",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists local and optionally inherited user-group permissions for one page or project folder. Call before changing permissions.")]
    public static PagePermissionsResult ListPagePermissions(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Page or project-folder ID returned by zp_pages_list.")] int pageId,
        [Description("Include inherited permissions resolved by the runtime. Defaults to true.")] bool includeInherited = true)
    {
        // The includeInherited flag is forwarded as received; the inherited entries it asks for
        // are described as resolved by the runtime.
        return projectReadService.ListPagePermissions(projectPath, pageId, includeInherited);
    }

    /// <summary>
    /// Every permission flag is a plain bool defaulting to false, so unlike the update tools there
    /// is no leave-unchanged state: an omitted flag reaches the service as false. Example: passing
    /// only canRead = true sends canRead true and the other five flags false. To change one flag of
    /// an existing entry, read the current flags with zp_page_permissions_list and pass all of
    /// them. The description states that this tool does not build or publish.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_permission_set",
        Title = "Set NorvoFen page permission",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates or updates the local permission for one user group on one page or project folder. It does not build or publish.")]
    public static PagePermissionMutationResult SetPagePermission(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Page or project-folder ID returned by zp_pages_list.")] int pageId,
        [Description("User group ID returned by zp_user_management_groups_list.")] int userGroupId,
        [Description("Allow reading this page.")] bool canRead = false,
        [Description("Allow editing page properties.")] bool canEditPage = false,
        [Description("Allow editing articles/page content.")] bool canEditArticles = false,
        [Description("Allow adding sub pages.")] bool canAddSubPages = false,
        [Description("Mark group as audience for this page.")] bool isAudience = false,
        [Description("Inherit/forward this permission to sub pages where no local override exists.")] bool entail = false)
    {
        // All six flags are forwarded in declaration order, after the page and user-group IDs.
        return projectReadService.SetPagePermission(
            projectPath,
            pageId,
            userGroupId,
            canRead,
            canEditPage,
            canEditArticles,
            canAddSubPages,
            isAudience,
            entail);
    }

    /// <summary>
    /// confirmDeletePermission defaults to false, so a call that omits it reaches the service
    /// without the confirmation the description requires. Only the permission stored locally on
    /// pageId is targeted; an inherited entry has to be deleted on the ancestor page that owns it.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_permission_delete",
        Title = "Delete NorvoFen page permission",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Deletes the local permission for one user group on one page or project folder. Inherited permissions must be deleted on their owning ancestor page.")]
    public static PagePermissionMutationResult DeletePagePermission(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Page or project-folder ID returned by zp_pages_list.")] int pageId,
        [Description("User group ID returned by zp_user_management_groups_list.")] int userGroupId,
        [Description("Must be true to confirm permanent deletion of the local page permission.")] bool confirmDeletePermission = false)
    {
        // Forwards the confirmation flag unchanged, so checking that it is true happens in the
        // service.
        return projectReadService.DeletePagePermission(
            projectPath,
            pageId,
            userGroupId,
            confirmDeletePermission);
    }

    /// <summary>
    /// Every optional field is nullable, and null leaves that field unchanged; this is the reverse
    /// of CreatePage, where the flags default to concrete values. For title, fileName, folderName
    /// and targetUrl an empty string clears the value, but name is not described as clearable.
    /// Example: pageId 9 with isVisible false changes only the navigation flag of page 9.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_update",
        Title = "Update NorvoFen page metadata",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates common metadata fields on one page or project folder. Omitted optional fields remain unchanged.")]
    public static PageMutationResult UpdatePage(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric page or project-folder ID returned by zp_pages_list.")] int pageId,
        [Description("Optional new display name. Omit to leave unchanged.")] string? name = null,
        [Description("Optional new title. Omit to leave unchanged; pass an empty string to clear.")] string? title = null,
        [Description("Optional new output file name without path. Omit to leave unchanged; pass an empty string to clear.")] string? fileName = null,
        [Description("Optional new output folder name. Omit to leave unchanged; pass an empty string to clear.")] string? folderName = null,
        [Description("Optional new redirect target URL. Omit to leave unchanged; pass an empty string to clear.")] string? targetUrl = null,
        [Description("Optional active/published flag. Omit to leave unchanged.")] bool? isActive = null,
        [Description("Optional public navigation visibility flag. Omit to leave unchanged.")] bool? isVisible = null,
        [Description("Optional internal tree visibility flag. Omit to leave unchanged.")] bool? hideInTree = null)
    {
        // The nullable arguments reach the service as null when omitted, which is what makes a
        // partial update possible.
        return projectReadService.UpdatePage(
            projectPath,
            pageId,
            name,
            title,
            fileName,
            folderName,
            targetUrl,
            isActive,
            isVisible,
            hideInTree);
    }

    /// <summary>
    /// Has two modes. A normal page is moved below another page or project folder. A project folder
    /// cannot change parent, so it is only reordered at the root, and the caller passes
    /// newParentPageId = 0. newPosition null is described as appending after the existing siblings.
    /// Example: pageId 5 that is a project folder, newParentPageId 0 and newPosition 2 reorders
    /// folder 5 among the root folders.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_move",
        Title = "Move a NorvoFen page",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Moves a normal page below another page/project folder, or reorders a project folder at the project root with newParentPageId=0. Call zp_pages_list first to discover IDs.")]
    public static PageMutationResult MovePage(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric ID of the page or project folder to move/reorder.")] int pageId,
        [Description("Numeric ID of the new parent page or project folder. Use 0 when pageId is a project folder, because project folders stay at the project root.")] int newParentPageId,
        [Description("Optional new sibling position. Omit to append after existing siblings. For project folders this is the root-level position.")] int? newPosition = null)
    {
        // The parent ID 0 is forwarded as an ordinary value; recognising it as the root case
        // happens in the service.
        return projectReadService.MovePage(projectPath, pageId, newParentPageId, newPosition);
    }

    /// <summary>
    /// Has two separate opt-in guards, both false by default: deleteChildren for a page that has
    /// children, and allowProjectFolderDelete for a project folder. The description says the last
    /// remaining project folder is refused even when allowProjectFolderDelete is true.
    /// </summary>
    [McpServerTool(
        Name = "zp_page_delete",
        Title = "Delete a NorvoFen page",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Deletes a page. Refuses pages with children unless deleteChildren is true and refuses project-folder deletion unless allowProjectFolderDelete is true.")]
    public static PageMutationResult DeletePage(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric page or project-folder ID returned by zp_pages_list.")] int pageId,
        [Description("Set true to recursively delete child pages.")] bool deleteChildren = false,
        [Description("Set true to allow deleting a project folder. The last project folder is still refused.")] bool allowProjectFolderDelete = false)
    {
        // Both guard flags are forwarded unchanged, so a call that omits them reaches the service
        // with both set to false.
        return projectReadService.DeletePage(
            projectPath,
            pageId,
            deleteChildren,
            allowProjectFolderDelete);
    }

    /// <summary>
    /// Marked ReadOnly = false because allowBuild defaults to true, and the description says
    /// rendering rewrites local output/preview files and build state; pass false to only inspect
    /// existing HTML. outputFlavor is a free string, expected to be "Preview" or "Output".
    /// maxMissingReferences only caps the list returned, from 0 to 10000, while the counts cover
    /// the full total. The MCP SDK supplies progress and cancellationToken for each request; they
    /// are not tool arguments.
    /// </summary>
    [McpServerTool(
        Name = "zp_preview_smoke",
        Title = "Run page preview smoke check",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Renders or inspects one page's local Output/Preview HTML and checks heading structure plus local src/href references on disk. This does not start the GUI PreviewWebServer, execute JavaScript, publish, or upload. Prefer zp_preview_smoke_start when rendering may run long.")]
    public static Task<PreviewSmokeResult> CheckPreviewSmoke(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional numeric page ID returned by zp_pages_list. Omit to use the first project page.")] int? pageId = null,
        [Description("Output flavor to inspect: Preview or Output. Preview is the default for visual preflight checks.")] string outputFlavor = "Preview",
        [Description("When true, renders the page before inspecting HTML. This updates local output/preview files and build state.")] bool allowBuild = true,
        [Description("Maximum missing local src/href references to return, from 0 to 10000. Counts always include the full total.")] int maxMissingReferences = 50,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // The service's task is returned directly, without async/await, so this method adds no
        // state machine. An exception thrown before ProjectReadService.CheckPreviewSmoke returns
        // its task surfaces synchronously from this call rather than through the task.
        return projectReadService.CheckPreviewSmoke(
            projectPath,
            pageId,
            outputFlavor,
            allowBuild,
            maxMissingReferences,
            progress,
            cancellationToken);
    }
}
