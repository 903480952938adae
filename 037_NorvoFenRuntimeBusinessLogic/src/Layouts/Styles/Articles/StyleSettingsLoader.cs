using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

/// <summary>Named settings of a style read from a JSON object (e.g. a style's extra "settings").</summary>
public static class StyleSettingsLoader
{
    /// <summary>Each property of the object as name and text (a nested value as its JSON) into the target; nothing for no object.</summary>
    public static void Load(JToken? settings, StringStringDictionary target)
    {
        if (target == null) throw new ArgumentNullException(nameof(target));
        if (settings is not JObject json) return;
        foreach (var property in json.Properties())
        {
            target[property.Name] = property.Value.Type switch
            {
                JTokenType.Null => string.Empty,
                JTokenType.String => (string?)property.Value ?? string.Empty,
                JTokenType.Object or JTokenType.Array => property.Value.ToString(Newtonsoft.Json.Formatting.None),
                _ => Convert.ToString(((JValue)property.Value).Value, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty,
            };
        }
    }
}
