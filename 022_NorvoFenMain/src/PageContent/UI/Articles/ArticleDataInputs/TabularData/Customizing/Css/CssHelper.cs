/*
 * Reads, sets or removes one CSS property inside the style attribute of an HTML attribute string,
 * and returns a new attribute string instead of changing anything in place. Each public method
 * pulls the style value out with HtmlAttributeParser and hands it to InlineCssParser for the
 * property edit. It then writes the result back through a fresh HtmlAttributeParser. No state is
 * kept between calls, so every call parses its input again and returns trimmed text.
 */
using NorvoFen.Main.Html.Helper;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Css;

static class CssHelper
{
    public static string GetCssProp(string attributes, string cssPropertyName)
    {
        var inlineStyleValue = GetAttributeValue(attributes, "style");
        var inlineStyleParser = new InlineCssParser(inlineStyleValue);

        var ret = inlineStyleParser.GetValue(cssPropertyName);
        // A missing property gives an empty string, never null, so callers need no null check.
        return ret ?? string.Empty;
    }

    public static string RemoveCssProp(string attributes, string cssPropertyName)
    {
        var inlineStyleValue = GetAttributeValue(attributes, "style");
        var inlineStyleParser = new InlineCssParser(inlineStyleValue);
        inlineStyleParser.RemoveItem(cssPropertyName);

        inlineStyleValue = inlineStyleParser.InlineCss.Trim();

        // If only whitespace is left after the removal, the style attribute itself is dropped
        // instead of being written back empty.
        if (string.IsNullOrEmpty(inlineStyleValue))
        {
            var ret1 = RemoveAttribute(attributes, "style");
            return ret1;
        }

        var ret = SetAttributeValue(attributes, "style", inlineStyleValue);
        return ret;
    }

    public static string SetCssProp(string attributes, string cssPropertyName, string cssPropertyValue)
    {
        var inlineStyleValue = GetAttributeValue(attributes, "style");
        var inlineStyleParser = new InlineCssParser(inlineStyleValue);
        // An emptied style is still written back here; only RemoveCssProp drops the attribute.
        inlineStyleParser.SetValue(cssPropertyName, cssPropertyValue);

        // Other attributes are rewritten too: they come back double-quoted (single-quoted when the
        // value holds a double quote) and lowercase-named, in dictionary order.
        var ret = SetAttributeValue(attributes, "style", inlineStyleParser.InlineCss.Trim());
        return ret;
    }

    private static string GetAttributeValue(string attributes, string attributeName)
    {
        var attributesParser = new HtmlAttributeParser(attributes ?? string.Empty);
        var ret = attributesParser.GetValue(attributeName);
        return ret;
    }

    private static string SetAttributeValue(string attributes, string attributeName, string attributeValue)
    {
        // Null input counts as having no attributes, so the result then holds only the new
        // attribute.
        if (attributes == null) attributes = string.Empty;

        var attributesParser = new HtmlAttributeParser(attributes);
        attributesParser.SetValue(attributeName, attributeValue);

        return attributesParser.Attributes.Trim();
    }

    private static string RemoveAttribute(string attributes, string attributeName)
    {
        var attributesParser = new HtmlAttributeParser(attributes);
        attributesParser.Remove(attributeName);

        return attributesParser.Attributes.Trim();
    }
}
