using System.Collections;
using Newtonsoft.Json;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>
/// Free name/value settings of an image (its alternative texts and descriptions per language:
/// "AltText", "AltText-en", "Description-en" ...), stored as JSON in [Asset].[DynamicSettings].
/// Names are case-insensitive; a name without value reads as null.
/// </summary>
public class WebImageAssetDynamicSettings : IEnumerable<KeyValuePair<string, string>>
{
    private readonly Dictionary<string, string> _values = new(StringComparer.OrdinalIgnoreCase);

    public string? this[string name]
    {
        get => name != null && _values.TryGetValue(name, out var value) ? value : null;
        set
        {
            if (string.IsNullOrEmpty(value)) _values.Remove(name);
            else _values[name] = value!;
        }
    }

    public bool ContainsKey(string name) => name != null && _values.ContainsKey(name);

    public ICollection<string> Keys => _values.Keys;

    public int Count => _values.Count;

    public string? ToJson() => _values.Count == 0 ? null : JsonConvert.SerializeObject(_values, Formatting.None);

    public static WebImageAssetDynamicSettings FromJson(string? json)
    {
        var result = new WebImageAssetDynamicSettings();
        if (string.IsNullOrWhiteSpace(json)) return result;
        try
        {
            foreach (var pair in JsonConvert.DeserializeObject<Dictionary<string, string>>(json!) ?? new Dictionary<string, string>())
                result[pair.Key] = pair.Value;
        }
        catch (JsonException)
        {
        }

        return result;
    }

    public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => _values.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
