// Stand-in for Alba.CsCss.Style.CssLoader (the Alba.CsCss package is not served): parses a style
// sheet into its style rules, each with the declaration block it holds.
using System;
using System.Collections.Generic;

namespace Alba.CsCss.Style
{
    public sealed class CssLoader
    {
        /// <summary>
        /// Reads "selector { name: value; ... }" rules; comments are dropped, the URIs are kept on
        /// the sheet only.
        /// </summary>
        public CssStyleSheet ParseSheet(string source, Uri sheetUri, Uri baseUri)
        {
            var rules = new List<CssStyleRule>();
            var text = stripComments(source ?? string.Empty);
            var pos = 0;

            while (pos < text.Length)
            {
                var open = text.IndexOf('{', pos);
                if (open < 0)
                {
                    break;
                }

                var close = text.IndexOf('}', open + 1);
                if (close < 0)
                {
                    // An unclosed block runs to the end of the sheet, as CSS error recovery does.
                    close = text.Length;
                }

                var selector = text.Substring(pos, open - pos).Trim();
                var body = text.Substring(open + 1, close - open - 1);
                rules.Add(new CssStyleRule(selector, CssDeclaration.Parse(body)));

                pos = close + 1;
            }

            return new CssStyleSheet(sheetUri, baseUri, rules);
        }

        private static string stripComments(string text)
        {
            var start = text.IndexOf("/*", StringComparison.Ordinal);
            while (start >= 0)
            {
                var end = text.IndexOf("*/", start + 2, StringComparison.Ordinal);
                text = end < 0 ? text.Substring(0, start) : text.Remove(start, end + 2 - start);
                start = text.IndexOf("/*", StringComparison.Ordinal);
            }

            return text;
        }
    }

    public sealed class CssStyleSheet
    {
        internal CssStyleSheet(Uri sheetUri, Uri baseUri, IEnumerable<CssStyleRule> styleRules)
        {
            SheetUri = sheetUri;
            BaseUri = baseUri;
            StyleRules = styleRules;
        }

        public Uri SheetUri { get; }

        public Uri BaseUri { get; }

        public IEnumerable<CssStyleRule> StyleRules { get; }
    }

    public sealed class CssStyleRule
    {
        internal CssStyleRule(string selectorText, CssDeclaration declaration)
        {
            SelectorText = selectorText;
            Declaration = declaration;
        }

        public string SelectorText { get; }

        public CssDeclaration Declaration { get; }
    }
}
