/*
 * Edits one CSS property inside the style attribute of an HTML attribute string such as class="a"
 * style="color:red". Each public method reads the style value through HtmlAttributeParser, changes
 * it with InlineCssParser, and writes the attribute string back. The private helpers build a fresh
 * parser on every call, so no state is kept between calls.
 */
#region

using NorvoFen.Main.Html.Helper;

#endregion

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Css;

internal static class CssHelper
{
    /// <summary>
    /// Returns one property's value from the style attribute, in the form InlineCssParser.GetValue
    /// reports it.
    /// </summary>
    public static string GetCssProp(string attributes, string cssPropertyName)
    {
        string? innerStyle = CssHelper.GetAttributeValue(attributes, "style");

        InlineCssParser cssParser = new InlineCssParser(innerStyle);
        string v = cssParser.GetValue(cssPropertyName)!;

        return v;
    }

    public static string RemoveCssProp(string attributes, string cssPropertyName)
    {
        string? innerStyle = CssHelper.GetAttributeValue(attributes, "style");

        InlineCssParser cssParser = new InlineCssParser(innerStyle);

        cssParser.RemoveItem(cssPropertyName);

        // Trimming lets a style left with only whitespace count as empty in the check below.
        innerStyle = cssParser.InlineCss.Trim();

        // An emptied style drops the whole attribute rather than leaving style="" behind; for
        // example, removing color from style="color:red" removes the style attribute entirely.
        if (string.IsNullOrEmpty(innerStyle))
        {
            string r1 = CssHelper.RemoveAttribute(attributes, "style");

            return r1;
        }
        else
        {
            string r2 = CssHelper.SetAttributeValue(attributes, "style", innerStyle);

            return r2;
        }
    }


    public static string SetCssProp(string attributes, string cssPropertyName, string cssPropertyValue)
    {
        string? innerStyle = CssHelper.GetAttributeValue(attributes, "style");

        InlineCssParser cssParser = new InlineCssParser(innerStyle);

        cssParser.SetValue(cssPropertyName, cssPropertyValue);
        string r = CssHelper.SetAttributeValue(attributes, "style", cssParser.InlineCss.Trim());

        return r;
    }


    static string? GetAttributeValue(string attributes, string attributeName)
    {
        HtmlAttributeParser parser = new HtmlAttributeParser(attributes);
        string? v = parser.GetValue(attributeName);

        return v;
    }

    static string SetAttributeValue(string attributes, string attributeName, string? attributeValue)
    {
        HtmlAttributeParser parser = new HtmlAttributeParser(attributes);

        parser.SetValue(attributeName, attributeValue);

        // Results are trimmed so callers get no leading or trailing spaces from the rebuilt
        // attribute string.
        return parser.Attributes.Trim();
    }

    static string RemoveAttribute(string attributes, string attributeName)
    {
        HtmlAttributeParser parser = new HtmlAttributeParser(attributes);

        parser.Remove(attributeName);

        return parser.Attributes.Trim();
    }
}
