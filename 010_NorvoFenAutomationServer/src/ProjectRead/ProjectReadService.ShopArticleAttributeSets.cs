/*
 * Reads and changes shop article attribute sets, their attribute definitions and article attribute
 * values for automation callers, and turns the stored models into result records. Each public
 * method opens the project through OpenProject, gets the shop context from EnsureReadableShop,
 * works through the shop controllers and builds its result from fresh data. Writes store through
 * the controllers' automation methods, mark the shop dirty and then build their result through one
 * of the Create…MutationResult helpers. Those helpers add the same project and shop state info and
 * also mark shop output dirty. Deletes refuse to run while articles or stored values still
 * reference the set.
 */
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Renumbers OrderPosition to run 1..n and can place one attribute at a chosen 1-based
    /// position. Only the OrderPosition values of the models change: the attributes list itself is
    /// not reordered, and a target that is missing from it is not added to it. Example: three other
    /// attributes plus a target with targetPosition 2 become positions 1, 2 (target), 3, 4.
    /// </summary>
    private static void NormalizeShopArticleAttributeOrder(
        IList<ShopArticleAttributeModel> attributes,
        ShopArticleAttributeModel? target,
        int? targetPosition)
    {
        // The target is left out by reference so that moving an attribute already in the list does
        // not count it twice. Ties on OrderPosition are broken by Id, and a null Id sorts as 0.
        var sortedAttributes = attributes
            .Where(attribute => !ReferenceEquals(attribute, target))
            .OrderBy(attribute => attribute.OrderPosition)
            .ThenBy(attribute => attribute.Id ?? 0)
            .ToList();

        if (target is not null)
        {
            // Positions are 1-based and clamped to the valid range, then turned into a 0-based
            // list index. With 3 remaining attributes, a null targetPosition becomes 4 and the
            // target is appended at index 3. A targetPosition of 0 or less becomes 1 and goes to
            // index 0, and 10 becomes 4 and goes to index 3.
            var insertIndex = Math.Clamp(targetPosition ?? sortedAttributes.Count + 1, 1, sortedAttributes.Count + 1) - 1;
            sortedAttributes.Insert(insertIndex, target);
        }

        for (var index = 0; index < sortedAttributes.Count; index++)
        {
            // Rewriting every position closes gaps and duplicates that the old values may have
            // had.
            sortedAttributes[index].OrderPosition = index + 1;
        }
    }

    /// <summary>
    /// articleCount comes from the caller, because this method cannot see the articles. Attributes
    /// keep the order that GetSortedShopArticleAttributes gives them, and each one carries its
    /// position within this set. A null set Id is reported as 0.
    /// </summary>
    private static ShopArticleAttributeSetInfo ToShopArticleAttributeSetInfo(ShopArticleAttributeSetModel set, int articleCount)
        => new(
            set.Id ?? 0,
            set.Name,
            articleCount,
            GetSortedShopArticleAttributes(set)
                .Select(attribute => ToShopArticleAttributeInfo(attribute, GetShopArticleAttributePosition(set, attribute)))
                .ToList());

    /// <summary>
    /// Languages are sorted by code, ignoring case, so the output order is stable. A null Languages
    /// collection gives an empty list. Both the raw SelectListValues string and its split form from
    /// ShopArticleAttributeHelper are passed on. The type is given both as the enum name and as its
    /// description text.
    /// </summary>
    private static ShopArticleAttributeInfo ToShopArticleAttributeInfo(ShopArticleAttributeModel attribute, int position)
        => new(
            attribute.Id ?? 0,
            attribute.ArticleAttributeSetId,
            position,
            attribute.OrderPosition,
            attribute.Type.ToString(),
            attribute.Type.GetEnumDescription(true),
            attribute.TextMultiLineRowCount,
            attribute.SelectAllowOwnValues,
            attribute.SelectShowEmpty,
            attribute.NumericAllowFloat,
            attribute.NumericMinValue,
            attribute.NumericMaxValue,
            (attribute.Languages ?? new List<ShopArticleAttributeLanguageModel>())
                .OrderBy(language => language.LanguageCode, StringComparer.OrdinalIgnoreCase)
                .Select(language => new ShopArticleAttributeLanguageInfo(
                    language.LanguageCode,
                    language.Name,
                    language.SelectListValues,
                    ShopArticleAttributeHelper.Split(language.SelectListValues)))
                .ToList());

    /// <summary>
    /// When a set is given, the attribute definition is looked up in that set by
    /// ArticleAttributeId, and value.ArticleAttribute is the fallback when nothing matches. Without
    /// a set, the value's own navigation attribute is used and its position is reported as 0. If
    /// neither source yields an attribute, the attribute info is null.
    /// </summary>
    private static ShopArticleAttributeValueInfo ToShopArticleAttributeValueInfo(
        ShopArticleAttributeValueModel value,
        ShopArticleAttributeSetModel? attributeSet)
    {
        var attribute = attributeSet is null
            ? value.ArticleAttribute
            : GetSortedShopArticleAttributes(attributeSet).FirstOrDefault(item => (item.Id ?? 0) == value.ArticleAttributeId)
                ?? value.ArticleAttribute;
        return new ShopArticleAttributeValueInfo(
            value.Id ?? 0,
            value.ArticleId,
            value.ArticleAttributeId,
            attribute is null ? null : ToShopArticleAttributeInfo(attribute, attributeSet is null ? 0 : GetShopArticleAttributePosition(attributeSet, attribute)),
            (value.Languages ?? new List<ShopArticleAttributeValueLanguageModel>())
                .OrderBy(language => language.LanguageCode, StringComparer.OrdinalIgnoreCase)
                .Select(language => new ShopArticleAttributeValueLanguageInfo(language.LanguageCode, language.Value))
                .ToList());
    }

    /// <summary>
    /// Builds the result for attribute-set writes from fixed follow-up hints, related tool names
    /// and constraints, plus the mutation details the caller passes in.
    /// </summary>
    private static ShopArticleAttributeSetMutationResult CreateShopArticleAttributeSetMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopArticleAttributeSetInfo? attributeSet,
        ShopArticleAttributeSetInfo? deletedAttributeSet)
    {
        // A mutable copy is passed to the dirty-marking call so that any entries it adds appear in
        // the result without touching the caller's list. Its return value is reported as the
        // refresh info.
        var allWarnings = warnings.ToList();
        var refresh = MarkShopOutputDirtyForAutomation(project, changed, allWarnings, "Shop-Artikel-Attributsätze wurden per AutomationServer geändert.");
        return new ShopArticleAttributeSetMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                new[]
                {
                    "Call zp_shop_article_attribute_sets_list to refresh attribute set and attribute IDs.",
                    "Call zp_shop_article_attribute_values_list for article-specific values."
                },
                new[]
                {
                    "zp_shop_article_attribute_sets_list",
                    "zp_shop_article_attribute_values_list",
                    "zp_shop_articles_list",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                },
                new[]
                {
                    "Shop article attribute writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    "Attribute sets cannot be deleted while they are still assigned to articles or have stored article values."
                },
                false),
            new AutomationMutationInfo(operation, changed, changedFields, allWarnings, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            attributeSet,
            deletedAttributeSet);
    }

    /// <summary>
    /// Same structure as the set result builder, but for attribute definitions. Its hints, related
    /// tools and constraints are specific to definitions, and it has an optional deleted-attribute
    /// slot.
    /// </summary>
    private static ShopArticleAttributeMutationResult CreateShopArticleAttributeMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopArticleAttributeSetInfo? attributeSet,
        ShopArticleAttributeInfo? attribute,
        ShopArticleAttributeInfo? deletedAttribute = null)
    {
        // The copied list collects any warnings added while shop output is marked dirty, next to
        // the caller's own warnings.
        var allWarnings = warnings.ToList();
        var refresh = MarkShopOutputDirtyForAutomation(project, changed, allWarnings, "Shop-Artikel-Attribute wurden per AutomationServer geändert.");
        return new ShopArticleAttributeMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                new[]
                {
                    "Call zp_shop_article_attribute_sets_list to refresh attribute IDs and positions.",
                    "Call zp_shop_article_attribute_values_list before writing article values."
                },
                new[]
                {
                    "zp_shop_article_attribute_sets_list",
                    "zp_shop_article_attribute_values_list",
                    "zp_shop_article_attribute_set_assign",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                },
                new[]
                {
                    "Shop article attribute writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    "Attribute definitions cannot be deleted while article values still reference them."
                },
                false),
            new AutomationMutationInfo(operation, changed, changedFields, allWarnings, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            attributeSet,
            attribute,
            deletedAttribute);
    }

    /// <summary>
    /// Result builder for article value writes. It carries the article and its set together with
    /// the written or deleted value, so the caller can check which set the value was checked
    /// against.
    /// </summary>
    private static ShopArticleAttributeValueMutationResult CreateShopArticleAttributeValueMutationResult(
        WebProject project,
        string resolvedProjectPath,
        string toolName,
        string usageHint,
        string operation,
        bool changed,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        ShopArticleInfo? article,
        ShopArticleAttributeSetInfo? attributeSet,
        ShopArticleAttributeValueInfo? value,
        ShopArticleAttributeValueInfo? deletedValue)
    {
        // As in the other builders, the warnings are copied before the dirty-marking call may add
        // to them.
        var allWarnings = warnings.ToList();
        var refresh = MarkShopOutputDirtyForAutomation(project, changed, allWarnings, "Shop-Artikel-Attributwerte wurden per AutomationServer geändert.");
        return new ShopArticleAttributeValueMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                toolName,
                usageHint,
                new[]
                {
                    "Call zp_shop_article_attribute_values_list to refresh article value IDs and current assignment.",
                    "Call zp_shop_article_attribute_sets_list to inspect reusable attribute definitions."
                },
                new[]
                {
                    "zp_shop_article_attribute_values_list",
                    "zp_shop_article_attribute_sets_list",
                    "zp_shop_articles_list",
                    "zp_shop_summary_get",
                    "zp_usage_guide"
                },
                new[]
                {
                    "Shop article attribute-value writes skip immediate shop HTML rendering in the AutomationServer; later build/publish tooling must regenerate output.",
                    "Values can only be written for attributes from the article's assigned attribute set."
                },
                false),
            new AutomationMutationInfo(operation, changed, changedFields, allWarnings, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            ToShopStateInfo(project),
            article,
            attributeSet,
            value,
            deletedValue);
    }

    /// <summary>
    /// Read-only listing of every attribute set, sorted by name (ignoring case) and then by Id so
    /// the order is stable.
    /// </summary>
    public ShopArticleAttributeSetsListResult ListShopArticleAttributeSets(string projectPath)
        => OpenProject(projectPath, ReadOnlyMode.Yes, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var articleController = new ShopArticleController(context);
            // Articles are grouped by set once, so each set's count is a dictionary lookup instead
            // of a new scan of all articles per set.
            var articleCounts = articleController.GetAll(false)
                .GroupBy(article => article.AttributeSetId)
                .ToDictionary(group => group.Key, group => group.Count());
            var items = new ShopArticleAttributeSetController(context).GetAll(true)
                .OrderBy(item => item.Name, StringComparer.OrdinalIgnoreCase)
                .ThenBy(item => item.Id ?? 0)
                .Select(set => ToShopArticleAttributeSetInfo(set, articleCounts.GetValueOrDefault(set.Id ?? 0)))
                .ToList();
            return new ShopArticleAttributeSetsListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_article_attribute_sets_list",
                    "Use this result to inspect reusable shop article attribute sets and their attribute definitions before assigning them to articles or setting attribute values.",
                    new[]
                    {
                        "Use attribute_set.id as attributeSetId for attribute-set updates or article assignment.",
                        "Use attribute.id as articleAttributeId for definition updates or article value updates."
                    },
                    new[]
                    {
                        "zp_shop_articles_list",
                        "zp_shop_article_attribute_set_create",
                        "zp_shop_article_attribute_create",
                        "zp_shop_article_attribute_values_list",
                        "zp_usage_guide"
                    },
                    new[]
                    {
                        "The shop must be enabled and the shop database must be readable.",
                        "This tool returns attribute definitions only; call zp_shop_article_attribute_values_list for values stored on one article."
                    },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project),
                items.Count,
                items);
        });

    /// <summary>
    /// Creates an empty set with the normalized name and returns it as read back from the
    /// controller.
    /// </summary>
    public ShopArticleAttributeSetMutationResult CreateShopArticleAttributeSet(string projectPath, string name)
        => OpenProject(projectPath, ReadOnlyMode.No, (project, resolvedProjectPath) =>
        {
            var context = EnsureReadableShop(project);
            var controller = new ShopArticleAttributeSetController(context);
            // ArticleAttributes starts as an empty list, not null, so the new model has an
            // attribute collection from the start.
            var model = new ShopArticleAttributeSetModel
            {
                Name = NormalizeRequired(name, nameof(name)),
                ArticleAttributes = new List<ShopArticleAttributeModel>()
            };
            // The lookup at the next step reads model.Id after this store, so the store is
            // expected to fill in the new Id. If it stays null, the lookup uses 0.
            controller.StoreForAutomation(model);
            var warnings = new List<string>();
            MarkShopDirtyIfPossible(context, "Shop-Attributsatz wurde per AutomationServer erstellt.", warnings);
            // Reading the set back makes the result show what was stored instead of the in-memory
            // model.
            var stored = GetShopArticleAttributeSet(controller, model.Id ?? 0, nameof(name));
            return CreateShopArticleAttributeSetMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_attribute_set_create",
                "The requested reusable shop article attribute set was created.",
                "create_shop_article_attribute_set",
                changed: true,
                changedFields: new[] { "Name" },
                warnings: warnings,
                attributeSet: ToShopArticleAttributeSetInfo(stored, 0),
                deletedAttributeSet: null);
        });

    /// <summary>
    /// Only the name can be changed. A null name is rejected before the shop is opened, so an empty
    /// request does no shop work.
    /// </summary>
    public ShopArticleAttributeSetMutationResult UpdateShopArticleAttributeSet(string projectPath, int attributeSetId, string? name = null)
        => OpenProject(projectPath, ReadOnlyMode.No, (project, resolvedProjectPath) =>
        {
            if (name is null)
            {
                throw new ArgumentException("Geben Sie name an.", nameof(name));
            }

            var context = EnsureReadableShop(project);
            var controller = new ShopArticleAttributeSetController(context);
            var set = GetShopArticleAttributeSet(controller, attributeSetId, nameof(attributeSetId));
            var changedFields = new List<string>();
            // Name is added to changedFields only when the normalized new value differs. An
            // unchanged name leads to no store and no dirty marking.
            SetOptionalStringIfChanged(changedFields, nameof(set.Name), () => set.Name, value => set.Name = value, NormalizeRequired(name, nameof(name)));

            var warnings = new List<string>();
            // Skipping the store when nothing changed makes a repeated identical update report
            // changed=false.
            if (changedFields.Count > 0)
            {
                controller.StoreForAutomation(set);
                MarkShopDirtyIfPossible(context, "Shop-Attributsatz wurde per AutomationServer geändert.", warnings);
            }

            // The article count is taken after any store, so the returned set info reflects the
            // current assignments.
            var articleReferences = CountShopArticlesUsingAttributeSet(context, attributeSetId);
            var stored = GetShopArticleAttributeSet(controller, attributeSetId, nameof(attributeSetId));
            return CreateShopArticleAttributeSetMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_attribute_set_update",
                "The requested reusable shop article attribute set was updated.",
                "update_shop_article_attribute_set",
                changed: changedFields.Count > 0,
                changedFields: changedFields,
                warnings: warnings,
                attributeSet: ToShopArticleAttributeSetInfo(stored, articleReferences),
                deletedAttributeSet: null);
        });

    /// <summary>
    /// Permanent delete. It needs an explicit confirmation flag, and it is refused while the set is
    /// still in use.
    /// </summary>
    public ShopArticleAttributeSetMutationResult DeleteShopArticleAttributeSet(string projectPath, int attributeSetId, bool confirmPermanentDelete = false)
        => OpenProject(projectPath, ReadOnlyMode.No, (project, resolvedProjectPath) =>
        {
            // The confirmation is checked before the shop is opened or the set is looked up, so a
            // call without it never touches the shop.
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um den Shop-Attributsatz dauerhaft zu löschen.");
            }

            var context = EnsureReadableShop(project);
            var controller = new ShopArticleAttributeSetController(context);
            // Looking the set up first makes an unknown id fail before the reference counts are
            // taken.
            var set = GetShopArticleAttributeSet(controller, attributeSetId, nameof(attributeSetId));
            var articleReferences = CountShopArticlesUsingAttributeSet(context, attributeSetId);
            // Articles are checked before stored values. A set that is still assigned is reported
            // under the assignment message even if values also exist.
            if (articleReferences > 0)
            {
                throw new InvalidOperationException("Der Shop-Attributsatz ist noch Artikeln zugewiesen und kann nicht gelöscht werden.");
            }

            var valueReferences = GetShopArticleAttributeValueCountForSet(context, attributeSetId);
            if (valueReferences > 0)
            {
                throw new InvalidOperationException("Der Shop-Attributsatz hat noch gespeicherte Artikelwerte und kann nicht gelöscht werden.");
            }

            // The snapshot is taken before DeleteForAutomation because the set can no longer be
            // read back afterwards. articleReferences is always 0 here because of the check above.
            var deletedAttributeSet = ToShopArticleAttributeSetInfo(set, articleReferences);
            controller.DeleteForAutomation(set);
            var warnings = new List<string>();
            MarkShopDirtyIfPossible(context, "Shop-Attributsatz wurde per AutomationServer gelöscht.", warnings);
            return CreateShopArticleAttributeSetMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_attribute_set_delete",
                "The requested reusable shop article attribute set was permanently deleted.",
                "delete_shop_article_attribute_set",
                changed: true,
                changedFields: new[] { "AttributeSet" },
                warnings: warnings,
                attributeSet: null,
                deletedAttributeSet: deletedAttributeSet);
        });

    /// <summary>
    /// Loads every article and counts matches in memory. The cost grows with the number of
    /// articles, not with the number of matches.
    /// </summary>
    private static int CountShopArticlesUsingAttributeSet(ShopContext context, int attributeSetId)
        => new ShopArticleController(context).GetAll(false).Count(article => article.AttributeSetId == attributeSetId);

    /// <summary>
    /// Counts stored values that point at one attribute definition, by loading all values and
    /// filtering them in memory.
    /// </summary>
    private static int GetShopArticleAttributeValueCount(ShopContext context, int articleAttributeId)
        => new ShopArticleAttributeValueController(context).GetAll(false).Count(value => value.ArticleAttributeId == articleAttributeId);
}
