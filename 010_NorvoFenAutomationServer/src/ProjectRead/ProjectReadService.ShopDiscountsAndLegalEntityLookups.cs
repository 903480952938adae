/*
 * Shop discount vouchers and shop legal entity lookups, as methods of ProjectReadService. Each
 * public operation runs inside OpenProject, read-write for the two mutations and read-only for the
 * list. Inside it, EnsureReadableShop supplies the ShopContext and a ShopDiscountController does
 * the reads and writes. Restriction updates compute target article and category ID lists, compare
 * them with the stored ones, write only when they differ, then reload the voucher for the result.
 * The legal entity helpers turn optional page, article or file inputs into object ID strings with
 * three outcomes: null leaves a field unchanged, an empty string clears it, and any other value
 * sets it.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Rejects ids of zero or below before touching the controller, then scans the full
    /// GetAll(true) list in memory. A model with a null Id compares as 0 and so can never match a
    /// valid id. parameterName is passed through so the exception names the caller's argument.
    /// </summary>
    private static ShopDiscountModel GetShopDiscount(ShopDiscountController discountController, int discountId, string parameterName)
    {
        if (discountId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, discountId, "Eine gültige Shop-Gutschein-ID muss größer als 0 sein.");
        }

        // This loads every discount to find one, so the cost of each lookup grows with the number
        // of vouchers.
        ShopDiscountModel? discount = discountController.GetAll(true)
            .FirstOrDefault(discount => discount.Id.GetValueOrDefault() == discountId);

        return discount ?? throw new InvalidOperationException($"Der Shop-Gutschein mit ID {discountId} wurde nicht gefunden.");
    }

    /// <summary>
    /// Per-currency amounts live in the Languages collection, matched on LanguageCode against
    /// currencyCode with EqualsNoCase. An existing row is returned as is. Otherwise a new row is
    /// created and attached to the discount, so the caller can set Amount on the returned instance
    /// and the change lands in discount.Languages.
    /// </summary>
    private static ShopDiscountLanguageModel GetShopDiscountAmount(ShopDiscountModel discount, string currencyCode)
    {
        ShopDiscountLanguageModel? amount = discount.Languages?
            .FirstOrDefault(item => item.LanguageCode.EqualsNoCase(currencyCode));

        if (amount != null)
        {
            return amount;
        }

        // DiscountId is copied from the discount and is 0 when the discount has no Id yet. Amount
        // keeps its default until the caller sets it.
        amount = new ShopDiscountLanguageModel
        {
            DiscountId = discount.Id.GetValueOrDefault(),
            Discount = discount,
            LanguageCode = currencyCode
        };

        // A discount with no rows gets a new list here, so the Add below cannot fail on a null
        // collection.
        discount.Languages ??= new List<ShopDiscountLanguageModel>();
        discount.Languages.Add(amount);
        return amount;
    }

    /// <summary>
    /// Checks run in this order and the first failure throws with a user-facing message. ignoreId
    /// excludes a record from the duplicate-code check, so a discount can be saved again under its
    /// own code.
    /// </summary>
    private static void ValidateShopDiscount(ShopContext context, ShopDiscountModel discount, int ignoreId)
    {
        if (String.IsNullOrWhiteSpace(discount.Code))
        {
            throw new InvalidOperationException("Bitte geben Sie einen Gutschein-Code ein.");
        }

        // Only the trimmed code is checked for duplicates, so " ABC " is tested as "ABC";
        // discount.Code itself is not changed here.
        if (DiscountCertCodeGenerator.ExistsDiscountCode(discount.Code.Trim(), context, ignoreId))
        {
            throw new InvalidOperationException("Der Gutschein-Code ist bereits vorhanden.");
        }

        // Null Languages becomes an empty array, which then fails the length check. Amounts [5, 0]
        // fail because one value is not positive.
        decimal[] amounts = discount.Languages?.Select(language => language.Amount).ToArray() ?? [];
        if (amounts.Length == 0 || amounts.Any(amount => amount <= 0))
        {
            throw new InvalidOperationException("Bitte geben Sie einen Gutschein-Wert ein.");
        }

        // For percentage vouchers every amount must be at most 100, so 100 passes and 100.5 fails.
        if (discount.AmountMode == ShopAmountMode.Percentage && amounts.Any(amount => amount > 100))
        {
            throw new InvalidOperationException("Der prozentuale Gutschein-Wert darf nicht größer als 100 % sein.");
        }

        if (discount.LimitCount && discount.UsageCount < 1)
        {
            throw new InvalidOperationException("Bitte geben Sie mindestens eine Verwendung an.");
        }

        // Only the Date parts are compared with >=, so a start and end on the same calendar day
        // are rejected even when the times differ. The window must cross at least one day
        // boundary.
        if (discount.LimitValidUntil
            && discount.ValidFrom.Date >= discount.ValidUntil.Date)
        {
            throw new InvalidOperationException("Das Startdatum muss vor dem Enddatum liegen.");
        }
    }

    /// <summary>
    /// Removes duplicates and sorts ascending, so [7, 3, 7] becomes [3, 7]. Each id is then checked
    /// through GetShopArticle and the result discarded. Any exception from that call aborts the
    /// update before anything is stored. An empty input gives an empty list.
    /// </summary>
    private static IReadOnlyList<int> ResolveShopDiscountArticleIds(ShopContext context, IEnumerable<int> articleIds)
    {
        ShopArticleController controller = new(context);
        List<int> ids = articleIds.Distinct().OrderBy(id => id).ToList();
        foreach (int articleId in ids)
        {
            GetShopArticle(controller, articleId, nameof(articleIds));
        }

        return ids;
    }

    /// <summary>
    /// Same normalisation and existence check as for articles, applied to category ids through
    /// GetShopCategory.
    /// </summary>
    private static IReadOnlyList<int> ResolveShopDiscountCategoryIds(ShopContext context, IEnumerable<int> categoryIds)
    {
        ShopCategoryController controller = new(context);
        List<int> ids = categoryIds.Distinct().OrderBy(id => id).ToList();
        foreach (int categoryId in ids)
        {
            GetShopCategory(controller, categoryId, nameof(categoryIds));
        }

        return ids;
    }

    /// <summary>
    /// Order does not matter, but duplicates do: [2, 1] equals [1, 2], while [1, 1, 2] does not
    /// equal [1, 2].
    /// </summary>
    private static bool IdsEqual(IEnumerable<int> left, IEnumerable<int> right)
    {
        return left.OrderBy(id => id).SequenceEqual(right.OrderBy(id => id));
    }

    /// <summary>
    /// For each dimension, a null array keeps the stored ids, and an array replaces them. An empty
    /// array or the clear flag empties them. For example, articleIds [5] with categoryIds null
    /// replaces the article list with [5] and rewrites the category list unchanged.
    /// </summary>
    public ShopDiscountMutationResult UpdateShopDiscountRestrictions(
        string projectPath,
        int discountId,
        int[]? articleIds = null,
        int[]? categoryIds = null,
        bool clearArticleRestrictions = false,
        bool clearCategoryRestrictions = false)
    {
        return OpenProject(
            projectPath,
            NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                // These argument checks run inside the OpenProject callback, so they happen only
                // after the project has been opened read-write.
                if (articleIds != null && clearArticleRestrictions)
                {
                    throw new ArgumentException("articleIds und clearArticleRestrictions dürfen nicht kombiniert werden.", nameof(articleIds));
                }

                if (categoryIds != null && clearCategoryRestrictions)
                {
                    throw new ArgumentException("categoryIds und clearCategoryRestrictions dürfen nicht kombiniert werden.", nameof(categoryIds));
                }

                bool updateArticles = articleIds != null || clearArticleRestrictions;
                bool updateCategories = categoryIds != null || clearCategoryRestrictions;
                // A call that names neither dimension is rejected rather than returned as a no-op.
                if (!updateArticles && !updateCategories)
                {
                    throw new InvalidOperationException("Geben Sie articleIds, categoryIds, clearArticleRestrictions oder clearCategoryRestrictions an.");
                }

                ShopContext context = EnsureReadableShop(project);
                ShopDiscountController discountController = new(context);
                ShopDiscountModel discount = GetShopDiscount(discountController, discountId, nameof(discountId));
                // The id taken from the loaded model is used for the relation reads and writes; it
                // equals discountId because the lookup matched on it.
                int resolvedDiscountId = discount.Id.GetValueOrDefault();
                int[] currentArticleIds = discountController.GetArticleRestrictionIdsForAutomation(resolvedDiscountId);
                int[] currentCategoryIds = discountController.GetCategoryRestrictionIdsForAutomation(resolvedDiscountId);

                // With clearArticleRestrictions set, articleIds is null, so an empty array is
                // resolved and the target becomes an empty list.
                IReadOnlyList<int> targetArticleIds = updateArticles
                    ? ResolveShopDiscountArticleIds(context, articleIds ?? Array.Empty<int>())
                    : currentArticleIds;
                IReadOnlyList<int> targetCategoryIds = updateCategories
                    ? ResolveShopDiscountCategoryIds(context, categoryIds ?? Array.Empty<int>())
                    : currentCategoryIds;

                // Only dimensions whose id sets actually differ are reported. Passing the stored
                // ids in another order therefore changes nothing and skips the write.
                List<string> changedFields = new();
                if (!IdsEqual(currentArticleIds, targetArticleIds))
                {
                    changedFields.Add("ArticleRestrictions");
                }

                if (!IdsEqual(currentCategoryIds, targetCategoryIds))
                {
                    changedFields.Add("CategoryRestrictions");
                }

                List<string> warnings = new();
                if (changedFields.Count > 0)
                {
                    // Both lists are stored together. The dimension that was not requested is
                    // written back exactly as it was read.
                    discountController.StoreRestrictionsForAutomation(resolvedDiscountId, targetArticleIds, targetCategoryIds);
                    // Any warnings produced while marking the shop dirty are collected here and
                    // returned in the result instead of failing the call.
                    MarkShopDirtyIfPossible(context, "Shop-Gutschein-Einschränkungen wurden per AutomationServer geändert.", warnings);
                }

                // The voucher is read again after the write, so the returned info shows the stored
                // state rather than the pre-update model.
                ShopDiscountModel updatedDiscount = GetShopDiscount(discountController, discountId, nameof(discountId));
                return CreateShopDiscountMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_shop_discount_restrictions_update",
                    "The requested shop discount article/category restrictions were replaced through the runtime shop relation tables.",
                    "update_shop_discount_restrictions",
                    changedFields.Count > 0,
                    changedFields,
                    warnings,
                    ToShopDiscountInfo(updatedDiscount),
                    null,
                    new[] { "Shop discount restriction writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output." });
            });
    }

    /// <summary>
    /// Deletion requires an explicit confirmation flag. That flag is checked before the shop is
    /// opened, so no lookup happens without it.
    /// </summary>
    public ShopDiscountMutationResult DeleteShopDiscount(string projectPath, int discountId, bool confirmPermanentDelete = false)
    {
        return OpenProject(
            projectPath,
            NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadWrite,
            (project, resolvedProjectPath) =>
            {
                if (!confirmPermanentDelete)
                {
                    throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um den Shop-Gutschein dauerhaft zu löschen.");
                }

                ShopContext context = EnsureReadableShop(project);
                ShopDiscountController discountController = new(context);
                ShopDiscountModel discount = GetShopDiscount(discountController, discountId, nameof(discountId));
                // The snapshot is taken before the delete so the result can still describe the
                // removed voucher.
                ShopDiscountInfo deletedDiscount = ToShopDiscountInfo(discount);

                // Changed is reported as true unconditionally, since reaching this point means a
                // voucher was found and passed to the delete.
                discountController.DeleteForAutomation(discount);

                List<string> warnings = new();
                MarkShopDirtyIfPossible(context, "Shop-Gutschein wurde per AutomationServer gelöscht.", warnings);
                return CreateShopDiscountMutationResult(
                    project,
                    resolvedProjectPath,
                    "zp_shop_discount_delete",
                    "The requested shop discount voucher was permanently deleted through the runtime shop discount model.",
                    "delete_shop_discount",
                    true,
                    new[] { "Discount" },
                    warnings,
                    null,
                    deletedDiscount,
                    null);
            });
    }

    /// <summary>
    /// Opened read-only. Vouchers are sorted by code with ordinal case-insensitive comparison, then
    /// by Id, so equal codes keep a fixed order; a null Id sorts as 0.
    /// </summary>
    public ShopDiscountsListResult ListShopDiscounts(string projectPath)
    {
        return OpenProject(
            projectPath,
            NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadOnly,
            (project, resolvedProjectPath) =>
            {
                ShopContext context = EnsureReadableShop(project);
                ShopDiscountController discountController = new(context);
                List<ShopDiscountInfo> discounts = discountController.GetAll(true)
                    .OrderBy(discount => discount.Code, StringComparer.OrdinalIgnoreCase)
                    .ThenBy(discount => discount.Id.GetValueOrDefault())
                    .Select(ToShopDiscountInfo)
                    .ToList();

                // Count always equals the length of Discounts because both come from the same
                // materialised list.
                return new ShopDiscountsListResult(
                    Metadata: Mcp.AutomationServerDiscovery.CreateMetadata(
                        "zp_shop_discounts_list",
                        "Use this result to inspect shop discount voucher IDs, codes, amount modes, validity windows, usage limits, and article/category restrictions before changing discounts.",
                        [
                            "Use discount.id as discountId for zp_shop_discount_update, zp_shop_discount_restrictions_update, or zp_shop_discount_delete.",
                            "Create new simple vouchers with zp_shop_discount_create."
                        ],
                        [
                            "zp_shop_summary_get",
                            "zp_shop_discount_create",
                            "zp_shop_discount_update",
                            "zp_shop_discount_restrictions_update",
                            "zp_shop_discount_delete",
                            "zp_usage_guide"
                        ],
                        [
                            "The shop must be enabled and the shop database must be readable.",
                            "Article/category restrictions are ID lists; call zp_shop_articles_list and zp_shop_categories_list before replacing them."
                        ],
                        true),
                    Project: BuildProjectInfo(project, resolvedProjectPath),
                    Shop: ToShopStateInfo(project),
                    Count: discounts.Count,
                    Discounts: discounts);
            });
    }

    /// <summary>
    /// The warnings are copied into a new list first, so MarkShopOutputDirtyForAutomation can
    /// append to it without changing the caller's list. The same copied list goes into the mutation
    /// info together with the refresh info returned by that call.
    /// </summary>
    private static ShopLegalEntityMutationResult CreateShopLegalEntityMutationResult(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopLegalEntityInfo? legalEntity,
        ShopLegalEntityInfo? deletedLegalEntity)
    {
        List<string> outputWarnings = warnings.ToList();
        AutomationMutationRefreshInfo outputRefresh = MarkShopOutputDirtyForAutomation(project, changed, outputWarnings, "Shop-Mandanten wurden per AutomationServer geändert.");
        return new ShopLegalEntityMutationResult(
            Metadata: Mcp.AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                [
                    "Call zp_shop_legal_entities_list to refresh legal entity IDs and linked counts.",
                    "Use legalEntityId from that list for later payment/shipment tools.",
                    "Use zp_shop_legal_entity_references_update when page/article/file references should be resolved from numeric IDs."
                ],
                [
                    "zp_shop_legal_entities_list",
                    "zp_shop_legal_entity_references_update",
                    "zp_pages_list",
                    "zp_page_articles_list",
                    "zp_assets_list",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                ],
                [
                    "Shop legal entity writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    "Legal page/file reference updates can validate and normalize existing page/article/file IDs through zp_shop_legal_entity_references_update."
                ]),
            Mutation: new AutomationMutationInfo(operation, changed, changedFields, outputWarnings, outputRefresh),
            Project: BuildProjectInfo(project, resolvedProjectPath),
            Shop: ToShopStateInfo(project),
            LegalEntity: legalEntity,
            DeletedLegalEntity: deletedLegalEntity);
    }

    /// <summary>
    /// A null Id maps to 0, and a null PaymentMethods or ShipmentCostSets collection maps to a
    /// count of 0. The VAT factors are materialised into a list so the info object holds its own
    /// values.
    /// </summary>
    private static ShopLegalEntityInfo ToShopLegalEntityInfo(ShopLegalEntityModel legalEntity)
    {
        return new ShopLegalEntityInfo(
            legalEntity.Id.GetValueOrDefault(),
            legalEntity.Name,
            legalEntity.LanguageCode,
            legalEntity.CurrencyCode,
            legalEntity.DecimalSeparator,
            legalEntity.ThousandsSeparator,
            legalEntity.GetVatFactors().ToList(),
            legalEntity.AgbPageOid,
            legalEntity.RevocationPageOid,
            legalEntity.ShipmentCostsPageOid,
            legalEntity.PrivacyPageOid,
            legalEntity.EMailAttachment01FileOid,
            legalEntity.EMailAttachment02FileOid,
            legalEntity.PaymentMethods?.Count ?? 0,
            legalEntity.ShipmentCostSets?.Count ?? 0);
    }

    /// <summary>
    /// Same pattern as the discount lookup. Ids of zero or below are rejected, then
    /// GetAllForAutomation is scanned in memory, and a missing entity raises
    /// InvalidOperationException.
    /// </summary>
    private static ShopLegalEntityModel GetShopLegalEntity(ShopLegalEntityController legalEntityController, int legalEntityId, string parameterName)
    {
        if (legalEntityId <= 0)
        {
            throw new ArgumentOutOfRangeException(parameterName, legalEntityId, "Eine gültige Shop-Mandanten-ID muss größer als 0 sein.");
        }

        ShopLegalEntityModel? legalEntity = legalEntityController.GetAllForAutomation()
            .FirstOrDefault(entity => entity.Id.GetValueOrDefault() == legalEntityId);

        return legalEntity ?? throw new InvalidOperationException($"Der Shop-Mandant mit ID {legalEntityId} wurde nicht gefunden.");
    }

    /// <summary>
    /// Exactly one of oid, pageId, articleId or clear may be given. None returns null, meaning
    /// leave the field alone. clear returns an empty string, and the other inputs return the object
    /// ID string of the resolved page or article.
    /// </summary>
    private static string? ResolveOptionalShopLegalEntityPageReference(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project,
        string? oid,
        int? pageId,
        int? articleId,
        bool clear,
        string parameterName)
    {
        // A non-null oid counts even when blank. oid "x" together with clear true gives a count of
        // 2 and throws.
        int predicateCount = (oid != null ? 1 : 0) + (pageId.HasValue ? 1 : 0) + (articleId.HasValue ? 1 : 0) + (clear ? 1 : 0);
        if (predicateCount == 0)
        {
            return null;
        }

        if (predicateCount > 1)
        {
            throw new ArgumentException($"Geben Sie für „{parameterName}“ nur oid, pageId, articleId oder clear an.", parameterName);
        }

        if (clear)
        {
            return String.Empty;
        }

        if (pageId.HasValue)
        {
            NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage page = project.PageManager.GetPageByID(pageId.Value)
                ?? throw new InvalidOperationException($"Die Seite mit ID {pageId.Value} wurde nicht gefunden.");
            return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.BuildObjectIDString(page);
        }

        if (articleId.HasValue)
        {
            NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article = project.ArticleManager.GetArticleByID(articleId.Value)
                ?? throw new InvalidOperationException($"Der Artikel mit ID {articleId.Value} wurde nicht gefunden.");
            return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.BuildObjectIDString(article);
        }

        // If NormalizeOptional returns null for the given oid, the result is an empty string, the
        // same as clear.
        string? normalizedOid = NormalizeOptional(oid);
        if (normalizedOid == null)
        {
            return String.Empty;
        }

        // Oids classified as Unknown are tried as a page first and then as an article, so an oid
        // matching both resolves to the page. Any other recognised type, such as File, is
        // rejected.
        var objectType = NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.DetectObjectType(normalizedOid);
        if (objectType != NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.Unknown
            && objectType != NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.Page
            && objectType != NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.Article)
        {
            throw new ArgumentException($"„{parameterName}“ muss eine Seiten- oder Artikel-ObjectID sein.", parameterName);
        }

        // An oid classified as Page skips the article lookup, so if no page matches it falls
        // through to the not-found error.
        NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage? pageByOid = (objectType == NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.Unknown || objectType == NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.Page)
            ? project.PageManager.GetPageByObjectIDLazy(normalizedOid)
            : null;
        if (pageByOid != null)
        {
            return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.BuildObjectIDString(pageByOid);
        }

        NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle? articleByOid = (objectType == NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.Unknown || objectType == NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.Article)
            ? project.ArticleManager.GetArticleByIDLazy(normalizedOid)
            : null;
        if (articleByOid != null)
        {
            return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.BuildObjectIDString(articleByOid);
        }

        throw new InvalidOperationException($"Die Seiten-/Artikel-Referenz „{normalizedOid}“ wurde nicht gefunden.");
    }

    /// <summary>
    /// Same three-outcome contract as the page resolver, with oid, fileAssetId or clear as the only
    /// inputs.
    /// </summary>
    private static string? ResolveOptionalShopLegalEntityFileReference(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project,
        string? oid,
        int? fileAssetId,
        bool clear,
        string parameterName)
    {
        int predicateCount = (oid != null ? 1 : 0) + (fileAssetId.HasValue ? 1 : 0) + (clear ? 1 : 0);
        if (predicateCount == 0)
        {
            return null;
        }

        if (predicateCount > 1)
        {
            throw new ArgumentException($"Geben Sie für „{parameterName}“ nur oid, fileAssetId oder clear an.", parameterName);
        }

        if (clear)
        {
            return String.Empty;
        }

        if (fileAssetId.HasValue)
        {
            NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.WebFileAsset fileAsset = project.AssetManager.GetFileAssetByID(fileAssetId.Value)
                ?? throw new InvalidOperationException($"Das Datei-Asset mit ID {fileAssetId.Value} wurde nicht gefunden.");
            return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.BuildObjectIDString(fileAsset);
        }

        string? normalizedOid = NormalizeOptional(oid);
        if (normalizedOid == null)
        {
            return String.Empty;
        }

        // Only File or Unknown oids are looked up as file assets; a lookup that finds nothing
        // raises InvalidOperationException. Every other recognised type gets an ArgumentException
        // instead.
        var objectType = NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.DetectObjectType(normalizedOid);
        if (objectType == NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.File || objectType == NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.Unknown)
        {
            NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.WebFileAsset fileAsset = project.AssetManager.GetFileAssetByObjectIDLazy(normalizedOid)
                ?? throw new InvalidOperationException($"Die Datei-Referenz „{normalizedOid}“ wurde nicht gefunden.");
            return NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.BuildObjectIDString(fileAsset);
        }

        throw new ArgumentException($"„{parameterName}“ muss eine Datei-ObjectID sein.", parameterName);
    }

    /// <summary>
    /// Allows at most one legal entity per language code, compared with EqualsNoCase. ignoreId
    /// skips the entity being edited. Entities with a null Id compare as 0, so ignoreId 0 also
    /// skips them.
    /// </summary>
    private static void EnsureShopLegalEntityLanguageAvailable(ShopLegalEntityController legalEntityController, string languageCode, int ignoreId)
    {
        ShopLegalEntityModel? existing = legalEntityController.GetAllForAutomation()
            .FirstOrDefault(entity => entity.Id.GetValueOrDefault() != ignoreId && entity.LanguageCode.EqualsNoCase(languageCode));
        if (existing != null)
        {
            throw new InvalidOperationException($"Es ist bereits ein Shop-Mandant mit der Sprache „{languageCode}“ vorhanden.");
        }
    }

    /// <summary>
    /// A non-empty explicit array wins, and fallback is used only when the array is null or empty.
    /// For example, input [19, 7, 19] becomes [7, 19] if both values pass IsSelectableVatFactor. If
    /// every explicit value fails that filter, the result is empty and fallback is not consulted.
    /// </summary>
    private static IReadOnlyList<decimal> NormalizeShopVatFactors(decimal[]? vatFactors, decimal? fallback)
    {
        decimal[] source = vatFactors is { Length: > 0 }
            ? vatFactors
            : fallback.HasValue
                ? new[] { fallback.Value }
                : Array.Empty<decimal>();

        return source
            .Where(ShopLegalEntityModelExtensions.IsSelectableVatFactor)
            .Distinct()
            .OrderBy(factor => factor)
            .ToArray();
    }
}
