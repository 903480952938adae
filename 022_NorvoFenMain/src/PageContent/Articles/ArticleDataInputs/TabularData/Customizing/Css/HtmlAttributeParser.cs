namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Css
{
    /// <summary>
    /// Holds attributes as one string and rebuilds it on every change, so each edit parses and
    /// recombines the whole text.
    /// </summary>
    public sealed class HtmlAttributeParser
    {
        public HtmlAttributeParser(string attributes) => Attributes = attributes;

        public string Attributes { get; private set; }
        #region Methods

        /// <summary>
        /// The name is lowercased before storing; the value is written as given, with no escaping,
        /// in single quotes when it holds a double quote.
        /// </summary>
        public void SetValue(string name, string value)
        {
            var dic = parse(Attributes);
            setDictionary(dic, name, value);
            Attributes = combine(dic);
        }

        public void Remove(string name)
        {
            var dic = parse(Attributes);
            removeFromDictionary(dic, name);
            Attributes = combine(dic);
        }

        public string GetValue(string name)
        {
            return getDictionary(parse(Attributes), name);
        }

        /// <summary>
        /// Output keeps dictionary enumeration order and wraps values in double quotes, e.g.
        /// a="1" b="2", even if the input used single or no quotes; a value holding a double quote
        /// goes in single quotes.
        /// </summary>
        private static string combine(System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, string>> dic)
        {
            if (dic == null || dic.Count <= 0)
            {
                return string.Empty;
            }

            var attributes = new System.Text.StringBuilder();

            foreach (var t in dic)
            {
                var pair = t;
                if (attributes.Length > 0)
                {
                    attributes.Append(" ");
                }
                attributes.AppendFormat(pair.Value.Contains('"') ? "{0}='{1}'" : "{0}=\"{1}\"", pair.Key, pair.Value);
            }

            return attributes.ToString();
        }

        /// <summary>
        /// Keys are stored exactly as matched, not lowercased, and compared without case, so the
        /// lowercased lookups find an upper-case key in the input too.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string> parse(string raw)
        {
            var output = new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

            if (!string.IsNullOrWhiteSpace(raw))
            {
                var matches =
                    System.Text.RegularExpressions.Regex.Matches(raw,
                        @"([^\s=]+)=(?:""(?<v>[^""]*)""|'(?<v>[^']*)'|(?<v>[^\s""'>]+))",
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase |
                        System.Text.RegularExpressions.RegexOptions.Singleline);

                foreach (System.Text.RegularExpressions.Match match in matches)
                {
                    var key = match.Groups[1].Value;
                    var value = match.Groups[2].Value;
                    // A repeated attribute keeps its last value.
                    output[key] = value;
                }
            }

            return output;
        }

        private static string getDictionary(System.Collections.Generic.IDictionary<string, string> dic, string a)
        {
            // The name must not be null; ToLowerInvariant throws otherwise. Returns null when
            // absent.
            return !dic.ContainsKey(a.ToLowerInvariant()) ? null : dic[a.ToLowerInvariant()];
        }

        private static void removeFromDictionary(System.Collections.Generic.IDictionary<string, string> dic, string a)
        {
            if (dic.ContainsKey(a.ToLowerInvariant()))
            {
                dic.Remove(a.ToLowerInvariant());
            }
        }

        private static void setDictionary(System.Collections.Generic.IDictionary<string, string> dic, string a, string b)
        {
            if (dic.ContainsKey(a.ToLowerInvariant()))
            {
                dic[a.ToLowerInvariant()] = b;
            }
            else
            {
                dic.Add(a.ToLowerInvariant(), b);
            }
        }

        #endregion
    }
}
