/*
 * Exposes NorvoFen project operations as Model Context Protocol tools. The McpServerToolType
 * attribute lets the server discover the class, and each McpServerTool method becomes one callable
 * tool whose Name is the identifier clients use. Every method is a stateless pass-through: it
 * takes a ProjectReadService from the host and forwards its other arguments, in the same order, to
 * the service method of the same name. The result comes back as structured content. The
 * Description strings are the documentation clients see, and they chain the tools by pointing from
 * list tools that yield IDs to the tools that consume them.
 */
using System.ComponentModel;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

[McpServerToolType]
public sealed partial class NorvoFenProjectTools
{
    /// <summary>
    /// The attribute flags are hints to clients, not enforcement. ReadOnly and Idempotent describe
    /// the listing as free of side effects and repeatable, and OpenWorld false says it stays within
    /// the project. UseStructuredContent asks the SDK to publish an output schema and return
    /// ArticleGroupsListResult as a structured object. Parameters with defaults become optional
    /// arguments in the generated tool schema, so a client that sends only projectPath gets the
    /// list the defaults describe.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_groups_list",
        Title = "List NorvoFen article groups",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists reusable article groups from the current project/layout scope. Optionally filter to groups valid for one page area before calling zp_article_group_insert.")]
    public static ArticleGroupsListResult ListArticleGroups(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Optional page ID returned by zp_pages_list. When supplied together with areaName, article groups are filtered to that page area.")]
        int? pageId = null,
        [Description("Optional area name returned by zp_page_areas_list. Only used together with pageId.")]
        string? areaName = null,
        [Description("Whether deprecated or non-user-selectable article groups should be included.")]
        bool includeDeprecated = false,
        [Description("Whether incomplete article groups that still need online download should be included. They cannot be inserted by the AutomationServer.")]
        bool includeIncomplete = false,
        [Description("Whether shared internal article group folders should be included.")]
        bool includeShared = false,
        [Description("Whether duplicate names from lower-precedence scopes should be included.")]
        bool includeDuplicates = false,
        [Description("Optional Packaging folder path used to resolve global article groups when the server cannot auto-detect them from its installation folder.")]
        string? packagingFolderPath = null)
    {
        // Arguments are forwarded by position, so this list must keep the service method's
        // parameter order. Swapping two adjacent bool flags such as includeIncomplete and
        // includeShared would still compile and would silently change the filtering. pageId and
        // areaName are passed on independently: a call with pageId 5 and no areaName reaches the
        // service as (5, null), and the pairing rule in the descriptions is left to the service.
        return projectReadService.ListArticleGroups(
            projectPath,
            pageId,
            areaName,
            includeDeprecated,
            includeIncomplete,
            includeShared,
            includeDuplicates,
            packagingFolderPath);
    }

    /// <summary>
    /// Marked non-idempotent, which tells clients that repeating a call may insert the group again,
    /// so they should not retry blindly. The list tool's includeIncomplete and includeDuplicates
    /// options have no counterpart here; only includeDeprecated, includeShared and
    /// packagingFolderPath are carried over for resolving the name.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_group_insert",
        Title = "Insert a NorvoFen article group",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Imports one reusable article group into a concrete page area through the runtime ArticleGroupImporter. Incomplete groups that require online download are rejected.")]
    public static ArticleGroupInsertResult InsertArticleGroup(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric page ID returned by zp_pages_list.")]
        int pageId,
        [Description("Area name returned by zp_page_areas_list.")]
        string areaName,
        [Description("Article group name returned by zp_article_groups_list.")]
        string articleGroupName,
        [Description("Optional zero-based target container position within the area. Omit to append.")]
        int? position = null,
        [Description("Whether deprecated or non-user-selectable article groups may be inserted.")]
        bool includeDeprecated = false,
        [Description("Whether shared internal article group folders should be considered when resolving articleGroupName.")]
        bool includeShared = false,
        [Description("Optional Packaging folder path used to resolve global article groups when the server cannot auto-detect them from its installation folder.")]
        string? packagingFolderPath = null)
    {
        // position is nullable, so an omitted value reaches the service as null, which the
        // description defines as append. A value of 0 is a real first position and is not the same
        // as omitting it. articleGroupName is expected to come from zp_article_groups_list
        // resolved with the same includeDeprecated, includeShared and packagingFolderPath choices,
        // which is why those are forwarded here too.
        return projectReadService.InsertArticleGroup(
            projectPath,
            pageId,
            areaName,
            articleGroupName,
            position,
            includeDeprecated,
            includeShared,
            packagingFolderPath);
    }

    /// <summary>
    /// Creation depends on earlier tool calls: the description names zp_page_areas_list and
    /// zp_page_content_structure_get as the sources for areaName and paragraphColumnId. Those tool
    /// names appear here as plain strings, so renaming any tool means updating every description
    /// that mentions it.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_create",
        Title = "Create a NorvoFen article",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates a new article on a page using an existing article style and default field values from that style. Call zp_page_areas_list first to choose areaName and optionally zp_page_content_structure_get to choose paragraphColumnId.")]
    public static ArticleMutationResult CreateArticle(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric ID of the normal page that should receive the article.")]
        int pageId,
        [Description("Area name returned by zp_page_areas_list.")]
        string areaName,
        [Description("Article style name allowed in the target area. Use zp_page_areas_list to inspect restrictions.")]
        string styleName,
        [Description("Optional article heading/name. Omit to keep empty.")]
        string? name = null,
        [Description("Optional article position within the page/area. Omit to append after existing articles.")]
        int? position = null,
        [Description("Whether the article is active.")]
        bool isActive = true,
        [Description("Whether the page should always be rebuilt because of this article.")]
        bool alwaysBuild = false,
        [Description("Optional target paragraph-column ID from zp_page_content_structure_get. Omit to create a new paragraph and column in the selected area.")]
        int? paragraphColumnId = null)
    {
        // isActive defaults to true and alwaysBuild to false, so a client that omits both creates
        // an active article with normal build behaviour. A null paragraphColumnId is where the
        // description promises a new paragraph and column, and a null position means append after
        // existing articles.
        return projectReadService.CreateArticle(
            projectPath,
            pageId,
            areaName,
            styleName,
            name,
            position,
            isActive,
            alwaysBuild,
            paragraphColumnId);
    }

    /// <summary>
    /// Idempotent is true because the call sets values rather than adding anything: sending the
    /// same name and flags twice leaves the article as the first call left it.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_update",
        Title = "Update NorvoFen article metadata",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates lightweight article metadata. Omitted optional fields remain unchanged; article body/field values are not edited by this tool.")]
    public static ArticleMutationResult UpdateArticle(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric article ID returned by zp_page_articles_list.")]
        int articleId,
        [Description("Optional new article heading/name. Omit to leave unchanged; pass an empty string to clear.")]
        string? name = null,
        [Description("Optional active flag. Omit to leave unchanged.")]
        bool? isActive = null,
        [Description("Optional always-build flag. Omit to leave unchanged.")]
        bool? alwaysBuild = null)
    {
        // All three optional fields are nullable so the service can tell an omitted field from a
        // set one. A null name means leave unchanged, while an empty string means clear, and a
        // null isActive differs from isActive false. Making any of these non-nullable with a
        // default would turn every omitted field into an overwrite.
        return projectReadService.UpdateArticle(projectPath, articleId, name, isActive, alwaysBuild);
    }

    /// <summary>
    /// Moving counts as idempotent because position is an absolute target rather than an offset.
    /// Repeating the call with the same position and column puts the article in the same place.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_move",
        Title = "Move a NorvoFen article",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates an article's position and can optionally move it into another paragraph column returned by zp_page_content_structure_get.")]
    public static ArticleMutationResult MoveArticle(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric article ID returned by zp_page_articles_list.")]
        int articleId,
        [Description("New article position within the target column.")]
        int position,
        [Description("Optional target paragraph-column ID from zp_page_content_structure_get. Omit to reorder within the current column.")]
        int? paragraphColumnId = null)
    {
        // Unlike create and copy, position is required here, so there is no append default. A null
        // paragraphColumnId keeps the article in its current column, as the description states.
        return projectReadService.MoveArticle(projectPath, articleId, position, paragraphColumnId);
    }

    /// <summary>
    /// Not idempotent, since each call makes another copy in the target column. With asSymlink
    /// true, the description says the copy is a runtime reference to the source article rather than
    /// an independent duplicate.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_copy",
        Title = "Copy a NorvoFen article",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Copies an article into a target paragraph column. Call zp_page_content_structure_get first to choose paragraphColumnId.")]
    public static ArticleMutationResult CopyArticle(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric source article ID returned by zp_page_articles_list or zp_page_content_structure_get.")]
        int articleId,
        [Description("Target paragraph-column ID returned by zp_page_content_structure_get or zp_content_paragraph_column_create.")]
        int paragraphColumnId,
        [Description("Optional copied article order position inside the target paragraph column. Omit to append.")]
        int? position = null,
        [Description("Set true to copy as a runtime symlink/reference to the source article.")]
        bool asSymlink = false)
    {
        // paragraphColumnId is mandatory, so a copy always names its destination. The description
        // lists zp_content_paragraph_column_create as a second source for that ID, alongside the
        // structure tool.
        return projectReadService.CopyArticle(projectPath, articleId, paragraphColumnId, position, asSymlink);
    }

    /// <summary>
    /// Unlike the asset and category delete tools, article deletion has no confirmation flag: one
    /// call with a valid articleId is enough to request removal. Adding a confirm parameter would
    /// change the tool contract for existing clients.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_delete",
        Title = "Delete a NorvoFen article",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Deletes one article permanently from the project. Call zp_page_articles_list first to identify the articleId.")]
    public static ArticleMutationResult DeleteArticle(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric article ID returned by zp_page_articles_list.")]
        int articleId)
    {
        // Only the project path and article ID are forwarded; finding the page and column that
        // held the article is left to the service.
        return projectReadService.DeleteArticle(projectPath, articleId);
    }

    /// <summary>
    /// A read-only listing whose includeFields flag lets a client trade detail for size. Passing
    /// false asks for the lighter inventory the description mentions, while pageId and areaName
    /// narrow the styles to one area, as in the article group listing.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_styles_list",
        Title = "List NorvoFen article styles",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists article styles, editor types, item templates, and field definitions. Optionally filter to styles valid for one page area before calling zp_article_create.")]
    public static ArticleStylesListResult ListArticleStyles(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Optional page ID returned by zp_pages_list. When supplied together with areaName, styles are filtered to that page area.")]
        int? pageId = null,
        [Description("Optional area name returned by zp_page_areas_list. Only used together with pageId.")]
        string? areaName = null,
        [Description("Whether deprecated or non-user-selectable styles should be included.")]
        bool includeDeprecated = false,
        [Description("Whether GUI-only field definitions should be included.")]
        bool includeGuiOnlyFields = false,
        [Description("Whether field definitions should be included. Set false for a lighter style inventory.")]
        bool includeFields = true)
    {
        // The arguments are passed on one line in the parameter order, which includes three
        // adjacent bool flags. Reordering them here without a matching change in the service would
        // compile and silently swap their meanings.
        return projectReadService.ListArticleStyles(projectPath, pageId, areaName, includeDeprecated, includeGuiOnlyFields, includeFields);
    }

    /// <summary>
    /// This tool writes by mapping semantic slots onto style fields on the server, so its
    /// Description also carries authoring guidance for clients: keep body headings at H2 or lower,
    /// and send images through the widget model tools instead.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_text_update",
        Title = "Update common NorvoFen article text slots",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates common article text slots such as headline, body HTML, summary, and button text by resolving likely raw style fields. Use H2 or lower in body HTML unless the page/layout is known not to render an H1. Do not use this as the normal path for images; prefer semantic image/header/album widgets.")]
    public static ArticleTextMutationResult UpdateArticleText(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("The numeric article ID returned by zp_page_articles_list or zp_page_content_structure_get.")]
        int articleId,
        [Description("Optional article heading/name metadata. Omit to leave unchanged; pass an empty string to clear.")]
        string? articleName = null,
        [Description("Optional semantic headline/title text. The server maps this to a likely title/headline field in the article style.")]
        string? headline = null,
        [Description("Optional semantic body HTML/text. The server maps this to a likely text/body/content field in the article style.")]
        string? bodyHtml = null,
        [Description("Optional semantic teaser/summary text.")]
        string? summary = null,
        [Description("Optional semantic button/link label text.")]
        string? buttonText = null,
        [Description("When true, the server may pick the highest-scored field if several candidates look equally plausible and will return a warning.")]
        bool allowAmbiguousFieldResolution = true)
    {
        // Each semantic slot is nullable and forwarded as given, so the service can skip the slots
        // left null. allowAmbiguousFieldResolution defaults to true; unless a client opts out, an
        // ambiguous mapping may go to the highest-scored field with a warning rather than be
        // refused.
        return projectReadService.UpdateArticleText(
            projectPath,
            articleId,
            articleName,
            headline,
            bodyHtml,
            summary,
            buttonText,
            allowAmbiguousFieldResolution);
    }

    /// <summary>
    /// The read-only counterpart of zp_article_widget_model_update. The description steers clients
    /// here before the raw zp_article_values_get, and the model it returns is what the update tool
    /// accepts back as modelJson.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_widget_model_get",
        Title = "Read NorvoFen article semantic widget model",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads one article as a semantic widget model for known editor types such as tabs, sliding/header widgets, single images, image albums, HTML forms, or field-definition based articles. Prefer this over raw HTML/FieldValues for image, gallery, and Header-area content; use zp_article_values_get as raw fallback.")]
    public static ArticleWidgetModelResult GetArticleWidgetModel(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric article ID returned by zp_page_articles_list or zp_page_content_structure_get.")]
        int articleId,
        [Description("Whether the raw article FieldValues should also be returned even when a semantic model is supported.")]
        bool includeRawValues = false)
    {
        // includeRawValues is false by default, which keeps responses smaller; true asks for the
        // FieldValues in addition to the semantic model.
        return projectReadService.GetArticleWidgetModel(projectPath, articleId, includeRawValues);
    }

    /// <summary>
    /// modelJson arrives as a plain string, so the tool schema only sees a string parameter.
    /// Parsing and validating the payload happen in the service, not in this MCP layer.
    /// </summary>
    [McpServerTool(
        Name = "zp_article_widget_model_update",
        Title = "Update NorvoFen article semantic widget model",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates one article through a semantic widget model JSON payload. Prefer this for supported image, image-album, and sliding/header widgets instead of embedding img HTML into text articles. Only supported fields/items are written; use zp_article_values_update for unsupported raw widget payloads.")]
    public static ArticleWidgetModelMutationResult UpdateArticleWidgetModel(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric article ID returned by zp_page_articles_list or zp_page_content_structure_get.")]
        int articleId,
        [Description("JSON object containing either a model returned by zp_article_widget_model_get, or a smaller object with fields/items to update.")]
        string modelJson,
        [Description("True to replace the item list length for tabs, headers, or HTML forms. Without this, listed items update or extend but do not shorten the existing list.")]
        bool replaceItems = false,
        [Description("Required together with replaceItems=true because shortening item lists removes old tail item FieldValues.")]
        bool confirmReplaceItems = false)
    {
        // replaceItems and confirmReplaceItems are forwarded separately so the service can require
        // both before shortening an item list, which would drop the tail items' FieldValues. For
        // example, an existing three-item header updated with a two-item model keeps its third
        // item unless both flags are true, per the parameter descriptions.
        return projectReadService.UpdateArticleWidgetModel(projectPath, articleId, modelJson, replaceItems, confirmReplaceItems);
    }

    /// <summary>
    /// The read-only discovery step that supplies the category IDs used by the import, update and
    /// delete tools below.
    /// </summary>
    [McpServerTool(
        Name = "zp_asset_categories_list",
        Title = "List NorvoFen asset categories",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists image and file asset categories. Use this to discover category IDs before importing, moving, updating, or deleting assets.")]
    public static AssetCategoriesListResult ListAssetCategories(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath)
    {
        // Only projectPath is forwarded; there is no type filter, so image and file categories
        // come from the same call.
        return projectReadService.ListAssetCategories(projectPath);
    }

    /// <summary>
    /// assetType is a free-form string rather than an enum. Only 'image' and 'file' are described
    /// as valid, and any checking of other values is left to the service.
    /// </summary>
    [McpServerTool(
        Name = "zp_asset_category_create",
        Title = "Create a NorvoFen asset category",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Creates an image album or file-folder asset category. Image categories are root-level; file categories can be nested using parentCategoryId.")]
    public static AssetCategoryMutationResult CreateAssetCategory(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Asset category type. Use 'image' for image albums or 'file' for file folders.")]
        string assetType,
        [Description("Required category display name.")]
        string name,
        [Description("Optional parent file-category ID. Only valid for assetType='file'. Omit or pass 0 for a root category.")]
        int? parentCategoryId = null)
    {
        // The description treats null and 0 alike as root and limits parentCategoryId to file
        // categories. This wrapper still forwards it when assetType is 'image', so that rule rests
        // with the service.
        return projectReadService.CreateAssetCategory(projectPath, assetType, name, parentCategoryId);
    }

    /// <summary>
    /// Declared idempotent: sending the same name and parent again leaves the category in the same
    /// state.
    /// </summary>
    [McpServerTool(
        Name = "zp_asset_category_update",
        Title = "Update NorvoFen asset category metadata",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates an asset category name and, for file categories, optionally moves it below another file category.")]
    public static AssetCategoryMutationResult UpdateAssetCategory(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric category ID returned by zp_asset_categories_list.")]
        int categoryId,
        [Description("Optional new category display name. Omit to leave unchanged.")]
        string? name = null,
        [Description("Optional new parent file-category ID. Pass 0 to move to root. Only valid for file categories.")]
        int? parentCategoryId = null)
    {
        // Here null and 0 mean different things: null leaves the parent as it is, while 0 is
        // described as moving the category to root.
        return projectReadService.UpdateAssetCategory(projectPath, categoryId, name, parentCategoryId);
    }

    /// <summary>
    /// Permanent deletion is gated by three independent flags, all false by default. A call with
    /// only projectPath and categoryId is therefore described as refused rather than carried out.
    /// </summary>
    [McpServerTool(
        Name = "zp_asset_category_delete",
        Title = "Delete a NorvoFen asset category",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Permanently deletes an asset category. Refuses deletion unless confirmPermanentDelete is true; refuses categories containing assets/children unless deleteAssets/deleteChildren are true.")]
    public static AssetCategoryMutationResult DeleteAssetCategory(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Numeric category ID returned by zp_asset_categories_list.")]
        int categoryId,
        [Description("Set true to confirm permanent deletion without using the UI recycler.")]
        bool confirmPermanentDelete = false,
        [Description("Set true to permanently delete assets contained in the category.")]
        bool deleteAssets = false,
        [Description("Set true to recursively delete child categories.")]
        bool deleteChildren = false)
    {
        // The flags are forwarded as given. By the description, confirmPermanentDelete is needed
        // in every case, while deleteAssets and deleteChildren only matter for categories that
        // hold assets or child categories.
        return projectReadService.DeleteAssetCategory(projectPath, categoryId, confirmPermanentDelete, deleteAssets, deleteChildren);
    }

    /// <summary>
    /// A read-only inventory of image and file assets. Usage lookup is a separate tool, because the
    /// description says this listing does not resolve page-level references.
    /// </summary>
    [McpServerTool(
        Name = "zp_assets_list",
        Title = "List NorvoFen assets",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Lists image and file assets in a local NorvoFen project. Use this for project-level media/file inventory; it does not resolve page-level usage references.")]
    public static AssetsListResult ListAssets(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath)
    {
        // As with the category list, only projectPath is forwarded, so the listing takes no
        // filters.
        return projectReadService.ListAssets(projectPath);
    }

    /// <summary>
    /// Meant as a check before zp_asset_delete, whose own description suggests calling this tool
    /// first. It is read-only and idempotent, so clients may call it freely.
    /// </summary>
    [McpServerTool(
        Name = "zp_asset_usages_get",
        Title = "Read NorvoFen asset usages",
        ReadOnly = true,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Reads runtime-detected references to one image or file asset. Call zp_assets_list first to discover asset IDs before using this tool, especially before zp_asset_delete.")]
    public static AssetUsagesResult GetAssetUsages(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Asset type. Use image or file, matching the type field from zp_assets_list.")]
        string assetType,
        [Description("Numeric asset ID returned by zp_assets_list.")]
        int assetId,
        [Description("Maximum number of usage rows to return. The count field still reports the detected total.")]
        int maxUsages = 200)
    {
        // maxUsages caps only the rows returned. With the default 200 and 350 detected references,
        // the description says count still reports 350 while 200 rows come back. No range check is
        // made here, so zero or negative limits reach the service as sent.
        return projectReadService.GetAssetUsages(projectPath, assetType, assetId, maxUsages);
    }

    /// <summary>
    /// OpenWorld is true because the export writes to a folder outside the project tree. Idempotent
    /// is false because a repeated call may create or replace a destination file.
    /// </summary>
    [McpServerTool(
        Name = "zp_asset_export",
        Title = "Export a NorvoFen asset file",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Copies one image or file asset's stored source file to a local destination folder outside the project tree. Call zp_assets_list first to discover asset IDs.")]
    public static AssetExportResult ExportAsset(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Asset type. Use image or file, matching the type field from zp_assets_list.")]
        string assetType,
        [Description("Numeric asset ID returned by zp_assets_list.")]
        int assetId,
        [Description("Destination folder for the copied file. The folder is created when missing and must be outside the project tree.")]
        string destinationFolderPath,
        [Description("Optional destination file name. Omit to keep the stored source file name. Must be a file name, not a path.")]
        string? destinationFileName = null,
        [Description("When true, an existing destination file is replaced. Defaults to false to avoid overwriting unrelated files.")]
        bool overwrite = false,
        [Description("For image assets only: original or working_copy. File assets ignore this value.")]
        string imageVersion = "original")
    {
        // overwrite defaults to false, so an existing destination file is kept unless the client
        // opts in. imageVersion defaults to "original", with working_copy as the other described
        // value; file assets are said to ignore it, yet it is forwarded for them as well.
        return projectReadService.ExportAsset(
            projectPath,
            assetType,
            assetId,
            destinationFolderPath,
            destinationFileName,
            overwrite,
            imageVersion);
    }

    /// <summary>
    /// OpenWorld is true because the source is any local file the server process can read. The tool
    /// is non-idempotent because each call registers a new image asset.
    /// </summary>
    [McpServerTool(
        Name = "zp_image_asset_import",
        Title = "Import an image into a NorvoFen project",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Imports a readable local image file into the project media/images folder and registers it as an image asset.")]
    public static AssetMutationResult ImportImageAsset(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Full local path to the source image file readable by the AutomationServer process.")]
        string sourceFilePath,
        [Description("Optional target image category ID returned by zp_asset_categories_list. Omit to use categoryName or the auto-import category.")]
        int? categoryId = null,
        [Description("Optional target image category name. Created as a root image album when not found and categoryId is omitted.")]
        string? categoryName = null,
        [Description("Optional asset display name. Omit to derive it from the output filename.")]
        string? name = null,
        [Description("Optional suggested output filename. Omit to derive it from the source filename.")]
        string? suggestedFileName = null,
        [Description("Optional maximum width used during import. Omit to use project defaults.")]
        int? maxWidth = null,
        [Description("Optional maximum height used during import. Omit to use project defaults.")]
        int? maxHeight = null)
    {
        // Category selection follows the described order: categoryId when given, otherwise
        // categoryName (created as a root album if not found), otherwise the auto-import category.
        // A null maxWidth or maxHeight means project defaults, not no limit.
        return projectReadService.ImportImageAsset(
            projectPath,
            sourceFilePath,
            categoryId,
            categoryName,
            name,
            suggestedFileName,
            maxWidth,
            maxHeight);
    }

    /// <summary>
    /// The file counterpart of the image import, targeting media/files. Instead of a single
    /// category name it takes a relative categoryPath, whose missing folders are described as being
    /// created.
    /// </summary>
    [McpServerTool(
        Name = "zp_file_asset_import",
        Title = "Import a file into a NorvoFen project",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Imports a readable local file into the project media/files folder and registers it as a file asset.")]
    public static AssetMutationResult ImportFileAsset(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Full local path to the source file readable by the AutomationServer process.")]
        string sourceFilePath,
        [Description("Optional target file category ID returned by zp_asset_categories_list. Omit to use categoryPath or the first root file category.")]
        int? categoryId = null,
        [Description("Optional relative file category path such as 'downloads/manuals'. Missing folder categories are created.")]
        string? categoryPath = null,
        [Description("Optional asset display name. Omit to use the imported output filename.")]
        string? name = null,
        [Description("Optional public output filename. Omit to derive it from the source filename.")]
        string? visualOutputFileName = null)
    {
        // Per the descriptions, categoryId comes before categoryPath, with the first root file
        // category as the fallback when both are omitted. A null name defaults to the output
        // filename, and a null visualOutputFileName is derived from the source filename.
        return projectReadService.ImportFileAsset(projectPath, sourceFilePath, categoryId, categoryPath, name, visualOutputFileName);
    }

    /// <summary>
    /// The description says replacement keeps the asset row, ID, object ID and references, so this
    /// is the described way to swap content without breaking pages that point at the asset.
    /// Metadata edits are a separate zp_asset_update call.
    /// </summary>
    [McpServerTool(
        Name = "zp_asset_file_replace",
        Title = "Replace a NorvoFen asset file",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = true,
        UseStructuredContent = true)]
    [Description("Replaces the physical file of an existing image or file asset while preserving the asset row, ID, object ID, and references. Call zp_assets_list first to discover the asset. Optional metadata changes can be done afterwards through zp_asset_update.")]
    public static AssetMutationResult ReplaceAssetFile(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Asset type. Use 'image' or 'file'.")]
        string assetType,
        [Description("Numeric asset ID returned by zp_assets_list.")]
        int assetId,
        [Description("Full local path to the replacement source file readable by the AutomationServer process.")]
        string sourceFilePath)
    {
        // No new asset is created, so there are no category or name parameters to forward, only
        // the target asset and the replacement source path.
        return projectReadService.ReplaceAssetFile(projectPath, assetType, assetId, sourceFilePath);
    }

    /// <summary>
    /// Declared idempotent because each field is set to an absolute value. objectId does not always
    /// round-trip: the description says a duplicate is made unique by the runtime, so the stored
    /// value can differ from the one sent.
    /// </summary>
    [McpServerTool(
        Name = "zp_asset_update",
        Title = "Update NorvoFen asset metadata",
        ReadOnly = false,
        Idempotent = true,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Updates common image/file asset metadata and category assignment. Omitted optional fields remain unchanged.")]
    public static AssetMutationResult UpdateAsset(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Asset type. Use 'image' or 'file'.")]
        string assetType,
        [Description("Numeric asset ID returned by zp_assets_list.")]
        int assetId,
        [Description("Optional new asset display name. Omit to leave unchanged.")]
        string? name = null,
        [Description("Optional new object ID. Omit to leave unchanged; a duplicate is made unique by the runtime.")]
        string? objectId = null,
        [Description("Optional new asset description. Omit to leave unchanged.")]
        string? description = null,
        [Description("Optional new category ID matching the asset type. For file assets this also moves the stored source file.")]
        int? categoryId = null)
    {
        // The four editable fields are nullable, so omitting one leaves it unchanged. A categoryId
        // for a file asset is also described as moving the stored source file, so this call can
        // change files on disk.
        return projectReadService.UpdateAsset(projectPath, assetType, assetId, name, objectId, description, categoryId);
    }

    /// <summary>
    /// Unlike zp_article_delete, this tool has a confirmPermanentDelete flag that defaults to
    /// false, and a call without it is described as refused.
    /// </summary>
    [McpServerTool(
        Name = "zp_asset_delete",
        Title = "Delete a NorvoFen asset",
        ReadOnly = false,
        Idempotent = false,
        OpenWorld = false,
        UseStructuredContent = true)]
    [Description("Permanently deletes one image or file asset and its project media file(s). Refuses deletion unless confirmPermanentDelete is true.")]
    public static AssetMutationResult DeleteAsset(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")]
        string projectPath,
        [Description("Asset type. Use 'image' or 'file'.")]
        string assetType,
        [Description("Numeric asset ID returned by zp_assets_list.")]
        int assetId,
        [Description("Set true to confirm permanent deletion without UI recycler. Consider calling zp_asset_usages_get first.")]
        bool confirmPermanentDelete = false)
    {
        // The confirmation flag is forwarded rather than checked here, so the described refusal
        // for a false value depends on the service.
        return projectReadService.DeleteAsset(projectPath, assetType, assetId, confirmPermanentDelete);
    }
}
