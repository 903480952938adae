/*
 * Provides automation operations that create, update and permanently delete the values of a shop
 * article option, plus the helpers that persist options and values and build article mutation
 * results. Each public method opens the project for writing and looks up the article, option and
 * value. It sets the order of the option's values, stores the whole list in one transaction, marks
 * the shop dirty, and then reloads the article so that the result reflects what was saved. Each
 * option or value is stored, then its language rows are linked to its Id, then it is stored again.
 */
using System.Text.Json;
using ModelContextProtocol.Server;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.AutomationServer.Mcp;
using Microsoft.AspNetCore.Http;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Writes every given option and its values under a single transaction opened by the option
    /// controller. Values are stored through the Core helper rather than the wrapping method, so no
    /// second WrapInTransaction is opened inside this one.
    /// </summary>
    private static void StoreShopArticleOptionsForAutomation(ShopContext context, ShopArticleModel article, IEnumerable<ShopArticleOptionModel> options)
    {
        var optionController = new ShopArticleOptionController(context);
        var valueController = new ShopArticleOptionValueController(context);
        optionController.WrapInTransaction(() =>
        {
            foreach (var option in options)
            {
                option.Article = article;
                // An article without an Id links its options to 0.
                option.ArticleId = article.Id ?? 0;
                // This first store comes before the languages copy option.Id, so any Id this call
                // gives the option is the one they receive.
                optionController.StoreForAutomation(option);

                // A null Languages collection is treated as empty, so the option is still stored.
                foreach (var language in option.Languages ?? [])
                {
                    language.ArticleOption = option;
                    language.ArticleOptionId = option.Id ?? 0;
                }

                // The second store saves the option together with the languages that now point to
                // it.
                optionController.StoreForAutomation(option);
                StoreShopArticleOptionValuesForAutomationCore(valueController, option, option.Values ?? []);
            }
        });
    }

    /// <summary>
    /// Stores a list of values for one option in its own transaction. Create, Update and Delete all
    /// use it to write the full, reordered list.
    /// </summary>
    private static void StoreShopArticleOptionValuesForAutomation(ShopContext context, ShopArticleOptionModel option, IEnumerable<ShopArticleOptionValueModel> values)
    {
        var valueController = new ShopArticleOptionValueController(context);
        valueController.WrapInTransaction(() => StoreShopArticleOptionValuesForAutomationCore(valueController, option, values));
    }

    /// <summary>
    /// Opens no transaction of its own, so callers must already be inside one. Every value passed
    /// in is stored, not just the changed ones, so every position set before the call is saved.
    /// </summary>
    private static void StoreShopArticleOptionValuesForAutomationCore(
        ShopArticleOptionValueController valueController,
        ShopArticleOptionModel option,
        IEnumerable<ShopArticleOptionValueModel> values)
    {
        foreach (var value in values)
        {
            value.ArticleOption = option;
            // A value whose option has no Id is linked to option 0.
            value.ArticleOptionId = option.Id ?? 0;
            valueController.StoreForAutomation(value);

            foreach (var language in value.Languages ?? [])
            {
                language.ArticleOptionValue = value;
                language.ArticleOptionValueId = value.Id ?? 0;
            }

            // Second store after the language rows point to value.Id, as with options above.
            valueController.StoreForAutomation(value);
        }
    }

    /// <summary>
    /// Adds one value in one language to an existing option and returns the refreshed article,
    /// option and value. Without a position, the value is appended. For example, with three
    /// existing values targetPosition becomes 4.
    /// </summary>
    public ShopArticleOptionMutationResult CreateShopArticleOptionValue(
        string projectPath,
        int articleOptionId,
        string value,
        string? languageCode = null,
        int? position = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var articleController = new ShopArticleController(context);
            var articleCategoryController = new ShopArticlesCategoriesController(context);
            var (article, option) = GetShopArticleOption(context, articleOptionId, nameof(articleOptionId));
            var resolvedLanguageCode = ResolveShopLanguageCode(context, languageCode);
            var values = GetSortedShopArticleOptionValues(option).ToList();
            var targetPosition = position ?? values.Count + 1;
            // The upper bound is Count + 1 because the new value is not yet in the list.
            ValidateOneBasedPosition(targetPosition, values.Count + 1, nameof(position));

            var optionValue = new ShopArticleOptionValueModel
            {
                ArticleOption = option,
                ArticleOptionId = option.Id ?? 0,
                OrderPosition = ToShopOptionOrderPosition(targetPosition),
                Languages =
                [
                    new ShopArticleOptionValueLanguageModel
                    {
                        LanguageCode = resolvedLanguageCode,
                        Value = NormalizeRequired(value, nameof(value))
                    }
                ]
            };

            // The new value joins the list before the order is set, so the helper can place it at
            // targetPosition among the existing values.
            values.Add(optionValue);
            NormalizeShopArticleOptionValueOrder(values, optionValue, targetPosition);
            StoreShopArticleOptionValuesForAutomation(context, option, values);

            // Despite its name, this list only gathers messages from MarkShopDirtyIfPossible. The
            // changed field names are passed below as a fixed list.
            var changedFields = new List<string>();
            MarkShopDirtyIfPossible(context, "Shop-Artikeloptionswert wurde per AutomationServer erstellt.", changedFields);

            // The article is reloaded rather than reusing the in-memory models, so the result
            // shows the stored state.
            var refreshedArticle = GetShopArticle(articleController, article.Id ?? 0, nameof(articleOptionId));
            var refreshedOption = GetSortedShopArticleOptions(refreshedArticle).First(item => item.Id == articleOptionId);
            // With a positive Id the new value is matched by Id. Otherwise it is matched by an
            // ordinal comparison of its text against any language text, and Last takes the final
            // match in sorted order when values share that text. A null Id compares as not greater
            // than 0. If nothing matches, Last throws.
            var refreshedValue = GetSortedShopArticleOptionValues(refreshedOption).Last(item =>
                optionValue.Id > 0
                    ? item.Id == optionValue.Id
                    : item.Languages?.Any(language => string.Equals(language.Value, optionValue.Languages?[0].Value, StringComparison.Ordinal)) == true);

            return CreateShopArticleOptionMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_option_value_create",
                "The requested shop article option value was created.",
                "create_shop_article_option_value",
                true,
                ["Value", "OrderPosition"],
                changedFields,
                ToShopArticleInfo(refreshedArticle, articleCategoryController),
                ToShopArticleOptionInfo(refreshedOption, GetShopArticleOptionPosition(refreshedArticle, refreshedOption)),
                null,
                ToShopArticleOptionValueInfo(refreshedValue, GetShopArticleOptionValuePosition(refreshedOption, refreshedValue)),
                null);
        });
    }

    /// <summary>
    /// Changes a value's text in one language, its position, or both. A null argument leaves that
    /// part unchanged.
    /// </summary>
    public ShopArticleOptionMutationResult UpdateShopArticleOptionValue(
        string projectPath,
        int articleOptionValueId,
        string? value = null,
        string? languageCode = null,
        int? position = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            // This check runs before the shop context is opened, so a call with nothing to change
            // fails without loading the shop.
            if (value is null && position is null)
            {
                throw new ArgumentException("Geben Sie value und/oder position an.", nameof(value));
            }

            var context = EnsureReadableShop(project);
            var articleController = new ShopArticleController(context);
            var articleCategoryController = new ShopArticlesCategoriesController(context);
            var (article, option, optionValue) = GetShopArticleOptionValue(context, articleOptionValueId, nameof(articleOptionValueId));
            var orderedValues = GetSortedShopArticleOptionValues(option).ToList();
            var changedFields = new List<string>();

            if (value is not null)
            {
                var resolvedLanguageCode = ResolveShopLanguageCode(context, languageCode);
                var language = optionValue.GetLanguage(resolvedLanguageCode, context, allowEmpty: true);
                var normalizedValue = NormalizeRequired(value, nameof(value));
                // The comparison is ordinal, so text identical to the stored text adds nothing to
                // changedFields, while a change in case does.
                if (!string.Equals(language.Value, normalizedValue, StringComparison.Ordinal))
                {
                    language.Value = normalizedValue;
                    changedFields.Add(nameof(ShopArticleOptionValueLanguageModel.Value));
                }
            }

            if (position is not null)
            {
                // Here the upper bound is Count, because the value being moved is already in the
                // list.
                ValidateOneBasedPosition(position.Value, orderedValues.Count, nameof(position));
                // Snapshot of each value's order before reordering, keyed by Id with null as 0.
                // For example, moving the value at position 3 to position 1 shifts three values,
                // yet OrderPosition is reported only once.
                var before = orderedValues.ToDictionary(item => item.Id ?? 0, static item => item.OrderPosition);
                NormalizeShopArticleOptionValueOrder(orderedValues, optionValue, position.Value);

                // A reordering that leaves every stored position the same counts as no change.
                if (orderedValues.Any(item => before.GetValueOrDefault(item.Id ?? 0) != item.OrderPosition))
                {
                    changedFields.Add(nameof(ShopArticleOptionValueModel.OrderPosition));
                }
            }

            var warnings = new List<string>();
            // When nothing changed, nothing is stored and the shop is not marked dirty. The
            // refreshed data is still returned, with changed set to false.
            if (changedFields.Count > 0)
            {
                StoreShopArticleOptionValuesForAutomation(context, option, orderedValues);
                MarkShopDirtyIfPossible(context, "Shop-Artikeloptionswert wurde per AutomationServer geändert.", warnings);
            }

            var refreshedArticle = GetShopArticle(articleController, article.Id ?? 0, nameof(articleOptionValueId));
            var refreshedOption = GetSortedShopArticleOptions(refreshedArticle).First(item => item.Id == option.Id);
            // First throws if the value is no longer under its option after the reload.
            var refreshedValue = GetSortedShopArticleOptionValues(refreshedOption).First(item => item.Id == articleOptionValueId);

            return CreateShopArticleOptionMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_option_value_update",
                "The requested shop article option value was updated.",
                "update_shop_article_option_value",
                changedFields.Count > 0,
                changedFields,
                warnings,
                ToShopArticleInfo(refreshedArticle, articleCategoryController),
                ToShopArticleOptionInfo(refreshedOption, GetShopArticleOptionPosition(refreshedArticle, refreshedOption)),
                null,
                ToShopArticleOptionValueInfo(refreshedValue, GetShopArticleOptionValuePosition(refreshedOption, refreshedValue)),
                null);
        });
    }

    /// <summary>
    /// Permanently removes one value. The caller must pass confirmPermanentDelete=true, and values
    /// used by variants are refused.
    /// </summary>
    public ShopArticleOptionMutationResult DeleteShopArticleOptionValue(
        string projectPath,
        int articleOptionValueId,
        bool confirmPermanentDelete = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            // The confirmation is checked before the shop is opened, so an unconfirmed call
            // touches nothing.
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um den Shop-Artikeloptionswert dauerhaft zu löschen.");
            }

            var context = EnsureReadableShop(project);
            var articleController = new ShopArticleController(context);
            var articleCategoryController = new ShopArticlesCategoriesController(context);
            var optionValueController = new ShopArticleOptionValueController(context);
            var (article, option, optionValue) = GetShopArticleOptionValue(context, articleOptionValueId, nameof(articleOptionValueId));
            if (optionValueController.IsOptionValueInUse(optionValue))
            {
                throw new InvalidOperationException("Der Shop-Artikeloptionswert wird von Varianten verwendet und kann nicht gelöscht werden.");
            }

            // The info for the deleted value is built before deletion, while its position can
            // still be read from the option. It is returned as the deleted value.
            var deletedValue = ToShopArticleOptionValueInfo(optionValue, GetShopArticleOptionValuePosition(option, optionValue));
            optionValueController.DeleteForAutomation(optionValue);

            // The deleted value is filtered out by Id, so it is neither reordered nor stored
            // again.
            var remainingValues = GetSortedShopArticleOptionValues(option)
                .Where(item => item.Id != articleOptionValueId)
                .ToList();
            // With no value to place and no target position, the remaining values are only
            // reordered among themselves.
            NormalizeShopArticleOptionValueOrder(remainingValues, null, null);
            StoreShopArticleOptionValuesForAutomation(context, option, remainingValues);

            var warnings = new List<string>();
            MarkShopDirtyIfPossible(context, "Shop-Artikeloptionswert wurde per AutomationServer gelöscht.", warnings);

            var refreshedArticle = GetShopArticle(articleController, article.Id ?? 0, nameof(articleOptionValueId));
            var refreshedOption = GetSortedShopArticleOptions(refreshedArticle).First(item => item.Id == option.Id);

            // The current-value slot is null and deletedValue goes in the last slot, so callers
            // can tell a deletion apart from a create or update.
            return CreateShopArticleOptionMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_option_value_delete",
                "The requested shop article option value was permanently deleted.",
                "delete_shop_article_option_value",
                true,
                ["Value"],
                warnings,
                ToShopArticleInfo(refreshedArticle, articleCategoryController),
                ToShopArticleOptionInfo(refreshedOption, GetShopArticleOptionPosition(refreshedArticle, refreshedOption)),
                null,
                null,
                deletedValue);
        });
    }

    /// <summary>
    /// Builds the result for article-level writes. The output is marked dirty and the result
    /// carries discovery metadata listing follow-up tools and known limits.
    /// </summary>
    private static ShopArticleMutationResult CreateShopArticleMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopArticleInfo? article,
        ShopArticleInfo? deletedArticle)
    {
        // Copies the warnings into a new list, so that MarkShopOutputDirtyForAutomation can add
        // its messages without changing the caller's list. That same list goes into the mutation
        // info.
        var mutableWarnings = warnings.ToList();
        var generatedOutput = MarkShopOutputDirtyForAutomation(
            project,
            changed,
            mutableWarnings,
            "Shop-Artikel wurden per AutomationServer geändert.");

        return new ShopArticleMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                [
                    "Call zp_shop_articles_list to refresh article IDs and category assignments.",
                    "Call zp_shop_categories_list when category assignment should be inspected or changed.",
                    "Call zp_shop_article_images_list when article image references should be inspected or changed.",
                    "Call zp_shop_article_options_list when article options or values should be inspected or changed.",
                    "Call zp_shop_article_variants_list when variant combinations should be inspected or changed."
                ],
                [
                    "zp_shop_articles_list",
                    "zp_shop_categories_list",
                    "zp_shop_article_copy",
                    "zp_shop_article_images_list",
                    "zp_shop_article_options_list",
                    "zp_shop_article_variants_list",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                ],
                [
                    "Shop article writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    "Attributes, inventory transactions, and order/payment data are not managed by these basic article tools yet."
                ],
                false),
            new AutomationMutationInfo(operation, changed, changedFields, mutableWarnings, generatedOutput),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            article,
            deletedArticle);
    }

    /// <summary>
    /// Loads all article-category assignments through GetAll(false) and hands them to the other
    /// overload. Each call therefore reads the full set, whichever article it concerns.
    /// </summary>
    private static ShopArticleInfo ToShopArticleInfo(
        ShopArticleModel article,
        ShopArticlesCategoriesController articleCategoryController)
    {
        return ToShopArticleInfo(
            article,
            articleCategoryController.GetAll(false));
    }
}
