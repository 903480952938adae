/*
 * Validates, orders, prices and saves the option-value variants of a shop article. Variant
 * positions are 1-based and scaled by ShopArticleOptionOrderStep before being written to
 * OrderPosition, and NormalizeShopArticleVariantOrder renumbers every variant in the list.
 * ResolveShopArticleVariantOptionValues turns requested option value ids into exactly one value
 * per option that has values. UpdateShopArticleVariantGrundpreis fills or clears a variant's
 * cached Grundpreis results, and StoreShopArticleVariantsForAutomation saves variants and their
 * language rows inside one transaction wrapper.
 */
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Returns the variant's 1-based place in the article's sorted variant list, matched by Id, or
    /// 0 when absent. Null ids compare as 0, so a variant without an Id matches the first listed
    /// variant whose Id is null or 0.
    /// </summary>
    private static int GetShopArticleVariantPosition(ShopArticleModel article, ShopArticleVariantModel variant)
    {
        IReadOnlyList<ShopArticleVariantModel> variants = GetSortedShopArticleVariants(article);
        int index = variants.ToList().FindIndex(item => (item.Id ?? 0) == (variant.Id ?? 0));
        return index >= 0 ? index + 1 : 0;
    }

    /// <summary>
    /// Finds the value's option among the article's sorted options by ArticleOptionId and falls
    /// back to the value's ArticleOption reference. It returns 0 when neither yields an option.
    /// </summary>
    private static int GetShopArticleOptionValuePositionForArticle(
        ShopArticleModel article,
        ShopArticleOptionValueModel value)
    {
        ShopArticleOptionModel? option = GetSortedShopArticleOptions(article)
                                              .FirstOrDefault(item => (item.Id ?? 0) == value.ArticleOptionId) ??
                                          value.ArticleOption;
        return option is null
                   ? 0
                   : GetShopArticleOptionValuePosition(option, value);
    }

    /// <summary>
    /// Scales a 1-based position into stored spacing, so position 3 is stored as three times the
    /// step.
    /// </summary>
    private static int ToShopVariantOrderPosition(int position)
    {
        return position * ShopArticleOptionOrderStep;
    }

    /// <summary>
    /// Renumbers the variants, optionally moving target to a 1-based targetPosition. The target is
    /// left out by reference, the rest are sorted by OrderPosition with Id breaking ties, and the
    /// target is then inserted. With three other variants, a targetPosition of 10 clamps to 4
    /// (append), 0 clamps to 1 (front), and null appends. A null target only closes gaps in the
    /// numbering.
    /// </summary>
    private static void NormalizeShopArticleVariantOrder(
        IList<ShopArticleVariantModel> variants,
        ShopArticleVariantModel? target,
        int? targetPosition)
    {
        List<ShopArticleVariantModel> orderedVariants = variants
                                                        .Where(variant => !ReferenceEquals(variant, target))
                                                        .OrderBy(variant => variant.OrderPosition)
                                                        .ThenBy(variant => variant.Id ?? 0)
                                                        .ToList();
        if (target is not null)
        {
            int insertIndex = Math.Clamp(targetPosition ?? orderedVariants.Count + 1, 1, orderedVariants.Count + 1)
                              - 1;
            orderedVariants.Insert(insertIndex, target);
        }

        for (int index = 0; index < orderedVariants.Count; index++)
        {
            orderedVariants[index].OrderPosition = ToShopVariantOrderPosition(index + 1);
        }
    }

    private static IReadOnlyList<ShopArticleOptionValueModel> ResolveShopArticleVariantOptionValues(
        ShopArticleModel article,
        int[] optionValueIds,
        string parameterName)
    {
        // A null or empty array is rejected before any lookup.
        if (optionValueIds == null || optionValueIds.Length <= 0)
        {
            throw new ArgumentException("Geben Sie mindestens einen Optionswert in optionValueIds an.", parameterName);
        }

        // Casting to int? lets FirstOrDefault return null when every id is positive, so an id of 0
        // can still be reported as invalid.
        int? invalidValueId = optionValueIds.Cast<int?>().FirstOrDefault(id => id.GetValueOrDefault() <= 0);
        if (invalidValueId.HasValue)
        {
            throw new ArgumentOutOfRangeException(parameterName,
                                                  invalidValueId.Value,
                                                  "Optionswert-IDs müssen größer als 0 sein.");
        }

        // Only the first repeated id is reported.
        int? duplicateValueId = optionValueIds
                                .GroupBy(id => id)
                                .FirstOrDefault(group => group.Count() > 1)?
                                .Key;
        if (duplicateValueId.HasValue)
        {
            throw new ArgumentException(
                $"Der Optionswert {duplicateValueId.Value} wurde mehrfach angegeben.", parameterName);
        }

        // Only options that have at least one value must be covered. Options without values are
        // ignored.
        List<ShopArticleOptionModel> options = GetSortedShopArticleOptions(article)
                                               .Where(option => GetSortedShopArticleOptionValues(option).Count > 0)
                                               .ToList();
        if (options.Count <= 0)
        {
            throw new InvalidOperationException(
                "Bitte erstellen Sie zuerst Optionen mit Optionswerten, bevor Sie Varianten erstellen.");
        }

        List<ShopArticleOptionValueModel> resolvedValues = new();
        // Each option must receive exactly one of the requested ids. The result follows option
        // sort order, not the order of optionValueIds.
        foreach (ShopArticleOptionModel option in options)
        {
            List<ShopArticleOptionValueModel> matchingValues = GetSortedShopArticleOptionValues(option)
                                                               .Where(value => optionValueIds.Contains(value.Id ?? 0))
                                                               .ToList();

            if (matchingValues.Count == 0)
            {
                throw new ArgumentException(
                    $"Für die Shop-Artikeloption {option.Id ?? 0} wurde kein Optionswert angegeben.", parameterName);
            }

            if (matchingValues.Count > 1)
            {
                throw new ArgumentException(
                    $"Für die Shop-Artikeloption {option.Id ?? 0} wurde mehr als ein Optionswert angegeben.",
                    parameterName);
            }

            // Linking the value to its option lets later position lookups use the ArticleOption
            // fallback.
            matchingValues[0].ArticleOption = option;
            resolvedValues.Add(matchingValues[0]);
        }

        // Ids that belong to no option with values are rejected. Every id is already known to be
        // positive, so FirstOrDefault returning 0 means none is unknown.
        HashSet<int> knownValueIds = options
                                     .SelectMany(GetSortedShopArticleOptionValues)
                                     .Select(value => value.Id ?? 0)
                                     .ToHashSet();
        int unknownValueId = optionValueIds.FirstOrDefault(id => !knownValueIds.Contains(id));
        if (unknownValueId > 0)
        {
            throw new ArgumentException(
                $"Der Optionswert {unknownValueId} gehört nicht zu den Optionen dieses Shop-Artikels.",
                parameterName);
        }

        return resolvedValues;
    }

    /// <summary>
    /// Prefers a case-insensitive language-code match, then the first language. It returns null
    /// when the article has no languages.
    /// </summary>
    private static ShopArticleLanguageModel? GetExistingShopArticleLanguage(ShopArticleModel article,
                                                                          string languageCode)
    {
        return article.Languages?.FirstOrDefault(language => string.Equals(
                                                     language.LanguageCode, languageCode,
                                                     StringComparison.OrdinalIgnoreCase)) ??
               article.Languages?.FirstOrDefault();
    }

    private static void UpdateShopArticleVariantGrundpreis(
        ShopContext context,
        ShopArticleVariantModel variant,
        string languageCode)
    {
        // When Grundpreis is off, the cached results are reset to zero and null rather than left
        // stale.
        if (!(variant.UseGrundpreis ?? false))
        {
            variant.LatestCalculationResultValue1 = 0m;
            variant.LatestCalculationResultUnit1 = null;
            variant.LatestCalculationResultValue2 = 0m;
            variant.LatestCalculationResultUnit2 = null;
            return;
        }

        // All four quantities must be positive or non-blank before any calculation runs.
        if ((variant.GrundpreisMasseinheitValue ?? 0m) <= 0m
            || string.IsNullOrWhiteSpace(variant.GrundpreisMasseinheitUnit)
            || (variant.GrundpreisBasiseinheitValue ?? 0m) <= 0m
            || string.IsNullOrWhiteSpace(variant.GrundpreisBasiseinheitUnit))
        {
            throw new InvalidOperationException("Bitte geben Sie gültige Werte für den Grundpreis ein.");
        }

        // The price comes from the variant's language entry for languageCode, and the currency
        // from the legal entity's default.
        decimal price = variant.GetLanguage(languageCode, context).Price;
        string currencyCode = new ShopLegalEntityController(context).DefaultCurrencyCode;
        var result = NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis.ShopGrundpreisCalculator.CalculateGrundpreis(
            price,
            currencyCode,
            variant.GrundpreisMasseinheitValue ?? 0m,
            variant.GrundpreisMasseinheitUnit,
            variant.GrundpreisBasiseinheitValue ?? 0m,
            variant.GrundpreisBasiseinheitUnit);

        // An empty formatted result is treated as an invalid unit combination.
        if (string.IsNullOrWhiteSpace(result?.Formatted))
        {
            throw new InvalidOperationException("Bitte geben Sie gültige Einheiten für den Grundpreis ein.");
        }

        variant.LatestCalculationResultValue1 = result?.Value1 ?? 0m;
        variant.LatestCalculationResultUnit1 = result?.Unit1;
        variant.LatestCalculationResultValue2 = result?.Value2 ?? 0m;
        variant.LatestCalculationResultUnit2 = result?.Unit2;
    }

    private static void StoreShopArticleVariantsForAutomation(
        ShopContext context,
        ShopArticleModel article,
        IEnumerable<ShopArticleVariantModel> variants)
    {
        // All variants in the sequence are stored inside a single WrapInTransaction call on one
        // controller.
        ShopArticleVariantController variantController = new(context);
        int articleId = article.Id ?? 0;
        variantController.WrapInTransaction(() =>
        {
            foreach (ShopArticleVariantModel variant in variants)
            {
                variant.Article = article;
                variant.ArticleId = articleId;
                variantController.StoreForAutomation(variant);
                // Language rows are linked after the first store so ArticleVariantId takes the
                // variant's Id as it stands then. The second store then saves the linked
                // languages. A null Languages list is skipped.
                foreach (var language in variant.Languages ?? new List<ShopArticleVariantLanguageModel>())
                {
                    language.ArticleVariant = variant;
                    language.ArticleVariantId = variant.Id ?? 0;
                }

                variantController.StoreForAutomation(variant);
            }
        });
    }
}
