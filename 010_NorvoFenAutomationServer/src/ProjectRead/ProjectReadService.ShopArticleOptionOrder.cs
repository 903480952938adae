/*
 * Deletes a shop article option through the automation server and provides the helpers this part
 * of ProjectReadService uses for options and their values: lookups by ID, sorting, 1-based
 * positions, OrderPosition renumbering and building mutation results. DeleteShopArticleOption
 * opens the project read-write and resolves the option together with its article. It refuses
 * options still used by variants, deletes the option, renumbers and stores the remaining options,
 * and then reports the reloaded article. Every helper sorts by OrderPosition and then by Id, so
 * the reported positions and the renumbering agree on one order.
 */
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Returns a result whose Option is null, whose DeletedOption holds the option as it was before
    /// deletion, and whose Article is reloaded after the store.
    /// </summary>
    public ShopArticleOptionMutationResult DeleteShopArticleOption(
        string projectPath,
        int articleOptionId,
        bool confirmPermanentDelete = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            // The confirmation is checked before any lookup, so a call without it fails even for
            // an ID that does not exist.
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um die Shop-Artikeloption dauerhaft zu löschen.");
            }

            var context = EnsureReadableShop(project);
            var articleController = new NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary.ShopArticleController(context);
            var categoryController = new NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary.ShopArticlesCategoriesController(context);
            var optionController = new NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary.ShopArticleOptionController(context);
            // Throws ArgumentOutOfRangeException for IDs of 0 or below, and
            // InvalidOperationException when no option has this ID.
            var (targetArticle, targetOption) = GetShopArticleOption(context, articleOptionId, nameof(articleOptionId));
            if (optionController.IsOptionInUse(targetOption))
            {
                throw new InvalidOperationException("Die Shop-Artikeloption wird von Varianten verwendet und kann nicht gelöscht werden.");
            }

            // The snapshot is taken before the delete, so its Position is the option's place in
            // the order it had before removal.
            var deletedOption = ToShopArticleOptionInfo(targetOption, GetShopArticleOptionPosition(targetArticle, targetOption));
            optionController.DeleteForAutomation(targetOption);
            // Filtering by ID keeps the deleted option out of the renumbering, whatever the
            // article's Options list still holds.
            var remainingOptionEntries = GetSortedShopArticleOptions(targetArticle)
                .Where(item => item.Id.GetValueOrDefault() != articleOptionId)
                .ToList();
            // With no target, this only closes the gap. For example, three remaining options get
            // OrderPosition 1, 2 and 3 times ShopArticleOptionOrderStep.
            NormalizeShopArticleOptionOrder(remainingOptionEntries, null, null);
            StoreShopArticleOptionsForAutomation(context, targetArticle, remainingOptionEntries);
            var warnings = new List<string>();
            // Any warning from marking the shop dirty is added to this list and appears in the
            // result's mutation info.
            MarkShopDirtyIfPossible(context, "Shop-Artikeloption wurde per AutomationServer gelöscht.", warnings);
            // The article is fetched again so the returned ShopArticleInfo shows the stored state
            // after the delete and the renumbering.
            var refreshedArticle = GetShopArticle(articleController, targetArticle.Id.GetValueOrDefault(), nameof(articleOptionId));

            return CreateShopArticleOptionMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_option_delete",
                "The requested shop article option was permanently deleted.",
                "delete_shop_article_option",
                true,
                new[] { "Option" },
                warnings,
                ToShopArticleInfo(refreshedArticle, categoryController),
                null,
                deletedOption,
                null,
                null);
        });
    }

    /// <summary>
    /// Builds the response shared by option and value mutations: fixed follow-up hints, related
    /// tool names and caveats, plus mutation, project and shop state. Unused option or value slots
    /// stay null.
    /// </summary>
    private static ShopArticleOptionMutationResult CreateShopArticleOptionMutationResult(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopArticleInfo? article,
        ShopArticleOptionInfo? option,
        ShopArticleOptionInfo? deletedOption = null,
        ShopArticleOptionValueInfo? value = null,
        ShopArticleOptionValueInfo? deletedValue = null)
    {
        // Copies the warnings into a new list so that MarkShopOutputDirtyForAutomation can add to
        // it without touching the caller's list.
        var warningList = warnings.ToList();
        // The returned flag is reported as the mutation's auto-refresh info. It depends on whether
        // anything changed.
        var autoRefresh = MarkShopOutputDirtyForAutomation(project, changed, warningList, "Shop-Artikeloptionen wurden per AutomationServer geändert.");

        return new ShopArticleOptionMutationResult(
            Metadata: AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                new[]
                {
                    "Call zp_shop_article_options_list to refresh option/value IDs and positions.",
                    "Call zp_shop_article_variants_list before deleting options that might be used by variants."
                },
                new[]
                {
                    "zp_shop_article_options_list",
                    "zp_shop_article_variants_list",
                    "zp_shop_articles_list",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                },
                new[]
                {
                    "Shop article option writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    "Options or values that are already used by variants are not deleted by these tools."
                }),
            Mutation: new AutomationMutationInfo(
                operation,
                changed,
                changedFields,
                warningList,
                autoRefresh),
            Project: BuildProjectInfo(project, resolvedProjectPath),
            Shop: ToShopStateInfo(project),
            Article: article,
            Option: option,
            DeletedOption: deletedOption,
            Value: value,
            DeletedValue: deletedValue);
    }

    /// <summary>
    /// Produces option infos in sorted order with Position 1..n. Each position is found by sorting
    /// the article's options again.
    /// </summary>
    private static IReadOnlyList<ShopArticleOptionInfo> ToShopArticleOptionInfos(ShopArticleModel article)
    {
        return GetSortedShopArticleOptions(article)
            .Select(option => ToShopArticleOptionInfo(option, GetShopArticleOptionPosition(article, option)))
            .ToList();
    }

    /// <summary>
    /// A null Languages list is reported as empty. Languages are sorted by code, ignoring case, and
    /// values keep the option's sort order.
    /// </summary>
    private static ShopArticleOptionInfo ToShopArticleOptionInfo(ShopArticleOptionModel option, int position)
    {
        return new ShopArticleOptionInfo(
            Id: option.Id.GetValueOrDefault(),
            ArticleId: option.ArticleId,
            Position: position,
            OrderPosition: option.OrderPosition,
            Languages: (option.Languages ?? new List<ShopArticleOptionLanguageModel>())
                .OrderBy(language => language.LanguageCode, StringComparer.OrdinalIgnoreCase)
                .Select(language => new ShopArticleOptionLanguageInfo(
                    language.LanguageCode,
                    language.Name))
                .ToList(),
            Values: GetSortedShopArticleOptionValues(option)
                .Select(value => ToShopArticleOptionValueInfo(value, GetShopArticleOptionValuePosition(option, value)))
                .ToList());
    }

    /// <summary>
    /// Null Id or ArticleOptionId is reported as 0. Languages are sorted by code, ignoring case, as
    /// for options.
    /// </summary>
    private static ShopArticleOptionValueInfo ToShopArticleOptionValueInfo(ShopArticleOptionValueModel value, int position)
    {
        return new ShopArticleOptionValueInfo(
            Id: value.Id.GetValueOrDefault(),
            ArticleOptionId: value.ArticleOptionId.GetValueOrDefault(),
            Position: position,
            OrderPosition: value.OrderPosition,
            Languages: (value.Languages ?? new List<ShopArticleOptionValueLanguageModel>())
                .OrderBy(language => language.LanguageCode, StringComparer.OrdinalIgnoreCase)
                .Select(language => new ShopArticleOptionValueLanguageInfo(
                    language.LanguageCode,
                    language.Value))
                .ToList());
    }

    /// <summary>
    /// Loads the option by ID, then prefers the matching instance in the owning article's Options,
    /// so later changes land on the object the article holds. It falls back to the loaded option
    /// and sets its Article back-reference.
    /// </summary>
    private static (ShopArticleModel Article, ShopArticleOptionModel Option) GetShopArticleOption(
        ShopContext context,
        int articleOptionId,
        string parameterName)
    {
        if (articleOptionId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, articleOptionId, "Eine gültige Shop-Artikeloption-ID muss größer als 0 sein.");
        }

        var optionController = new NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary.ShopArticleOptionController(context);
        var storedOption = optionController.GetArticleOptionById(articleOptionId)
            ?? throw new InvalidOperationException($"Die Shop-Artikeloption mit ID {articleOptionId} wurde nicht gefunden.");

        // The option's ArticleId selects the article. GetShopArticle receives the caller's
        // parameter name, so errors name the argument the caller passed.
        var article = GetShopArticle(new NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary.ShopArticleController(context), storedOption.ArticleId, parameterName);
        var option = GetSortedShopArticleOptions(article)
            .FirstOrDefault(item => item.Id.GetValueOrDefault() == articleOptionId)
            ?? storedOption;
        option.Article = article;
        return (article, option);
    }

    /// <summary>
    /// Finds the value by scanning all values returned by GetAll(true), then resolves its option
    /// and article through GetShopArticleOption. A value with a null ArticleOptionId gets 0 there
    /// and fails that method's greater-than-zero check.
    /// </summary>
    private static (ShopArticleModel Article, ShopArticleOptionModel Option, ShopArticleOptionValueModel Value) GetShopArticleOptionValue(
        ShopContext context,
        int articleOptionValueId,
        string parameterName)
    {
        if (articleOptionValueId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, articleOptionValueId, "Eine gültige Shop-Artikeloptionswert-ID muss größer als 0 sein.");
        }

        var valueController = new NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary.ShopArticleOptionValueController(context);
        var storedValue = valueController.GetAll(true)
            .FirstOrDefault(item => item.Id.GetValueOrDefault() == articleOptionValueId)
            ?? throw new InvalidOperationException($"Der Shop-Artikeloptionswert mit ID {articleOptionValueId} wurde nicht gefunden.");

        var (article, option) = GetShopArticleOption(context, storedValue.ArticleOptionId.GetValueOrDefault(), parameterName);
        // Prefers the value instance inside the resolved option's Values and links it back to that
        // option, as GetShopArticleOption does for options.
        var value = GetSortedShopArticleOptionValues(option)
            .FirstOrDefault(item => item.Id.GetValueOrDefault() == articleOptionValueId)
            ?? storedValue;
        value.ArticleOption = option;
        return (article, option, value);
    }

    /// <summary>
    /// A null Options list gives an empty result. Equal OrderPositions are ordered by Id, with a
    /// null Id counted as 0.
    /// </summary>
    private static IReadOnlyList<ShopArticleOptionModel> GetSortedShopArticleOptions(ShopArticleModel article)
    {
        return (article.Options ?? new List<ShopArticleOptionModel>())
            .OrderBy(option => option.OrderPosition)
            .ThenBy(option => option.Id.GetValueOrDefault())
            .ToList();
    }

    /// <summary>
    /// Same order rule for values: OrderPosition first, then Id with null as 0, and null Values
    /// treated as empty.
    /// </summary>
    private static IReadOnlyList<ShopArticleOptionValueModel> GetSortedShopArticleOptionValues(ShopArticleOptionModel option)
    {
        return (option.Values ?? new List<ShopArticleOptionValueModel>())
            .OrderBy(value => value.OrderPosition)
            .ThenBy(value => value.Id.GetValueOrDefault())
            .ToList();
    }

    /// <summary>
    /// Returns a 1-based position in the sorted order, or 0 if the option's ID is not found. For
    /// example, OrderPositions 20, 10, 10 with IDs 5, 7, 3 sort as 3, 7, 5, so ID 5 is at position
    /// 3.
    /// </summary>
    private static int GetShopArticleOptionPosition(ShopArticleModel article, ShopArticleOptionModel option)
    {
        var options = GetSortedShopArticleOptions(article);
        var index = options.ToList().FindIndex(item => item.Id.GetValueOrDefault() == option.Id.GetValueOrDefault());
        return index >= 0 ? index + 1 : 0;
    }

    /// <summary>
    /// Same rule for a value within its option: 1-based position in sorted order, or 0 when the ID
    /// is absent.
    /// </summary>
    private static int GetShopArticleOptionValuePosition(
        ShopArticleOptionModel option,
        ShopArticleOptionValueModel value)
    {
        var values = GetSortedShopArticleOptionValues(option);
        var index = values.ToList().FindIndex(item => item.Id.GetValueOrDefault() == value.Id.GetValueOrDefault());
        return index >= 0 ? index + 1 : 0;
    }

    /// <summary>
    /// Converts a 1-based position into the stored OrderPosition by scaling with
    /// ShopArticleOptionOrderStep.
    /// </summary>
    private static int ToShopOptionOrderPosition(int position)
    {
        return position * ShopArticleOptionOrderStep;
    }

    /// <summary>
    /// Accepts positions from 1 through maxAllowed inclusive and throws ArgumentOutOfRangeException
    /// otherwise.
    /// </summary>
    private static void ValidateOneBasedPosition(
        int position,
        int maxAllowed,
        string parameterName)
    {
        if (position <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, position, "position muss größer als 0 sein.");
        }
        if (position > maxAllowed)
        {
            throw new ArgumentOutOfRangeException(parameterName, position, $"position darf höchstens {maxAllowed} sein.");
        }
    }

    /// <summary>
    /// Rewrites OrderPosition on the models in place and leaves the order of the passed list
    /// unchanged. The target is removed by reference, the rest are sorted, and the target is
    /// reinserted at its requested 1-based position before all options are renumbered.
    /// </summary>
    private static void NormalizeShopArticleOptionOrder(
        IList<ShopArticleOptionModel> options,
        ShopArticleOptionModel? target,
        int? targetPosition)
    {
        var orderedOptions = options
            .Where(option => option != target)
            .OrderBy(option => option.OrderPosition)
            .ThenBy(option => option.Id.GetValueOrDefault())
            .ToList();

        if (target != null)
        {
            // A null targetPosition means the end. Out-of-range values are clamped: with three
            // other options, 10 becomes 4 (index 3, the end), and 0 becomes 1 (the front).
            var insertionIndex = Math.Clamp(targetPosition.GetValueOrDefault(orderedOptions.Count + 1), 1, orderedOptions.Count + 1) - 1;
            orderedOptions.Insert(insertionIndex, target);
        }

        // Renumbering every entry gives consecutive multiples of the step, whatever gaps or
        // duplicates the positions had before.
        for (var index = 0; index < orderedOptions.Count; index++)
        {
            orderedOptions[index].OrderPosition = ToShopOptionOrderPosition(index + 1);
        }
    }

    /// <summary>
    /// Value counterpart of NormalizeShopArticleOptionOrder: the same removal by reference, clamped
    /// insertion and renumbering, applied to one option's values.
    /// </summary>
    private static void NormalizeShopArticleOptionValueOrder(
        IList<ShopArticleOptionValueModel> values,
        ShopArticleOptionValueModel? target,
        int? targetPosition)
    {
        var orderedValues = values
            .Where(value => value != target)
            .OrderBy(value => value.OrderPosition)
            .ThenBy(value => value.Id.GetValueOrDefault())
            .ToList();

        if (target != null)
        {
            // The same clamping as for options: a null position appends, and positions below 1
            // insert at the front.
            var insertionIndex = Math.Clamp(targetPosition.GetValueOrDefault(orderedValues.Count + 1), 1, orderedValues.Count + 1) - 1;
            orderedValues.Insert(insertionIndex, target);
        }

        for (var index = 0; index < orderedValues.Count; index++)
        {
            orderedValues[index].OrderPosition = ToShopOptionOrderPosition(index + 1);
        }
    }
}
