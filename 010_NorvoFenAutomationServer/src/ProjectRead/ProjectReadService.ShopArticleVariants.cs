/*
 * Creates, deletes and lists the variants of one shop article in a project, and returns result
 * records that carry usage metadata. Each public method runs inside OpenProject, which create and
 * delete open with ReadOnlyMode.Open and listing opens with ReadOnlyMode.ForceReadOnly. Each one
 * requires a readable shop and builds its controllers over one shared ShopContext. The create and
 * delete methods load the article's variants sorted by order position, edit that list, renumber
 * it, store the whole list back and mark the shop dirty. They then reload the article, so the
 * returned info reflects what was stored rather than the in-memory edit.
 */
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Adds a variant with the given number and option-value combination to an existing article, at
    /// a 1-based position. An omitted weight falls back to the article's weight, and omitted prices
    /// fall back to the article's entry for the resolved language. The variant gets exactly one
    /// language entry.
    /// </summary>
    public ShopArticleVariantMutationResult CreateShopArticleVariant(
        string projectPath,
        int articleId,
        string number,
        int[] optionValueIds,
        decimal? price = null,
        string? languageCode = null,
        decimal? nonReducedPrice = null,
        string? vendor = null,
        string? ean = null,
        decimal? weight = null,
        string? imageOid = null,
        int? position = null,
        bool? useGrundpreis = null,
        decimal? grundpreisMasseinheitValue = null,
        string? grundpreisMasseinheitUnit = null,
        decimal? grundpreisBasiseinheitValue = null,
        string? grundpreisBasiseinheitUnit = null)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.Open,
            (project, resolvedProjectPath) =>
            {
                // Every controller and helper in this call works on this single context, and the
                // same context is later stored and marked dirty.
                ShopContext shopContext = EnsureReadableShop(project);
                ShopArticleController articleController = new(shopContext);
                ShopArticlesCategoriesController categoryController = new(shopContext);

                ShopArticleModel article = GetShopArticle(articleController, articleId, nameof(articleId));
                // The IDs are resolved against this article, and the resolved value models, not
                // the raw IDs, are attached to the new variant.
                IReadOnlyList<ShopArticleOptionValueModel> optionValues = ResolveShopArticleVariantOptionValues(
                    article,
                    optionValueIds,
                    nameof(optionValueIds));
                List<ShopArticleVariantModel> variants = GetSortedShopArticleVariants(article).ToList();
                // With three existing variants, an omitted position becomes 4. The validation is
                // given 4 (count + 1) as its upper bound, one past the last existing position.
                int createdPosition = position ?? variants.Count + 1;
                ValidateOneBasedPosition(createdPosition, variants.Count + 1, nameof(position));
                string resolvedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);
                // This may be null when the article has no entry for the language; the price
                // fallbacks below then end at 0m.
                ShopArticleLanguageModel? articleLanguage = GetExistingShopArticleLanguage(article, resolvedLanguageCode);
                // The image is resolved only when an OID is supplied; otherwise the variant has no
                // image.
                string? resolvedImageOid = imageOid == null ? null : ResolveShopImageOid(project, imageOid, nameof(imageOid));

                ShopArticleVariantModel variant = new()
                {
                    ArticleId = article.Id ?? 0,
                    Article = article,
                    Number = NormalizeRequired(number, nameof(number)),
                    Vendor = NormalizeOptional(vendor),
                    Ean = NormalizeOptional(ean),
                    Weight = weight ?? article.Weight,
                    ImageOid = resolvedImageOid,
                    OrderPosition = ToShopVariantOrderPosition(createdPosition),
                    OptionValues = optionValues.ToList(),
                    UseGrundpreis = useGrundpreis,
                    GrundpreisMasseinheitValue = grundpreisMasseinheitValue,
                    GrundpreisMasseinheitUnit = NormalizeOptional(grundpreisMasseinheitUnit),
                    GrundpreisBasiseinheitValue = grundpreisBasiseinheitValue,
                    GrundpreisBasiseinheitUnit = NormalizeOptional(grundpreisBasiseinheitUnit),
                    Languages =
                    [
                        new ShopArticleVariantLanguageModel
                        {
                            LanguageCode = resolvedLanguageCode,
                            Price = price ?? articleLanguage?.Price ?? 0m,
                            NonReducedPrice = nonReducedPrice ?? articleLanguage?.NonReducedPrice ?? 0m
                        }
                    ]
                };

                // The Grundpreis data is computed for the resolved language before the variant is
                // stored, so the stored record already contains it.
                UpdateShopArticleVariantGrundpreis(shopContext, variant, resolvedLanguageCode);
                variants.Add(variant);
                // The variant is first appended at the end, then moved to createdPosition while
                // the other variants are renumbered around it.
                NormalizeShopArticleVariantOrder(variants, variant, createdPosition);
                // The complete variant list is written back, not just the new variant, so the
                // renumbered positions of the other variants are persisted too.
                StoreShopArticleVariantsForAutomation(shopContext, article, variants);

                List<string> warnings = new();
                MarkShopDirtyIfPossible(
                    shopContext,
                    "Shop-Artikelvariante wurde per AutomationServer erstellt.",
                    warnings);

                // Reloading replaces the in-memory models with the stored state, including any ID
                // assigned during the store.
                ShopArticleModel reloaded = GetShopArticle(articleController, article.Id ?? 0, nameof(articleId));
                // The stored copy is matched by ID if the variant received a positive ID, and
                // otherwise by an ordinal comparison of its number. Last picks the final match in
                // sort order when numbers repeat, and throws if nothing matches.
                ShopArticleVariantModel reloadedVariant = GetSortedShopArticleVariants(reloaded).Last(item =>
                    variant.Id.GetValueOrDefault() > 0
                        ? item.Id.GetValueOrDefault() == variant.Id.GetValueOrDefault()
                        : string.Equals(item.Number, variant.Number, StringComparison.Ordinal));
                return CreateShopArticleVariantMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_shop_article_variant_create",
                    "The requested shop article variant was created with the supplied option-value combination.",
                    "create_shop_article_variant",
                    changed: true,
                    ["Variant", "OptionValues", "Languages", "OrderPosition"],
                    warnings,
                    ToShopArticleInfo(reloaded, categoryController),
                    ToShopArticleVariantInfo(project, reloaded, reloadedVariant, GetShopArticleVariantPosition(reloaded, reloadedVariant)),
                    null);
            });
    }

    /// <summary>
    /// Permanently removes one variant by its ID, then renumbers and stores the variants that
    /// remain on its article.
    /// </summary>
    public ShopArticleVariantMutationResult DeleteShopArticleVariant(
        string projectPath,
        int articleVariantId,
        bool confirmPermanentDelete = false)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.Open,
            (project, resolvedProjectPath) =>
            {
                // The confirmation is checked before the shop is touched, so a call without it
                // changes nothing.
                if (!confirmPermanentDelete)
                {
                    throw new InvalidOperationException(
                        "Setzen Sie confirmPermanentDelete=true, um die Shop-Artikelvariante dauerhaft zu löschen.");
                }

                ShopContext shopContext = EnsureReadableShop(project);
                ShopArticleController articleController = new(shopContext);
                ShopArticlesCategoriesController categoryController = new(shopContext);
                ShopArticleVariantController variantController = new(shopContext);
                (ShopArticleModel article, ShopArticleVariantModel variant) = GetShopArticleVariant(
                    shopContext,
                    articleVariantId,
                    nameof(articleVariantId));
                // The info is captured before deletion so the result can still describe the
                // removed variant, including its former position.
                ShopArticleVariantInfo deletedVariant = ToShopArticleVariantInfo(
                    project,
                    article,
                    variant,
                    GetShopArticleVariantPosition(article, variant));

                variantController.DeleteForAutomation(variant);
                // The article was loaded before the delete and may still list the variant, so the
                // variant is filtered out by ID before renumbering.
                List<ShopArticleVariantModel> remainingVariants = GetSortedShopArticleVariants(article)
                    .Where(item => item.Id.GetValueOrDefault() != articleVariantId)
                    .ToList();
                // Passing no inserted variant and no position only closes the gap left by the
                // deletion.
                NormalizeShopArticleVariantOrder(remainingVariants, null, null);
                StoreShopArticleVariantsForAutomation(shopContext, article, remainingVariants);

                // This warning is always returned because a referenced image asset stays in the
                // project.
                List<string> warnings =
                [
                    "Ein von der Variante referenziertes Bild-Asset wurde nicht gelöscht; nur die Shop-Artikelvariante wurde entfernt."
                ];
                MarkShopDirtyIfPossible(shopContext, "Shop-Artikelvariante wurde per AutomationServer gelöscht.", warnings);

                // The parameter name passed here is articleVariantId because that is the caller's
                // only input, even though the lookup is by article ID.
                ShopArticleModel reloaded = GetShopArticle(articleController, article.Id ?? 0, nameof(articleVariantId));
                return CreateShopArticleVariantMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_shop_article_variant_delete",
                    "The requested shop article variant was permanently deleted.",
                    "delete_shop_article_variant",
                    changed: true,
                    ["Variant"],
                    warnings,
                    ToShopArticleInfo(reloaded, categoryController),
                    null,
                    deletedVariant);
            });
    }

    /// <summary>
    /// Read-only listing of one article's variants, in the same sorted order the create and delete
    /// methods use, each with its computed position.
    /// </summary>
    public ShopArticleVariantsListResult ListShopArticleVariants(string projectPath, int articleId)
    {
        return OpenProject(
            projectPath,
            ReadOnlyMode.ForceReadOnly,
            (project, resolvedProjectPath) =>
            {
                ShopContext shopContext = EnsureReadableShop(project);
                ShopArticleController articleController = new(shopContext);
                ShopArticlesCategoriesController categoryController = new(shopContext);

                ShopArticleModel article = GetShopArticle(articleController, articleId, nameof(articleId));
                List<ShopArticleVariantInfo> articleVariants = GetSortedShopArticleVariants(article)
                    .Select(variant => ToShopArticleVariantInfo(
                        project,
                        article,
                        variant,
                        GetShopArticleVariantPosition(article, variant)))
                    .ToList();

                return new ShopArticleVariantsListResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_shop_article_variants_list",
                        "Use this result to inspect variants and their selected option-value combinations for one shop article before changing variants.",
                        [
                            "Use variant.id as articleVariantId for zp_shop_article_variant_update or zp_shop_article_variant_delete.",
                            "Call zp_shop_article_options_list when option names or value names are needed."
                        ],
                        [
                            "zp_shop_articles_list",
                            "zp_shop_article_options_list",
                            "zp_shop_article_variant_create",
                            "zp_shop_article_variant_update",
                            "zp_shop_article_variant_delete",
                            "zp_usage_guide"
                        ],
                        [
                            "The shop must be enabled and the shop database must be readable.",
                            "Variant option_values reference article option value IDs; call zp_shop_article_options_list for full option/value context."
                        ],
                        true),
                    BuildProjectInfo(project, resolvedProjectPath),
                    ToShopStateInfo(project),
                    ToShopArticleInfo(article, categoryController),
                    articleVariants.Count,
                    articleVariants);
            });
    }

    /// <summary>
    /// Builds the shared result for variant mutations. The warnings are copied first so that
    /// MarkShopOutputDirtyForAutomation can add its own entries without altering the caller's list.
    /// The publication info it returns is stored alongside the warnings in the mutation info.
    /// </summary>
    private static ShopArticleVariantMutationResult CreateShopArticleVariantMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopArticleInfo? article,
        ShopArticleVariantInfo? variant,
        ShopArticleVariantInfo? deletedVariant = null)
    {
        List<string> effectiveWarnings = warnings.ToList();
        AutomationMutationRefreshInfo publication = MarkShopOutputDirtyForAutomation(
            project,
            changed,
            effectiveWarnings,
            "Shop-Artikelvarianten wurden per AutomationServer geändert.");

        return new ShopArticleVariantMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                [
                    "Call zp_shop_article_variants_list to refresh variant IDs and selected option values.",
                    "Call zp_shop_article_options_list when option/value context is needed."
                ],
                [
                    "zp_shop_article_variants_list",
                    "zp_shop_article_options_list",
                    "zp_shop_articles_list",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                ],
                [
                    "Shop article variant writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    "Deleting a variant does not delete any referenced image asset."
                ],
                false),
            new AutomationMutationInfo(operation, changed, changedFields, effectiveWarnings, publication),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            article,
            variant,
            deletedVariant);
    }

    /// <summary>
    /// Flattens a variant into its info record, using the given position for display and also
    /// copying the raw OrderPosition. Language entries are sorted case-insensitively by code, and
    /// option values are sorted by their option's order and then their own order.
    /// </summary>
    private static ShopArticleVariantInfo ToShopArticleVariantInfo(
        WebProject project,
        ShopArticleModel article,
        ShopArticleVariantModel variant,
        int position)
    {
        // The image asset is looked up only for a non-blank OID; with a blank OID the info carries
        // no asset.
        NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.WebImageAsset? imageAsset = string.IsNullOrWhiteSpace(variant.ImageOid)
            ? null
            : project.AssetManager.GetImageAssetByObjectIDLazy(variant.ImageOid!);

        return new ShopArticleVariantInfo(
            variant.Id.GetValueOrDefault(),
            variant.ArticleId,
            position,
            variant.OrderPosition,
            variant.Number,
            variant.Vendor,
            variant.Ean,
            variant.Weight,
            variant.ImageOid,
            imageAsset == null ? null : ToAssetInfo(imageAsset),
            variant.UseGrundpreis,
            variant.GrundpreisMasseinheitValue,
            variant.GrundpreisMasseinheitUnit,
            variant.GrundpreisBasiseinheitValue,
            variant.GrundpreisBasiseinheitUnit,
            variant.LatestCalculationResultValue1,
            variant.LatestCalculationResultUnit1,
            variant.LatestCalculationResultValue2,
            variant.LatestCalculationResultUnit2,
            (variant.Languages ?? new List<ShopArticleVariantLanguageModel>())
                .OrderBy(language => language.LanguageCode, StringComparer.OrdinalIgnoreCase)
                .Select(language => new ShopArticleVariantLanguageInfo(
                    language.LanguageCode,
                    language.Price,
                    language.NonReducedPrice))
                .ToList(),
            GetSortedShopArticleVariantOptionValues(variant, article)
                .Select(value => ToShopArticleOptionValueInfo(
                    value,
                    GetShopArticleOptionValuePositionForArticle(article, value)))
                .ToList());
    }

    /// <summary>
    /// Loads a variant by ID together with its parent article. The variant instance found inside
    /// the article's own list is preferred, so edits and deletes act on the same object the article
    /// holds. The standalone copy is used only if the article's list lacks it.
    /// </summary>
    private static (ShopArticleModel Article, ShopArticleVariantModel Variant) GetShopArticleVariant(
        ShopContext context,
        int articleVariantId,
        string parameterName)
    {
        // IDs of zero or below are rejected up front, before any database lookup.
        if (articleVariantId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, articleVariantId, "Eine gültige Shop-Artikelvarianten-ID muss größer als 0 sein.");
        }

        ShopArticleVariantController variantController = new(context);
        ShopArticleVariantModel variant = variantController.GetArticleVariantById(articleVariantId)
            ?? throw new InvalidOperationException($"Die Shop-Artikelvariante mit ID {articleVariantId} wurde nicht gefunden.");
        ShopArticleController articleController = new(context);
        ShopArticleModel article = GetShopArticle(articleController, variant.ArticleId, parameterName);
        ShopArticleVariantModel variantFromArticle = GetSortedShopArticleVariants(article)
            .FirstOrDefault(item => item.Id.GetValueOrDefault() == articleVariantId)
            ?? variant;
        // The back-reference is set explicitly so later conversions see the freshly loaded parent
        // article.
        variantFromArticle.Article = article;

        return (article, variantFromArticle);
    }

    /// <summary>
    /// Sorts by OrderPosition and then by ID, with a missing ID treated as 0. Example: two variants
    /// that both have OrderPosition 2, with IDs 7 and 5, come out as 5 and then 7. A null variant
    /// list yields an empty list.
    /// </summary>
    private static IReadOnlyList<ShopArticleVariantModel> GetSortedShopArticleVariants(ShopArticleModel article)
    {
        return (article.Variants ?? new List<ShopArticleVariantModel>())
            .OrderBy(variant => variant.OrderPosition)
            .ThenBy(variant => variant.Id.GetValueOrDefault())
            .ToList();
    }

    /// <summary>
    /// Returns a variant's option values ordered by their option's order position, then their own
    /// order position, then ID. Values without a loaded ArticleOption are given the matching option
    /// from the article, and the value models are changed in place. Without an article, those
    /// options stay null and sort as position 0.
    /// </summary>
    private static IReadOnlyList<ShopArticleOptionValueModel> GetSortedShopArticleVariantOptionValues(
        ShopArticleVariantModel variant,
        ShopArticleModel? article = null)
    {
        IReadOnlyList<ShopArticleOptionModel> articleOptions = article == null
            ? Array.Empty<ShopArticleOptionModel>()
            : GetSortedShopArticleOptions(article);

        return (variant.OptionValues ?? new List<ShopArticleOptionValueModel>())
            .Select(value =>
            {
                // The ??= assignment fills the option in only when it is missing, so an option
                // that is already loaded is never replaced.
                value.ArticleOption ??= articleOptions.FirstOrDefault(option => option.Id.GetValueOrDefault() == value.ArticleOptionId);
                return value;
            })
            .OrderBy(value => value.ArticleOption?.OrderPosition ?? 0)
            .ThenBy(value => value.OrderPosition)
            .ThenBy(value => value.Id.GetValueOrDefault())
            .ToList();
    }
}
