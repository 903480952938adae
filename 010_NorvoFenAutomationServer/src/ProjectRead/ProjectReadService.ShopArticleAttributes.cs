/*
 * Updates and permanently deletes shop article attribute definitions in a project opened
 * read-write, and resolves an attribute or an attribute value together with its owning set or
 * article. Both mutations load the attribute through GetShopArticleAttribute and work on the set's
 * attribute list, sorted by OrderPosition and then Id. They renumber positions, store the list
 * back and mark the shop dirty. They then reread the set from its controller to build the result.
 * The same sort order underlies the 1-based positions reported by GetShopArticleAttributePosition
 * and the ordering of article attribute values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
	/// <summary>
	/// Null arguments mean "leave unchanged". A supplied field is recorded in changedFields only
	/// when it differs from the current value, so a call that repeats the current values returns
	/// changed = false and stores nothing.
	/// </summary>
	public ShopArticleAttributeMutationResult UpdateShopArticleAttribute(
		string projectPath,
		int articleAttributeId,
		string? name = null,
		string? type = null,
		string? languageCode = null,
		int? position = null,
		int? textMultiLineRowCount = null,
		bool? numericAllowFloat = null,
		decimal? numericMinValue = null,
		decimal? numericMaxValue = null,
		bool? selectAllowOwnValues = null,
		bool? selectShowEmpty = null,
		string? selectListValues = null
	)
	{
		return OpenProject(
			projectPath,
			ReadOnlyMode.ReadWrite,
			(
				project,
				resolvedProjectPath
			) =>
			{
				// languageCode is not part of this check because it only selects the language row
				// that name and selectListValues are written to. A call that passes only
				// languageCode is therefore rejected.
				if (
					name == null
					&& type == null
					&& !position.HasValue
					&& !textMultiLineRowCount.HasValue
					&& !numericAllowFloat.HasValue
					&& !numericMinValue.HasValue
					&& !numericMaxValue.HasValue
					&& !selectAllowOwnValues.HasValue
					&& !selectShowEmpty.HasValue
					&& selectListValues == null
				)
				{
					throw new ArgumentException("Geben Sie mindestens ein zu änderndes Attributfeld an.", nameof(name));
				}

				var context = EnsureReadableShop(project);
				var attributeSetController = new ShopArticleAttributeSetController(context);
				// The returned attribute is the instance taken from the set's own list when it is
				// found there. That makes edits to it visible in attributeList, which is what gets
				// stored.
				var (attributeSet, attribute) = GetShopArticleAttribute(context, articleAttributeId, nameof(articleAttributeId));
				var attributeList = GetSortedShopArticleAttributes(attributeSet).ToList();
				var changedFields = new List<string>();
				// The language code is resolved even when no language-specific field is given,
				// because ValidateShopArticleAttribute also receives it.
				var languageCodeToUpdate = ResolveShopLanguageCode(context, languageCode);

				if (type != null)
				{
					// The type string is resolved, and so validated, only when it is supplied. An
					// unknown type fails before any later field is touched.
					SetIfChanged(changedFields, nameof(ShopArticleAttributeModel.Type), () => attribute.Type, value => attribute.Type = value, ResolveShopArticleAttributeType(type, nameof(type)));
				}

				SetValueIfChanged(changedFields, nameof(ShopArticleAttributeModel.TextMultiLineRowCount), () => attribute.TextMultiLineRowCount, value => attribute.TextMultiLineRowCount = value, textMultiLineRowCount);
				SetValueIfChanged(changedFields, nameof(ShopArticleAttributeModel.NumericAllowFloat), () => attribute.NumericAllowFloat, value => attribute.NumericAllowFloat = value, numericAllowFloat);
				SetValueIfChanged(changedFields, nameof(ShopArticleAttributeModel.NumericMinValue), () => attribute.NumericMinValue, value => attribute.NumericMinValue = value, numericMinValue);
				SetValueIfChanged(changedFields, nameof(ShopArticleAttributeModel.NumericMaxValue), () => attribute.NumericMaxValue, value => attribute.NumericMaxValue = value, numericMaxValue);
				SetValueIfChanged(changedFields, nameof(ShopArticleAttributeModel.SelectAllowOwnValues), () => attribute.SelectAllowOwnValues, value => attribute.SelectAllowOwnValues = value, selectAllowOwnValues);
				SetValueIfChanged(changedFields, nameof(ShopArticleAttributeModel.SelectShowEmpty), () => attribute.SelectShowEmpty, value => attribute.SelectShowEmpty = value, selectShowEmpty);

				if (name != null || selectListValues != null)
				{
					// The language row is fetched only when name or selectListValues is given.
					var language = attribute.GetLanguage(languageCodeToUpdate, context);
					if (name != null)
					{
						var normalizedName = NormalizeRequired(name, nameof(name));
						// The comparison is ordinal on the normalized value, so a name that
						// differs only in letter case counts as a change. It is recorded with the
						// language in the path, as Languages[<code>].Name.
						if (!string.Equals(language.Name, normalizedName, StringComparison.Ordinal))
						{
							language.Name = normalizedName;
							changedFields.Add($"Languages[{languageCodeToUpdate}].Name");
						}
					}

					if (selectListValues != null)
					{
						var normalizedValues = NormalizeOptional(selectListValues);
						if (!string.Equals(language.SelectListValues, normalizedValues, StringComparison.Ordinal))
						{
							language.SelectListValues = normalizedValues;
							changedFields.Add($"Languages[{languageCodeToUpdate}].SelectListValues");
						}
					}
				}

				if (position.HasValue)
				{
					// The position is 1-based and bounded by the attribute count. With 4
					// attributes in the set, positions 1 to 4 are accepted.
					ValidateOneBasedPosition(position.Value, attributeList.Count, nameof(position));
					// This snapshot maps each Id to its OrderPosition before renumbering. Because
					// ToDictionary throws on duplicate keys, every attribute in the set needs a
					// distinct Id here; attributes without an Id would collide on key 0.
					var before = attributeList.ToDictionary(
						item => item.Id.GetValueOrDefault(),
						item => item.OrderPosition
					);
					NormalizeShopArticleAttributeOrder(attributeList, attribute, position.Value);
					// Every attribute is compared, not just the moved one, because renumbering can
					// shift the others. A requested position that leaves all stored values as they
					// were records no OrderPosition change.
					if (attributeList.Any(item => before.GetValueOrDefault(item.Id.GetValueOrDefault()) != item.OrderPosition))
					{
						changedFields.Add(nameof(ShopArticleAttributeModel.OrderPosition));
					}
				}

				// Validation runs on the edited in-memory attribute before anything is stored, so
				// an invalid combination aborts the call without writing. It runs even when
				// nothing changed.
				ValidateShopArticleAttribute(attribute, languageCodeToUpdate);

				var warnings = new List<string>();
				// Storing and marking the shop dirty happen only when at least one field really
				// changed.
				if (changedFields.Count > 0)
				{
					StoreShopArticleAttributesForAutomation(context, attributeSet, attributeList);
					MarkShopDirtyIfPossible(context, "Shop-Attribut wurde per AutomationServer geändert.", warnings);
				}

				// The result is built from a fresh read of the set, so it reflects what was
				// stored. First throws if the attribute is missing from the reread set.
				var updatedAttributeSet = GetShopArticleAttributeSet(attributeSetController, attributeSet.Id.GetValueOrDefault(), nameof(articleAttributeId));
				var updatedAttribute = GetSortedShopArticleAttributes(updatedAttributeSet).First(item => item.Id.GetValueOrDefault() == articleAttributeId);
				return CreateShopArticleAttributeMutationResult(
					project,
					resolvedProjectPath,
					"zp_shop_article_attribute_update",
					"The requested shop article attribute definition was updated.",
					"update_shop_article_attribute",
					changedFields.Count > 0,
					changedFields,
					warnings,
					ToShopArticleAttributeSetInfo(updatedAttributeSet, CountShopArticlesUsingAttributeSet(context, updatedAttributeSet.Id.GetValueOrDefault())),
					ToShopArticleAttributeInfo(updatedAttribute, GetShopArticleAttributePosition(updatedAttributeSet, updatedAttribute))
				);
			}
		);
	}

	/// <summary>
	/// Deletion needs the explicit confirm flag. It is refused while any article still holds a
	/// stored value for the attribute.
	/// </summary>
	public ShopArticleAttributeMutationResult DeleteShopArticleAttribute(
		string projectPath,
		int articleAttributeId,
		bool confirmPermanentDelete = false
	)
	{
		return OpenProject(
			projectPath,
			ReadOnlyMode.ReadWrite,
			(
				project,
				resolvedProjectPath
			) =>
			{
				if (!confirmPermanentDelete)
				{
					throw new InvalidOperationException("Setzen Sie confirmPermanentDelete=true, um das Shop-Attribut dauerhaft zu löschen.");
				}

				var context = EnsureReadableShop(project);
				var attributeSetController = new ShopArticleAttributeSetController(context);
				var attributeController = new ShopArticleAttributeController(context);
				var (attributeSet, attribute) = GetShopArticleAttribute(context, articleAttributeId, nameof(articleAttributeId));
				var attributeValueCount = GetShopArticleAttributeValueCount(context, articleAttributeId);
				if (attributeValueCount > 0)
				{
					throw new InvalidOperationException("Das Shop-Attribut hat noch gespeicherte Artikelwerte und kann nicht gelöscht werden.");
				}

				// The attribute's info and its position are captured before deletion, because they
				// can no longer be derived from the set afterwards.
				var deletedAttribute = ToShopArticleAttributeInfo(attribute, GetShopArticleAttributePosition(attributeSet, attribute));
				attributeController.DeleteForAutomation(attribute);

				// The deleted Id is filtered out explicitly, so the list is correct whether or not
				// the in-memory set still contains that attribute.
				var remainingAttributes = GetSortedShopArticleAttributes(attributeSet)
					.Where(item => item.Id.GetValueOrDefault() != articleAttributeId)
					.ToList();
				// Passing no target attribute and no position renumbers the remaining attributes
				// without moving any of them, which closes the gap left by the deleted one.
				NormalizeShopArticleAttributeOrder(remainingAttributes, null, null);
				StoreShopArticleAttributesForAutomation(context, attributeSet, remainingAttributes);

				var warnings = new List<string>();
				MarkShopDirtyIfPossible(context, "Shop-Attribut wurde per AutomationServer gelöscht.", warnings);

				var updatedAttributeSet = GetShopArticleAttributeSet(attributeSetController, attributeSet.Id.GetValueOrDefault(), nameof(articleAttributeId));
				// A delete always reports a change with the single field "Attribute". No current
				// attribute exists, so the captured info is passed as the deleted attribute.
				return CreateShopArticleAttributeMutationResult(
					project,
					resolvedProjectPath,
					"zp_shop_article_attribute_delete",
					"The requested shop article attribute definition was permanently deleted.",
					"delete_shop_article_attribute",
					true,
					new[] { "Attribute" },
					warnings,
					ToShopArticleAttributeSetInfo(updatedAttributeSet, CountShopArticlesUsingAttributeSet(context, updatedAttributeSet.Id.GetValueOrDefault())),
					null,
					deletedAttribute
				);
			}
		);
	}

	/// <summary>
	/// Ids of zero or below fail with ArgumentOutOfRangeException before any lookup. An id that is
	/// not found fails with InvalidOperationException.
	/// </summary>
	private static ShopArticleAttributeSetModel GetShopArticleAttributeSet(ShopArticleAttributeSetController controller, int attributeSetId, string parameterName)
	{
		if (attributeSetId <= 0)
		{
			throw new ArgumentOutOfRangeException(parameterName, attributeSetId, "Eine gültige Shop-Attributsatz-ID muss größer als 0 sein.");
		}

		return controller.GetArticleAttributeSetById(attributeSetId)
			?? throw new InvalidOperationException($"Der Shop-Attributsatz mit ID {attributeSetId} wurde nicht gefunden.");
	}

	/// <summary>
	/// The instance from the set's ArticleAttributes is preferred so that changes land on the
	/// object stored with the set. The controller's instance is the fallback. In either case the
	/// back-reference to the set is filled in.
	/// </summary>
	private static (ShopArticleAttributeSetModel AttributeSet, ShopArticleAttributeModel Attribute) GetShopArticleAttribute(ShopContext context, int articleAttributeId, string parameterName)
	{
		if (articleAttributeId <= 0)
		{
			throw new ArgumentOutOfRangeException(parameterName, articleAttributeId, "Eine gültige Shop-Attribut-ID muss größer als 0 sein.");
		}

		var attribute = new ShopArticleAttributeController(context).GetArticleAttributeById(articleAttributeId)
			?? throw new InvalidOperationException($"Das Shop-Attribut mit ID {articleAttributeId} wurde nicht gefunden.");
		var attributeSet = GetShopArticleAttributeSet(new ShopArticleAttributeSetController(context), attribute.ArticleAttributeSetId, parameterName);
		var attributeFromSet = GetSortedShopArticleAttributes(attributeSet).FirstOrDefault(item => item.Id.GetValueOrDefault() == articleAttributeId) ?? attribute;
		attributeFromSet.ArticleAttributeSet = attributeSet;

		return (attributeSet, attributeFromSet);
	}

	private static (ShopArticleModel Article, ShopArticleAttributeSetModel? AttributeSet, ShopArticleAttributeValueModel AttributeValue) GetShopArticleAttributeValue(ShopContext context, int articleAttributeValueId, string parameterName)
	{
		if (articleAttributeValueId <= 0)
		{
			throw new ArgumentOutOfRangeException(parameterName, articleAttributeValueId, "Eine gültige Shop-Artikel-Attributwert-ID muss größer als 0 sein.");
		}

		var attributeValue = new ShopArticleAttributeValueController(context).GetArticleAttributeValueById(articleAttributeValueId)
			?? throw new InvalidOperationException($"Der Shop-Artikel-Attributwert mit ID {articleAttributeValueId} wurde nicht gefunden.");
		// The article's attribute set is loaded only when AttributeSetId is positive. Otherwise it
		// stays null, and the values have no attribute positions to sort by.
		var article = GetShopArticle(new ShopArticleController(context), attributeValue.ArticleId, parameterName);
		var attributeSet = article.AttributeSetId > 0
			? GetShopArticleAttributeSet(new ShopArticleAttributeSetController(context), article.AttributeSetId, parameterName)
			: null;
		// As with attributes, the instance from the article's own list is preferred over the
		// controller's copy.
		var attributeValueFromArticle = GetSortedShopArticleAttributeValues(article, attributeSet).FirstOrDefault(item => item.Id.GetValueOrDefault() == articleAttributeValueId) ?? attributeValue;
		attributeValueFromArticle.Article = article;

		return (article, attributeSet, attributeValueFromArticle);
	}

	private static IReadOnlyList<ShopArticleAttributeModel> GetSortedShopArticleAttributes(ShopArticleAttributeSetModel set)
	{
		// A null ArticleAttributes list yields an empty result. Ties in OrderPosition are broken
		// by Id, and a missing Id counts as 0, so such attributes sort first among equal
		// positions.
		return (set.ArticleAttributes ?? new List<ShopArticleAttributeModel>())
			.OrderBy(attribute => attribute.OrderPosition)
			.ThenBy(attribute => attribute.Id.GetValueOrDefault())
			.ToList();
	}

	private static IReadOnlyList<ShopArticleAttributeValueModel> GetSortedShopArticleAttributeValues(ShopArticleModel article, ShopArticleAttributeSetModel? attributeSet)
	{
		var attributes = attributeSet == null ? Array.Empty<ShopArticleAttributeModel>() : GetSortedShopArticleAttributes(attributeSet);
		return (article.Attributes ?? new List<ShopArticleAttributeValueModel>())
			.Select(value =>
			{
				// Missing Article and ArticleAttribute references are filled in on the value
				// objects themselves, so callers see them set afterwards.
				value.Article ??= article;
				value.ArticleAttribute ??= attributes.FirstOrDefault(attribute => attribute.Id.GetValueOrDefault() == value.ArticleAttributeId);
				return value;
			})
			.OrderBy(value => value.ArticleAttribute?.OrderPosition ?? int.MaxValue)
			.ThenBy(value => value.ArticleAttributeId)
			.ThenBy(value => value.Id.GetValueOrDefault())
			.ToList();
	}

	/// <summary>
	/// The result is the 1-based index in the sorted order, or 0 when the attribute is not in the
	/// set. For sorted Ids 7, 3, 9, attribute 3 gets position 2.
	/// </summary>
	private static int GetShopArticleAttributePosition(ShopArticleAttributeSetModel set, ShopArticleAttributeModel attribute)
	{
		var attributes = GetSortedShopArticleAttributes(set);
		var index = attributes.ToList().FindIndex(item => item.Id.GetValueOrDefault() == attribute.Id.GetValueOrDefault());
		return index >= 0 ? index + 1 : 0;
	}
}
