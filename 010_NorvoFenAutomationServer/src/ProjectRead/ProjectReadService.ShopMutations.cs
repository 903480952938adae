/*
 * Changes and reads shop data inside a project: it updates one article variant, lists shop
 * categories, and creates or updates a category. Each method does its work in a callback given to
 * OpenProject, which supplies the opened project and its resolved path. Listing opens the project
 * read-only; the three mutations open it read-write. The updates record the name of each field
 * they actually modify in changedFields. They store data and mark the shop dirty only when that
 * list is non-empty, then build a result with tool metadata. Creation always stores the new
 * category and reports it as changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.AutomationServer.ProjectRead
{
    public sealed partial class ProjectReadService
    {
        /// <summary>
        /// Partial update of one variant: a null argument, or false for clearImage, leaves that
        /// field untouched. languageCode only chooses which language row receives price and
        /// nonReducedPrice. It is also passed to the Grundpreis recomputation. The result's changed
        /// flag is true only when at least one field really differed.
        /// </summary>
        public ShopArticleVariantMutationResult UpdateShopArticleVariant(
            string projectPath,
            int articleVariantId,
            string? number = null,
            int[]? optionValueIds = null,
            decimal? price = null,
            string? languageCode = null,
            decimal? nonReducedPrice = null,
            string? vendor = null,
            string? ean = null,
            decimal? weight = null,
            string? imageOid = null,
            bool clearImage = false,
            int? position = null,
            bool? useGrundpreis = null,
            decimal? grundpreisMasseinheitValue = null,
            string? grundpreisMasseinheitUnit = null,
            decimal? grundpreisBasiseinheitValue = null,
            string? grundpreisBasiseinheitUnit = null)
        {
            // Read-write mode is needed because the callback may store variants and mark the shop
            // dirty.
            return OpenProject(
                projectPath,
                NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadWrite,
                (project, resolvedProjectPath) =>
                {
                    // Rejects a request that names no field before the shop is touched.
                    // languageCode is not in this check because on its own it selects a language
                    // but changes nothing.
                    if (number is null &&
                        optionValueIds is null &&
                        price is null &&
                        nonReducedPrice is null &&
                        vendor is null &&
                        ean is null &&
                        weight is null &&
                        imageOid is null &&
                        clearImage is false &&
                        position is null &&
                        useGrundpreis is null &&
                        grundpreisMasseinheitValue is null &&
                        grundpreisMasseinheitUnit is null &&
                        grundpreisBasiseinheitValue is null &&
                        grundpreisBasiseinheitUnit is null)
                    {
                        throw new ArgumentException("Geben Sie mindestens ein zu änderndes Variantenfeld an.", nameof(number));
                    }

                    // Setting a new image and clearing it contradict each other, so this is
                    // rejected before any field is modified.
                    if (imageOid is not null &&
                        clearImage is true)
                    {
                        throw new ArgumentException("imageOid und clearImage können nicht gleichzeitig gesetzt werden.", nameof(imageOid));
                    }

                    var shopContext = EnsureReadableShop(project);
                    var shopArticleController = new ShopArticleController(shopContext);
                    var articleCategoryController = new ShopArticlesCategoriesController(shopContext);
                    // Resolves both the variant and the article that owns it from the single
                    // variant ID. The article is needed later for option values, ordering and
                    // storing.
                    var (article, variant) = GetShopArticleVariant(shopContext, articleVariantId, nameof(articleVariantId));
                    // Snapshot of the article's variants in sorted order, materialized with
                    // ToList. Its Count bounds the allowed position. The reorder step and the
                    // store call both work on this same list instance, so reordered siblings are
                    // saved along with the variant.
                    var variantsBeforeUpdate = GetSortedShopArticleVariants(article)
                        .ToList();
                    // Collects the names of modified fields. Its Count decides whether anything is
                    // stored and becomes the result's changed flag.
                    var changedFields = new List<string>();
                    // Resolved unconditionally, not only for price changes, because
                    // UpdateShopArticleVariantGrundpreis below also receives this code.
                    var normalizedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);

                    // Only the number goes through NormalizeRequired, and only when supplied. A
                    // null stays null, so the helper receives no requested value.
                    SetOptionalStringIfChanged(
                        changedFields,
                        nameof(variant.Number),
                        () => variant.Number,
                        value => variant.Number = value,
                        number is null
                            ? null
                            : NormalizeRequired(number, nameof(number)));
                    // Vendor and EAN are passed to the helper exactly as given, with no
                    // normalization step here.
                    SetOptionalStringIfChanged(
                        changedFields,
                        nameof(variant.Vendor),
                        () => variant.Vendor,
                        value => variant.Vendor = value,
                        vendor);
                    SetOptionalStringIfChanged(
                        changedFields,
                        nameof(variant.Ean),
                        () => variant.Ean,
                        value => variant.Ean = value,
                        ean);
                    // Each value field is handed to the helper with a name, a getter and a setter.
                    // The name is what goes into changedFields if the helper writes the property.
                    SetValueIfChanged(
                        changedFields,
                        nameof(variant.Weight),
                        () => variant.Weight,
                        value => variant.Weight = value,
                        weight);
                    // The Grundpreis inputs are tracked one field at a time. Derived Grundpreis
                    // data is recomputed once after all edits, not here.
                    SetValueIfChanged(
                        changedFields,
                        nameof(variant.UseGrundpreis),
                        () => variant.UseGrundpreis,
                        value => variant.UseGrundpreis = value,
                        useGrundpreis);
                    SetValueIfChanged(
                        changedFields,
                        nameof(variant.GrundpreisMasseinheitValue),
                        () => variant.GrundpreisMasseinheitValue,
                        value => variant.GrundpreisMasseinheitValue = value,
                        grundpreisMasseinheitValue);
                    SetOptionalStringIfChanged(
                        changedFields,
                        nameof(variant.GrundpreisMasseinheitUnit),
                        () => variant.GrundpreisMasseinheitUnit,
                        value => variant.GrundpreisMasseinheitUnit = value,
                        grundpreisMasseinheitUnit);
                    SetValueIfChanged(
                        changedFields,
                        nameof(variant.GrundpreisBasiseinheitValue),
                        () => variant.GrundpreisBasiseinheitValue,
                        value => variant.GrundpreisBasiseinheitValue = value,
                        grundpreisBasiseinheitValue);
                    SetOptionalStringIfChanged(
                        changedFields,
                        nameof(variant.GrundpreisBasiseinheitUnit),
                        () => variant.GrundpreisBasiseinheitUnit,
                        value => variant.GrundpreisBasiseinheitUnit = value,
                        grundpreisBasiseinheitUnit);

                    // The supplied image OID is first resolved through ResolveShopImageOid, and
                    // the resolved value is compared ordinally with the current one. Requesting
                    // the image the variant already has therefore records no change.
                    if (imageOid is not null)
                    {
                        var resolvedImageOid = ResolveShopImageOid(project, imageOid, nameof(imageOid));

                        if (string.Equals(variant.ImageOid, resolvedImageOid, StringComparison.Ordinal) is false)
                        {
                            variant.ImageOid = resolvedImageOid;
                            changedFields.Add(nameof(variant.ImageOid));
                        }
                    }
                    else if (clearImage is true &&
                             variant.ImageOid is not null)
                    {
                        variant.ImageOid = null;
                        changedFields.Add(nameof(variant.ImageOid));
                    }

                    // Option values are resolved against the article before comparing. The current
                    // and requested ID arrays are compared element by element in order with
                    // SequenceEqual, and a null Id counts as 0 on both sides. A mismatch replaces
                    // the whole OptionValues list.
                    if (optionValueIds is not null)
                    {
                        var resolvedOptionValues = ResolveShopArticleVariantOptionValues(article, optionValueIds, nameof(optionValueIds));
                        var currentOptionValueIds = GetSortedShopArticleVariantOptionValues(variant, article)
                            .Select(value => value.Id ?? 0)
                            .ToArray();
                        var resolvedOptionValueIds = resolvedOptionValues
                            .Select(value => value.Id ?? 0)
                            .ToArray();

                        if (currentOptionValueIds.SequenceEqual(resolvedOptionValueIds) is false)
                        {
                            variant.OptionValues = resolvedOptionValues.ToList();
                            changedFields.Add(nameof(variant.OptionValues));
                        }
                    }

                    // The language row is fetched only when a price is requested. The recorded
                    // names include the language code, for example "Languages[xx].Price", so
                    // callers can see which language was edited.
                    if (price is not null ||
                        nonReducedPrice is not null)
                    {
                        ShopArticleVariantLanguageModel language = variant.GetLanguage(normalizedLanguageCode, shopContext);
                        var priceFieldName = $"{nameof(variant.Languages)}[{normalizedLanguageCode}].{nameof(language.Price)}";
                        var nonReducedPriceFieldName = $"{nameof(variant.Languages)}[{normalizedLanguageCode}].{nameof(language.NonReducedPrice)}";

                        // Each price is compared and set on its own, so passing only
                        // nonReducedPrice leaves Price unchanged.
                        SetValueIfChanged(
                            changedFields,
                            priceFieldName,
                            () => language.Price,
                            value => language.Price = value,
                            price);
                        SetValueIfChanged(
                            changedFields,
                            nonReducedPriceFieldName,
                            () => language.NonReducedPrice,
                            value => language.NonReducedPrice = value,
                            nonReducedPrice);
                    }

                    // Position is one-based and checked against the variant count before the
                    // update. Every variant's order position is recorded by Id (null as 0) before
                    // reordering. OrderPosition is reported only if any variant's position changed
                    // afterwards. A move that keeps every position records nothing, while a move
                    // that also shifts siblings still counts.
                    if (position is not null)
                    {
                        ValidateOneBasedPosition(position.Value, variantsBeforeUpdate.Count, nameof(position));

                        var orderPositionsBefore = variantsBeforeUpdate.ToDictionary(
                            item => item.Id ?? 0,
                            item => item.OrderPosition);

                        NormalizeShopArticleVariantOrder(variantsBeforeUpdate, variant, position.Value);

                        if (variantsBeforeUpdate.Any(item =>
                                orderPositionsBefore.GetValueOrDefault(item.Id ?? 0) != item.OrderPosition))
                        {
                            changedFields.Add(nameof(variant.OrderPosition));
                        }
                    }

                    // Starts empty and is handed to MarkShopDirtyIfPossible. The same list
                    // instance goes into the result, so whatever that call adds is reported.
                    var changedEntities = new List<string>();

                    // Nothing is recomputed, stored or marked dirty when no field changed. In that
                    // case the call only re-reads and reports the current state.
                    if (changedFields.Count > 0)
                    {
                        // The Grundpreis recomputation runs before the store call and uses the
                        // resolved language code.
                        UpdateShopArticleVariantGrundpreis(shopContext, variant, normalizedLanguageCode);
                        // Stores the whole pre-update list, not just the edited variant, so order
                        // positions rewritten on siblings are saved as well.
                        StoreShopArticleVariantsForAutomation(shopContext, article, variantsBeforeUpdate);
                        MarkShopDirtyIfPossible(shopContext, "Shop-Artikelvariante wurde per AutomationServer geändert.", changedEntities);
                    }

                    // Re-reads the article through the controller, so the result reflects the
                    // loaded data rather than the edited in-memory objects. First throws if the
                    // variant ID is no longer among the article's variants.
                    var updatedArticle = GetShopArticle(shopArticleController, article.Id ?? 0, nameof(articleVariantId));
                    var updatedVariant = GetSortedShopArticleVariants(updatedArticle)
                        .First(item => (item.Id ?? 0) == articleVariantId);

                    return CreateShopArticleVariantMutationResult(
                        project,
                        resolvedProjectPath,
                        "zp_shop_article_variant_update",
                        "The requested shop article variant was updated.",
                        "update_shop_article_variant",
                        changedFields.Count > 0,
                        changedFields,
                        changedEntities,
                        ToShopArticleInfo(updatedArticle, articleCategoryController),
                        ToShopArticleVariantInfo(project, updatedArticle, updatedVariant, GetShopArticleVariantPosition(updatedArticle, updatedVariant)));
                });
        }

        /// <summary>
        /// Read-only listing of every category as one flat list, together with project and shop
        /// state, and with metadata describing how clients should use the result.
        /// </summary>
        public ShopCategoriesListResult ListShopCategories(string projectPath)
        {
            return OpenProject(
                projectPath,
                NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadOnly,
                (project, resolvedProjectPath) =>
                {
                    var shopContext = EnsureReadableShop(project);
                    var categoryController = new ShopCategoryController(shopContext);
                    var articleCategoryController = new ShopArticlesCategoriesController(shopContext);
                    // Sorting by ParentId with null treated as 0 puts root categories first.
                    // Children are then grouped under their parent ID, ordered by OrderPosition,
                    // and Id breaks ties. For example, roots come before children of category 5,
                    // and two siblings with equal positions sort by Id.
                    var categories = categoryController.GetAll(true)
                        .OrderBy(category => category.ParentId ?? 0)
                        .ThenBy(category => category.OrderPosition)
                        .ThenBy(category => category.Id ?? 0)
                        .Select(category => ToShopCategoryInfo(category, categoryController, articleCategoryController))
                        .ToList();

                    // The metadata carries the tool name, usage hints, related tools and notes.
                    // The notes tell clients to rebuild the tree from parent_id and
                    // order_position.
                    return new ShopCategoriesListResult(
                        Metadata: AutomationServerDiscovery.CreateMetadata(
                            "zp_shop_categories_list",
                            "Use this result to inspect shop category IDs, hierarchy, order positions, localized names, and article-link counts before changing shop categories or assigning articles.",
                            [
                                "Use category.id as categoryId for zp_shop_category_update or zp_shop_category_delete.",
                                "Use parent_id and order_position to reconstruct an ordered category tree client-side."
                            ],
                            [
                                "zp_shop_summary_get",
                                "zp_shop_articles_list",
                                "zp_shop_category_create",
                                "zp_shop_category_update",
                                "zp_shop_category_delete",
                                "zp_usage_guide"
                            ],
                            [
                                "The list is flat; build the tree client-side from parent_id and order_position.",
                                "Shop database access can run the normal runtime schema/content upgrade path when needed."
                            ],
                            true),
                        Project: BuildProjectInfo(project, resolvedProjectPath),
                        Shop: ToShopStateInfo(project),
                        Count: categories.Count,
                        Categories: categories);
                });
        }

        /// <summary>
        /// Creates a category with a single language row. Only name is required, and isActive
        /// defaults to true. The result always reports a change.
        /// </summary>
        public ShopCategoryMutationResult CreateShopCategory(
            string projectPath,
            string name,
            int? parentCategoryId = null,
            string? languageCode = null,
            string? description = null,
            bool isActive = true,
            string? slug = null,
            string? imageOid = null,
            string? seoName = null,
            string? seoDescription = null)
        {
            return OpenProject(
                projectPath,
                NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadWrite,
                (project, resolvedProjectPath) =>
                {
                    var shopContext = EnsureReadableShop(project);
                    var categoryController = new ShopCategoryController(shopContext);
                    var articleCategoryController = new ShopArticlesCategoriesController(shopContext);
                    // The normalized parent ID decides both placement and ordering. A value above
                    // 0 becomes ParentId; anything else gives a null ParentId, meaning root level.
                    var normalizedParentId = NormalizeShopCategoryParentId(categoryController, parentCategoryId);
                    var normalizedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);

                    var category = new ShopCategoryModel
                    {
                        ParentId = normalizedParentId > 0 ? normalizedParentId : null,
                        OrderPosition = GetNextShopCategoryOrderPosition(categoryController, normalizedParentId),
                        IsActive = isActive,
                        Slug = NormalizeOptional(slug),
                        ImageOid = NormalizeOptional(imageOid),
                        Languages =
                        [
                            new ShopCategoryLanguageModel
                            {
                                // Only the resolved language gets a row. Name must be non-empty
                                // after normalization and seoName is normalized as optional, while
                                // description and seoDescription are stored as given.
                                LanguageCode = normalizedLanguageCode,
                                Name = NormalizeRequired(name, nameof(name)),
                                Description = description,
                                SeoName = NormalizeOptional(seoName),
                                SeoDescription = seoDescription
                            }
                        ]
                    };

                    // The category is stored before the shop is marked dirty. The list passed to
                    // MarkShopDirtyIfPossible is not kept, and the result reports no changed
                    // entities.
                    categoryController.StoreForAutomation(category);
                    MarkShopDirtyIfPossible(
                        shopContext,
                        "Shop-Kategorie wurde per AutomationServer erstellt.",
                        new List<string>());

                    return CreateShopCategoryMutationResult(
                        project,
                        resolvedProjectPath,
                        "zp_shop_category_create",
                        "A shop category was created through the runtime shop category model.",
                        "create_shop_category",
                        true,
                        ["Category"],
                        Array.Empty<string>(),
                        ToShopCategoryInfo(category, categoryController, articleCategoryController));
                });
        }

        /// <summary>
        /// Partial update with no check for an empty request. A call that changes nothing returns
        /// the current category with the changed flag false. moveToRoot takes precedence over
        /// parentCategoryId. A parent change or a position request triggers sibling reordering.
        /// </summary>
        public ShopCategoryMutationResult UpdateShopCategory(
            string projectPath,
            int categoryId,
            string? name = null,
            string? languageCode = null,
            string? description = null,
            bool? isActive = null,
            string? slug = null,
            string? imageOid = null,
            string? seoName = null,
            string? seoDescription = null,
            int? parentCategoryId = null,
            bool moveToRoot = false,
            int? position = null)
        {
            return OpenProject(
                projectPath,
                NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ReadOnlyMode.ReadWrite,
                (project, resolvedProjectPath) =>
                {
                    var shopContext = EnsureReadableShop(project);
                    var categoryController = new ShopCategoryController(shopContext);
                    var articleCategoryController = new ShopArticlesCategoriesController(shopContext);
                    var category = GetShopCategory(categoryController, categoryId, nameof(categoryId));
                    var changedFields = new List<string>();

                    // isActive is applied only when supplied and different from the current value.
                    if (isActive.HasValue &&
                        category.IsActive != isActive.Value)
                    {
                        category.IsActive = isActive.Value;
                        changedFields.Add(nameof(category.IsActive));
                    }

                    SetOptionalStringIfChanged(
                        changedFields,
                        nameof(category.Slug),
                        () => category.Slug,
                        value => category.Slug = value,
                        slug);
                    SetOptionalStringIfChanged(
                        changedFields,
                        nameof(category.ImageOid),
                        () => category.ImageOid,
                        value => category.ImageOid = value,
                        imageOid);

                    // Set only when the parent really changes. This forces a reorder below even
                    // when no position was given, so the category is placed among its new
                    // siblings.
                    var parentChanged = false;

                    if (moveToRoot ||
                        parentCategoryId is not null)
                    {
                        // moveToRoot sets the target to 0 without consulting parentCategoryId;
                        // otherwise the requested parent is normalized through the controller.
                        var normalizedParentId = moveToRoot
                            ? 0
                            : NormalizeShopCategoryParentId(categoryController, parentCategoryId);

                        // Runs before any assignment, so a rejected move leaves the category
                        // unmodified. It is called even when the target equals the current parent.
                        EnsureShopCategoryCanMoveToParent(categoryController, category, normalizedParentId);

                        // A null ParentId is compared as 0. Calling moveToRoot on a category
                        // already at root therefore records nothing and triggers no reorder.
                        if ((category.ParentId ?? 0) != normalizedParentId)
                        {
                            category.ParentId = normalizedParentId > 0 ? normalizedParentId : null;
                            changedFields.Add(nameof(category.ParentId));
                            parentChanged = true;
                        }
                    }

                    // The language row is fetched only when at least one localized text field is
                    // supplied.
                    if (name is not null ||
                        description is not null ||
                        seoName is not null ||
                        seoDescription is not null)
                    {
                        var normalizedLanguageCode = ResolveShopLanguageCode(shopContext, languageCode);
                        var language = category.GetLanguage(normalizedLanguageCode, shopContext);

                        // The comparison uses the raw input, while the stored name is the
                        // normalized value and must be non-empty.
                        if (name is not null &&
                            language.Name != name)
                        {
                            language.Name = NormalizeRequired(name, nameof(name));
                            changedFields.Add($"{nameof(category.Languages)}[{normalizedLanguageCode}].{nameof(language.Name)}");
                        }

                        SetOptionalStringIfChanged(
                            changedFields,
                            $"{nameof(category.Languages)}[{normalizedLanguageCode}].{nameof(language.Description)}",
                            () => language.Description,
                            value => language.Description = value,
                            description);
                        SetOptionalStringIfChanged(
                            changedFields,
                            $"{nameof(category.Languages)}[{normalizedLanguageCode}].{nameof(language.SeoName)}",
                            () => language.SeoName,
                            value => language.SeoName = value,
                            seoName);
                        SetOptionalStringIfChanged(
                            changedFields,
                            $"{nameof(category.Languages)}[{normalizedLanguageCode}].{nameof(language.SeoDescription)}",
                            () => language.SeoDescription,
                            value => language.SeoDescription = value,
                            seoDescription);
                    }

                    // An empty array means no sibling order was rewritten. The storage branch
                    // below then saves only this category.
                    var changedOrderCategories = Array.Empty<ShopCategoryModel>();

                    if (position is not null ||
                        parentChanged)
                    {
                        // An explicit position wins. Otherwise, after a parent change,
                        // GetShopCategoryAppendPosition supplies the position in the new parent.
                        // NormalizeShopCategorySiblingOrder returns the categories whose order was
                        // modified.
                        var normalizedPosition = position ?? GetShopCategoryAppendPosition(categoryController, category);

                        changedOrderCategories = NormalizeShopCategorySiblingOrder(categoryController, category, normalizedPosition);

                        if (changedOrderCategories.Length > 0)
                        {
                            changedFields.Add(nameof(category.OrderPosition));
                        }
                    }

                    if (changedFields.Count > 0)
                    {
                        // When the order changed, each category returned by the reorder is stored
                        // inside one WrapInTransaction call. Otherwise only the edited category is
                        // stored.
                        if (changedOrderCategories.Length > 0)
                        {
                            categoryController.WrapInTransaction(() =>
                            {
                                foreach (var changedCategory in changedOrderCategories)
                                {
                                    categoryController.StoreForAutomation(changedCategory);
                                }
                            });
                        }
                        else
                        {
                            categoryController.StoreForAutomation(category);
                        }

                        // As in creation, a new list is passed and then discarded, so the result
                        // lists no changed entities.
                        MarkShopDirtyIfPossible(
                            shopContext,
                            "Shop-Kategorie wurde per AutomationServer geändert.",
                            new List<string>());
                    }

                    // Unlike the variant update, the result is built from the in-memory category
                    // object, without re-reading it from the controller.
                    return CreateShopCategoryMutationResult(
                        project,
                        resolvedProjectPath,
                        "zp_shop_category_update",
                        "The requested shop category was updated through the runtime shop category model.",
                        "update_shop_category",
                        changedFields.Count > 0,
                        changedFields,
                        Array.Empty<string>(),
                        ToShopCategoryInfo(category, categoryController, articleCategoryController));
                });
        }
    }
}
