/*
 * Exposes shop article operations as Model Context Protocol server tools: articles, their
 * attribute sets and values, image references, options and option values, and per-category article
 * order. Every method is a static expression-bodied wrapper that forwards its arguments unchanged
 * and in order to the ProjectReadService method of the same name, which reads, validates and
 * writes; the wrappers keep no state and check nothing. The attributes supply each tool's name,
 * title, behaviour hints and the parameter descriptions clients see, and result records are
 * returned as structured content. Mutating tools take IDs produced by the list tools, so callers
 * list first, then change.
 */
using System.ComponentModel;
using ModelContextProtocol.Server;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Mcp;

public sealed partial class NorvoFenProjectTools
{
    /// <summary>
    /// The ProjectReadService parameter has no Description because it is not a tool argument; the
    /// server resolves it from its registered services, and only the remaining parameters form the
    /// input schema. Idempotent = true tells clients that repeating the call with the same name
    /// leaves the set in the same state. A null name is forwarded as null, and what a call that
    /// changes nothing returns is decided by the service.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_attribute_set_update", Title = "Update a NorvoFen shop article attribute set", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Updates one reusable shop article attribute set, currently its name.")]
    public static ShopArticleAttributeSetMutationResult UpdateShopArticleAttributeSet(ProjectReadService projectReadService, [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath, [Description("Numeric attribute set ID returned by zp_shop_article_attribute_sets_list.")] int attributeSetId, [Description("Optional new attribute set name.")] string? name = null) => projectReadService.UpdateShopArticleAttributeSet(projectPath, attributeSetId, name);

    /// <summary>
    /// The hints mark this as neither read-only nor idempotent, so clients are told that repeating
    /// it is not a no-op. confirmPermanentDelete defaults to false, so a client that omits it sends
    /// false to the service. The confirmation check and the check that no article or article value
    /// still uses the set both happen in ProjectReadService, not here.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_attribute_set_delete", Title = "Delete a NorvoFen shop article attribute set", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Permanently deletes one reusable shop article attribute set when it is no longer assigned to articles and no article values reference its attributes.")]
    public static ShopArticleAttributeSetMutationResult DeleteShopArticleAttributeSet(ProjectReadService projectReadService, [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath, [Description("Numeric attribute set ID returned by zp_shop_article_attribute_sets_list.")] int attributeSetId, [Description("Set true to confirm permanent deletion without UI recycler.")] bool confirmPermanentDelete = false) => projectReadService.DeleteShopArticleAttributeSet(projectPath, attributeSetId, confirmPermanentDelete);

    /// <summary>
    /// The value IDs this returns are the keys zp_shop_article_attribute_value_delete expects. The
    /// attribute IDs of the assigned set are what zp_shop_article_attribute_value_update accepts.
    /// That makes this the usual first call before either of those tools.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_attribute_values_list", Title = "List NorvoFen shop article attribute values", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Lists the reusable attribute set assigned to one shop article and the article-specific attribute values already stored.")]
    public static ShopArticleAttributeValuesListResult ListShopArticleAttributeValues(ProjectReadService projectReadService, [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath, [Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId) => projectReadService.ListShopArticleAttributeValues(projectPath, articleId);

    /// <summary>
    /// Three inputs decide the outcome, and all are forwarded untouched: attributeSetId,
    /// clearAttributeSet and deleteExistingValuesNotInSet. The wrapper does not enforce that an ID
    /// is given when clearAttributeSet is false, or decide what happens when an ID and
    /// clearAttributeSet = true arrive together; the service resolves those cases.
    /// deleteExistingValuesNotInSet defaults to true, so a client that passes only articleId and
    /// attributeSetId also drops values outside the new set. For example, an article holding values
    /// for attributes 4 and 9, moved to a set containing only 4, keeps just the value for 4.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_attribute_set_assign", Title = "Assign a NorvoFen shop article attribute set", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Assigns a reusable attribute set to one shop article or clears the assignment. Stale article values outside the assigned set are deleted by default.")]
    public static ShopArticleAttributeValueMutationResult AssignShopArticleAttributeSet(ProjectReadService projectReadService, [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath, [Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId, [Description("Optional numeric attribute set ID returned by zp_shop_article_attribute_sets_list. Required unless clearAttributeSet is true.")] int? attributeSetId = null, [Description("Set true to remove the current attribute set assignment and delete article-specific attribute values.")] bool clearAttributeSet = false, [Description("When assigning a set, delete article-specific values that do not belong to the new set. Defaults to true.")] bool deleteExistingValuesNotInSet = true) => projectReadService.AssignShopArticleAttributeSet(projectPath, articleId, attributeSetId, clearAttributeSet, deleteExistingValuesNotInSet);

    /// <summary>
    /// The call creates or updates, so sending the same value again is marked idempotent. value is
    /// non-nullable, so there is no omit-to-keep form. A null languageCode is passed on for the
    /// service to resolve. Validating numeric and select values against the definition, and
    /// checking that articleAttributeId belongs to the article's assigned set, are not done in this
    /// wrapper.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_attribute_value_update", Title = "Update a NorvoFen shop article attribute value", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Creates or updates the article-specific value for one attribute from the article's assigned attribute set.")]
    public static ShopArticleAttributeValueMutationResult UpdateShopArticleAttributeValue(ProjectReadService projectReadService, [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath, [Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId, [Description("Numeric attribute ID from the article's assigned attribute set.")] int articleAttributeId, [Description("Localized attribute value. Numeric/select attributes are validated against the definition.")] string value, [Description("Language code for value, such as DE. Omit to use the shop default language.")] string? languageCode = null) => projectReadService.UpdateShopArticleAttributeValue(projectPath, articleId, articleAttributeId, value, languageCode);

    /// <summary>
    /// The key is the stored value's own ID, not the article and attribute ID pair the update tool
    /// uses, so it must come from the values list. confirmPermanentDelete defaults to false and
    /// reaches the service as false when omitted.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_attribute_value_delete", Title = "Delete a NorvoFen shop article attribute value", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Permanently deletes one article-specific shop attribute value. The reusable attribute definition remains.")]
    public static ShopArticleAttributeValueMutationResult DeleteShopArticleAttributeValue(ProjectReadService projectReadService, [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath, [Description("Numeric article attribute value ID returned by zp_shop_article_attribute_values_list.")] int articleAttributeValueId, [Description("Set true to confirm permanent deletion without UI recycler.")] bool confirmPermanentDelete = false) => projectReadService.DeleteShopArticleAttributeValue(projectPath, articleAttributeValueId, confirmPermanentDelete);

    /// <summary>
    /// The body passes 21 arguments by position. Several neighbours share a type: number to
    /// shortDescription, slug to ean and articleDetailTemplate to seoDescription are each runs of
    /// string?, and useStockManagement and allowOrdersWithZeroInStock are both bool?. Reordering
    /// parameters here or in the service signature without the other still compiles but silently
    /// swaps fields. Null (runtime default) and "" (cleared) stay distinct only because the wrapper
    /// forwards strings without coalescing. categoryIds null and an empty array both mean no
    /// category. The tool is non-idempotent because each call creates another article.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_create", Title = "Create a NorvoFen shop article", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Creates a basic shop article through the runtime shop model. The shop must already be enabled. Immediate shop HTML rendering is skipped; build/publish tooling must regenerate output later.")]
    public static ShopArticleMutationResult CreateShopArticle(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Required localized article name.")] string name,
        [Description("Required localized article price.")] decimal price,
        [Description("Optional category IDs returned by zp_shop_categories_list. Omit or pass an empty array to create the article without category assignment.")] int[]? categoryIds = null,
        [Description("Optional language code for localized fields. Omit to use the shop default language.")] string? languageCode = null,
        [Description("Optional article number. Omit to use the next runtime-generated A-* article number.")] string? number = null,
        [Description("Optional localized full description. Pass empty string to clear.")] string? description = null,
        [Description("Optional localized short description. Pass empty string to clear.")] string? shortDescription = null,
        [Description("Whether the article should be active.")] bool isActive = true,
        [Description("Optional public slug. Omit to keep runtime defaults; pass empty string to clear.")] string? slug = null,
        [Description("Optional vendor/manufacturer text. Pass empty string to clear.")] string? vendor = null,
        [Description("Optional EAN text. Pass empty string to clear.")] string? ean = null,
        [Description("Optional weight in kg.")] decimal? weight = null,
        [Description("VAT factor selector used by the existing shop runtime, usually 0 or 1.")] int vatFactorToUse = 0,
        [Description("Optional stock-management override for this article. Omit to leave unset and use shop defaults.")] bool? useStockManagement = null,
        [Description("Optional zero-stock order override for this article. Omit to leave unset and use shop defaults.")] bool? allowOrdersWithZeroInStock = null,
        [Description("Optional non-reduced/list price for the localized article data.")] decimal? nonReducedPrice = null,
        [Description("Optional localized article detail template name. Pass empty string to clear.")] string? articleDetailTemplate = null,
        [Description("Optional localized SEO name. Pass empty string to clear.")] string? seoName = null,
        [Description("Optional localized SEO description. Pass empty string to clear.")] string? seoDescription = null,
        [Description("Whether the article is free of shipping costs.")] bool freeShipping = false)
        => projectReadService.CreateShopArticle(
            projectPath,
            name,
            price,
            categoryIds,
            languageCode,
            number,
            description,
            shortDescription,
            isActive,
            slug,
            vendor,
            ean,
            weight,
            vatFactorToUse,
            useStockManagement,
            allowOrdersWithZeroInStock,
            nonReducedPrice,
            articleDetailTemplate,
            seoName,
            seoDescription,
            freeShipping);

    /// <summary>
    /// Eight arguments are forwarded by position, and number, name, languageCode and slug are
    /// adjacent strings, so the same ordering care applies as for create. Every override is
    /// nullable so that null can mean keeping what the clone produced. categoryIds null keeps the
    /// source's links while [] removes them, and number or slug "" clears the value rather than
    /// keeping it. languageCode only affects the name override. isActive is bool? here, unlike
    /// create, so the source's active state survives when it is omitted.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_copy", Title = "Copy a NorvoFen shop article", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Duplicates an existing shop article through the runtime clone controller, including related options, variants, image references, attribute values, and category links. Optional overrides can adjust the copied article afterwards without immediate shop HTML rendering.")]
    public static ShopArticleMutationResult CopyShopArticle(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric source shop article ID returned by zp_shop_articles_list.")] int articleId,
        [Description("Optional complete replacement category ID array for the copied article. Omit to keep the source article's category assignments; pass [] to remove all assignments.")] int[]? categoryIds = null,
        [Description("Optional article number for the copied article. Omit to keep the runtime default '<source>-Kopie'. Pass empty string to clear.")] string? number = null,
        [Description("Optional localized name for the copied article. Omit to keep the runtime default '<source> (Kopie)'.")] string? name = null,
        [Description("Optional language code for the name override. Omit to use the shop default language.")] string? languageCode = null,
        [Description("Optional public slug for the copied article. Omit to keep the source slug copied by the runtime; pass empty string to clear.")] string? slug = null,
        [Description("Optional active flag for the copied article. Omit to keep the source article's active state.")] bool? isActive = null)
        => projectReadService.CopyShopArticle(
            projectPath,
            articleId,
            categoryIds,
            number,
            name,
            languageCode,
            slug,
            isActive);

    /// <summary>
    /// The article image IDs returned here feed the image update and delete tools. Asset metadata
    /// is present only for references whose asset still exists, so callers must handle entries
    /// without asset details.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_images_list", Title = "List NorvoFen shop article images", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Lists image references assigned to one shop article, including order positions and resolved image asset metadata when the asset still exists.")]
    public static ShopArticleImagesListResult ListShopArticleImages(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId)
        => projectReadService.ListShopArticleImages(projectPath, articleId);

    [McpServerTool(Name = "zp_shop_article_image_add", Title = "Add a NorvoFen shop article image reference", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Adds an existing image asset as an image reference to a shop article. Import images first with zp_image_asset_import when needed.")]
    public static ShopArticleImageMutationResult AddShopArticleImage(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId,
        [Description("Image object ID or oid://image/... value from zp_assets_list or zp_image_asset_import.")] string imageOid,
        [Description("Optional 1-based position in the article image list. Omit to append.")] int? orderPosition = null)
        => projectReadService.AddShopArticleImage(projectPath, articleId, imageOid, orderPosition);

    /// <summary>
    /// Both changes are optional and independent. imageOid alone swaps the asset, orderPosition
    /// alone moves the reference, and the two together do both; for example, orderPosition 1 moves
    /// the reference at position 3 of 4 to the front. The key is the reference's own ID, not the
    /// article ID. A call with neither value is still forwarded as two nulls, because the wrapper
    /// does not reject it.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_image_update", Title = "Update a NorvoFen shop article image reference", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Updates an existing shop article image reference, replacing the image asset reference and/or moving it to a new 1-based order position.")]
    public static ShopArticleImageMutationResult UpdateShopArticleImage(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article image ID returned by zp_shop_article_images_list.")] int articleImageId,
        [Description("Optional new image object ID or oid://image/... value from zp_assets_list or zp_image_asset_import. Omit to keep unchanged.")] string? imageOid = null,
        [Description("Optional new 1-based position in the article image list. Omit to keep unchanged.")] int? orderPosition = null)
        => projectReadService.UpdateShopArticleImage(projectPath, articleImageId, imageOid, orderPosition);

    /// <summary>
    /// Only the link is removed, so the same asset can be attached again later with
    /// zp_shop_article_image_add. confirmPermanentDelete defaults to false and is forwarded as
    /// given.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_image_delete", Title = "Delete a NorvoFen shop article image reference", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Permanently removes one image reference from a shop article. This does not delete the underlying image asset from the project.")]
    public static ShopArticleImageMutationResult DeleteShopArticleImage(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article image ID returned by zp_shop_article_images_list.")] int articleImageId,
        [Description("Set true to confirm permanent deletion of the shop article image reference without UI recycler.")] bool confirmPermanentDelete = false)
        => projectReadService.DeleteShopArticleImage(projectPath, articleImageId, confirmPermanentDelete);

    /// <summary>
    /// categoryId switches between two listings. Null returns every article, while an ID returns
    /// that category's articles in its stored display order, which is the order
    /// zp_shop_category_articles_order_update writes. The tool is read-only and idempotent, so
    /// clients may repeat it freely.
    /// </summary>
    [McpServerTool(Name = "zp_shop_articles_list", Title = "List NorvoFen shop articles", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Lists shop articles with IDs, numbers, localized names/prices, active flags, and category assignments. When categoryId is supplied, the category's stored display order is preserved. Call zp_shop_summary_get first when the shop state is unknown.")]
    public static ShopArticlesListResult ListShopArticles(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Optional shop category ID returned by zp_shop_categories_list. Omit to list all shop articles.")] int? categoryId = null)
        => projectReadService.ListShopArticles(projectPath, categoryId);

    /// <summary>
    /// articleIds is the whole target state, not a delta, and it is non-nullable, so there is no
    /// omit-to-keep form. For example, if the category links articles 5, 7 and 9 and the call
    /// passes [9, 5, 12], then 7 is unlinked, 9 takes position 1, 5 takes position 2 and 12 is
    /// linked at position 3. Sending the same list again yields the same assignment, which is why
    /// the tool is marked idempotent. Duplicate or unknown IDs pass through this wrapper unchecked.
    /// </summary>
    [McpServerTool(Name = "zp_shop_category_articles_order_update", Title = "Update NorvoFen shop category article order", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Replaces the complete ordered article assignment list for one shop category. Omitted current articles are unlinked from this category; supplied new article IDs are linked in the given 1-based order.")]
    public static ShopCategoryArticlesOrderMutationResult UpdateShopCategoryArticlesOrder(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop category ID returned by zp_shop_categories_list.")] int categoryId,
        [Description("Complete desired article ID list in display order. IDs come from zp_shop_articles_list. Pass [] to unlink all articles from this category.")] int[] articleIds)
        => projectReadService.UpdateShopCategoryArticlesOrder(projectPath, categoryId, articleIds);

    /// <summary>
    /// The result carries both option IDs and option value IDs, which the option and option-value
    /// update and delete tools take as their keys. Positions are 1-based, matching the position
    /// arguments of those tools.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_options_list", Title = "List NorvoFen shop article options", ReadOnly = true, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Lists configurable options and option values assigned to one shop article, including localized names and 1-based positions.")]
    public static ShopArticleOptionsListResult ListShopArticleOptions(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId)
        => projectReadService.ListShopArticleOptions(projectPath, articleId);

    /// <summary>
    /// name and valueNames share one languageCode, so a single call writes every text in one
    /// language. valueNames is a non-nullable array, and the wrapper does not check that it holds
    /// at least one entry. position is 1-based and null appends: with options at positions 1 and 2,
    /// null places the new option at 3.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_option_create", Title = "Create a NorvoFen shop article option", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Creates one shop article option with a localized option name and one or more localized option values.")]
    public static ShopArticleOptionMutationResult CreateShopArticleOption(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId,
        [Description("Localized option name, for example Größe or Farbe.")] string name,
        [Description("One or more localized option values, for example S, M, L.")] string[] valueNames,
        [Description("Language code for name and valueNames, such as DE. Omit to use the shop default language.")] string? languageCode = null,
        [Description("Optional 1-based option position. Omit to append.")] int? position = null)
        => projectReadService.CreateShopArticleOption(projectPath, articleId, name, valueNames, languageCode, position);

    /// <summary>
    /// name and position are each optional, so one call can rename the option, move it, or do both;
    /// languageCode applies only to name. Moving the third of three options to position 1 makes it
    /// first, and the service computes where the others end up.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_option_update", Title = "Update a NorvoFen shop article option", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Updates an existing shop article option localized name and/or moves the option to a new 1-based position.")]
    public static ShopArticleOptionMutationResult UpdateShopArticleOption(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article option ID returned by zp_shop_article_options_list.")] int articleOptionId,
        [Description("Optional localized option name. Omit to keep unchanged.")] string? name = null,
        [Description("Language code for name, such as DE. Omit to use the shop default language.")] string? languageCode = null,
        [Description("Optional new 1-based option position. Omit to keep unchanged.")] int? position = null)
        => projectReadService.UpdateShopArticleOption(projectPath, articleOptionId, name, languageCode, position);

    /// <summary>
    /// The variant-usage check and the confirmation check both live in ProjectReadService. This
    /// wrapper only forwards the option ID and the flag, which is false when omitted.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_option_delete", Title = "Delete a NorvoFen shop article option", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Permanently deletes one shop article option and its values when the option is not used by article variants.")]
    public static ShopArticleOptionMutationResult DeleteShopArticleOption(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article option ID returned by zp_shop_article_options_list.")] int articleOptionId,
        [Description("Set true to confirm permanent deletion without UI recycler.")] bool confirmPermanentDelete = false)
        => projectReadService.DeleteShopArticleOption(projectPath, articleOptionId, confirmPermanentDelete);

    /// <summary>
    /// This adds a single value under an option that already exists, whereas
    /// zp_shop_article_option_create makes the option together with its first values. position is
    /// 1-based and null appends: under an option with values S, M and L, position 1 puts the new
    /// value before S and null puts it after L.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_option_value_create", Title = "Create a NorvoFen shop article option value", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Creates one localized value below an existing shop article option.")]
    public static ShopArticleOptionMutationResult CreateShopArticleOptionValue(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article option ID returned by zp_shop_article_options_list.")] int articleOptionId,
        [Description("Localized option value text.")] string value,
        [Description("Language code for value, such as DE. Omit to use the shop default language.")] string? languageCode = null,
        [Description("Optional 1-based value position. Omit to append.")] int? position = null)
        => projectReadService.CreateShopArticleOptionValue(projectPath, articleOptionId, value, languageCode, position);

    /// <summary>
    /// The shape matches the option update: value and position are independent and each optional,
    /// and languageCode applies only to value. The key is the value's own ID from the options list,
    /// not the option ID.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_option_value_update", Title = "Update a NorvoFen shop article option value", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Updates an existing shop article option value localized text and/or moves it to a new 1-based position.")]
    public static ShopArticleOptionMutationResult UpdateShopArticleOptionValue(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article option value ID returned by zp_shop_article_options_list.")] int articleOptionValueId,
        [Description("Optional localized option value text. Omit to keep unchanged.")] string? value = null,
        [Description("Language code for value, such as DE. Omit to use the shop default language.")] string? languageCode = null,
        [Description("Optional new 1-based value position. Omit to keep unchanged.")] int? position = null)
        => projectReadService.UpdateShopArticleOptionValue(projectPath, articleOptionValueId, value, languageCode, position);

    /// <summary>
    /// As with option delete, the check that no variant uses the value runs in the service, not
    /// here. The confirmation flag defaults to false and is forwarded unchanged.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_option_value_delete", Title = "Delete a NorvoFen shop article option value", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Permanently deletes one shop article option value when the value is not used by article variants.")]
    public static ShopArticleOptionMutationResult DeleteShopArticleOptionValue(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article option value ID returned by zp_shop_article_options_list.")] int articleOptionValueId,
        [Description("Set true to confirm permanent deletion without UI recycler.")] bool confirmPermanentDelete = false)
        => projectReadService.DeleteShopArticleOptionValue(projectPath, articleOptionValueId, confirmPermanentDelete);

    /// <summary>
    /// The body forwards 22 arguments by position, with the same runs of adjacent same-typed
    /// parameters as create, so both signatures must change together. Unlike create, every field
    /// except projectPath and articleId is nullable, and null means unchanged. A null price keeps
    /// the stored price where create requires one, and a null vatFactorToUse keeps the stored
    /// selector where create defaults to 0. categoryIds null keeps the assignments while [] removes
    /// them all. Repeating an identical update leaves the article as it is, hence Idempotent =
    /// true.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_update", Title = "Update a NorvoFen shop article", ReadOnly = false, Idempotent = true, OpenWorld = false, UseStructuredContent = true)]
    [Description("Updates basic shop article metadata, localized fields, and category assignments. Omitted optional fields remain unchanged; pass empty strings to clear string fields.")]
    public static ShopArticleMutationResult UpdateShopArticle(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId,
        [Description("Optional localized article name. Omit to leave unchanged.")] string? name = null,
        [Description("Optional localized article price. Omit to leave unchanged.")] decimal? price = null,
        [Description("Optional complete replacement category ID array. Omit to leave assignments unchanged; pass an empty array to remove all category assignments.")] int[]? categoryIds = null,
        [Description("Optional language code for localized field changes. Omit to use the shop default language.")] string? languageCode = null,
        [Description("Optional article number. Pass empty string to clear.")] string? number = null,
        [Description("Optional localized full description. Pass empty string to clear.")] string? description = null,
        [Description("Optional localized short description. Pass empty string to clear.")] string? shortDescription = null,
        [Description("Optional active flag. Omit to leave unchanged.")] bool? isActive = null,
        [Description("Optional public slug. Pass empty string to clear.")] string? slug = null,
        [Description("Optional vendor/manufacturer text. Pass empty string to clear.")] string? vendor = null,
        [Description("Optional EAN text. Pass empty string to clear.")] string? ean = null,
        [Description("Optional weight in kg. Omit to leave unchanged.")] decimal? weight = null,
        [Description("Optional VAT factor selector used by the existing shop runtime, usually 0 or 1.")] int? vatFactorToUse = null,
        [Description("Optional stock-management override for this article. Omit to leave unchanged.")] bool? useStockManagement = null,
        [Description("Optional zero-stock order override for this article. Omit to leave unchanged.")] bool? allowOrdersWithZeroInStock = null,
        [Description("Optional non-reduced/list price for the localized article data.")] decimal? nonReducedPrice = null,
        [Description("Optional localized article detail template name. Pass empty string to clear.")] string? articleDetailTemplate = null,
        [Description("Optional localized SEO name. Pass empty string to clear.")] string? seoName = null,
        [Description("Optional localized SEO description. Pass empty string to clear.")] string? seoDescription = null,
        [Description("Optional free-shipping flag. Omit to leave unchanged.")] bool? freeShipping = null)
        => projectReadService.UpdateShopArticle(
            projectPath,
            articleId,
            name,
            price,
            categoryIds,
            languageCode,
            number,
            description,
            shortDescription,
            isActive,
            slug,
            vendor,
            ean,
            weight,
            vatFactorToUse,
            useStockManagement,
            allowOrdersWithZeroInStock,
            nonReducedPrice,
            articleDetailTemplate,
            seoName,
            seoDescription,
            freeShipping);

    /// <summary>
    /// This delete tool states that it refuses deletion unless confirmPermanentDelete is true, and
    /// the default is false. A client that omits the flag therefore gets a refusal from the service
    /// rather than a deletion. It returns the same ShopArticleMutationResult type as create, copy
    /// and update.
    /// </summary>
    [McpServerTool(Name = "zp_shop_article_delete", Title = "Delete a NorvoFen shop article", ReadOnly = false, Idempotent = false, OpenWorld = false, UseStructuredContent = true)]
    [Description("Permanently deletes a shop article and its category links through the runtime shop model. Refuses deletion unless confirmPermanentDelete is true.")]
    public static ShopArticleMutationResult DeleteShopArticle(
        ProjectReadService projectReadService,
        [Description("Full local path to the NorvoFen project folder or project configuration file. Use an absolute Windows path when possible.")] string projectPath,
        [Description("Numeric shop article ID returned by zp_shop_articles_list.")] int articleId,
        [Description("Set true to confirm permanent deletion without UI recycler.")] bool confirmPermanentDelete = false)
        => projectReadService.DeleteShopArticle(projectPath, articleId, confirmPermanentDelete);
}
