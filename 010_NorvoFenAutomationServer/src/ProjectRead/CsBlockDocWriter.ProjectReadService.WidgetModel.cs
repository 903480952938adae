/*
 * Builds semantic widget models from a web article's flat stored values, and writes JSON model
 * updates back into those values. On the read side, GetArticleWidgetModelKind maps the editor type
 * to a model kind string, and the Create*Widget methods turn value entries into
 * ArticleWidgetModelFieldInfo records, including per-item entries whose names carry a 1-based slot
 * number. Item counts are read from count fields such as header-count. On the write side,
 * GetWidgetModelJsonRoot unwraps the payload, and the Apply methods write values through the
 * shared ArticleWidgetModelUpdateContext, adding unknown keys and rejected items to its Warnings.
 * Both sides add advisory warnings about H1 headings and embedded img HTML.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using NorvoFen.BackendRuntime;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using ZetaShortPaths;
namespace NorvoFen.AutomationServer.ProjectRead;
public sealed partial class ProjectReadService
{
	/// <summary>
	/// Read-side heading and image advice, checked against already-built field records rather than
	/// raw JSON. Each message goes through AddWarningIfMissing rather than a direct Add, because
	/// the loop below can hit the same condition once per field or slide.
	/// </summary>
	private static void AddWidgetModelReadGuidanceWarnings(WebArticle article, string modelKind, IReadOnlyList<ArticleWidgetModelFieldInfo> fields, IReadOnlyList<ArticleWidgetModelItemInfo> items, ICollection<string> warnings)
	{
		// The area name is compared case-insensitively, but modelKind is compared by exact ordinal
		// equality.
		if (string.Equals(article.AreaName, "Header", StringComparison.OrdinalIgnoreCase) && modelKind != "sliding_page_header")
		{
			AddWarningIfMissing(warnings, "Der Artikel liegt im Inhaltsbereich Header, ist aber kein sliding_page_header-Modell. Prüfen Sie, ob wirklich der Inhaltsbereich Header gemeint ist und nicht Website-/Layout-Header, Logo oder Navigation.");
		}
		// Covers top-level fields and then every item's fields, so each header slide's title_level
		// and description are inspected.
		foreach (ArticleWidgetModelFieldInfo s in EnumerateArticleWidgetModelFields(fields, items))
		{
			// Only applies to header models; a null value is skipped before the case-insensitive
			// comparison with "h1".
			if (modelKind == "sliding_page_header" && s.Key.EqualsNoCase("title_level") && s.Value != null && s.Value.EqualsNoCase("h1"))
			{
				AddWarningIfMissing(warnings, "Das Header-Widget enthält mindestens einen Titel mit H1. Prüfen Sie per zp_preview_smoke, ob die gerenderte Seite bereits eine H1 aus Layout oder Seitentitel enthält.");
			}
			// Only fields whose ValueKind is exactly "html" are scanned, such as a header slide's
			// description or a tab's content_html.
			if (s.ValueKind == "html" && ContainsHtmlH1Element(s.Value))
			{
				AddWarningIfMissing(warnings, "Das semantische Widget-Modell enthält HTML mit H1. Prüfen Sie die gerenderte Überschriftenhierarchie mit zp_preview_smoke.");
			}
			if (s.ValueKind == "html" && ContainsHtmlImageElement(s.Value))
			{
				AddWarningIfMissing(warnings, "Das semantische Widget-Modell enthält direkte img-HTML-Fragmente. Verwenden Sie nach Möglichkeit Bild-, Bilderalbum- oder Header-Widgetfelder statt eingebettetem HTML.");
			}
		}
	}
	/// <summary>
	/// Lazy iterator that yields all top-level fields first, then each item's fields in item order.
	/// </summary>
	private static IEnumerable<ArticleWidgetModelFieldInfo> EnumerateArticleWidgetModelFields(IReadOnlyList<ArticleWidgetModelFieldInfo> fields, IReadOnlyList<ArticleWidgetModelItemInfo> items)
	{
		foreach (ArticleWidgetModelFieldInfo i in fields)
		{
			yield return i;
		}
		foreach (ArticleWidgetModelFieldInfo field in items.SelectMany((ArticleWidgetModelItemInfo item) => item.Fields))
		{
			yield return field;
		}
	}
	/// <summary>
	/// Write-side counterpart that inspects the incoming JSON instead of stored values. Each
	/// condition is tested once, so a call adds at most three warnings, via a direct Add.
	/// </summary>
	private static void AddWidgetModelMutationGuidanceWarnings(string modelKind, JsonElement root, ICollection<string> warnings)
	{
		if (modelKind == "sliding_page_header" && ContainsWidgetModelStringValue(root, "title_level", "h1"))
		{
			warnings.Add("Das Header-Widget setzt mindestens einen Titel auf H1. Prüfen Sie, ob die Seite oder das Layout bereits eine H1 ausgibt; für weitere Header-Slides ist H2 oder niedriger oft sinnvoller.");
		}
		if (ContainsWidgetModelHtmlElement(root, "h1"))
		{
			warnings.Add("Das Widget-Modell enthält HTML mit H1. Prüfen Sie die Überschriftenhierarchie nach dem Rendern mit zp_preview_smoke.");
		}
		if (ContainsWidgetModelHtmlElement(root, "img"))
		{
			warnings.Add("Das Widget-Modell enthält direkte img-HTML-Fragmente. Wenn möglich, sollten Bild-, Bilderalbum- oder Header-Widgetfelder statt HTML verwendet werden.");
		}
	}
	/// <summary>
	/// Only the default branch clears supported and returns "raw_unsupported". Eight editor types,
	/// including Login and CmsSearchResult, share the generic "field_form" model.
	/// </summary>
	private static string GetArticleWidgetModelKind(WebArticle article, out bool supported)
	{
		supported = true;
		string text;
		switch (article.EditorType)
		{
		case ArticleEditorType.Image:
			text = "single_image";
			break;
		case ArticleEditorType.ImageAlbum:
			text = "image_album";
			break;
		case ArticleEditorType.SlidingPageHeader:
			text = "sliding_page_header";
			break;
		case ArticleEditorType.Tabs:
			text = "tabs";
			break;
		case ArticleEditorType.HtmlForm:
			text = "html_form";
			break;
		case ArticleEditorType.Fields:
		case ArticleEditorType.FieldsDefinition:
		case ArticleEditorType.Login:
		case ArticleEditorType.AccessRights:
		case ArticleEditorType.Version:
		case ArticleEditorType.RichTextContent:
		case ArticleEditorType.CmsSearchForm:
		case ArticleEditorType.CmsSearchResult:
			text = "field_form";
			break;
		default:
			text = "raw_unsupported";
			supported = false;
			break;
		}
		return text;
	}
	/// <summary>
	/// The description comes from the article name rather than a stored value. The hover_effect
	/// choices are parsed from the article's own "_effect_values" entry.
	/// </summary>
	private static IReadOnlyList<ArticleWidgetModelFieldInfo> CreateSingleImageWidgetFields(WebArticle article)
	{
		return new ArticleWidgetModelFieldInfo[7]
		{
			CreateArticleNameField(article, "description"),
			CreateField(article, "image_oid", "image", "image_oid"),
			CreateField(article, "lightbox", "lightbox", "bool"),
			CreateField(article, "hover_effect", "effect", "choice", null, "field_value", "_effect_values"),
			CreateField(article, "click_url", "clickurl", "url"),
			CreateField(article, "click_target", "clicktarget", "choice"),
			CreateField(article, "click_no_follow", "clicknofollow", "bool")
		};
	}
	/// <summary>
	/// Eighteen fixed fields; the headline is the article name. Some choices carry fixed lists,
	/// while others read their allowed values from a "_..._values" entry stored on the article.
	/// </summary>
	private static IReadOnlyList<ArticleWidgetModelFieldInfo> CreateImageAlbumWidgetFields(WebArticle article)
	{
		return new ArticleWidgetModelFieldInfo[18]
		{
			CreateArticleNameField(article, "headline"),
			CreateField(article, "album_oid", "album", "album_oid"),
			CreateField(article, "slideshow", "slideshow", "bool"),
			CreateField(article, "prefix", "prefix", "string"),
			CreateField(article, "headline_align", "headline_align", "choice", new string[3] { "left", "center", "right" }),
			CreateField(article, "headline_level", "headline_level", "choice", new string[4] { "h1", "h2", "h3", "h4" }),
			CreateField(article, "headline_color", "headline_color", "color"),
			CreateField(article, "title_position", "titleposition", "choice", null, "field_value", "_titleposition_values"),
			CreateField(article, "zoom", "zoom", "choice", null, "field_value", "_zoom_values"),
			CreateField(article, "transition", "transition", "choice", null, "field_value", "_transition_values"),
			CreateField(article, "preview_hover_effect", "effect", "choice", null, "field_value", "_effect_values"),
			CreateField(article, "thumb_title_position", "thumbtitleposition", "choice", null, "field_value", "_thumbtitleposition_values"),
			CreateField(article, "thumb_height", "height", "int"),
			CreateField(article, "thumb_width", "width", "int"),
			CreateField(article, "thumb_margin", "margin", "int"),
			CreateField(article, "images_per_page", "imagesPerPage", "int"),
			CreateField(article, "slideshow_template", "slideshowtemplate", "choice", null, "field_value", "_slideshowtemplate_values"),
			CreateField(article, "slideshow_interval", "slideshowinterval", "int")
		};
	}
	/// <summary>
	/// item_count reads the same "header-count" value that CreateHeaderWidgetItems uses to size its
	/// slide list. autoplay is tagged "bool_1_0", not "bool".
	/// </summary>
	private static IReadOnlyList<ArticleWidgetModelFieldInfo> CreateHeaderWidgetFields(WebArticle article)
	{
		return new ArticleWidgetModelFieldInfo[4]
		{
			CreateField(article, "duration_ms", "duration", "int"),
			CreateField(article, "effect", "effect", "choice", new string[2] { "slide", "fade" }),
			CreateField(article, "autoplay", "autoplay", "bool_1_0"),
			CreateField(article, "item_count", "header-count", "int")
		};
	}
	/// <summary>
	/// Produces one item per slot from 1 to the stored count. For example, a count of 2 yields
	/// header_1 and header_2, whose title fields read header-title-1 and header-title-2. A count of
	/// 0 yields an empty array.
	/// </summary>
	private static IReadOnlyList<ArticleWidgetModelItemInfo> CreateHeaderWidgetItems(WebArticle article)
	{
		int count = GetArticleWidgetInt(article, "header-count");
		// The 9 passed to the item constructor matches the length of the field array that follows.
		return Enumerable.Range(1, count).Select((int index) => new ArticleWidgetModelItemInfo(index, $"header_{index}", 9, new ArticleWidgetModelFieldInfo[9]
		{
			CreateIndexedField(article, "title", "header-title-{0}", index, "string"),
			CreateIndexedField(article, "title_level", "header-title-level-{0}", index, "choice", new string[4] { "h1", "h2", "h3", "h4" }),
			CreateIndexedField(article, "title_align", "header-title-align-{0}", index, "choice", new string[3] { "left", "center", "right" }),
			CreateIndexedField(article, "title_color", "header-title-color-{0}", index, "color"),
			CreateIndexedField(article, "description", "header-description-{0}", index, "html"),
			CreateIndexedField(article, "image_oid", "header-image-{0}", index, "image_oid"),
			CreateIndexedField(article, "image_click_url", "header-image-clickurl-{0}", index, "url"),
			CreateIndexedField(article, "image_click_target", "header-image-clickurl-{0}_target", index, "choice"),
			CreateIndexedField(article, "image_click_no_follow", "header-image-clickurl-{0}_nofollow", index, "bool")
		})).ToArray();
	}
	/// <summary>
	/// item_count reads "tab-count", the value CreateTabsWidgetItems uses to size the tab list.
	/// </summary>
	private static IReadOnlyList<ArticleWidgetModelFieldInfo> CreateTabsWidgetFields(WebArticle article)
	{
		return new ArticleWidgetModelFieldInfo[7]
		{
			CreateField(article, "item_count", "tab-count", "int"),
			CreateField(article, "color_back_active", "color_back_active", "color"),
			CreateField(article, "color_back_inactive", "color_back_inactive", "color"),
			CreateField(article, "color_text_active", "color_text_active", "color"),
			CreateField(article, "color_text_inactive", "color_text_inactive", "color"),
			CreateField(article, "color_border", "color_border", "color"),
			CreateField(article, "show_icons", "show_icons", "bool")
		};
	}
	/// <summary>
	/// Same slot scheme as the header items. For example, tab-count 3 gives tab_1 to tab_3, each
	/// with a title and an HTML content field.
	/// </summary>
	private static IReadOnlyList<ArticleWidgetModelItemInfo> CreateTabsWidgetItems(WebArticle article)
	{
		int count = GetArticleWidgetInt(article, "tab-count");
		return Enumerable.Range(1, count).Select((int index) => new ArticleWidgetModelItemInfo(index, $"tab_{index}", 2, new ArticleWidgetModelFieldInfo[2]
		{
			CreateIndexedField(article, "title", "tab-title-{0}", index, "string"),
			CreateIndexedField(article, "content_html", "tab-content-{0}", index, "html")
		})).ToArray();
	}
	/// <summary>
	/// default_input_type reads "_element-inputtype", and its choices come from
	/// "_element-inputtype_values".
	/// </summary>
	private static IReadOnlyList<ArticleWidgetModelFieldInfo> CreateHtmlFormWidgetFields(WebArticle article)
	{
		return new ArticleWidgetModelFieldInfo[9]
		{
			CreateField(article, "action_url", "action_url", "url", null, "field_value", "_action_url_values"),
			CreateField(article, "email_address", "email_address", "string"),
			CreateField(article, "email_subject", "email_subject", "string"),
			CreateField(article, "error_page_url", "error_page_url", "url"),
			CreateField(article, "error_page_target", "error_page_target", "choice"),
			CreateField(article, "success_page_url", "success_page_url", "url"),
			CreateField(article, "success_page_target", "success_page_target", "choice"),
			CreateField(article, "item_count", "element-count", "int"),
			CreateField(article, "default_input_type", "_element-inputtype", "choice", null, "field_value", "_element-inputtype_values")
		};
	}
	/// <summary>
	/// Slots are sized by "element-count". For example, slot 4's type reads element-type-4, with
	/// the nine fixed choices listed below.
	/// </summary>
	private static IReadOnlyList<ArticleWidgetModelItemInfo> CreateHtmlFormWidgetItems(WebArticle article)
	{
		int count = GetArticleWidgetInt(article, "element-count");
		return Enumerable.Range(1, count).Select((int index) => new ArticleWidgetModelItemInfo(index, $"element_{index}", 11, new ArticleWidgetModelFieldInfo[11]
		{
			CreateIndexedField(article, "id", "element-id-{0}", index, "string"),
			CreateIndexedField(article, "type", "element-type-{0}", index, "choice", new string[9] { "text", "textarea", "combo", "radio", "check", "hidden", "info", "separator", "file" }),
			CreateIndexedField(article, "name", "element-name-{0}", index, "string"),
			CreateIndexedField(article, "value", "element-value-{0}", index, "string"),
			CreateIndexedField(article, "default_value", "element-default-{0}", index, "string"),
			CreateIndexedField(article, "attributes", "element-attributes-{0}", index, "string"),
			CreateIndexedField(article, "width", "element-width-{0}", index, "int"),
			CreateIndexedField(article, "height", "element-height-{0}", index, "int"),
			CreateIndexedField(article, "is_multiline", "element-ismultiline-{0}", index, "bool"),
			CreateIndexedField(article, "is_required", "element-isrequired-{0}", index, "bool"),
			CreateIndexedField(article, "input_type", "element-inputtype-{0}", index, "choice")
		})).ToArray();
	}
	/// <summary>
	/// Field definitions with blank or whitespace names are dropped. For the rest, both the model
	/// key and the stored field name are the definition name, allowed values come from its
	/// ListValues, and the source is marked "style_field_definition".
	/// </summary>
	private static IReadOnlyList<ArticleWidgetModelFieldInfo> CreateFieldFormWidgetFields(WebArticle article)
	{
		IReadOnlyList<ArticleFieldDefinitionInfo> definitions = GetArticleFieldDefinitions(article);
		return definitions.Where((ArticleFieldDefinitionInfo field) => !string.IsNullOrWhiteSpace(field.Name)).Select((ArticleFieldDefinitionInfo field) => CreateField(article, field.Name, field.Name, DetermineArticleWidgetFieldKind(field), ParseAllowedArticleWidgetValues(field.ListValues), "style_field_definition")).ToArray();
	}
	/// <summary>
	/// Not backed by article.Values: the field name, bool and int slots are null. The field counts
	/// as present only when the article name is non-empty.
	/// </summary>
	private static ArticleWidgetModelFieldInfo CreateArticleNameField(WebArticle article, string key)
	{
		return new ArticleWidgetModelFieldInfo(key, null, article.Name, null, null, "string", !string.IsNullOrEmpty(article.Name), "article", Array.Empty<string>());
	}
	/// <summary>
	/// The raw value is the stored object's ToString, or null when the stored object is null.
	/// Allowed values are chosen in this order: an explicit list, then a list parsed from the named
	/// "_values" entry, then empty. Presence uses ContainsKey, so a key stored with a null value is
	/// present while its raw value is null.
	/// </summary>
	private static ArticleWidgetModelFieldInfo CreateField(WebArticle article, string key, string fieldName, string valueKind, IReadOnlyList<string>? allowedValues = null, string source = "field_value", string? allowedValuesFieldName = null)
	{
		string? rawValue = ((object?)article.Values[fieldName])?.ToString();
		IReadOnlyList<string> resolvedAllowedValues = allowedValues ?? ((allowedValuesFieldName != null) ? ParseAllowedArticleWidgetValues(((object?)article.Values[allowedValuesFieldName])?.ToString()) : Array.Empty<string>());
		return new ArticleWidgetModelFieldInfo(key, fieldName, rawValue, ParseArticleWidgetBool(rawValue), ParseArticleWidgetInt(rawValue), valueKind, article.Values.ContainsKey(fieldName), source, resolvedAllowedValues);
	}
	/// <summary>
	/// The slot number is formatted with the invariant culture; for example, "header-title-{0}"
	/// with 3 gives "header-title-3". No allowed-values field name is passed, so indexed choices
	/// without an explicit list get an empty list.
	/// </summary>
	private static ArticleWidgetModelFieldInfo CreateIndexedField(WebArticle article, string key, string fieldNameFormat, int index, string valueKind, IReadOnlyList<string>? allowedValues = null)
	{
		return CreateField(article, key, string.Format(CultureInfo.InvariantCulture, fieldNameFormat, index), valueKind, allowedValues);
	}
	/// <summary>
	/// Accepts either {"model": {...}} or the model object itself. If "model" exists but is not an
	/// object, the outer object is used. A root that is not an object throws ArgumentException.
	/// </summary>
	private static JsonElement GetWidgetModelJsonRoot(JsonElement root)
	{
		if (root.ValueKind != JsonValueKind.Object)
		{
			throw new ArgumentException("modelJson muss ein JSON-Objekt sein.");
		}
		if (root.TryGetProperty("model", out var modelElement) && modelElement.ValueKind == JsonValueKind.Object)
		{
			return modelElement;
		}
		return root;
	}
	/// <summary>
	/// Only acts when "article_name" is present, and passes null as the fallback value to
	/// ReadArticleWidgetJsonValue.
	/// </summary>
	private static void ApplyWidgetModelArticleName(ArticleWidgetModelUpdateContext context, JsonElement root)
	{
		if (root.TryGetProperty("article_name", out var articleName))
		{
			SetArticleWidgetArticleName(context, ReadArticleWidgetJsonValue(articleName, "string", null));
		}
	}
	/// <summary>
	/// A missing "fields" property leaves the article untouched. The specs depend on both the model
	/// kind and the article.
	/// </summary>
	private static void ApplyWidgetModelFields(ArticleWidgetModelUpdateContext context, string modelKind, JsonElement root)
	{
		if (!root.TryGetProperty("fields", out var fields))
		{
			return;
		}
		IReadOnlyList<ArticleWidgetFieldSpec> specs = GetArticleWidgetFieldSpecs(modelKind, context.Article);
		foreach (var item in EnumerateWidgetModelFields(fields))
		{
			string key = item.Key;
			var value = item.Value;
			// "article_name", "headline" and "description" rename the article only when no spec
			// has that key. For example, a field_form definition named description takes
			// precedence, and the value is stored as a field instead. The current name is the
			// fallback.
			if ((key.EqualsNoCase("article_name") || key.EqualsNoCase("headline") || key.EqualsNoCase("description")) && specs.All((ArticleWidgetFieldSpec field) => !field.Key.EqualsNoCase(key)))
			{
				SetArticleWidgetArticleName(context, ReadArticleWidgetJsonValue(value, "string", context.Article.Name));
				continue;
			}
			// A key may match either a spec's model key or its stored field name,
			// case-insensitively; the first matching spec wins.
			ArticleWidgetFieldSpec? spec = specs.FirstOrDefault((ArticleWidgetFieldSpec field) => field.Key.EqualsNoCase(key) || field.FieldName.EqualsNoCase(key));
			if (spec == null)
			{
				// Unknown keys only produce a warning; the remaining fields are still applied.
				context.Warnings.Add("Das Widget-Feld „" + key + "“ ist im Modell „" + modelKind + "“ nicht bekannt und wurde ignoriert.");
			}
			else
			{
				// The currently stored value is passed as the fallback for
				// ReadArticleWidgetJsonValue.
				SetArticleWidgetValue(context, spec.FieldName, ReadArticleWidgetJsonValue(value, spec.ValueKind, ((object?)context.Article.Values[spec.FieldName])?.ToString()));
			}
		}
	}
	/// <summary>
	/// Without an "items" array, nothing changes, and the stored count is not touched either.
	/// </summary>
	private static void ApplyWidgetModelItems(ArticleWidgetModelUpdateContext context, string modelKind, JsonElement root, bool replaceItems)
	{
		if (!root.TryGetProperty("items", out var items) || items.ValueKind != JsonValueKind.Array)
		{
			return;
		}
		// Models without an item spec ignore every item and add one warning.
		ArticleWidgetItemSpec? itemSpec = GetArticleWidgetItemSpec(modelKind);
		if (itemSpec == null)
		{
			context.Warnings.Add("Das Modell „" + modelKind + "“ unterstützt keine items; die JSON-Items wurden ignoriert.");
			return;
		}
		// Non-object entries are removed before positions are assigned. For example, in [5, {...}]
		// the object gets default index 1.
		JsonElement[] itemElements = items.EnumerateArray().Where((JsonElement item) => item.ValueKind == JsonValueKind.Object).ToArray();
		int originalCount = GetArticleWidgetInt(context.Article, itemSpec.CountFieldName);
		int highestIndex = 0;
		for (int i = 0; i < itemElements.Length; i++)
		{
			JsonElement item2 = itemElements[i];
			// An explicit integer "index" takes precedence over the position i + 1. If two items
			// share an index, the later one overwrites the same stored fields.
			int index = ((item2.TryGetProperty("index", out var indexElement) && indexElement.TryGetInt32(out var parsedIndex)) ? parsedIndex : (i + 1));
			// Indexes of zero or below are skipped and do not raise highestIndex, but they still
			// count in itemElements.Length.
			if (index <= 0)
			{
				context.Warnings.Add($"Ein Widget-Item mit index={index} wurde ignoriert, weil Item-Indizes 1-basiert sein müssen.");
				continue;
			}
			highestIndex = Math.Max(highestIndex, index);
			ApplyWidgetModelItemFields(context, itemSpec, item2, index);
		}
		// In replace mode the count becomes the number of object items, or highestIndex when that
		// is larger. Stored slots from that count + 1 up to the original count are cleared field
		// by field. Example: 5 stored, 3 sent, so the count is 3 and slots 4 and 5 are removed.
		if (replaceItems)
		{
			// Example: two object items, one with index 0 and one with no index, apply only slot
			// 2, and the count becomes max(2, 2) = 2. An item sent with index 7 raises the count
			// to 7.
			int replaceCount = Math.Max(itemElements.Length, highestIndex);
			SetArticleWidgetValue(context, itemSpec.CountFieldName, replaceCount.ToString(CultureInfo.InvariantCulture));
			// When the new count is at least the original count, nothing is removed.
			for (int removeIndex = replaceCount + 1; removeIndex <= originalCount; removeIndex++)
			{
				IReadOnlyList<ArticleWidgetIndexedFieldSpec> fields = itemSpec.Fields;
				foreach (ArticleWidgetIndexedFieldSpec field in fields)
				{
					RemoveArticleWidgetValue(context, string.Format(CultureInfo.InvariantCulture, field.FieldNameFormat, removeIndex));
				}
			}
		}
		else if (highestIndex > originalCount)
		{
			// Merge mode only ever grows the count. For example, with 3 stored slots and an item
			// at index 5, the count becomes 5, and slot 4 stays unset.
			SetArticleWidgetValue(context, itemSpec.CountFieldName, highestIndex.ToString(CultureInfo.InvariantCulture));
		}
	}
	/// <summary>
	/// Writes one item's fields into slot index. Item keys match only the spec's model key, not a
	/// stored field name as at the top level.
	/// </summary>
	private static void ApplyWidgetModelItemFields(ArticleWidgetModelUpdateContext context, ArticleWidgetItemSpec itemSpec, JsonElement item, int index)
	{
		foreach (var field in EnumerateWidgetModelFields(item))
		{
			string key = field.Key;
			var value = field.Value;
			// "index" and "key" identify the item itself and are not written as fields.
			if (key.EqualsNoCase("index") || key.EqualsNoCase("key"))
			{
				continue;
			}
			ArticleWidgetIndexedFieldSpec? spec = itemSpec.Fields.FirstOrDefault((ArticleWidgetIndexedFieldSpec field) => field.Key.EqualsNoCase(key));
			if (spec == null)
			{
				context.Warnings.Add("Das Item-Feld „" + key + "“ ist im Modell „" + itemSpec.ModelKind + "“ nicht bekannt und wurde ignoriert.");
				continue;
			}
			// For example, "tab-content-{0}" with index 2 targets "tab-content-2", whose current
			// value serves as the fallback.
			string fieldName = string.Format(CultureInfo.InvariantCulture, spec.FieldNameFormat, index);
			SetArticleWidgetValue(context, fieldName, ReadArticleWidgetJsonValue(value, spec.ValueKind, ((object?)context.Article.Values[fieldName])?.ToString()));
		}
	}
	/// <summary>
	/// Normalises three shapes into key/value pairs: an object with a "fields" property, which is
	/// unwrapped recursively; a plain object of name-to-value pairs; or an array of {key or
	/// field_name, value} objects. Any other JSON kind yields an empty list.
	/// </summary>
	private static IReadOnlyList<KeyValuePair<string, JsonElement>> EnumerateWidgetModelFields(JsonElement element)
	{
		if (element.ValueKind == JsonValueKind.Object)
		{
			if (element.TryGetProperty("fields", out var fieldsElement))
			{
				return EnumerateWidgetModelFields(fieldsElement);
			}
			// Only the plain-object form drops "item_count" and "field_count"; the array form does
			// not filter them.
			return (from property in element.EnumerateObject()
				where property.Name is not "item_count" and not "field_count"
				select new KeyValuePair<string, JsonElement>(property.Name, property.Value)).ToArray();
		}
		if (element.ValueKind != JsonValueKind.Array)
		{
			return Array.Empty<KeyValuePair<string, JsonElement>>();
		}
		List<KeyValuePair<string, JsonElement>> list = new List<KeyValuePair<string, JsonElement>>();
		foreach (JsonElement item in element.EnumerateArray().Where((JsonElement item) => item.ValueKind == JsonValueKind.Object))
		{
			// "key" is tried before "field_name". Entries lacking either, or lacking "value", are
			// skipped without a warning.
			string? key = TryGetArticleWidgetJsonString(item, "key") ?? TryGetArticleWidgetJsonString(item, "field_name");
			if (key != null && item.TryGetProperty("value", out var valueElement))
			{
				list.Add(new KeyValuePair<string, JsonElement>(key, valueElement));
			}
		}
		return list;
	}
}
