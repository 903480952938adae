/*
 * Cleans HTML text before it is pasted. OnPrePasteText runs three passes in order: Word-specific
 * markup removal, comment removal, then a whitelist pass. The whitelist pass deletes every tag not
 * named in GetRelativeHtmlTags and strips the attributes listed by
 * GetPasteHtmlTagAttributesToRemove from the tags that remain. The later passes work on the output
 * of the earlier ones.
 */
namespace NorvoFen.Main.Html.Helper
{
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;


    public static class ProducerHtmlClipboardHelper
    {
        #region Methods

        internal static string OnPrePasteText(string selectedText)
        {
            // A null or whitespace-only input comes back unchanged from this step, but is then
            // passed on to the next two steps.
            selectedText = CleanMsWordHtml(selectedText);

            selectedText = RemoveHtmlComments(selectedText);

            selectedText = RemoveAbsoluteFormat(selectedText);

            return selectedText;
        }

        public static string RemoveHtmlComments(string html)
        {
            // The lazy quantifier keeps two separate comments and the text between them, and
            // Singleline lets one comment span several lines.
            return Regex.Replace(html, @"<!--.*?-->", string.Empty, RegexOptions.Singleline);
        }

        public static string CleanMsWordHtml(string html)
        {
            if (string.IsNullOrWhiteSpace(html))
            {
                return html;
            }

            string[] reg =
                {
                    // Remove comments
                    @"<!--(\w|\W)+?-->",
                    @"<title>(\w|\W)+?</title>",
                    @"\s?class=\w+",
                    @"\s+style='[^']+'",
                    @"<(meta|link|/?o:|/?style|/?div|/?st\d|/?head|/?html|body|/?body|/?span|!\[)[^>]*?>",
                    @"(<[^>]+>)+&nbsp;(</\w+>)+",
                    @"\s+v:\w+=""[^""]+""",
                    @"(\n\r){2,}"
                };

            // The patterns are applied one after another, each to the previous result, and every
            // match is deleted case-insensitively.
            return reg.Aggregate(html, (current, s) => Regex.Replace(current, s, string.Empty, RegexOptions.IgnoreCase));
        }

        public static string RemoveAbsoluteFormat(string html)
        {
            string htmlRelativeTags = GetRelativeHtmlTags("|");

            // The negative lookahead keeps any opening or closing tag whose name is in the list.
            // The trailing \b stops a short name from covering a longer one: "<br>" is kept, but
            // "<body>" is not matched by "b" and is removed.
            string regexText = "<(?!/?\\b(?:" + htmlRelativeTags + ")\\b)[^>]*>";
            Regex regex = new Regex(regexText, RegexOptions.IgnoreCase | RegexOptions.Singleline);

            html = regex.Replace(html, string.Empty);

            string regexText1 = GetPasteHtmlTagAttributesToRemove("|");
            string[] htmlAttributesToDelete = regexText1.Split('|');

            // create Regex that matches {attribute}="{value}" with {attribute} from attributesToDelete
            foreach (string htmlAttribute in htmlAttributesToDelete)
            {
                // Group 1 holds the tag text before the attribute and group 2 the text after its
                // value. Replacing with $1$2 drops only the attribute and its value. One match
                // covers a whole tag, so each pass removes at most one occurrence of the attribute
                // per tag.
                string regexAttributeText = @"(<[a-z]+[^>]+)\b" + htmlAttribute + @"\b\s*=\s*(?:['""][^'"">]*['""]|[^'""\s>]*)\s*([^>]*>)";

                Regex regexAttribute = new Regex(regexAttributeText, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                html = regexAttribute.Replace(html, @"$1$2");
            }

            return html;
        }

        /// <summary>
        ///   Returns relative html tags.
        /// </summary>
        /// <param name="separator"> Used to separate each html element</param>
        /// <returns> </returns>
        private static string GetRelativeHtmlTags(string separator)
        {
            string htmlRelativeTags = "a p br b i em u ul ol dl li strong cite abbr blockquote pre code big small dfm samp kbd var acronym s q strike img table caption thead tfoot tbody colgroup col tr th td";

            // if nothing or string.Empty is entered into the separator, then a single space will be used as the separator.
            if (!string.IsNullOrEmpty(separator))
            {
                // With "|" as the separator the list becomes a regex alternation such as
                // "a|p|br|...".
                htmlRelativeTags = htmlRelativeTags.Replace(" ", separator);
            }

            return htmlRelativeTags;
        }

        public static string GetPasteHtmlTagAttributesToRemove(string separator)
        {
            string pasteHtmlTagAttributesToRemove = @"style class";

            if (!string.IsNullOrEmpty(separator))
            {
                pasteHtmlTagAttributesToRemove = pasteHtmlTagAttributesToRemove.Replace(" ", separator);
            }

            return pasteHtmlTagAttributesToRemove;
        }

        #endregion
    }
}
