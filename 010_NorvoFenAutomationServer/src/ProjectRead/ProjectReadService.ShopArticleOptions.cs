/*
 * Reads and rewrites a project's shop data for automation tools: the order of article links in one
 * category, and the options of one article with their values. Each method runs inside OpenProject,
 * read-only for listing and read-write for changes. Each gets the shop context from
 * EnsureReadableShop and builds the controllers it needs on that context. Write methods change
 * models in memory, store them through the automation store and delete calls, and mark the shop
 * dirty. They then reload the article or links, so the returned info matches what was stored, and
 * pair that info with discovery metadata and a mutation record of changed and dirty fields.
 */
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Replaces the category's article links with exactly the given list, in the given order; the
    /// category is looked up first, so a bad categoryId fails before any link is read.
    /// </summary>
    public ShopCategoryArticlesOrderMutationResult UpdateShopCategoryArticlesOrder(string projectPath, int categoryId, int[] articleIds) =>
        OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            var shopContext = EnsureReadableShop(project);
            var categoryController = new ShopCategoryController(shopContext);
            var articleController = new ShopArticleController(shopContext);
            var articleCategoryController = new ShopArticlesCategoriesController(shopContext);
            var shopCategory = GetShopCategory(categoryController, categoryId, nameof(categoryId));
            var targetArticleIds = NormalizeShopArticleIds(articleController, articleIds);

            // Current links for the category in stored order; links with equal OrderPosition fall
            // back to Id, with a missing Id sorted as 0, so the comparison below sees a stable
            // sequence.
            var existingLinks = articleCategoryController.GetAll(false)
                .Where(link => link.CategoryId == categoryId)
                .OrderBy(link => link.OrderPosition)
                .ThenBy(link => link.Id ?? 0)
                .ToList();
            var existingArticleIds = existingLinks.Select(link => link.ArticleId).ToArray();
            // The comparison is order-sensitive: existing [5, 3] against target [3, 5] counts as
            // changed, while an identical sequence skips all writes, the dirty marking and the
            // ArticlesCategories entry in the mutation record.
            var orderChanged = !existingArticleIds.SequenceEqual(targetArticleIds);
            var changedFields = new List<string>();

            if (orderChanged)
            {
                // Every current link is deleted and the target list reinserted within
                // WrapInTransaction rather than moving links in place; IDs left out of the target
                // lose their link to this category, and new IDs gain one.
                articleCategoryController.WrapInTransaction(() =>
                {
                    foreach (var link in existingLinks)
                    {
                        articleCategoryController.DeleteForAutomation(link);
                    }

                    // Positions are rewritten 1-based from the list index, so target [3, 5] stores
                    // article 3 at OrderPosition 1 and article 5 at 2, whatever gaps the old
                    // positions had.
                    for (var index = 0; index < targetArticleIds.Count; index++)
                    {
                        articleCategoryController.StoreForAutomation(new ShopArticlesCategoriesModel
                        {
                            ArticleId = targetArticleIds[index],
                            CategoryId = categoryId,
                            OrderPosition = index + 1,
                        });
                    }
                });

                // changedFields is only passed here when the order changed; the same list is then
                // given to the output marking and reported in the mutation record.
                MarkShopDirtyIfPossible(shopContext, "Shop-Kategorie-Artikelreihenfolge wurde per AutomationServer geändert.", changedFields);
            }

            // Links are read again after the write, so each article's info is built from the
            // stored state and not from the deleted link models.
            var articleCategoryLinks = articleCategoryController.GetAll(false);
            var articles = articleController.GetArticlesForCategory(categoryId)
                .Select(article => ToShopArticleInfo(article, articleCategoryLinks))
                .ToList();
            // Receives orderChanged, so output refresh is flagged only for a real change; as the
            // metadata notes state, shop HTML is not rendered by this call.
            var outputRefresh = MarkShopOutputDirtyForAutomation(project, orderChanged, changedFields, "Shop-Kategorie-Artikelreihenfolge wurde per AutomationServer geändert.");

            return new ShopCategoryArticlesOrderMutationResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_category_articles_order_update",
                    "The requested shop category article assignment order was replaced through the runtime shop link table.",
                    [
                        "Call zp_shop_articles_list with categoryId to verify the resulting order.",
                        "Call zp_shop_categories_list when category metadata or article-link count is needed.",
                    ],
                    [
                        "zp_shop_articles_list",
                        "zp_shop_categories_list",
                        "zp_shop_article_update",
                        "zp_usage_guide",
                    ],
                    [
                        "articleIds is the complete desired article list for the category. Omitted current IDs are unlinked from this category; new IDs are linked at the supplied position.",
                        "Shop article-order writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    ],
                    false),
                new AutomationMutationInfo(
                    "update_shop_category_articles_order",
                    orderChanged,
                    orderChanged ? ["ArticlesCategories"] : Array.Empty<string>(),
                    changedFields,
                    outputRefresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project),
                ToShopCategoryInfo(shopCategory, categoryController, articleCategoryController),
                articles.Count,
                articles);
        });

    /// <summary>
    /// Read-only listing of one article's options; the count in the result is taken from the same
    /// materialized list that is returned.
    /// </summary>
    public ShopArticleOptionsListResult ListShopArticleOptions(string projectPath, int articleId) =>
        OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var shopContext = EnsureReadableShop(project);
            var articleController = new ShopArticleController(shopContext);
            var articleCategoryController = new ShopArticlesCategoriesController(shopContext);
            var article = GetShopArticle(articleController, articleId, nameof(articleId));
            var options = ToShopArticleOptionInfos(article).ToList();

            return new ShopArticleOptionsListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_article_options_list",
                    "Use this result to inspect configurable options and option values assigned to one shop article before changing options or creating variants.",
                    [
                        "Use option.id as articleOptionId for zp_shop_article_option_update, zp_shop_article_option_delete, or zp_shop_article_option_value_create.",
                        "Use option.values[].id as articleOptionValueId for value updates or deletes.",
                    ],
                    [
                        "zp_shop_articles_list",
                        "zp_shop_article_variants_list",
                        "zp_shop_article_variant_create",
                        "zp_shop_article_option_create",
                        "zp_shop_article_option_update",
                        "zp_shop_article_option_delete",
                        "zp_shop_article_option_value_create",
                        "zp_shop_article_option_value_update",
                        "zp_shop_article_option_value_delete",
                        "zp_usage_guide",
                    ],
                    [
                        "The shop must be enabled and the shop database must be readable.",
                        "This tool edits option definitions and values only; use zp_shop_article_variants_list and zp_shop_article_variant_* for concrete combinations.",
                    ],
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project),
                ToShopArticleInfo(article, articleCategoryController),
                options.Count,
                options);
        });

    /// <summary>
    /// Creates an option with a name in one language and at least one value, inserted at a 1-based
    /// position among the article's options and appended when position is null.
    /// </summary>
    public ShopArticleOptionMutationResult CreateShopArticleOption(
        string projectPath,
        int articleId,
        string name,
        string[] valueNames,
        string? languageCode = null,
        int? position = null) =>
        OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            var shopContext = EnsureReadableShop(project);
            var articleController = new ShopArticleController(shopContext);
            var articleCategoryController = new ShopArticlesCategoriesController(shopContext);
            var article = GetShopArticle(articleController, articleId, nameof(articleId));
            // The language code is resolved once and reused for the option name and every value,
            // so all new texts share one language code.
            var resolvedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);
            var normalizedName = NormalizeRequired(name, nameof(name));
            // A null valueNames becomes an empty array and is rejected below; each entry goes
            // through NormalizeRequired under the valueNames parameter name, so one bad value
            // fails the whole call before anything is stored.
            var normalizedValueNames = valueNames?.Select(value => NormalizeRequired(value, nameof(valueNames))).ToArray() ?? [];
            if (normalizedValueNames.Length == 0)
            {
                throw new ArgumentException("Geben Sie mindestens einen Optionswert in valueNames an.", nameof(valueNames));
            }

            var existingOptions = GetSortedShopArticleOptions(article).ToList();
            // With 3 existing options and no position the target is 4; the upper bound passed for
            // validation is also count + 1, because the new option adds one slot.
            var targetPosition = position ?? existingOptions.Count + 1;
            ValidateOneBasedPosition(targetPosition, existingOptions.Count + 1, nameof(position));

            // Values get positions from their index, so ["S", "M"] gives S position 1 and M
            // position 2, converted through ToShopOptionOrderPosition like the option's own
            // position.
            var option = new ShopArticleOptionModel
            {
                ArticleId = article.Id ?? 0,
                Article = article,
                OrderPosition = ToShopOptionOrderPosition(targetPosition),
                Languages =
                [
                    new ShopArticleOptionLanguageModel
                    {
                        LanguageCode = resolvedLanguageCode,
                        Name = normalizedName,
                    },
                ],
                Values = normalizedValueNames.Select((value, index) => new ShopArticleOptionValueModel
                {
                    OrderPosition = ToShopOptionOrderPosition(index + 1),
                    Languages =
                    [
                        new ShopArticleOptionValueLanguageModel
                        {
                            LanguageCode = resolvedLanguageCode,
                            Value = value,
                        },
                    ],
                }).ToList(),
            };

            // The new option is added to the end of the list and NormalizeShopArticleOptionOrder
            // is given the target position to place it; the whole list, existing options included,
            // is then stored.
            existingOptions.Add(option);
            NormalizeShopArticleOptionOrder(existingOptions, option, targetPosition);
            StoreShopArticleOptionsForAutomation(shopContext, article, existingOptions);

            var changedFields = new List<string>();
            // Here changedFields receives only the dirty marking; the changed properties are
            // reported separately as the fixed list Name, Values, OrderPosition.
            MarkShopDirtyIfPossible(shopContext, "Shop-Artikeloption wurde per AutomationServer erstellt.", changedFields);

            // The article is reloaded so the returned option and its position come from stored
            // data.
            var updatedArticle = GetShopArticle(articleController, article.Id ?? 0, nameof(articleId));
            // If storing assigned an Id to the new model, the option is found by that Id;
            // otherwise the lookup falls back to the last sorted option with a language name
            // ordinally equal to the new name, and Last throws when nothing matches.
            var createdOption = GetSortedShopArticleOptions(updatedArticle).Last(item =>
                (option.Id ?? 0) > 0
                    ? item.Id == option.Id
                    : item.Languages?.Any(language => string.Equals(language.Name, normalizedName, StringComparison.Ordinal)) == true);

            return CreateShopArticleOptionMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_option_create",
                "The requested shop article option and initial values were created.",
                "create_shop_article_option",
                true,
                ["Name", "Values", "OrderPosition"],
                changedFields,
                ToShopArticleInfo(updatedArticle, articleCategoryController),
                ToShopArticleOptionInfo(createdOption, GetShopArticleOptionPosition(updatedArticle, createdOption)));
        });

    /// <summary>
    /// Changes an option's name in one language, its position, or both; at least one of them must
    /// be given.
    /// </summary>
    public ShopArticleOptionMutationResult UpdateShopArticleOption(
        string projectPath,
        int articleOptionId,
        string? name = null,
        string? languageCode = null,
        int? position = null) =>
        OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            // Only null counts as absent for name; any other string, including an empty one, is
            // passed on to NormalizeRequired.
            if (name is null && !position.HasValue)
            {
                throw new ArgumentException("Geben Sie name und/oder position an.", nameof(name));
            }

            var shopContext = EnsureReadableShop(project);
            var articleCategoryController = new ShopArticlesCategoriesController(shopContext);
            var articleController = new ShopArticleController(shopContext);
            // GetShopArticleOption yields both the option and its owning article, whose sorted
            // options are used for the reorder and the store.
            var (article, option) = GetShopArticleOption(shopContext, articleOptionId, nameof(articleOptionId));
            var sortedOptions = GetSortedShopArticleOptions(article).ToList();
            var changedFields = new List<string>();

            if (name is not null)
            {
                var resolvedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);
                // The name is set on the language entry returned for the resolved code and counted
                // as changed only when it differs ordinally, so re-sending the same name stores
                // nothing.
                var optionLanguage = option.GetLanguage(resolvedLanguageCode, shopContext, true);
                var normalizedName = NormalizeRequired(name, nameof(name));
                if (!string.Equals(optionLanguage.Name, normalizedName, StringComparison.Ordinal))
                {
                    optionLanguage.Name = normalizedName;
                    changedFields.Add("Name");
                }
            }

            if (position.HasValue)
            {
                // Unlike create, the upper bound is the current count, since moving an option adds
                // no slot: with 4 options, positions 1 to 4 are passed.
                ValidateOneBasedPosition(position.Value, sortedOptions.Count, nameof(position));
                // Positions are snapshotted by Id before reordering; ToDictionary requires unique
                // keys, and every option without an Id maps to key 0.
                var before = sortedOptions.ToDictionary(item => item.Id ?? 0, item => item.OrderPosition);

                NormalizeShopArticleOptionOrder(sortedOptions, option, position.Value);
                // OrderPosition is reported only when some option's position actually moved, so
                // moving an option to its current place leaves changed false.
                if (sortedOptions.Any(item => before.GetValueOrDefault(item.Id ?? 0) != item.OrderPosition))
                {
                    changedFields.Add("OrderPosition");
                }
            }

            // dirtyFields is kept apart from changedFields, so the mutation record lists edited
            // properties and dirty marking separately.
            var dirtyFields = new List<string>();
            var changed = changedFields.Count > 0;
            if (changed)
            {
                // Storing and dirty marking happen only when a name or position changed; otherwise
                // the call just returns the current option.
                StoreShopArticleOptionsForAutomation(shopContext, article, sortedOptions);
                MarkShopDirtyIfPossible(shopContext, "Shop-Artikeloption wurde per AutomationServer geändert.", dirtyFields);
            }

            var updatedArticle = GetShopArticle(articleController, article.Id ?? 0, nameof(articleOptionId));
            // The option is looked up again by the requested Id in the reloaded article; First
            // throws if it is no longer there.
            var updatedOption = GetSortedShopArticleOptions(updatedArticle)
                .First(item => item.Id == articleOptionId);

            return CreateShopArticleOptionMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_option_update",
                "The requested shop article option was updated.",
                "update_shop_article_option",
                changed,
                changedFields,
                dirtyFields,
                ToShopArticleInfo(updatedArticle, articleCategoryController),
                ToShopArticleOptionInfo(updatedOption, GetShopArticleOptionPosition(updatedArticle, updatedOption)));
        });
}
