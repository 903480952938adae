using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;

/// <summary>
/// Reads a style's defaults (widget.json "defaults": <c>{ "_effect_values": [ {"name": "Keiner", "value": "none"}, ... ],
/// "_widthLookupUniqueID": "logo-width" }</c>). A list default is an array of {name, value} objects or of plain
/// texts (text = value).
/// </summary>
public static class StyleDefaultHelper
{
    public static Tuple<string, string>[] GetDefaultList(IArticleStyleLike? style, string name) =>
        style?.GetDefaultList(name) ?? Array.Empty<Tuple<string, string>>();

    public static object? GetDefault(IArticleStyleLike? style, string name) => style?.GetDefault(name);

    internal static Tuple<string, string>[] ToList(JToken? token) =>
        token is JArray array
            ? array.Select(e => e is JObject o
                    ? Tuple.Create((string?)o["name"] ?? (string?)o["value"] ?? string.Empty, (string?)o["value"] ?? string.Empty)
                    : Tuple.Create(e.ToString(), e.ToString()))
                .ToArray()
            : Array.Empty<Tuple<string, string>>();

    internal static object? ToValue(JToken? token) => token switch
    {
        null or { Type: JTokenType.Null } => null,
        JValue v => v.Value,
        _ => token.ToString(Newtonsoft.Json.Formatting.None),
    };
}
