/*
 * Reads and changes shop article attribute data for automation calls: it counts values per
 * attribute set, stores attributes and values together with their language rows, deletes an
 * article's values that fall outside a kept set, and validates attribute definitions and typed
 * input values. The two public entry points open the project through OpenProject, read-only for
 * listing and write-enabled for assigning, and wrap their data in result objects with discovery
 * metadata. Assigning a set updates the article's set id and can remove values whose attribute is
 * not in the new set. The article is stored only when something changed, then read again so the
 * result shows the stored state.
 */
using System.Security.Cryptography;
using System.Xml.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Loads all attributes through the controller and keeps the ids of those belonging to the set,
    /// then counts every loaded value whose ArticleAttributeId is in that id set; the filtering is
    /// done in memory on the GetAll results.
    /// </summary>
    private static int GetShopArticleAttributeValueCountForSet(ShopContext context, int attributeSetId)
    {
        var attributeIds = new ShopArticleAttributeController(context)
            .GetAll(false)
            .Where(attribute => attribute.ArticleAttributeSetId == attributeSetId)
            .Select(attribute => attribute.Id ?? 0)
            .ToHashSet();
        // A set without attributes cannot have values, so the value list is not loaded at all.
        if (attributeIds.Count == 0)
            return 0;

        return new ShopArticleAttributeValueController(context)
            .GetAll(false)
            .Count(value => attributeIds.Contains(value.ArticleAttributeId));
    }

    /// <summary>
    /// Saves each attribute under the given set inside one transaction. An attribute is stored once
    /// before its language rows are linked, because their ArticleAttributeId is read from
    /// attribute.Id only after that first store. It is then stored again so the linked language
    /// rows are saved.
    /// </summary>
    private static void StoreShopArticleAttributesForAutomation(
        ShopContext context,
        ShopArticleAttributeSetModel set,
        IEnumerable<ShopArticleAttributeModel> attributes)
    {
        var attributeController = new ShopArticleAttributeController(context);
        // A set without an id gives 0, which is then written into every attribute's
        // ArticleAttributeSetId.
        var setId = set.Id ?? 0;
        attributeController.WrapInTransaction(() =>
        {
            foreach (var attribute in attributes)
            {
                attribute.ArticleAttributeSet = set;
                attribute.ArticleAttributeSetId = setId;
                attributeController.StoreForAutomation(attribute);

                foreach (var language in attribute.Languages ?? [])
                {
                    language.ArticleAttribute = attribute;
                    language.ArticleAttributeId = attribute.Id ?? 0;
                }

                attributeController.StoreForAutomation(attribute);
            }
        });
    }

    /// <summary>
    /// Same two-step store as for attributes: the value is stored, its language rows take value.Id
    /// as ArticleAttributeValueId, and the value is stored again, all inside one transaction.
    /// </summary>
    private static void StoreShopArticleAttributeValueForAutomation(
        ShopContext context,
        ShopArticleModel article,
        ShopArticleAttributeValueModel value)
    {
        var controller = new ShopArticleAttributeValueController(context);
        controller.WrapInTransaction(() =>
        {
            value.Article = article;
            value.ArticleId = article.Id ?? 0;
            controller.StoreForAutomation(value);

            foreach (var language in value.Languages ?? [])
            {
                language.ArticleAttributeValue = value;
                language.ArticleAttributeValueId = value.Id ?? 0;
            }

            controller.StoreForAutomation(value);
        });
    }

    /// <summary>
    /// Returns how many values were deleted. With keepSet null every value on the article goes;
    /// otherwise only values whose attribute is not in keepSet. Example: values for attributes 3, 5
    /// and 9 with keepSet holding 3 and 5 delete only the value for 9 and return 1.
    /// </summary>
    private static int DeleteShopArticleAttributeValuesForArticle(
        ShopContext context,
        ShopArticleModel article,
        ShopArticleAttributeSetModel? keepSet)
    {
        var keepAttributeIds = keepSet == null
            ? []
            : GetSortedShopArticleAttributes(keepSet)
                .Select(attribute => attribute.Id ?? 0)
                .ToHashSet();
        // Works from the article's loaded Attributes list, so only values already attached to the
        // model are considered; a null list gives nothing to delete.
        var valuesToDelete = (article.Attributes ?? [])
            .Where(value => keepSet == null || !keepAttributeIds.Contains(value.ArticleAttributeId))
            .ToList();
        if (valuesToDelete.Count == 0)
            return 0;

        var controller = new ShopArticleAttributeValueController(context);
        controller.WrapInTransaction(() =>
        {
            foreach (var value in valuesToDelete)
                controller.DeleteForAutomation(value);
        });
        // Removes the deleted values from the in-memory list by Id, so a later store of the
        // article does not carry them.
        article.Attributes?.RemoveAll(value => valuesToDelete.Any(deleted => (deleted.Id ?? 0) == (value.Id ?? 0)));

        return valuesToDelete.Count;
    }

    /// <summary>
    /// Accepts an enum name in any casing first, then the enum's description text compared without
    /// case. Enum.TryParse also accepts numeric text, so an integer string is taken as an enum
    /// value. Any other input throws with the list of enum names.
    /// </summary>
    private static ShopArticleAttribute ResolveShopArticleAttributeType(string? type, string parameterName)
    {
        var input = NormalizeRequired(type, parameterName);
        if (Enum.TryParse<ShopArticleAttribute>(input, true, out var parsedType))
            return parsedType;

        foreach (var possibleType in Enum.GetValues<ShopArticleAttribute>())
        {
            var description = StringHelper.GetEnumDescription(possibleType, true);
            if (string.Equals(description, input, StringComparison.OrdinalIgnoreCase))
                return possibleType;
        }

        throw new ArgumentException($"type muss einer dieser Werte sein: {string.Join(", ", Enum.GetNames<ShopArticleAttribute>())}.", parameterName);
    }

    /// <summary>
    /// Uses the language row matching languageCode, or the first row if none matches. An empty name
    /// throws first, which also means language is not null for the Select check below. Text needs
    /// at least two rows, Numeric needs min not above max, and Select needs list values.
    /// </summary>
    private static void ValidateShopArticleAttribute(ShopArticleAttributeModel attribute, string languageCode)
    {
        var language = attribute.Languages?.FirstOrDefault(item => string.Equals(item.LanguageCode, languageCode, StringComparison.OrdinalIgnoreCase))
            ?? attribute.Languages?.FirstOrDefault();
        if (string.IsNullOrWhiteSpace(language?.Name))
            throw new InvalidOperationException("Bitte geben Sie einen Namen ein.");
        if (attribute.Type == ShopArticleAttribute.Text && attribute.TextMultiLineRowCount < 2)
            throw new InvalidOperationException("Bitte geben Sie mindestens zwei Zeilen an.");
        if (attribute.Type == ShopArticleAttribute.Numeric && attribute.NumericMinValue > attribute.NumericMaxValue)
            throw new InvalidOperationException("Der minimale Wert darf nicht größer als der maximale Wert sein.");
        if (attribute.Type == ShopArticleAttribute.Select && string.IsNullOrWhiteSpace(language.SelectListValues))
            throw new InvalidOperationException("Bitte geben Sie Listenwerte ein.");
    }

    /// <summary>
    /// Returns the normalized input after checking it against the attribute type; Boolean and text
    /// types are not checked beyond being present. Numeric example: with min 1, max 10 and floats
    /// not allowed, "2.5" parses to 2.5, truncates to 2, differs, and is rejected. "11" passes the
    /// integer check but fails the inclusive range. An unlisted type throws.
    /// </summary>
    private static string ValidateAndNormalizeShopArticleAttributeValue(
        ShopArticleAttributeModel attribute,
        string? value,
        string languageCode,
        string parameterName)
    {
        var normalizedValue = NormalizeRequired(value, parameterName);
        switch (attribute.Type)
        {
            case ShopArticleAttribute.Boolean:
            case ShopArticleAttribute.Text:
            case ShopArticleAttribute.TextSingleLine:
                return normalizedValue;

            case ShopArticleAttribute.Numeric:
                if (!TryParseShopDecimal(normalizedValue, out var numericValue))
                    throw new ArgumentException("value muss eine gültige Zahl sein.", parameterName);
                if (!attribute.NumericAllowFloat && numericValue != decimal.Truncate(numericValue))
                    throw new ArgumentException("value muss für dieses Attribut eine ganze Zahl sein.", parameterName);
                if (numericValue < attribute.NumericMinValue || numericValue > attribute.NumericMaxValue)
                    throw new ArgumentOutOfRangeException(parameterName, normalizedValue, $"value muss zwischen {attribute.NumericMinValue} und {attribute.NumericMaxValue} liegen.");
                return normalizedValue;

            case ShopArticleAttribute.Select:
                // Takes the list values from the row for languageCode, falling back to the first
                // row, the same way as in ValidateShopArticleAttribute.
                var language = attribute.Languages?.FirstOrDefault(item => string.Equals(item.LanguageCode, languageCode, StringComparison.OrdinalIgnoreCase))
                    ?? attribute.Languages?.FirstOrDefault();
                var values = ShopArticleAttributeHelper.Split(language?.SelectListValues);
                // The match is ordinal and case-sensitive, so "Rot" does not match "rot"; when own
                // values are allowed, any text passes.
                if (!attribute.SelectAllowOwnValues && !values.Any(item => string.Equals(item, normalizedValue, StringComparison.Ordinal)))
                    throw new ArgumentException("value muss einem der Listenwerte des Attributs entsprechen.", parameterName);
                return normalizedValue;

            default:
                throw new ArgumentOutOfRangeException(parameterName, attribute.Type, "Unbekannter Attributtyp.");
        }
    }

    /// <summary>
    /// The invariant attempt excludes thousands separators, so "1,5" fails there instead of reading
    /// as 15, and the German attempt then yields 1.5. "1.5" parses as 1.5 in the invariant attempt.
    /// Input that fails both falls back to the current culture.
    /// </summary>
    private static bool TryParseShopDecimal(string value, out decimal result)
    {
        return decimal.TryParse(value, System.Globalization.NumberStyles.Number & ~System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out result)
            || decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), out result)
            || decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out result);
    }

    /// <summary>
    /// Opens the project read-only, loads the article and, if it has a set id above zero, that set,
    /// then maps the article's sorted values to info records. The set lookup reports errors against
    /// articleId because the set id comes from the article.
    /// </summary>
    public ShopArticleAttributeValuesListResult ListShopArticleAttributeValues(string projectPath, int articleId)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            var shopContext = EnsureReadableShop(project);
            var articleController = new ShopArticleController(shopContext);
            var categoryController = new ShopArticlesCategoriesController(shopContext);
            var shopArticle = GetShopArticle(articleController, articleId, "articleId");
            var attributeSet = shopArticle.AttributeSetId > 0
                ? GetShopArticleAttributeSet(new ShopArticleAttributeSetController(shopContext), shopArticle.AttributeSetId, "articleId")
                : null;
            var values = GetSortedShopArticleAttributeValues(shopArticle, attributeSet)
                .Select(value => ToShopArticleAttributeValueInfo(value, attributeSet))
                .ToList();

            // The count passed here is the length of the mapped value list.
            return new ShopArticleAttributeValuesListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_shop_article_attribute_values_list",
                    "Use this result to inspect the attribute set assigned to one shop article and the values already stored on that article.",
                    [
                        "Use attribute_set.attributes[].id as articleAttributeId for zp_shop_article_attribute_value_update.",
                        "Use value.id as articleAttributeValueId for zp_shop_article_attribute_value_delete."
                    ],
                    [
                        "zp_shop_articles_list",
                        "zp_shop_article_attribute_sets_list",
                        "zp_shop_article_attribute_set_assign",
                        "zp_shop_article_attribute_value_update",
                        "zp_usage_guide"
                    ],
                    [
                        "The shop must be enabled and the shop database must be readable.",
                        "A value can only be set for an attribute from the article's assigned attribute set."
                    ],
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToShopStateInfo(project),
                ToShopArticleInfo(shopArticle, categoryController),
                attributeSet == null
                    ? null
                    : ToShopArticleAttributeSetInfo(
                        attributeSet,
                        CountShopArticlesUsingAttributeSet(shopContext, attributeSet.Id ?? 0)),
                values.Count,
                values);
        });
    }

    /// <summary>
    /// Exactly one of attributeSetId and clearAttributeSet must be given; both checks run after the
    /// project is opened for writing.
    /// </summary>
    public ShopArticleAttributeValueMutationResult AssignShopArticleAttributeSet(
        string projectPath,
        int articleId,
        int? attributeSetId = null,
        bool clearAttributeSet = false,
        bool deleteExistingValuesNotInSet = true)
    {
        return OpenProject(projectPath, ReadOnlyMode.WriteEnabled, (project, resolvedProjectPath) =>
        {
            if (attributeSetId.HasValue && clearAttributeSet)
                throw new ArgumentException("attributeSetId und clearAttributeSet können nicht gleichzeitig gesetzt werden.", nameof(attributeSetId));
            if (!attributeSetId.HasValue && !clearAttributeSet)
                throw new ArgumentException("Geben Sie attributeSetId an oder setzen Sie clearAttributeSet=true.", nameof(attributeSetId));

            var shopContext = EnsureReadableShop(project);
            var articleController = new ShopArticleController(shopContext);
            var categoryController = new ShopArticlesCategoriesController(shopContext);
            var shopArticle = GetShopArticle(articleController, articleId, "articleId");
            // An attributeSetId of 0 or below passes the checks above but loads no set, so neither
            // branch below runs and the current state is returned with no changes.
            var attributeSet = attributeSetId.GetValueOrDefault() > 0
                ? GetShopArticleAttributeSet(new ShopArticleAttributeSetController(shopContext), attributeSetId.Value, "attributeSetId")
                : null;
            var changedProperties = new List<string>();
            // Stays empty in this method; it is passed on to the dirty marking and the result.
            var createdIds = new List<string>();

            if (clearAttributeSet)
            {
                // Checks both the id and the loaded set, so a set that is only loaded on the model
                // also counts as a change.
                if (shopArticle.AttributeSetId != 0 || shopArticle.AttributeSet != null)
                {
                    shopArticle.AttributeSetId = 0;
                    shopArticle.AttributeSet = null;
                    changedProperties.Add(nameof(ShopArticleModel.AttributeSetId));
                }

                // Values are deleted even when the article had no set, so leftover values are
                // removed on every clear.
                if (DeleteShopArticleAttributeValuesForArticle(shopContext, shopArticle, null) > 0)
                    changedProperties.Add(nameof(ShopArticleModel.Attributes));
            }
            else if (attributeSet != null)
            {
                // Reassigning the set the article already has changes nothing here; only value
                // removal can still apply.
                if (shopArticle.AttributeSetId != (attributeSet.Id ?? 0))
                {
                    shopArticle.AttributeSetId = attributeSet.Id ?? 0;
                    shopArticle.AttributeSet = attributeSet;
                    changedProperties.Add(nameof(ShopArticleModel.AttributeSetId));
                }

                // With deleteExistingValuesNotInSet false, values for attributes outside the new
                // set remain on the article.
                if (deleteExistingValuesNotInSet && DeleteShopArticleAttributeValuesForArticle(shopContext, shopArticle, attributeSet) > 0)
                    changedProperties.Add(nameof(ShopArticleModel.Attributes));
            }

            // The deletions have already been committed in their own transaction before this
            // store. The article store and dirty marking happen only when the set id or the values
            // changed.
            if (changedProperties.Count > 0)
            {
                articleController.StoreForAutomation(shopArticle);
                MarkShopDirtyIfPossible(shopContext, "Shop-Artikel-Attributsatz wurde per AutomationServer zugewiesen.", createdIds);
            }

            // Reads the article again after any store, so the returned set and article info come
            // from what is stored rather than from the changed model.
            var storedArticle = GetShopArticle(articleController, articleId, "articleId");
            var currentSet = storedArticle.AttributeSetId > 0
                ? GetShopArticleAttributeSet(new ShopArticleAttributeSetController(shopContext), storedArticle.AttributeSetId, "articleId")
                : null;
            return CreateShopArticleAttributeValueMutationResult(
                project,
                resolvedProjectPath,
                "zp_shop_article_attribute_set_assign",
                "The requested reusable attribute set assignment for the shop article was updated.",
                "assign_shop_article_attribute_set",
                changedProperties.Count > 0,
                changedProperties,
                createdIds,
                ToShopArticleInfo(storedArticle, categoryController),
                currentSet == null
                    ? null
                    : ToShopArticleAttributeSetInfo(currentSet, CountShopArticlesUsingAttributeSet(shopContext, currentSet.Id ?? 0)),
                null,
                null);
        });
    }
}
