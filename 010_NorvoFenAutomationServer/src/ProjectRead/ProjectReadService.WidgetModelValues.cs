using System.Globalization;
using System.Text.Json;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// How the widget model tools (zp_article_widget_model_get/_update) read and write the stored
/// field values of an article: the fields and items of each model kind (the same that the read
/// side lists), value parsing, and the changes recorded in the update context.
/// </summary>
public sealed partial class ProjectReadService
{
    /// <summary>The writable fields of a model: those of its read-side list that have a stored field.</summary>
    private static IReadOnlyList<ArticleWidgetFieldSpec> GetArticleWidgetFieldSpecs(string modelKind, WebArticle article)
    {
        IReadOnlyList<ArticleWidgetModelFieldInfo> fields = modelKind switch
        {
            "single_image" => CreateSingleImageWidgetFields(article),
            "image_album" => CreateImageAlbumWidgetFields(article),
            "sliding_page_header" => CreateHeaderWidgetFields(article),
            "tabs" => CreateTabsWidgetFields(article),
            "html_form" => CreateHtmlFormWidgetFields(article),
            "field_form" => CreateFieldFormWidgetFields(article),
            _ => Array.Empty<ArticleWidgetModelFieldInfo>(),
        };
        return fields
            .Where(field => !string.IsNullOrEmpty(field.FieldName))
            .Select(field => new ArticleWidgetFieldSpec(field.Key, field.FieldName, field.ValueKind))
            .ToArray();
    }

    /// <summary>The numbered items of a model (as the read side lists them); null for models without items.</summary>
    private static ArticleWidgetItemSpec? GetArticleWidgetItemSpec(string modelKind) => modelKind switch
    {
        "sliding_page_header" => new ArticleWidgetItemSpec(modelKind, "header-count",
        [
            new("title", "header-title-{0}", "string"),
            new("title_level", "header-title-level-{0}", "choice"),
            new("title_align", "header-title-align-{0}", "choice"),
            new("title_color", "header-title-color-{0}", "color"),
            new("description", "header-description-{0}", "html"),
            new("image_oid", "header-image-{0}", "image_oid"),
            new("image_click_url", "header-image-clickurl-{0}", "url"),
            new("image_click_target", "header-image-clickurl-{0}_target", "choice"),
            new("image_click_no_follow", "header-image-clickurl-{0}_nofollow", "bool"),
        ]),
        "tabs" => new ArticleWidgetItemSpec(modelKind, "tab-count",
        [
            new("title", "tab-title-{0}", "string"),
            new("content_html", "tab-content-{0}", "html"),
        ]),
        "html_form" => new ArticleWidgetItemSpec(modelKind, "element-count",
        [
            new("id", "element-id-{0}", "string"),
            new("type", "element-type-{0}", "choice"),
            new("name", "element-name-{0}", "string"),
            new("value", "element-value-{0}", "string"),
            new("default_value", "element-default-{0}", "string"),
            new("attributes", "element-attributes-{0}", "string"),
            new("width", "element-width-{0}", "int"),
            new("height", "element-height-{0}", "int"),
            new("is_multiline", "element-ismultiline-{0}", "bool"),
            new("is_required", "element-isrequired-{0}", "bool"),
            new("input_type", "element-inputtype-{0}", "choice"),
        ]),
        _ => null,
    };

    /// <summary>The value kind of a style field of a generic field form.</summary>
    private static string DetermineArticleWidgetFieldKind(ArticleFieldDefinitionInfo field)
    {
        if (field.IsHtmlFieldType) return "html";
        return field.Type switch
        {
            "CheckBox" => "bool",
            "DropDownList" => "choice",
            "ColorSelect" => "color",
            "ImageSelect" or "ImageSelectExtended" => "image_oid",
            "UrlSelect" => "url",
            "DateTime" => "date",
            "HtmlWysiwygEditor" or "HtmlSourceCodeEditor" => "html",
            _ => "string",
        };
    }

    /// <summary>The allowed values of a choice, one a line (the style's list values, or a companion field's value).</summary>
    private static IReadOnlyList<string> ParseAllowedArticleWidgetValues(string? values) =>
        string.IsNullOrWhiteSpace(values)
            ? Array.Empty<string>()
            : values!.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(value => value.Trim()).Where(value => value.Length > 0).ToArray();

    private static bool? ParseArticleWidgetBool(string? value) => value?.Trim().ToLowerInvariant() switch
    {
        "true" or "1" or "yes" or "on" => true,
        "false" or "0" or "no" or "off" => false,
        _ => null,
    };

    private static int? ParseArticleWidgetInt(string? value) =>
        int.TryParse(value?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed) ? parsed : null;

    /// <summary>A stored count or number; 0 when missing, unreadable or below zero.</summary>
    private static int GetArticleWidgetInt(WebArticle article, string fieldName) =>
        Math.Max(0, ParseArticleWidgetInt(((object?)article.Values[fieldName])?.ToString()) ?? 0);

    /// <summary>
    /// The text to store for a JSON value: strings as they are, booleans as true/false (1/0 for the
    /// bool_1_0 kind), numbers as their invariant text; JSON null clears the field. Objects and
    /// arrays cannot be stored, so the current value stays.
    /// </summary>
    private static string? ReadArticleWidgetJsonValue(JsonElement value, string valueKind, string? currentValue) => value.ValueKind switch
    {
        JsonValueKind.String => value.GetString(),
        JsonValueKind.True => valueKind == "bool_1_0" ? "1" : "true",
        JsonValueKind.False => valueKind == "bool_1_0" ? "0" : "false",
        JsonValueKind.Number => value.GetRawText(),
        JsonValueKind.Null => null,
        _ => currentValue,
    };

    private static string? TryGetArticleWidgetJsonString(JsonElement element, string propertyName) =>
        element.ValueKind == JsonValueKind.Object && element.TryGetProperty(propertyName, out var property) && property.ValueKind == JsonValueKind.String
            ? property.GetString()
            : null;

    private static void SetArticleWidgetArticleName(ArticleWidgetModelUpdateContext context, string? name)
    {
        if (string.Equals(context.Article.Name ?? string.Empty, name ?? string.Empty, StringComparison.Ordinal)) return;
        context.Article.Name = name;
        context.ChangedFields.Add(@"article_name");
    }

    /// <summary>Stores a field value when it differs from the stored one; null removes the field.</summary>
    private static void SetArticleWidgetValue(ArticleWidgetModelUpdateContext context, string fieldName, string? value)
    {
        if (value == null)
        {
            RemoveArticleWidgetValue(context, fieldName);
            return;
        }

        var current = ((object?)context.Article.Values[fieldName])?.ToString();
        if (context.Article.Values.ContainsKey(fieldName) && string.Equals(current, value, StringComparison.Ordinal)) return;
        context.Article.Values[fieldName] = value;
        context.ChangedFields.Add(fieldName);
    }

    private static void RemoveArticleWidgetValue(ArticleWidgetModelUpdateContext context, string fieldName)
    {
        if (context.Article.Values.Remove(fieldName))
        {
            context.ChangedFields.Add(fieldName);
        }
    }

    /// <summary>Whether a property of that name holds that text anywhere in the model (case-insensitive).</summary>
    private static bool ContainsWidgetModelStringValue(JsonElement element, string propertyName, string value) => element.ValueKind switch
    {
        JsonValueKind.Object => element.EnumerateObject().Any(property =>
            (property.Name.Equals(propertyName, StringComparison.OrdinalIgnoreCase) &&
             property.Value.ValueKind == JsonValueKind.String &&
             string.Equals(property.Value.GetString(), value, StringComparison.OrdinalIgnoreCase)) ||
            ContainsWidgetModelStringValue(property.Value, propertyName, value)),
        JsonValueKind.Array => element.EnumerateArray().Any(item => ContainsWidgetModelStringValue(item, propertyName, value)),
        _ => false,
    };

    /// <summary>Whether any text of the model holds the HTML element (e.g. "h1" finds &lt;h1 ...&gt;).</summary>
    private static bool ContainsWidgetModelHtmlElement(JsonElement element, string elementName) => element.ValueKind switch
    {
        JsonValueKind.Object => element.EnumerateObject().Any(property => ContainsWidgetModelHtmlElement(property.Value, elementName)),
        JsonValueKind.Array => element.EnumerateArray().Any(item => ContainsWidgetModelHtmlElement(item, elementName)),
        JsonValueKind.String => Regex.IsMatch(element.GetString() ?? string.Empty, $@"<{Regex.Escape(elementName)}\b", RegexOptions.IgnoreCase),
        _ => false,
    };
}
