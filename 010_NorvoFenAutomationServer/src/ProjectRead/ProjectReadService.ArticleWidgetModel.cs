/*
 * Reads an article as a semantic widget model chosen from its editor shape, and writes such a
 * model back from JSON. CreateArticleWidgetModel asks GetArticleWidgetModelKind for the kind,
 * fills kind-specific fields and items, and attaches raw field values on request or when the kind
 * is unsupported. The read path opens the project read-only. The update path opens it read-write,
 * rebuilds the current model to confirm support and learn its kind, then applies name, fields and
 * items in that order through one shared context. It stores only on change and returns a fresh
 * model that includes raw values.
 */
using System.Text.Json;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
	/// <summary>
	/// includeRawValues only matters for supported models; an unsupported model always carries raw
	/// values.
	/// </summary>
	public ArticleWidgetModelResult GetArticleWidgetModel(string projectPath, int articleId, bool includeRawValues = false)
	{
		return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
		{
			var article = GetArticle(project, articleId, nameof(articleId));
			var page = GetNormalPage(project, article.PageID, nameof(articleId));
			var model = CreateArticleWidgetModel(article, includeRawValues);

			return new ArticleWidgetModelResult(
				Metadata: AutomationServerDiscovery.CreateMetadata(
					"zp_article_widget_model_get",
					"Reads one article as a semantic widget model when the AutomationServer knows the editor shape, otherwise returns a clear raw fallback.",
					new[]
					{
						model.Supported
							? "Edit the returned fields/items and call zp_article_widget_model_update when a semantic update is needed."
							: "Use zp_article_values_get and zp_article_values_update for this unsupported raw widget payload.",
						"For normal images, image albums, or Header-area header content, prefer semantic single_image, image_album, or sliding_page_header models instead of direct img HTML in a text article.",
						"Call zp_page_articles_list when article placement metadata is also needed."
					},
					new[] { "zp_article_widget_model_update", "zp_article_values_get", "zp_article_values_update", "zp_page_articles_list", "zp_preview_smoke", "zp_build_website", "zp_usage_guide" },
					new[]
					{
						"Semantic models cover known article editor shapes; unsupported custom compound formats remain raw field values.",
						"The result is point-in-time data; re-read after external project edits.",
						"This tool does not render output.",
						"Header here means a content widget/model such as sliding_page_header; website/layout header settings are separate project/layout concepts."
					},
					true),
				Project: BuildProjectInfo(project, resolvedProjectPath),
				Page: ToPageInfo(page),
				Article: ToArticleInfo(article),
				Model: model);
		});
	}

	/// <summary>
	/// Both argument checks run before the project is opened. confirmReplaceItems has no effect
	/// unless replaceItems is also true.
	/// </summary>
	public ArticleWidgetModelMutationResult UpdateArticleWidgetModel(
		string projectPath,
		int articleId,
		string modelJson,
		bool replaceItems = false,
		bool confirmReplaceItems = false)
	{
		if (string.IsNullOrWhiteSpace(modelJson))
		{
			throw new ArgumentException("modelJson muss ein JSON-Objekt mit fields und optional items enthalten.", nameof(modelJson));
		}

		if (replaceItems && !confirmReplaceItems)
		{
			throw new InvalidOperationException("Das Kürzen oder vollständige Ersetzen von Widget-Items benötigt replaceItems=true und confirmReplaceItems=true.");
		}

		return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
		{
			var article = GetArticle(project, articleId, nameof(articleId));
			var page = GetNormalPage(project, article.PageID, nameof(articleId));
			// The parsed document is disposed when the callback ends, so the model element is only
			// valid inside it. Malformed JSON throws from Parse before anything is written.
			using var document = JsonDocument.Parse(modelJson);
			var model = GetWidgetModelJsonRoot(document.RootElement);
			// Built only to check support and learn the kind. A field_form style without
			// definitions has already been downgraded to raw_unsupported and is rejected here.
			var currentModel = CreateArticleWidgetModel(article, includeRawValues: false);

			if (!currentModel.Supported)
			{
				throw new InvalidOperationException($"Der Artikel-Editor „{article.EditorType}“ wird vom semantischen Widget-Modell nicht schreibend unterstützt. Nutzen Sie zp_article_values_update für rohe Feldwerte.");
			}

			var changedFields = new List<string>();
			var warnings = new List<string>();
			var context = new ArticleWidgetModelUpdateContext(article, changedFields, warnings);
			AddWidgetModelMutationGuidanceWarnings(currentModel.ModelKind, model, warnings);
			// Decided before applying, from the current kind and the incoming JSON. Image and
			// header kinds always count, as does any h1 title level or any h1 or img element in
			// the model.
			var mutationMayAffectHeadingHierarchy =
				currentModel.ModelKind is "single_image" or "image_album" or "sliding_page_header" ||
				ContainsWidgetModelStringValue(model, "title_level", "h1") ||
				ContainsWidgetModelHtmlElement(model, "h1") ||
				ContainsWidgetModelHtmlElement(model, "img");

			// All three steps add to the same changedFields and warnings lists through the
			// context, which decide below whether the article is stored.
			ApplyWidgetModelArticleName(context, model);
			ApplyWidgetModelFields(context, currentModel.ModelKind, model);
			ApplyWidgetModelItems(context, currentModel.ModelKind, model, replaceItems);

			if (changedFields.Count > 0)
			{
				article.Validate(true);
				article.Store(CreateStoreInformation());
			}

			// Built after Store and with raw values, so the caller can check both the semantic and
			// the raw view of the written article.
			var refreshed = CreateArticleWidgetModel(article, includeRawValues: true);

			// Added whenever replace mode was requested, whether or not any item was actually
			// removed.
			if (replaceItems)
			{
				warnings.Add("Widget-Items wurden im Replace-Modus verarbeitet; nicht mehr gelistete Tail-Items wurden entfernt.");
			}

			// Skipped when nothing changed, so a no-op update leaves the page's dirty state alone.
			var mutationRefresh = changedFields.Count > 0
				? MarkPageDirtyForAutomation(project, page, "Artikel-Widget wurde per AutomationServer geändert.", warnings, mutationMayAffectHeadingHierarchy)
				: null;

			return new ArticleWidgetModelMutationResult(
				Metadata: AutomationServerDiscovery.CreateMetadata(
					"zp_article_widget_model_update",
					"Applies a semantic widget model update to one article without requiring raw widget field-name knowledge.",
					new[]
					{
						"Call zp_article_widget_model_get to verify the updated model.",
						"Call zp_preview_smoke when generated HTML, heading hierarchy, or local src/href references should be checked.",
						"Call zp_build_website afterwards when generated output should reflect the changed widget content."
					},
					new[] { "zp_article_widget_model_get", "zp_article_values_get", "zp_article_values_update", "zp_page_articles_list", "zp_preview_smoke", "zp_link_check", "zp_build_website", "zp_usage_guide" },
					new[]
					{
						"Only known fields/items from the semantic model are written; unknown JSON keys are ignored with warnings.",
						"Set replaceItems=true and confirmReplaceItems=true before shortening multi-item widgets.",
						"Prefer this tool over direct img HTML in text articles for normal images, image albums, and Header-area header content.",
						"This tool does not build output or publish."
					}),
				Mutation: new AutomationMutationInfo("update_article_widget_model", changedFields.Count > 0, changedFields.Distinct(StringComparer.Ordinal).ToArray(), warnings, mutationRefresh),
				Project: BuildProjectInfo(project, resolvedProjectPath),
				Page: ToPageInfo(page),
				Article: ToArticleInfo(article),
				Model: refreshed);
		});
	}

	/// <summary>
	/// GetArticleWidgetModelKind sets both the kind and the initial supported flag. Only field_form
	/// can change them afterwards in this method.
	/// </summary>
	private static ArticleWidgetModelInfo CreateArticleWidgetModel(NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article, bool includeRawValues)
	{
		var warnings = new List<string>();
		var fields = new List<ArticleWidgetModelFieldInfo>();
		var items = new List<ArticleWidgetModelItemInfo>();
		var modelKind = GetArticleWidgetModelKind(article, out var supported);

		switch (modelKind)
		{
			case "single_image":
				fields.AddRange(CreateSingleImageWidgetFields(article));
				break;
			case "image_album":
				fields.AddRange(CreateImageAlbumWidgetFields(article));
				break;
			case "sliding_page_header":
				fields.AddRange(CreateHeaderWidgetFields(article));
				items.AddRange(CreateHeaderWidgetItems(article));
				break;
			case "tabs":
				fields.AddRange(CreateTabsWidgetFields(article));
				items.AddRange(CreateTabsWidgetItems(article));
				break;
			case "html_form":
				fields.AddRange(CreateHtmlFormWidgetFields(article));
				items.AddRange(CreateHtmlFormWidgetItems(article));
				break;
			case "field_form":
				fields.AddRange(CreateFieldFormWidgetFields(article));
				// A field-form style with no field definitions is downgraded to an unsupported raw
				// model. The other kinds stay supported even when their field or item lists come
				// back empty.
				if (fields.Count == 0)
				{
					supported = false;
					modelKind = "raw_unsupported";
					warnings.Add("Für diesen Artikelstil wurden keine Felddefinitionen gefunden; das semantische Modell kann nur rohe Werte zurückgeben.");
				}
				break;
			default:
				warnings.Add("Für diesen Artikel-Editor gibt es noch kein semantisches Modell. Nutzen Sie zp_article_values_get und zp_article_values_update für rohe FieldValues.");
				break;
		}

		// Runs after any downgrade, so the guidance sees the final kind and field list.
		AddWidgetModelReadGuidanceWarnings(article, modelKind, fields, items, warnings);

		// Raw values are read for unsupported models whatever the caller asked, since they are
		// then the only usable content.
		var rawValues = includeRawValues || !supported ? GetArticleFieldValues(article) : Array.Empty<ArticleFieldValueInfo>();

		return new ArticleWidgetModelInfo(
			ModelKind: modelKind,
			Supported: supported,
			EditorType: article.EditorType.ToString(),
			StyleName: article.StyleName,
			ArticleName: article.Name,
			FieldCount: fields.Count,
			Fields: fields,
			ItemCount: items.Count,
			Items: items,
			RawValueCount: rawValues.Count,
			RawValues: rawValues,
			Warnings: warnings);
	}
}
