/*
 * Adds shop article updates and permanent deletion to ProjectReadService, plus helpers that load,
 * check and project articles and their category links. UpdateShopArticle and DeleteShopArticle
 * each open the project writable, build shop controllers over one ShopContext and load the article
 * through GetShopArticle. They then mark shop caches dirty once something has changed and return a
 * ShopArticleMutationResult. Update applies only the arguments that are not null and collects the
 * names of changed fields. It stores the article only if that list is non-empty, then reconciles
 * category links separately. Delete removes the article's category links before the article and
 * returns a snapshot taken before removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Builds the returned article snapshot from the model and the link rows; callers pass the link
    /// controller after any category writes, so the snapshot shows the current links.
    /// </summary>
    private static ShopArticleInfo ToShopArticleInfo(ShopArticleModel article, IEnumerable<ShopArticlesCategoriesModel> articleCategoryLinks)
    {
        // An unsaved article without an Id is treated as 0, which matches no link, so its category
        // list is empty.
        int articleId = article.Id ?? 0;
        // Categories come back in the article's link order, with ties broken by category ID so the
        // output is deterministic.
        List<int> categoryIds = articleCategoryLinks
            .Where(link => link.ArticleId == articleId)
            .OrderBy(link => link.OrderPosition)
            .ThenBy(link => link.CategoryId)
            .Select(link => link.CategoryId)
            .ToList();

        // Languages are sorted case-insensitively by code, and a null language list becomes an
        // empty one rather than failing.
        return new ShopArticleInfo(
            articleId,
            article.Number,
            article.Vendor,
            article.Ean,
            article.Weight,
            article.VatFactorToUse,
            article.Slug,
            article.IsActive,
            article.UseStockManagement,
            article.AllowOrdersWithZeroInStock,
            article.FreeShipping,
            article.AttributeSetId,
            categoryIds,
            (article.Languages ?? new List<ShopArticleLanguageModel>())
                .OrderBy(language => language.LanguageCode, StringComparer.OrdinalIgnoreCase)
                .Select(ToShopArticleLanguageInfo)
                .ToList());
    }

    private static ShopArticleLanguageInfo ToShopArticleLanguageInfo(ShopArticleLanguageModel language)
    {
        return new ShopArticleLanguageInfo(
            language.LanguageCode,
            language.Name,
            language.Description,
            language.ShortDescription,
            language.Price,
            language.NonReducedPrice,
            language.ArticleDetailTemplate,
            language.SeoName,
            language.SeoDescription);
    }

    /// <summary>
    /// Loads an article or throws. The parameter name is passed in so the exception names the
    /// caller's own argument, such as articleId or articleIds.
    /// </summary>
    private static ShopArticleModel GetShopArticle(ShopArticleController articleController, int articleId, string parameterName)
    {
        // Zero and negative IDs are rejected before any lookup, so an unsaved article's fallback
        // ID of 0 can never be loaded.
        if (articleId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, articleId, "Eine gültige Shop-Artikel-ID muss größer als 0 sein.");
        }

        // A missing article is an error here, not a null result, so callers can use the return
        // value without checking.
        return articleController.GetArticleById(articleId)
               ?? throw new InvalidOperationException($"Der Shop-Artikel mit ID {articleId} wurde nicht gefunden.");
    }

    /// <summary>
    /// Turns requested category IDs into loaded models, failing on the first ID that
    /// GetShopCategory cannot resolve.
    /// </summary>
    private static IReadOnlyList<ShopCategoryModel> ResolveShopCategories(
        ShopCategoryController categoryController,
        int[]? categoryIds)
    {
        // Both null and an empty array give an empty list. In UpdateShopArticle only null skips
        // category handling, so an empty array removes every category link.
        if (categoryIds == null || categoryIds.Length == 0)
        {
            return Array.Empty<ShopCategoryModel>();
        }

        List<ShopCategoryModel> categories = new();
        // Distinct drops repeated IDs but keeps the order of first occurrence, so [7, 3, 7]
        // resolves 7 and then 3.
        foreach (int categoryId in categoryIds.Distinct())
        {
            categories.Add(GetShopCategory(categoryController, categoryId, "categoryIds"));
        }

        return categories;
    }

    /// <summary>
    /// Checks a list of article IDs in input order. Unlike ResolveShopCategories, a repeated ID is
    /// an error here rather than being dropped.
    /// </summary>
    private static IReadOnlyList<int> NormalizeShopArticleIds(ShopArticleController articleController, int[] articleIds)
    {
        ArgumentNullException.ThrowIfNull(articleIds);

        List<int> normalizedIds = new();
        HashSet<int> seenIds = new();

        foreach (int articleId in articleIds)
        {
            // HashSet.Add returns false for an ID already seen, so the second 4 in [4, 9, 4]
            // throws.
            if (!seenIds.Add(articleId))
            {
                throw new ArgumentException($"articleIds enthält die Artikel-ID {articleId} mehrfach.", nameof(articleIds));
            }

            // The return value is discarded; the call only makes sure the ID is positive and the
            // article exists.
            GetShopArticle(articleController, articleId, "articleIds");
            normalizedIds.Add(articleId);
        }

        return normalizedIds;
    }

    /// <summary>
    /// Brings an article's category links into line with the given categories and returns whether
    /// any link was written.
    /// </summary>
    private static bool SetShopArticleCategoriesForAutomation(
        ShopContext context,
        ShopArticleModel article,
        IReadOnlyList<ShopCategoryModel> categories)
    {
        int articleId = article.Id ?? 0;
        // Links need a stored article ID, so an article whose Id is null or not positive is
        // refused.
        if (articleId <= 0)
        {
            throw new InvalidOperationException("Shop-Kategorien können nur für gespeicherte Shop-Artikel gesetzt werden.");
        }

        ShopArticlesCategoriesController linkController = new(context);
        List<ShopArticlesCategoriesModel> currentLinks = linkController.GetAll(false)
            .Where(link => link.ArticleId == articleId)
            .ToList();
        // Categories without a positive ID are dropped from the target set rather than rejected.
        int[] targetIds = categories
            .Select(category => category.Id ?? 0)
            .Where(categoryId => categoryId > 0)
            .Distinct()
            .ToArray();
        int[] currentIds = currentLinks
            .Select(link => link.CategoryId)
            .Distinct()
            .ToArray();

        // Sorted distinct IDs are compared as sets. For current {5, 3} and target {3, 5}, nothing
        // is written and false is returned.
        if (currentIds
            .OrderBy(id => id)
            .SequenceEqual(targetIds.OrderBy(id => id)))
        {
            return false;
        }

        // Only links whose category is no longer wanted are deleted. For current {3, 5} and target
        // {5, 7}, the link to 3 goes and the link to 5 keeps its position.
        foreach (ShopArticlesCategoriesModel link in currentLinks
                     .Where(link => !targetIds.Contains(link.CategoryId)))
        {
            linkController.DeleteForAutomation(link);
        }

        // The set is built from links before deletion, but the deleted ones are never re-added
        // because they are not in the target list.
        HashSet<int> currentIdSet = currentIds.ToHashSet();

        foreach (ShopCategoryModel category in categories)
        {
            int categoryId = category.Id ?? 0;
            if (categoryId <= 0 || currentIdSet.Contains(categoryId))
            {
                continue;
            }

            // A new link goes to the end of its category: if the highest position there is 12,
            // this article gets 13.
            ShopArticlesCategoriesModel model = new()
            {
                ArticleId = articleId,
                CategoryId = categoryId,
                OrderPosition = linkController.GetHighestArticleOrderPositionInCategory(category) + 1
            };

            linkController.StoreForAutomation(model);
        }

        // True whenever the sets differed, even if only deletions or only insertions happened.
        return true;
    }

    /// <summary>
    /// Each optional argument left null means that field is left as it is. Language fields go to
    /// the language chosen by languageCode.
    /// </summary>
    public ShopArticleMutationResult UpdateShopArticle(
        string projectPath,
        int articleId,
        string? name = null,
        decimal? price = null,
        int[]? categoryIds = null,
        string? languageCode = null,
        string? number = null,
        string? description = null,
        string? shortDescription = null,
        bool? isActive = null,
        string? slug = null,
        string? vendor = null,
        string? ean = null,
        decimal? weight = null,
        int? vatFactorToUse = null,
        bool? useStockManagement = null,
        bool? allowOrdersWithZeroInStock = null,
        decimal? nonReducedPrice = null,
        string? articleDetailTemplate = null,
        string? seoName = null,
        string? seoDescription = null,
        bool? freeShipping = null)
    {
        // The work runs inside OpenProject in writable mode, which supplies the loaded project and
        // its resolved path to the callback.
        return OpenProject(projectPath, ReadOnlyMode.ForceWritable, (project, resolvedProjectPath) =>
        {
            ShopContext context = EnsureReadableShop(project);
            ShopArticleController articleController = new(context);
            ShopCategoryController categoryController = new(context);
            ShopArticlesCategoriesController linkController = new(context);
            ShopArticleModel article = GetShopArticle(articleController, articleId, nameof(articleId));
            // Holds the names of changed fields; whether it is empty later decides storing, cache
            // marking and the reported change flag.
            List<string> changedFields = new();

            // Each helper gets the field name, a getter, a setter and the requested value,
            // together with the shared list of changed fields.
            SetOptionalStringIfChanged(changedFields, nameof(ShopArticleModel.Number), () => article.Number, value => article.Number = value, number);
            SetOptionalStringIfChanged(changedFields, nameof(ShopArticleModel.Vendor), () => article.Vendor, value => article.Vendor = value, vendor);
            SetOptionalStringIfChanged(changedFields, nameof(ShopArticleModel.Ean), () => article.Ean, value => article.Ean = value, ean);
            SetOptionalStringIfChanged(changedFields, nameof(ShopArticleModel.Slug), () => article.Slug, value => article.Slug = value, slug);
            SetValueIfChanged(changedFields, nameof(ShopArticleModel.Weight), () => article.Weight, value => article.Weight = value, weight);
            SetValueIfChanged(changedFields, nameof(ShopArticleModel.VatFactorToUse), () => article.VatFactorToUse, value => article.VatFactorToUse = value, vatFactorToUse);
            SetValueIfChanged(changedFields, nameof(ShopArticleModel.IsActive), () => article.IsActive, value => article.IsActive = value, isActive);
            SetValueIfChanged(changedFields, nameof(ShopArticleModel.FreeShipping), () => article.FreeShipping, value => article.FreeShipping = value, freeShipping);
            SetValueIfChanged(changedFields, nameof(ShopArticleModel.UseStockManagement), () => article.UseStockManagement, value => article.UseStockManagement = value, useStockManagement);
            SetValueIfChanged(changedFields, nameof(ShopArticleModel.AllowOrdersWithZeroInStock), () => article.AllowOrdersWithZeroInStock, value => article.AllowOrdersWithZeroInStock = value, allowOrdersWithZeroInStock);

            // The language is only resolved when at least one language-level argument is given, so
            // article-only updates never touch language lookup.
            if (name != null || price.HasValue || nonReducedPrice.HasValue || description != null || shortDescription != null || articleDetailTemplate != null || seoName != null || seoDescription != null)
            {
                string normalizedLanguageCode = ResolveShopLanguageCode(context, languageCode);
                ShopArticleLanguageModel language = article.GetLanguage(normalizedLanguageCode, context);

                // The raw name is compared before normalizing. The normalized value is what gets
                // stored, and the change is still recorded under keys such as Languages[de].Name.
                if (name != null && language.Name != name)
                {
                    language.Name = NormalizeRequired(name, nameof(name));
                    changedFields.Add($"Languages[{normalizedLanguageCode}].{nameof(ShopArticleLanguageModel.Name)}");
                }

                SetValueIfChanged(changedFields, $"Languages[{normalizedLanguageCode}].{nameof(ShopArticleLanguageModel.Price)}", () => language.Price, value => language.Price = value, price);
                SetValueIfChanged(changedFields, $"Languages[{normalizedLanguageCode}].{nameof(ShopArticleLanguageModel.NonReducedPrice)}", () => language.NonReducedPrice, value => language.NonReducedPrice = value, nonReducedPrice);
                SetOptionalStringIfChanged(changedFields, $"Languages[{normalizedLanguageCode}].{nameof(ShopArticleLanguageModel.ArticleDetailTemplate)}", () => language.ArticleDetailTemplate, value => language.ArticleDetailTemplate = value, articleDetailTemplate);
                SetOptionalStringIfChanged(changedFields, $"Languages[{normalizedLanguageCode}].{nameof(ShopArticleLanguageModel.Description)}", () => language.Description, value => language.Description = value, description);
                SetOptionalStringIfChanged(changedFields, $"Languages[{normalizedLanguageCode}].{nameof(ShopArticleLanguageModel.ShortDescription)}", () => language.ShortDescription, value => language.ShortDescription = value, shortDescription);
                SetOptionalStringIfChanged(changedFields, $"Languages[{normalizedLanguageCode}].{nameof(ShopArticleLanguageModel.SeoName)}", () => language.SeoName, value => language.SeoName = value, seoName);
                SetOptionalStringIfChanged(changedFields, $"Languages[{normalizedLanguageCode}].{nameof(ShopArticleLanguageModel.SeoDescription)}", () => language.SeoDescription, value => language.SeoDescription = value, seoDescription);
            }

            // The categories are resolved before the article is stored, so an unknown category ID
            // fails before anything is stored.
            IReadOnlyList<ShopCategoryModel>? categories = categoryIds != null
                ? ResolveShopCategories(categoryController, categoryIds)
                : null;

            // Only article and language field changes count here, because Categories is added to
            // the list only after this check.
            if (changedFields.Count > 0)
            {
                articleController.StoreForAutomation(article);
            }

            if (categories != null)
            {
                // Category links are written through their own controller after the article is
                // stored, so an unchanged article still gets its categories reconciled.
                if (SetShopArticleCategoriesForAutomation(context, article, categories))
                {
                    changedFields.Add("Categories");
                }
            }

            List<string> markedDirtyCaches = new();
            // Caches are only marked dirty when a field or the category links actually changed.
            if (changedFields.Count > 0)
            {
                MarkShopDirtyIfPossible(context, "Shop-Artikel wurde per AutomationServer geändert.", markedDirtyCaches);
            }

            // The article is projected after all writes, so the returned categories reflect the
            // reconciled links.
            return CreateShopArticleMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_update",
                "The requested shop article was updated through the runtime shop article model.",
                "update_shop_article",
                changedFields.Count > 0,
                changedFields,
                markedDirtyCaches,
                ToShopArticleInfo(article, linkController),
                null);
        });
    }

    public ShopArticleMutationResult DeleteShopArticle(string projectPath, int articleId, bool confirmPermanentDelete = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.ForceWritable, (project, resolvedProjectPath) =>
        {
            // The confirmation is checked before the shop is opened or the article loaded, so a
            // call without it writes nothing.
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um den Shop-Artikel dauerhaft zu löschen.");
            }

            ShopContext context = EnsureReadableShop(project);
            ShopArticleController articleController = new(context);
            ShopArticlesCategoriesController linkController = new(context);
            ShopArticleModel article = GetShopArticle(articleController, articleId, nameof(articleId));
            // The snapshot is taken before any link is removed, so the returned data still lists
            // the article's categories.
            ShopArticleInfo deletedArticle = ToShopArticleInfo(article, linkController);

            // The query is turned into a list before any link is deleted, so deletion does not run
            // while the link rows are still being enumerated.
            foreach (ShopArticlesCategoriesModel articleCategoryLink in linkController.GetAll(false)
                         .Where(link => link.ArticleId == (article.Id ?? 0))
                         .ToList())
            {
                linkController.DeleteForAutomation(articleCategoryLink);
            }

            // The article itself is removed only after all of its category links are gone.
            articleController.DeleteForAutomation(article);
            List<string> markedDirtyCaches = new();
            MarkShopDirtyIfPossible(context, "Shop-Artikel wurde per AutomationServer gelöscht.", markedDirtyCaches);

            // A successful delete always reports a change, with the single field name Article, and
            // returns the snapshot instead of a current article.
            return CreateShopArticleMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_delete",
                "The requested shop article was permanently deleted through the runtime shop article model.",
                "delete_shop_article",
                true,
                new[] { "Article" },
                markedDirtyCaches,
                null,
                deletedArticle);
        });
    }
}
