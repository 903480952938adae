using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Shop;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using static NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Reads Producer projects through runtime-generated content objects and controllers.
/// </summary>
public sealed partial class ProjectReadService
{
    /// <summary>
    /// Updates exactly one article-specific shop attribute value by NorvoFen article ID.
    /// </summary>
    /// <param name="projectPath">Absolute path to the project file or project archive.</param>
    /// <param name="articleId">NorvoFen shop article ID path identifier.</param>
    /// <param name="articleAttributeId">NorvoFen shop article attribute ID.</param>
    /// <param name="value">Replacement value for the selected language. Use an empty string to keep an optional attribute assigned but empty.</param>
    /// <param name="languageCode">Optional language ISO code. When omitted, the project default language is used.</param>
    public ShopArticleAttributeValueMutationResult UpdateShopArticleAttributeValue(string projectPath, int articleId, int articleAttributeId, string value, string? languageCode = null) => OpenProject(projectPath, ReadOnlyMode.Production, (project, resolvedProjectPath) =>
    {
        var shopContext = EnsureReadableShop(project);
        var articleController = new ShopArticleController(shopContext);
        var categoriesController = new ShopArticlesCategoriesController(shopContext);
        var article = GetShopArticle(articleController, articleId, nameof(articleId));

        // An AttributeSetId of zero or less means that no attribute set is assigned, and without
        // an attribute set there are no attributes that could receive a value.
        if (article.AttributeSetId <= 0)
        {
            throw new InvalidOperationException("Dem Shop-Artikel ist kein Attributsatz zugewiesen.");
        }

        var attributeSet = GetShopArticleAttributeSet(new ShopArticleAttributeSetController(shopContext), article.AttributeSetId, nameof(articleId));
        // The attribute must belong to the attribute set of the article, because IDs from other
        // attribute sets are rejected. Attributes without an ID compare as 0.
        var attribute = GetSortedShopArticleAttributes(attributeSet).FirstOrDefault(item => item.Id.GetValueOrDefault() == articleAttributeId)
            ?? throw new InvalidOperationException($"Das Shop-Attribut {articleAttributeId} gehört nicht zum Attributsatz des Artikels.");
        var resolvedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);
        // The value is validated against the definition of the attribute before any model is
        // touched, so a rejected value leaves the article unchanged.
        var normalizedValue = ValidateAndNormalizeShopArticleAttributeValue(attribute, value, resolvedLanguageCode, nameof(value));

        var valueModel = GetSortedShopArticleAttributeValues(article, attributeSet)
            .FirstOrDefault(item => item.ArticleAttributeId == articleAttributeId);
        var changedFields = new List<string>();

        // A missing value record is created on demand and added to the article, so this method
        // both creates and updates. Its Languages list starts empty and is filled through
        // GetLanguage below.
        if (valueModel is null)
        {
            valueModel = new ShopArticleAttributeValueModel
            {
                Article = article,
                ArticleId = article.Id.GetValueOrDefault(),
                ArticleAttribute = attribute,
                ArticleAttributeId = attribute.Id.GetValueOrDefault(),
                Languages = [],
            };
            article.Attributes ??= [];
            article.Attributes.Add(valueModel);
        }

        // Passing true to GetLanguage allows a language entry to be created when none exists yet
        // for the resolved language code.
        var language = valueModel.GetLanguage(resolvedLanguageCode, shopContext, true);
        // The comparison is ordinal, so a value that differs only in case still counts as a
        // change.
        if (!string.Equals(language.Value, normalizedValue, StringComparison.Ordinal))
        {
            language.Value = normalizedValue;
            changedFields.Add($"Values[{articleAttributeId}].{resolvedLanguageCode}");
        }

        var warnings = new List<string>();
        // Storing and marking the shop dirty happen only when the value really differs, so writing
        // the same value again leaves the project unchanged and reports no change.
        if (changedFields.Count > 0)
        {
            StoreShopArticleAttributeValueForAutomation(shopContext, article, valueModel);
            MarkShopDirtyIfPossible(shopContext, "Shop-Artikel-Attributwert wurde per AutomationServer geändert.", warnings);
        }

        // The article and its attribute set are loaded again after storing so that the result
        // reflects the persisted state and not the in-memory objects. First cannot fail here,
        // because the value either already existed or was just stored.
        var refreshedArticle = GetShopArticle(articleController, articleId, nameof(articleId));
        var refreshedAttributeSet = GetShopArticleAttributeSet(new ShopArticleAttributeSetController(shopContext), refreshedArticle.AttributeSetId, nameof(articleId));
        var affectedValue = GetSortedShopArticleAttributeValues(refreshedArticle, refreshedAttributeSet)
            .First(item => item.ArticleAttributeId == articleAttributeId);

        return CreateShopArticleAttributeValueMutationResult(
            project,
            resolvedProjectPath,
            "zp_shop_article_attribute_value_update",
            "The requested value for one article attribute was created or updated.",
            "update_shop_article_attribute_value",
            changedFields.Count > 0,
            changedFields,
            warnings,
            ToShopArticleInfo(refreshedArticle, categoriesController),
            ToShopArticleAttributeSetInfo(refreshedAttributeSet, CountShopArticlesUsingAttributeSet(shopContext, refreshedAttributeSet.Id.GetValueOrDefault())),
            ToShopArticleAttributeValueInfo(affectedValue, refreshedAttributeSet),
            null);
    });

    /// <summary>
    /// Permanently deletes exactly one article-specific shop attribute value. Returned IDs must not be reused later.
    /// </summary>
    /// <param name="projectPath">Absolute path to the project file or project archive.</param>
    /// <param name="articleAttributeValueId">NorvoFen shop article attribute value ID.</param>
    /// <param name="confirmPermanentDelete">Must be true as an explicit confirmation for this irreversible runtime-controller mutation.</param>
    public ShopArticleAttributeValueMutationResult DeleteShopArticleAttributeValue(string projectPath, int articleAttributeValueId, bool confirmPermanentDelete = false) => OpenProject(projectPath, ReadOnlyMode.Production, (project, resolvedProjectPath) =>
    {
        // The confirmation is checked before the project's shop is touched, so leaving out the
        // flag never deletes anything.
        if (!confirmPermanentDelete)
        {
            throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um den Shop-Artikel-Attributwert dauerhaft zu löschen.");
        }

        var shopContext = EnsureReadableShop(project);
        var articleController = new ShopArticleController(shopContext);
        var categoriesController = new ShopArticlesCategoriesController(shopContext);
        var valueController = new ShopArticleAttributeValueController(shopContext);
        var (article, attributeSet, attributeValue) = GetShopArticleAttributeValue(shopContext, articleAttributeValueId, nameof(articleAttributeValueId));
        // The description of the deleted value is captured before deletion, because afterwards it
        // can no longer be read back.
        var deletedInfo = ToShopArticleAttributeValueInfo(attributeValue, attributeSet);

        valueController.DeleteForAutomation(attributeValue);
        var warnings = new List<string>();
        MarkShopDirtyIfPossible(shopContext, "Shop-Artikel-Attributwert wurde per AutomationServer gelöscht.", warnings);

        var refreshedArticle = GetShopArticle(articleController, article.Id.GetValueOrDefault(), nameof(articleAttributeValueId));
        // After deletion the article may have no attribute set, in which case the result carries
        // no attribute set info instead of throwing.
        var refreshedAttributeSet = refreshedArticle.AttributeSetId > 0
            ? GetShopArticleAttributeSet(new ShopArticleAttributeSetController(shopContext), refreshedArticle.AttributeSetId, nameof(articleAttributeValueId))
            : null;

        return CreateShopArticleAttributeValueMutationResult(
            project,
            resolvedProjectPath,
            "zp_shop_article_attribute_value_delete",
            "The requested article-specific shop attribute value was permanently deleted.",
            "delete_shop_article_attribute_value",
            true,
            ["Value"],
            warnings,
            ToShopArticleInfo(refreshedArticle, categoriesController),
            refreshedAttributeSet is null ? null : ToShopArticleAttributeSetInfo(refreshedAttributeSet, CountShopArticlesUsingAttributeSet(shopContext, refreshedAttributeSet.Id.GetValueOrDefault())),
            null,
            deletedInfo);
    });

    /// <summary>
    /// Creates a new shop article through the runtime article model and uses the project's article numbering.
    /// </summary>
    /// <param name="projectPath">Absolute path to the project file or project archive.</param>
    /// <param name="name">Article name, normally for the provided language or the project default language.</param>
    /// <param name="price">Normal price including tax.</param>
    /// <param name="categoryIds">Optional shop category IDs. When omitted, the application's normal category-add behavior is used; pass an empty array for a root-level article.</param>
    /// <param name="languageCode">Optional language ISO code. When omitted, the project default language is used.</param>
    /// <param name="number">Optional article number. When omitted, the next article number is generated automatically.</param>
    /// <param name="description">Optional article description for the selected language.</param>
    /// <param name="shortDescription">Optional short article description for the selected language.</param>
    /// <param name="isActive">Whether the article is visible in the shop.</param>
    /// <param name="slug">Optional SEO slug.</param>
    /// <param name="vendor">Optional vendor.</param>
    /// <param name="ean">Optional EAN.</param>
    /// <param name="weight">Optional weight in kilograms.</param>
    /// <param name="vatFactorToUse">VAT selector value accepted by the runtime model. Use 0 when VAT factor 100 and the project has no VAT factors.</param>
    /// <param name="useStockManagement">Optional stock-management flag.</param>
    /// <param name="allowOrdersWithZeroInStock">Optional low-stock ordering flag.</param>
    /// <param name="nonReducedPrice">Optional non-reduced price for the selected language.</param>
    /// <param name="articleDetailTemplate">Optional article detail template name for the selected language.</param>
    /// <param name="seoName">Optional SEO name for the selected language.</param>
    /// <param name="seoDescription">Optional SEO description for the selected language.</param>
    /// <param name="freeShipping">Optional free-shipping flag.</param>
    public ShopArticleMutationResult CreateShopArticle(
        string projectPath,
        string name,
        decimal price,
        int[]? categoryIds = null,
        string? languageCode = null,
        string? number = null,
        string? description = null,
        string? shortDescription = null,
        bool isActive = true,
        string? slug = null,
        string? vendor = null,
        string? ean = null,
        decimal? weight = null,
        int vatFactorToUse = 0,
        bool? useStockManagement = null,
        bool? allowOrdersWithZeroInStock = null,
        decimal? nonReducedPrice = null,
        string? articleDetailTemplate = null,
        string? seoName = null,
        string? seoDescription = null,
        bool freeShipping = false) => OpenProject(projectPath, ReadOnlyMode.Production, (project, resolvedProjectPath) =>
    {
        var shopContext = EnsureReadableShop(project);
        var articleController = new ShopArticleController(shopContext);
        var categoryController = new ShopCategoryController(shopContext);
        var categoriesController = new ShopArticlesCategoriesController(shopContext);
        // The categories are resolved before the article is built, so an unknown category ID fails
        // before anything is stored.
        var selectedCategories = ResolveShopCategories(categoryController, categoryIds);
        var resolvedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);
        var article = new ShopArticleModel
        {
            Number = string.IsNullOrWhiteSpace(number) ? articleController.CreateNextArticleNumber() : number.Trim(),
            Vendor = NormalizeOptional(vendor),
            Ean = NormalizeOptional(ean),
            Weight = weight.GetValueOrDefault(),
            VatFactorToUse = vatFactorToUse,
            Slug = NormalizeOptional(slug),
            IsActive = isActive,
            UseStockManagement = useStockManagement,
            AllowOrdersWithZeroInStock = allowOrdersWithZeroInStock,
            FreeShipping = freeShipping,
            Languages =
            [
                new ShopArticleLanguageModel
                {
                    LanguageCode = resolvedLanguageCode,
                    Name = NormalizeRequired(name, nameof(name)),
                    Price = price,
                    NonReducedPrice = nonReducedPrice.GetValueOrDefault(),
                    ArticleDetailTemplate = NormalizeOptional(articleDetailTemplate),
                    Description = NormalizeOptional(description),
                    ShortDescription = NormalizeOptional(shortDescription),
                    SeoName = NormalizeOptional(seoName),
                    SeoDescription = NormalizeOptional(seoDescription),
                },
            ],
        };

        // The article must be stored first so that it has an ID before its category links are
        // written.
        articleController.StoreForAutomation(article);
        SetShopArticleCategoriesForAutomation(shopContext, article, selectedCategories);

        var warnings = new List<string>();
        MarkShopDirtyIfPossible(shopContext, "Shop-Artikel wurde per AutomationServer erstellt.", warnings);
        return CreateShopArticleMutationResult(
            project,
            resolvedProjectPath,
            "zp_shop_article_create",
            "A shop article was created through the runtime shop article model.",
            "create_shop_article",
            true,
            ["Article"],
            warnings,
            ToShopArticleInfo(article, categoriesController),
            null);
    });

    /// <summary>
    /// Copies an existing shop article through the runtime clone controller, preserving the related options, variants, images, attributes, and category links.
    /// </summary>
    /// <param name="projectPath">Absolute path to the project file or project archive.</param>
    /// <param name="articleId">NorvoFen source shop article ID.</param>
    /// <param name="categoryIds">Optional replacement shop category IDs for the copied article. Pass an empty array for a root-level copy.</param>
    /// <param name="number">Optional replacement article number. When omitted, the runtime clone controller preserves the source article number.</param>
    /// <param name="name">Optional replacement name for the selected language. The default project language is used when languageCode is omitted.</param>
    /// <param name="languageCode">Optional language ISO code for the replacement name.</param>
    /// <param name="slug">Optional replacement SEO slug.</param>
    /// <param name="isActive">Optional new visibility state for the copied article.</param>
    public ShopArticleMutationResult CopyShopArticle(
        string projectPath,
        int articleId,
        int[]? categoryIds = null,
        string? number = null,
        string? name = null,
        string? languageCode = null,
        string? slug = null,
        bool? isActive = null) => OpenProject(projectPath, ReadOnlyMode.Production, (project, resolvedProjectPath) =>
    {
        var shopContext = EnsureReadableShop(project);
        var articleController = new ShopArticleController(shopContext);
        var categoryController = new ShopCategoryController(shopContext);
        var categoriesController = new ShopArticlesCategoriesController(shopContext);
        var sourceArticle = GetShopArticle(articleController, articleId, nameof(articleId));
        // The categories are resolved before the clone is stored, so an unknown category ID fails
        // before anything is stored.
        var selectedCategories = categoryIds is not null ? ResolveShopCategories(categoryController, categoryIds) : null;
        // Passing false to CloneArticle is kept as the runtime clone controller expects it;
        // number, slug, visibility and name are applied afterwards only when given.
        var copiedArticle = new ShopArticleCloneController(shopContext).CloneArticle(sourceArticle, false);
        var changedFields = new List<string> { "Article" };

        SetOptionalStringIfChanged(changedFields, nameof(ShopArticleModel.Number), () => copiedArticle.Number, value => copiedArticle.Number = value, number);
        SetOptionalStringIfChanged(changedFields, nameof(ShopArticleModel.Slug), () => copiedArticle.Slug, value => copiedArticle.Slug = value, slug);
        SetValueIfChanged(changedFields, nameof(ShopArticleModel.IsActive), () => copiedArticle.IsActive, value => copiedArticle.IsActive = value, isActive);

        if (name is not null)
        {
            var resolvedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);
            var language = copiedArticle.GetLanguage(resolvedLanguageCode, shopContext, null, false);
            // This raw comparison runs before normalization, so a name that differs only in
            // surrounding whitespace is still counted as a change and stored normalized.
            if (language.Name != name)
            {
                language.Name = NormalizeRequired(name, nameof(name));
                changedFields.Add($"Languages[{resolvedLanguageCode}].{nameof(ShopArticleLanguageModel.Name)}");
            }
        }

        // The first entry in changedFields is the fixed "Article" marker added at creation, so a
        // count above one means the copied article itself was modified and must be stored again; a
        // count of exactly one means the clone is already persisted as it came from the clone
        // controller.
        if (changedFields.Count > 1)
        {
            articleController.StoreForAutomation(copiedArticle);
        }

        // A null categoryIds leaves the category links inherited by the clone untouched, while an
        // empty array removes all of them, which makes the copy a root-level article.
        if (selectedCategories is not null)
        {
            if (SetShopArticleCategoriesForAutomation(shopContext, copiedArticle, selectedCategories))
            {
                changedFields.Add("Categories");
            }
        }

        var warnings = new List<string>();
        // The shop is marked dirty on every copy, because the clone itself is always a change.
        MarkShopDirtyIfPossible(shopContext, "Shop-Artikel wurde per AutomationServer kopiert.", warnings);
        var refreshedCopiedArticle = GetShopArticle(articleController, copiedArticle.Id.GetValueOrDefault(), nameof(articleId));
        return CreateShopArticleMutationResult(
            project,
            resolvedProjectPath,
            "zp_shop_article_copy",
            "A shop article was copied through the runtime shop article clone controller, including related options, variants, images, attributes, and category links.",
            "copy_shop_article",
            true,
            changedFields,
            warnings,
            ToShopArticleInfo(refreshedCopiedArticle, categoriesController),
            null);
    });

    /// <summary>
    /// Lists image references assigned to a shop article through the runtime shop article controller.
    /// </summary>
    /// <param name="projectPath">Absolute path to the project file or project archive.</param>
    /// <param name="articleId">NorvoFen shop article ID path identifier.</param>
    public ShopArticleImagesListResult ListShopArticleImages(string projectPath, int articleId) => OpenProject(projectPath, ReadOnlyMode.Inspection, (project, resolvedProjectPath) =>
    {
        var shopContext = EnsureReadableShop(project);
        var articleController = new ShopArticleController(shopContext);
        var categoriesController = new ShopArticlesCategoriesController(shopContext);
        var article = GetShopArticle(articleController, articleId, nameof(articleId));
        var images = GetSortedShopArticleImages(article)
            .Select(image => ToShopArticleImageInfo(project, image))
            .ToList();
        // This listing opens the project in inspection mode and changes nothing. Image references
        // whose asset no longer exists stay in the list with a null asset.
        return new ShopArticleImagesListResult(
            CreateMetadata(
                "zp_shop_article_images_list",
                "Use this result to inspect the image references assigned to one shop article before changing article images.",
                ["Use image.id as articleImageId for zp_shop_article_image_update or zp_shop_article_image_delete.", "Use image_asset.object_id or image_oid to identify the referenced image asset."],
                ["zp_shop_articles_list", "zp_assets_list", "zp_image_asset_import", "zp_shop_article_image_add", "zp_shop_article_image_update", "zp_shop_article_image_delete", "zp_usage_guide"],
                ["The shop must be enabled and the shop database must be readable.", "Stale image references are listed with image_asset=null instead of being removed automatically."],
                true),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            ToShopArticleInfo(article, categoriesController),
            images.Count,
            images);
    });

    /// <summary>
    /// Adds an existing image asset reference to a shop article by storing the referenced asset OID. Image files and user-specific derivations are not uploaded, converted, or deleted.
    /// </summary>
    /// <param name="projectPath">Absolute path to the project file or project archive.</param>
    /// <param name="articleId">NorvoFen shop article ID path identifier.</param>
    /// <param name="imageOid">Existing NorvoFen image asset OID referenced by the shop article image.</param>
    /// <param name="orderPosition">Optional 1-based display order. When omitted, the image is appended. Existing positions at or above the requested position are renumbered.</param>
    public ShopArticleImageMutationResult AddShopArticleImage(string projectPath, int articleId, string imageOid, int? orderPosition = null) => OpenProject(projectPath, ReadOnlyMode.Production, (project, resolvedProjectPath) =>
    {
        var shopContext = EnsureReadableShop(project);
        var articleController = new ShopArticleController(shopContext);
        var categoriesController = new ShopArticlesCategoriesController(shopContext);
        var imageController = new ShopArticleImageController(shopContext);
        var article = GetShopArticle(articleController, articleId, nameof(articleId));
        var existingImages = GetSortedShopArticleImages(article).ToList();
        // The OID is resolved before anything is created, so an unknown asset aborts the call
        // without changing anything.
        var resolvedImageOid = ResolveShopImageOid(project, imageOid, nameof(imageOid));
        // When orderPosition is omitted the image is appended. The largest accepted value is the
        // current count plus one, so an article with four images accepts positions 1 through 5.
        var newImagePosition = orderPosition ?? (existingImages.Count + 1);
        ValidateShopArticleImageOrderPosition(newImagePosition, existingImages.Count + 1, nameof(orderPosition));
        var image = new ShopArticleImageModel
        {
            ArticleId = article.Id.GetValueOrDefault(),
            Article = article,
            ImageOid = resolvedImageOid,
            OrderPosition = newImagePosition,
        };
        existingImages.Add(image);
        // The new image is added to the list before renumbering so that all positions, including
        // the new one, are rewritten as one sequence. For example, with three images and
        // orderPosition 2, the new image takes position 2 and the former positions 2 and 3 become
        // 3 and 4.
        NormalizeShopArticleImageOrder(existingImages, image, newImagePosition);
        // Every image is stored inside one transaction so that a failure part way through cannot
        // leave the article with duplicate or skipped positions.
        imageController.WrapInTransaction(() =>
        {
            foreach (var item in existingImages)
            {
                // ArticleId and Article are assigned again for every item, existing images
                // included, so that each stored row points to the article that was just loaded.
                item.ArticleId = article.Id.GetValueOrDefault();
                item.Article = article;
                imageController.StoreForAutomation(item);
            }
        });
        var warnings = new List<string>();
        MarkShopDirtyIfPossible(shopContext, "Shop-Artikelbild wurde per AutomationServer hinzugefügt.", warnings);
        var refreshedArticle = GetShopArticle(articleController, article.Id.GetValueOrDefault(), nameof(articleId));
        // Last is used because several images may share the same OID; when the stored image has
        // received an ID it is matched by ID, otherwise the most recent entry with the same OID
        // (compared case-insensitively) is taken. This throws if the refreshed article no longer
        // lists the image.
        var addedImageInfo = GetSortedShopArticleImages(refreshedArticle).Last(item => image.Id.GetValueOrDefault() > 0
            ? item.Id.GetValueOrDefault() == image.Id.GetValueOrDefault()
            : string.Equals(item.ImageOid, resolvedImageOid, StringComparison.OrdinalIgnoreCase));
        return CreateShopArticleImageMutationResult(
            project,
            resolvedProjectPath,
            "zp_shop_article_image_add",
            "The requested image asset reference was added to the shop article.",
            "add_shop_article_image",
            true,
            [nameof(ShopArticleImageModel.ImageOid), nameof(ShopArticleImageModel.OrderPosition)],
            warnings,
            ToShopArticleInfo(refreshedArticle, categoriesController),
            ToShopArticleImageInfo(project, addedImageInfo),
            null);
    });
}
