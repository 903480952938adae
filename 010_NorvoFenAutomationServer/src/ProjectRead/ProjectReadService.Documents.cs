/*
 * Adds shop article image update and delete operations, plus a shop article listing, to the
 * ProjectReadService partial class. Each public method runs its work inside OpenProject and builds
 * shop controllers over the context returned by EnsureReadableShop. The image mutations first
 * fetch the image together with its owning article. They then adjust the article's images in
 * memory and renumber them to a contiguous 1-based order. Next they store every image of the
 * article in one transaction and mark the shop dirty. Finally they re-read the article to build
 * the result through CreateShopArticleImageMutationResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    #region ShopArticleImages

    /// <summary>
    /// Changes an image's asset reference, its position, or both, and writes only when at least one
    /// value actually differs; the returned data is always re-read from the shop after any write.
    /// </summary>
    public ShopArticleImageMutationResult UpdateShopArticleImage(string projectPath, int articleImageId, string imageOid = null, int? orderPosition = null)
    {
        // ReadOnlyMode.None opens the project for writing, unlike ListShopArticles, which uses
        // ReadOnlyMode.Full.
        return OpenProject(projectPath, ReadOnlyMode.None, (project, resolvedProjectPath) =>
        {
            // The check sits inside the callback, so it runs only after the project has been
            // opened; calling with neither value is rejected rather than treated as a no-op.
            if (imageOid == null && !orderPosition.HasValue)
            {
                throw new ArgumentException("Geben Sie imageOid und/oder orderPosition an.", nameof(imageOid));
            }

            ShopContext context = EnsureReadableShop(project);
            ShopArticleController articleController = new ShopArticleController(context);
            ShopArticlesCategoriesController articleCategoryController = new ShopArticlesCategoriesController(context);
            ShopArticleImageController imageController = new ShopArticleImageController(context);

            (ShopArticleModel article, ShopArticleImageModel image) images = GetShopArticleImage(context, articleImageId, nameof(articleImageId));
            ShopArticleModel article = images.article;
            ShopArticleImageModel image = images.image;
            // This list is sorted by position and then Id, and its order stays fixed from here on;
            // the position snapshot and the store loop both depend on that order.
            List<ShopArticleImageModel> existingArticleImages = GetSortedShopArticleImages(article).ToList();
            List<string> changedFields = new List<string>();
            if (imageOid != null)
            {
                // The input is turned into the canonical asset ObjectID string before the ordinal
                // comparison, so naming the current asset in another accepted form is not counted
                // as a change.
                string normalizedImageOid = ResolveShopImageOid(project, imageOid, nameof(imageOid));
                if (!String.Equals(image.ImageOid, normalizedImageOid, StringComparison.Ordinal))
                {
                    image.ImageOid = normalizedImageOid;
                    changedFields.Add(nameof(ShopArticleImageModel.ImageOid));
                }
            }

            if (orderPosition.HasValue)
            {
                // Valid positions run from 1 to the number of images the article currently has.
                ValidateShopArticleImageOrderPosition(orderPosition.Value, existingArticleImages.Count, nameof(orderPosition));
                // Snapshot of positions before reordering so that moving an image onto its own
                // position, or onto an already-normalized order, is not reported as a change. Ids
                // missing from the database share 0, so positions are kept by list index instead
                // of by Id.
                List<int> beforeOrderPositions = existingArticleImages.Select(item => item.OrderPosition).ToList();
                NormalizeShopArticleImageOrder(existingArticleImages, image, orderPosition);
                // NormalizeShopArticleImageOrder reorders its own copy, so index i here still
                // refers to the same image as beforeOrderPositions[i]. Example: A=1, B=2, C=3 with
                // C requested at 3 leaves every value unchanged and reports nothing. Requesting C
                // at 1 gives A=2, B=3, C=1, which is reported.
                if (existingArticleImages.Where((item, index) => beforeOrderPositions[index] != item.OrderPosition).Any())
                {
                    changedFields.Add(nameof(ShopArticleImageModel.OrderPosition));
                }
            }

            List<string> warnings = new List<string>();
            // When nothing changed, no transaction runs, the shop is not marked dirty, and the
            // result reports changed=false.
            if (changedFields.Count > 0)
            {
                imageController.WrapInTransaction(() =>
                {
                    // Every image of the article is stored, not just the target, because
                    // renumbering can shift the positions of its siblings as well.
                    foreach (ShopArticleImageModel articleImage in existingArticleImages)
                    {
                        articleImage.ArticleId = article.Id ?? 0;
                        articleImage.Article = article;
                        imageController.StoreForAutomation(articleImage);
                    }
                });
                // The warnings list is passed in, so MarkShopDirtyIfPossible can add a note to it.
                MarkShopDirtyIfPossible(context, "Shop-Artikelbild wurde per AutomationServer geändert.", warnings);
            }

            ShopArticleModel updatedArticle = GetShopArticle(articleController, article.Id ?? 0, nameof(articleImageId));
            // First expects the image to still belong to the re-read article and throws if it does
            // not.
            ShopArticleImageModel updatedImage = GetSortedShopArticleImages(updatedArticle).First(item => (item.Id ?? 0) == articleImageId);
            return CreateShopArticleImageMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_image_update",
                "The requested shop article image reference was updated.",
                "update_shop_article_image",
                changedFields.Count > 0,
                changedFields,
                warnings,
                ToShopArticleInfo(updatedArticle, articleCategoryController),
                ToShopArticleImageInfo(project, updatedImage),
                null);
        });
    }

    /// <summary>
    /// Deletion is refused unless confirmPermanentDelete is true. After the delete, the remaining
    /// images are closed up to positions 1..n, and the result always reports changed=true with the
    /// field "Image".
    /// </summary>
    public ShopArticleImageMutationResult DeleteShopArticleImage(string projectPath, int articleImageId, bool confirmPermanentDelete = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.None, (project, resolvedProjectPath) =>
        {
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um die Shop-Artikel-Bildreferenz dauerhaft zu löschen.");
            }

            ShopContext context = EnsureReadableShop(project);
            ShopArticleController articleController = new ShopArticleController(context);
            ShopArticlesCategoriesController articleCategoryController = new ShopArticlesCategoriesController(context);
            ShopArticleImageController imageController = new ShopArticleImageController(context);

            (ShopArticleModel article, ShopArticleImageModel image) images = GetShopArticleImage(context, articleImageId, nameof(articleImageId));
            ShopArticleModel article = images.article;
            ShopArticleImageModel image = images.image;
            // The description is captured before the delete so the result can still report the
            // removed reference and its asset.
            ShopArticleImageInfo deletedImage = ToShopArticleImageInfo(project, image);
            imageController.DeleteForAutomation(image);

            // The article was loaded before the delete, so its image list is filtered by Id to
            // drop the removed entry.
            List<ShopArticleImageModel> remainingImages = GetSortedShopArticleImages(article)
                .Where(item => (item.Id ?? 0) != articleImageId)
                .ToList();
            // With no target, this call only renumbers the images; for example, remaining
            // positions 1, 3, 4 become 1, 2, 3.
            NormalizeShopArticleImageOrder(remainingImages, null, null);
            imageController.WrapInTransaction(() =>
            {
                foreach (ShopArticleImageModel articleImage in remainingImages)
                {
                    articleImage.ArticleId = article.Id ?? 0;
                    articleImage.Article = article;
                    imageController.StoreForAutomation(articleImage);
                }
            });

            // Only the article's reference to the image is removed, and this warning states that
            // in the result.
            List<string> warnings = new List<string>
            {
                "Das zugrunde liegende Bild-Asset wurde nicht gelöscht; nur die Shop-Artikel-Bildreferenz wurde entfernt.",
            };
            MarkShopDirtyIfPossible(context, "Shop-Artikelbild wurde per AutomationServer gelöscht.", warnings);

            ShopArticleModel updatedArticle = GetShopArticle(articleController, article.Id ?? 0, nameof(articleImageId));
            return CreateShopArticleImageMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_image_delete",
                "The requested shop article image reference was permanently deleted.",
                "delete_shop_article_image",
                true,
                new[] { "Image" },
                warnings,
                ToShopArticleInfo(updatedArticle, articleCategoryController),
                null,
                deletedImage);
        });
    }

    /// <summary>
    /// Builds the common result for both image mutations. The update passes image and leaves
    /// deletedImage null, while the delete does the reverse.
    /// </summary>
    private static ShopArticleImageMutationResult CreateShopArticleImageMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopArticleInfo article,
        ShopArticleImageInfo image,
        ShopArticleImageInfo deletedImage)
    {
        // The warnings are copied into a new list so that MarkShopOutputDirtyForAutomation can
        // append its own entries before the list is placed in the mutation info.
        List<string> warningList = warnings.ToList();
        // The refresh information depends on the changed flag, so an unchanged update reaches this
        // call with changed=false.
        AutomationMutationRefreshInfo refresh = MarkShopOutputDirtyForAutomation(project, changed, warningList, "Shop-Artikelbilder wurden per AutomationServer geändert.");
        return new ShopArticleImageMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                new[] { "Call zp_shop_article_images_list to refresh image IDs and order positions.", "Call zp_assets_list when image asset metadata is needed." },
                new[] { "zp_shop_article_images_list", "zp_shop_articles_list", "zp_assets_list", "zp_image_asset_import", "zp_shop_summary_get", "zp_usage_guide" },
                new[] { "Shop article image writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.", "Deleting an article image reference does not delete the underlying image asset." },
                false),
            new AutomationMutationInfo(
                operation,
                changed,
                changedFields,
                warningList,
                refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            article,
            image,
            deletedImage);
    }

    /// <summary>
    /// An Oid that no longer resolves to an asset still produces an entry that keeps the raw
    /// ImageOid, with the asset info set to null; a missing Id is reported as 0.
    /// </summary>
    private static ShopArticleImageInfo ToShopArticleImageInfo(WebProject project, ShopArticleImageModel image)
    {
        WebImageAsset asset = project.AssetManager.GetImageAssetByObjectIDLazy(image.ImageOid);
        return new ShopArticleImageInfo(
            image.Id ?? 0,
            image.ArticleId,
            image.OrderPosition,
            image.ImageOid,
            asset == null ? null : ToAssetInfo(asset));
    }

    /// <summary>
    /// Looks up the image by Id among all shop images and then loads its owning article. It prefers
    /// the matching instance from the article's own image list, so edits made to the returned image
    /// are the same ones the caller's sorted list and store loop see. It falls back to the
    /// separately loaded instance if no match is found.
    /// </summary>
    private static (ShopArticleModel article, ShopArticleImageModel image) GetShopArticleImage(ShopContext context, int articleImageId, string parameterName)
    {
        // Ids of 0 or below are rejected before any database read, since missing Ids are mapped to
        // 0 throughout this code.
        if (articleImageId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, articleImageId, "Eine gültige Shop-Artikel-Bild-ID muss größer als 0 sein.");
        }

        ShopArticleImageController imageController = new ShopArticleImageController(context);
        ShopArticleController articleController = new ShopArticleController(context);
        ShopArticleImageModel image = imageController.GetAll(true).FirstOrDefault(item => (item.Id ?? 0) == articleImageId)
            ?? throw new InvalidOperationException($"Das Shop-Artikelbild mit ID {articleImageId} wurde nicht gefunden.");
        ShopArticleModel article = GetShopArticle(articleController, image.ArticleId, parameterName);
        ShopArticleImageModel articleImage = GetSortedShopArticleImages(article).FirstOrDefault(item => (item.Id ?? 0) == articleImageId) ?? image;
        return (article, articleImage);
    }

    /// <summary>
    /// A null image collection is treated as empty. Sorting by position and then by Id, with a
    /// missing Id as 0, keeps the order stable when positions repeat.
    /// </summary>
    private static IReadOnlyList<ShopArticleImageModel> GetSortedShopArticleImages(ShopArticleModel article)
    {
        return (article.Images ?? new List<ShopArticleImageModel>())
            .OrderBy(image => image.OrderPosition)
            .ThenBy(image => image.Id ?? 0)
            .ToList();
    }

    /// <summary>
    /// Accepts either an ObjectID or an image asset reference and requires the asset to exist. It
    /// returns the string rebuilt from the asset itself, so stored values share one form; any other
    /// detected type is rejected.
    /// </summary>
    private static string ResolveShopImageOid(WebProject project, string imageOid, string parameterName)
    {
        string normalizedImageOid = NormalizeRequired(imageOid, parameterName);
        switch (WebHelper.DetectObjectType(normalizedImageOid, out _))
        {
            case ObjectType.OBJECTID:
            case ObjectType.IMAGE_ASSET:
                WebImageAsset asset = project.AssetManager.GetImageAssetByObjectIDLazy(normalizedImageOid)
                    ?? throw new InvalidOperationException($"Das Bild-Asset „{normalizedImageOid}“ wurde nicht gefunden.");
                return WebHelper.BuildObjectIDString(asset);
            default:
                throw new ArgumentException("imageOid muss eine Bild-ObjectID oder eine oid://image/...-Referenz sein.", parameterName);
        }
    }

    /// <summary>
    /// Both bounds are inclusive, so when maxAllowed is 0 every value fails.
    /// </summary>
    private static void ValidateShopArticleImageOrderPosition(int orderPosition, int maxAllowed, string parameterName)
    {
        if (orderPosition <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, orderPosition, "orderPosition muss größer als 0 sein.");
        }

        if (orderPosition > maxAllowed)
        {
            throw new ArgumentOutOfRangeException(parameterName, orderPosition, $"orderPosition darf höchstens {maxAllowed} sein.");
        }
    }

    /// <summary>
    /// Removes target by reference, sorts the rest, and inserts target at the requested position
    /// clamped to 1..count+1. It then writes positions 1..n onto the items without reordering the
    /// caller's list. Example: A=1, B=2, C=3, D=4 with D requested at 2 gives A, D, B, C, which
    /// becomes A=1, D=2, B=3, C=4. A null targetPosition appends the target at the end.
    /// </summary>
    private static void NormalizeShopArticleImageOrder(IList<ShopArticleImageModel> images, ShopArticleImageModel target, int? targetPosition)
    {
        List<ShopArticleImageModel> orderedImages = images
            .Where(image => image != target)
            .OrderBy(image => image.OrderPosition)
            .ThenBy(image => image.Id ?? 0)
            .ToList();
        if (target != null)
        {
            int requestedPosition = targetPosition.GetValueOrDefault(orderedImages.Count + 1);
            int insertIndex = Math.Clamp(requestedPosition, 1, orderedImages.Count + 1) - 1;
            orderedImages.Insert(insertIndex, target);
        }

        for (int index = 0; index < orderedImages.Count; index++)
        {
            orderedImages[index].OrderPosition = index + 1;
        }
    }

    #endregion

    #region ShopArticles

    /// <summary>
    /// Opens the project read-only. A categoryId of 0 or below is treated as no filter, but the
    /// value passed in is still echoed in the result.
    /// </summary>
    public ShopArticlesListResult ListShopArticles(string projectPath, int? categoryId = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.Full, (project, resolvedProjectPath) =>
        {
            ShopContext context = EnsureReadableShop(project);
            ShopArticleController articleController = new ShopArticleController(context);
            ShopCategoryController categoryController = new ShopCategoryController(context);
            ShopArticlesCategoriesController articleCategoryController = new ShopArticlesCategoriesController(context);
            if (categoryId.HasValue && categoryId.Value > 0)
            {
                // The category is looked up and the result discarded, so an unknown category is
                // dealt with before any articles are read.
                GetShopCategory(categoryController, categoryId.Value, nameof(categoryId));
            }

            // All article–category links are loaded once and shared by every article's conversion.
            ShopArticlesCategoriesModel[] articleCategoryLinks = articleCategoryController.GetAll(false);
            ShopArticleModel[] articles = categoryId.HasValue && categoryId.Value > 0
                ? articleController.GetArticlesForCategory(categoryId.Value)
                : articleController.GetAll(true);
            // A filtered list keeps the order returned by GetArticlesForCategory. The full list is
            // sorted by article number without regard to case, then by Id.
            IEnumerable<ShopArticleModel> orderedArticles = categoryId.HasValue && categoryId.Value > 0
                ? articles
                : articles.OrderBy(article => article.Number, StringComparer.OrdinalIgnoreCase).ThenBy(article => article.Id ?? 0);
            List<ShopArticleInfo> articleInfos = orderedArticles
                .Select(article => ToShopArticleInfo(article, articleCategoryLinks))
                .ToList();
            // The count passed here is the length of the list that follows it.
            return new ShopArticlesListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_articles_list",
                    "Use this result to inspect shop article IDs, localized names/prices, category assignments, and category-specific display order before changing shop articles.",
                    new[] { "Use article.id as articleId for zp_shop_article_update or zp_shop_article_delete.", "Pass categoryId to focus on articles assigned to one shop category; the filtered result preserves category display order." },
                    new[] { "zp_shop_summary_get", "zp_shop_categories_list", "zp_shop_category_articles_order_update", "zp_shop_article_images_list", "zp_shop_article_options_list", "zp_shop_article_variants_list", "zp_shop_article_attribute_values_list", "zp_shop_article_create", "zp_shop_article_update", "zp_shop_article_delete", "zp_usage_guide" },
                    new[] { "The shop must be enabled and the shop database must be readable.", "The tool returns core article data only; call zp_shop_article_images_list for image references, zp_shop_article_options_list for configurable options, zp_shop_article_variants_list for variants, and zp_shop_article_attribute_values_list for attributes." },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project),
                categoryId,
                articleInfos.Count,
                articleInfos);
        });
    }

    #endregion
}
