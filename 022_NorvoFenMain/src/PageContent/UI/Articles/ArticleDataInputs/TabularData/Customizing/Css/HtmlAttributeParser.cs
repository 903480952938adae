using System.Text;
using System.Text.RegularExpressions;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Css;

/// <summary>
/// Wraps an HTML attribute string and lets callers read, set or remove one attribute by name. Every
/// operation parses the current Attributes text into a case-insensitive dictionary and changes it.
/// Writes then serialize the dictionary back into Attributes, which is the only state this type
/// keeps.
/// </summary>
public sealed class HtmlAttributeParser(string attributes)
{
    /// <summary>
    /// Joins the pairs as name="value" with single spaces, and an empty or null collection gives an
    /// empty string. Example: {class: x, title: a"b} becomes class="x" title='a"b'.
    /// </summary>
    static string combine(ICollection<KeyValuePair<string, string>> dic)
    {
        if (dic is null || dic.Count <= 0)

            return string.Empty;

        var sb = new StringBuilder();

        foreach (var kvp in dic)
        {
            if (sb.Length > 0) sb.Append(" ");

            // Values are written inside double quotes without escaping; a value holding a double
            // quote goes in single quotes.
            sb.AppendFormat(kvp.Value.Contains('"') ? "{0}='{1}'" : @"{0}=""{1}""", kvp.Key, kvp.Value);
        }

        return sb.ToString();
    }

    /// <summary>
    /// Finds name=value pairs. A quoted value runs to the next quote of the same kind and may span
    /// lines, and an unquoted value runs to the next whitespace, quote or &gt;. A bare name without
    /// = never matches, so it is lost once Attributes is rewritten. If a name appears twice, in any
    /// letter case, the later value wins.
    /// </summary>
    static Dictionary<string, string> parse(string raw)
    {
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        if (!string.IsNullOrWhiteSpace(raw))
        {
            const string pattern =
                @"(?<name>[^\s=""'>/]+)\s*=\s*
(?:
    (?<q>[""'])(?<value>.*?)\k<q>     # 'oder' "" – gleiche Quote wiederfinden
    | (?<value>[^\s""'>]+)            # ungequoteter Wert
)";
            var options = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace;

            var matches = Regex.Matches(raw, pattern, options);

            foreach (Match m in matches)
            {
                var name = m.Groups["name"].Value;
                var value = m.Groups["value"].Value;

                result[name] = value;
            }
        }

        return result;
    }

    static string? getFromDictionary(IDictionary<string, string> dic, string a)
    {
        // Lookups ignore case through the dictionary comparer, so a parsed name like Style is
        // found for "style".
        if (!dic.ContainsKey(a.ToLowerInvariant())) return null;

        return dic[a.ToLowerInvariant()];
    }

    static void removeFromDictionary(IDictionary<string, string> dic, string a)
    {
        if (dic.ContainsKey(a.ToLowerInvariant()))
        {
            dic.Remove(a.ToLowerInvariant());
        }
    }

    /// <summary>
    /// A name that is not present yet is added in lowercase.
    /// </summary>
    static void setToDictionary(IDictionary<string, string> dic, string a, string b)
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

    /// <summary>
    /// Keeps the constructor text unchanged until the first SetValue or Remove, since GetValue
    /// never rewrites it.
    /// </summary>
    public string Attributes { get; private set; } = attributes;

    public void SetValue(string name, string value)
    {
        var dic = parse(this.Attributes);
        setToDictionary(dic, name, value);

        this.Attributes = combine(dic);
    }

    public void Remove(string name)
    {
        var dic = parse(this.Attributes);
        removeFromDictionary(dic, name);

        this.Attributes = combine(dic);
    }

    public string? GetValue(string name)
    {
        return getFromDictionary(parse(this.Attributes), name);
    }
}
