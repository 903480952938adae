/*
 * Updates an article's text by mapping up to four semantic slots (headline, body, summary, button
 * text) onto the article's raw field names through keyword scoring, and can also set the article
 * name. Candidate fields come first from the style's field definitions and then from stored value
 * names those definitions do not cover. Each slot separately picks its highest-scoring candidate,
 * and a tie either adds a warning or aborts the update. New values go into article.Values; only
 * when something changed is the article validated, stored and its page marked dirty. The result
 * lists each slot's chosen field with old and new values, plus field definitions and values read
 * again after the write.
 */
using System.Globalization;
using System.Text;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
	/// <summary>
	/// A null slot argument means "leave unchanged"; an empty string is a real value and is
	/// written. Slots are resolved independently, so two slots can land on the same raw field.
	/// </summary>
	public ArticleTextMutationResult UpdateArticleText(
		string projectPath,
		int articleId,
		string? articleName = null,
		string? headline = null,
		string? bodyHtml = null,
		string? summary = null,
		string? buttonText = null,
		bool allowAmbiguousFieldResolution = true)
	{
		// Checked before any project is opened, so a request with nothing to change never opens
		// the project.
		if (articleName is null && headline is null && bodyHtml is null && summary is null && buttonText is null)
		{
			throw new ArgumentException("Mindestens einer der Werte articleName, headline, bodyHtml, summary oder buttonText muss angegeben werden.");
		}

		return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
		{
			var article = GetArticle(project, articleId, nameof(articleId));
			var page = GetNormalPage(project, article.PageID, nameof(articleId));
			var fieldDefinitions = GetArticleFieldDefinitions(article);
			// Blank value names are dropped here so they can never become candidates.
			var valueNames = article.Values.Keys.Cast<string>().Where(name => !string.IsNullOrWhiteSpace(name)).ToArray();
			var candidates = CreateArticleTextFieldCandidates(fieldDefinitions, valueNames);
			var changedFields = new List<string>();
			var warnings = new List<string>();
			var resolvedFields = new List<ArticleTextResolvedFieldInfo>();

			AddHtmlMutationGuidanceWarnings(warnings, headline, bodyHtml, summary);
			// Computed from the incoming values before anything is applied, then handed to
			// MarkPageDirtyForAutomation; any H1 or img element in headline, body or summary sets
			// it.
			var mutationMayAffectHeadingHierarchy = new[] { headline, bodyHtml, summary }.Any(value =>
				ContainsHtmlH1Element(value) || ContainsHtmlImageElement(value));

			// The article name is set directly, without slot resolution.
			SetOptionalStringIfChanged(
				changedFields,
				"Name",
				() => article.Name,
				value => article.Name = value,
				articleName);

			// Slots run in the order headline, body, summary, button text. If two resolve to the
			// same field, the later write wins and its OldValue shows the earlier slot's value.
			ApplySemanticArticleTextValue(
				article,
				candidates,
				"headline",
				headline,
				ArticleTextSemanticSlot.Headline,
				allowAmbiguousFieldResolution,
				changedFields,
				warnings,
				resolvedFields);
			ApplySemanticArticleTextValue(
				article,
				candidates,
				"body_html",
				bodyHtml,
				ArticleTextSemanticSlot.Body,
				allowAmbiguousFieldResolution,
				changedFields,
				warnings,
				resolvedFields);
			ApplySemanticArticleTextValue(
				article,
				candidates,
				"summary",
				summary,
				ArticleTextSemanticSlot.Summary,
				allowAmbiguousFieldResolution,
				changedFields,
				warnings,
				resolvedFields);
			ApplySemanticArticleTextValue(
				article,
				candidates,
				"button_text",
				buttonText,
				ArticleTextSemanticSlot.ButtonText,
				allowAmbiguousFieldResolution,
				changedFields,
				warnings,
				resolvedFields);

			// Validation and storing happen only when at least one field changed, so a request
			// whose values all match leaves storage untouched.
			if (changedFields.Count > 0)
			{
				article.Validate(true);
				article.Store(CreateStoreInformation());
			}

			var mutationRefresh = changedFields.Count > 0
				? MarkPageDirtyForAutomation(
					project,
					page,
					"Artikeltext wurde per AutomationServer geändert.",
					warnings,
					mutationMayAffectHeadingHierarchy)
				: null;

			// Read again after Store so the result shows the article's state after the write, not
			// the pre-update snapshot in fieldDefinitions.
			var refreshedDefinitions = GetArticleFieldDefinitions(article);
			var refreshedValues = GetArticleFieldValues(article);

			// Uses the pre-update definitions: if there were none, every resolved slot must have
			// matched a raw stored value name.
			if (fieldDefinitions.Count == 0 && resolvedFields.Count > 0)
			{
				warnings.Add("Für diesen Artikelstil waren keine Felddefinitionen verfügbar; semantische Felder wurden aus vorhandenen Roh-Feldnamen abgeleitet.");
			}

			return new ArticleTextMutationResult(
				Metadata: AutomationServerDiscovery.CreateMetadata(
					"zp_article_text_update",
					"The requested article text slots were mapped to likely style fields and updated without requiring raw field-name knowledge.",
					new[]
					{
						"Inspect resolved_fields to see which raw article fields were touched.",
						"Call zp_article_values_get when exact raw field values must be verified or edited further.",
						"Call zp_article_widget_model_get/update instead when the task is about normal images, image albums, or Header-area header content.",
						"Call zp_build_website afterwards when generated output should reflect the text change; use zp_preview_smoke when heading hierarchy or local HTML references should be checked."
					},
					new[] { "zp_article_widget_model_get", "zp_article_widget_model_update", "zp_article_values_get", "zp_article_values_update", "zp_article_styles_list", "zp_page_articles_list", "zp_preview_smoke", "zp_build_website", "zp_usage_guide" },
					new[]
					{
						"This helper intentionally covers common text-like article styles only. Specialized widget payloads remain better handled by zp_article_widget_model_get/update or, as raw fallback, zp_article_values_get/update.",
						"Semantic field resolution is heuristic; inspect resolved_fields and mutation.warnings.",
					"Use H2 or lower for normal article body headings unless the page/layout is known not to render an H1.",
						"Does not build output or publish."
					}),
				Mutation: new AutomationMutationInfo("update_article_text", changedFields.Count > 0, changedFields.Distinct(StringComparer.Ordinal).ToArray(), warnings, mutationRefresh),
				Project: BuildProjectInfo(project, resolvedProjectPath),
				Page: ToPageInfo(page),
				Article: ToArticleInfo(article),
				ResolvedFieldCount: resolvedFields.Count,
				ResolvedFields: resolvedFields,
				FieldDefinitionCount: refreshedDefinitions.Count,
				FieldDefinitions: refreshedDefinitions,
				ValueCount: refreshedValues.Count,
				Values: refreshedValues);
		});
	}

	/// <summary>
	/// A null value returns before resolution, so a slot the caller left out can never throw for
	/// lack of a matching field. Every slot that is resolved adds a ResolvedFields entry, even when
	/// its value did not change.
	/// </summary>
	private static void ApplySemanticArticleTextValue(
		NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article,
		IReadOnlyList<ArticleTextFieldCandidate> candidates,
		string slotName,
		string? value,
		ArticleTextSemanticSlot slot,
		bool allowAmbiguousFieldResolution,
		ICollection<string> changedFields,
		ICollection<string> warnings,
		ICollection<ArticleTextResolvedFieldInfo> resolvedFields)
	{
		if (value is null)
		{
			return;
		}

		var resolved = ResolveSemanticArticleTextField(
			candidates,
			slot,
			slotName,
			allowAmbiguousFieldResolution,
			warnings);

		// The stored value is compared through ToString with ordinal string equality. A stored
		// null and a new empty string count as changed.
		var oldValue = article.Values[resolved.FieldName]?.ToString();
		var changed = oldValue != value;

		if (changed)
		{
			// The change is recorded as "FieldValues." plus the raw field name; duplicates from
			// two slots are removed when the result is built.
			article.Values[resolved.FieldName] = value;
			changedFields.Add("FieldValues." + resolved.FieldName);
		}

		resolvedFields.Add(new ArticleTextResolvedFieldInfo(
			Slot: slotName,
			FieldName: resolved.FieldName,
			OldValue: oldValue,
			NewValue: value,
			Changed: changed,
			ResolutionHint: resolved.ResolutionHint));
	}

	/// <summary>
	/// Scores every candidate for the slot, drops zero scores, and sorts by score descending, then
	/// by candidate Index. Because definitions receive lower indices, they win ties over raw value
	/// names.
	/// </summary>
	private static ArticleTextResolvedFieldInfo ResolveSemanticArticleTextField(
		IReadOnlyList<ArticleTextFieldCandidate> candidates,
		ArticleTextSemanticSlot slot,
		string slotName,
		bool allowAmbiguousFieldResolution,
		ICollection<string> warnings)
	{
		var scored = candidates
			.Select(candidate => new
			{
				Candidate = candidate,
				Score = ScoreSemanticArticleTextField(candidate, slot)
			})
			.Where(item => item.Score > 0)
			.OrderByDescending(item => item.Score)
			.ThenBy(item => item.Candidate.Index)
			.ToList();

		if (scored.Count == 0)
		{
			// Thrown inside the project callback, this exception stops the whole update before
			// Validate and Store are reached, even if earlier slots already assigned values.
			throw new InvalidOperationException(
				$"Für den semantischen Text-Slot „{slotName}“ konnte kein passendes Artikel-Feld ermittelt werden. " +
				"Nutzen Sie zp_article_values_get und zp_article_values_update für rohe Feldwerte.");
		}

		var best = scored[0];

		// Only the top two are compared for a tie, and the message names at most four tied fields.
		// For example, five fields all scoring 110 list just the first four.
		if (scored.Count > 1 && scored[1].Score == best.Score)
		{
			var alternatives = string.Join(
				", ",
				scored.Take(4).Where(item => item.Score == best.Score).Select(item => item.Candidate.FieldName));

			if (!allowAmbiguousFieldResolution)
			{
				throw new InvalidOperationException(
					$"Der semantische Text-Slot „{slotName}“ ist mehrdeutig ({alternatives}). Setzen Sie allowAmbiguousFieldResolution=true oder nutzen Sie zp_article_values_update mit einem expliziten Feldnamen.");
			}

			warnings.Add($"Der semantische Text-Slot „{slotName}“ war mehrdeutig ({alternatives}); verwendet wurde „{best.Candidate.FieldName}“.");
		}

		// Only FieldName and the hint are meaningful here; the caller fills in old and new values.
		// A hint looks like "score=110; source=style_field_definition".
		return new ArticleTextResolvedFieldInfo(
			Slot: slotName,
			FieldName: best.Candidate.FieldName,
			OldValue: null,
			NewValue: null,
			Changed: false,
			ResolutionHint: $"score={best.Score}; source={(best.Candidate.FromDefinition ? "style_field_definition" : "stored_field_value")}");
	}

	/// <summary>
	/// Definition candidates get indices 0..n-1 and carry label, display name, types and flags.
	/// Stored value names not already defined, compared case-insensitively, follow with only a name
	/// key and both flags false.
	/// </summary>
	private static IReadOnlyList<ArticleTextFieldCandidate> CreateArticleTextFieldCandidates(
		IReadOnlyList<ArticleFieldDefinitionInfo> fieldDefinitions,
		IReadOnlyList<string> valueNames)
	{
		var candidates = new List<ArticleTextFieldCandidate>();
		var index = 0;

		foreach (var field in fieldDefinitions.Where(field => !string.IsNullOrWhiteSpace(field.Name)))
		{
			candidates.Add(new ArticleTextFieldCandidate(
				index++,
				field.Name,
				NormalizeArticleTextLookupKey(field.Name),
				NormalizeArticleTextLookupKey(field.Label),
				NormalizeArticleTextLookupKey(field.DisplayName),
				NormalizeArticleTextLookupKey(field.Type),
				NormalizeArticleTextLookupKey(field.JsonType),
				field.IsHtmlFieldType,
				field.IsForGuiOnly,
				FromDefinition: true));
		}

		var knownNames = candidates.Select(candidate => candidate.FieldName).ToHashSet(StringComparer.OrdinalIgnoreCase);

		foreach (var valueName in valueNames.Where(valueName => !knownNames.Contains(valueName)))
		{
			candidates.Add(new ArticleTextFieldCandidate(
				index++,
				valueName,
				NormalizeArticleTextLookupKey(valueName),
				null,
				null,
				null,
				null,
				false,
				false,
				FromDefinition: false));
		}

		return candidates;
	}

	/// <summary>
	/// A GUI-only field always scores 0 and can never be chosen. Otherwise all non-empty keys are
	/// joined with spaces, so substring tests see name, label, display name and types together. The
	/// non-text penalty of 20 can push a score below zero, which is then clamped to 0.
	/// </summary>
	private static int ScoreSemanticArticleTextField(ArticleTextFieldCandidate candidate, ArticleTextSemanticSlot slot)
	{
		if (candidate.IsForGuiOnly)
		{
			return 0;
		}

		var text = string.Join(
			" ",
			new[] { candidate.NameKey, candidate.LabelKey, candidate.DisplayNameKey, candidate.TypeKey, candidate.JsonTypeKey }
				.Where(value => !string.IsNullOrEmpty(value)));

		var score = slot switch
		{
			ArticleTextSemanticSlot.Headline => ScoreHeadlineArticleTextField(candidate.NameKey, text),
			ArticleTextSemanticSlot.Body => ScoreBodyArticleTextField(candidate, text),
			ArticleTextSemanticSlot.Summary => ScoreSummaryArticleTextField(candidate.NameKey, text),
			ArticleTextSemanticSlot.ButtonText => ScoreButtonTextArticleTextField(candidate.NameKey, text),
			_ => 0
		};

		if (IsClearlyNonTextArticleField(text))
		{
			score -= 20;
		}

		return Math.Max(0, score);
	}

	/// <summary>
	/// An exact name match adds 80 and a keyword anywhere in the text adds 30. A name such as
	/// "title" with label "Titel" scores 80 + 30 = 110. A name containing a sub-title or teaser
	/// word loses 20, so "subheadline" scores 30 - 20 = 10 here but 110 as a summary.
	/// </summary>
	private static int ScoreHeadlineArticleTextField(string name, string text)
	{
		var score = 0;

		if (name is "headline" or "title" or "titel" or "heading" or "caption" or "ueberschrift" or "uberschrift")
		{
			score += 80;
		}

		if (ContainsAny(text, "headline", "heading", "title", "caption", "ueberschrift", "uberschrift", "titel"))
		{
			score += 30;
		}

		if (ContainsAny(name, "subheadline", "subtitle", "untertitel", "summary", "teaser"))
		{
			score -= 20;
		}

		return score;
	}

	/// <summary>
	/// An exact name adds 90, an HTML field type 35 and a keyword 25, so an HTML field named "text"
	/// scores 150. Since "text" also matches inside "buttontext", the name penalty of 35 brings
	/// that field to -10, which is clamped to 0.
	/// </summary>
	private static int ScoreBodyArticleTextField(ArticleTextFieldCandidate candidate, string text)
	{
		var score = 0;

		if (candidate.NameKey is "text" or "body" or "content" or "html" or "inhalt")
		{
			score += 90;
		}

		if (candidate.IsHtmlFieldType)
		{
			score += 35;
		}

		if (ContainsAny(text, "body", "content", "html", "text", "copy", "description", "beschreibung", "inhalt"))
		{
			score += 25;
		}

		if (ContainsAny(candidate.NameKey, "headline", "title", "heading", "button", "link", "summary", "teaser", "caption"))
		{
			score -= 35;
		}

		return score;
	}

	/// <summary>
	/// An exact name adds 80 and a keyword 30. Names pointing to buttons, links, URLs or images
	/// lose 35 so they do not receive summary text.
	/// </summary>
	private static int ScoreSummaryArticleTextField(string name, string text)
	{
		var score = 0;

		if (name is "summary" or "teaser" or "lead" or "intro" or "description" or "subheadline" or "beschreibung" or "subtitle" or "untertitel")
		{
			score += 80;
		}

		if (ContainsAny(text, "summary", "teaser", "lead", "intro", "description", "beschreibung", "subheadline", "subtitle", "untertitel", "kurztext"))
		{
			score += 30;
		}

		if (ContainsAny(name, "button", "link", "url", "image", "bild"))
		{
			score -= 35;
		}

		return score;
	}

	/// <summary>
	/// An exact name, including the generic "label", adds 90, and a keyword adds 30. Names
	/// containing URL, target or image words lose 40, keeping link targets from being chosen as the
	/// button caption.
	/// </summary>
	private static int ScoreButtonTextArticleTextField(string name, string text)
	{
		var score = 0;

		if (name is "buttontext" or "button_text" or "buttonlabel" or "button_label" or "linktext" or "link_text" or "cta" or "label")
		{
			score += 90;
		}

		if (ContainsAny(text, "buttontext", "buttonlabel", "button", "linktext", "calltoaction", "cta", "label"))
		{
			score += 30;
		}

		if (ContainsAny(name, "url", "href", "target", "image", "bild"))
		{
			score -= 40;
		}

		return score;
	}

	/// <summary>
	/// Matching is by substring, so short needles such as "id" or "class" also match inside longer
	/// words in any key.
	/// </summary>
	private static bool IsClearlyNonTextArticleField(string text)
	{
		return ContainsAny(text, "image", "bild", "picture", "photo", "file", "datei", "url", "href", "target", "email", "farbe", "color", "icon", "video", "css", "class", "id");
	}

	/// <summary>
	/// string.Contains(string) is ordinal and case-sensitive. This works because all keys are
	/// already lowercased and every needle is lowercase.
	/// </summary>
	private static bool ContainsAny(string? value, params string[] needles)
	{
		return !string.IsNullOrEmpty(value) && needles.Any(value.Contains);
	}

	/// <summary>
	/// Trims the value, lowercases it invariantly, decomposes it, and drops combining marks, so
	/// "Überschrift" becomes "uberschrift". It keeps only letters, digits, '-' and '_', so "Button
	/// Text" becomes "buttontext". Then '-' becomes '_' and ß becomes "ss", so "button-text"
	/// becomes "button_text". A null or blank input yields an empty key.
	/// </summary>
	private static string NormalizeArticleTextLookupKey(string? value)
	{
		if (string.IsNullOrWhiteSpace(value))
		{
			return string.Empty;
		}

		var normalized = value.Trim().ToLowerInvariant().Normalize(NormalizationForm.FormD);
		var builder = new System.Text.StringBuilder(normalized.Length);

		foreach (var ch in normalized)
		{
			var category = char.GetUnicodeCategory(ch);

			if (category == UnicodeCategory.NonSpacingMark)
			{
				continue;
			}

			if (char.IsLetterOrDigit(ch) || ch is '-' or '_')
			{
				builder.Append(ch);
			}
		}

		return builder.ToString().Replace("-", "_", StringComparison.Ordinal).Replace("ß", "ss", StringComparison.Ordinal);
	}
}
