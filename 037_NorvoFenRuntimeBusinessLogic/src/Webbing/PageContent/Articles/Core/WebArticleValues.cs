using System.Collections;
using System.Globalization;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>
/// The field values of an article: name to value, kept as text (the raw values, see
/// <see cref="WebArticle.RawFieldValues"/>). A value that is set is stored as its invariant text;
/// null removes the field. Field names are case-insensitive.
/// </summary>
public partial class WebArticleValues : IEnumerable<KeyValuePair<string, string>>
{
    internal WebArticleValues(Dictionary<string, string> raw)
    {
        Raw = raw;
    }

    internal Dictionary<string, string> Raw { get; }

    public ICollection<string> Keys => Raw.Keys;

    public int Count => Raw.Count;

    /// <summary>The value as text; null for a field that has none.</summary>
    public object? this[string fieldName]
    {
        get => GetValue(fieldName);
        set => SetValue(fieldName, value);
    }

    public bool ContainsKey(string fieldName) => Raw.ContainsKey(fieldName);

    public bool Remove(string fieldName) => Raw.Remove(fieldName);

    public void Add(string fieldName, object? value) => SetValue(fieldName, value);

    public object? GetValue(string fieldName) => GetValue(fieldName, null);

    public object? GetValue(string fieldName, object? defaultValue) =>
        fieldName != null && Raw.TryGetValue(fieldName, out var value) ? value : defaultValue;

    public void SetValue(string fieldName, object? value)
    {
        if (string.IsNullOrWhiteSpace(fieldName)) throw new ArgumentException("Der Feldname darf nicht leer sein.", nameof(fieldName));
        if (value == null) Raw.Remove(fieldName);
        else Raw[fieldName] = ToText(value);
    }

    /// <summary>Takes over all values of another article's values (the old ones are dropped).</summary>
    public void Assign(WebArticleValues other)
    {
        Raw.Clear();
        foreach (var pair in other.Raw) Raw[pair.Key] = pair.Value;
    }

    internal static string ToText(object value) => value switch
    {
        string s => s,
        bool b => b ? "true" : "false",
        DateTime d => d.ToString("o", CultureInfo.InvariantCulture),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString() ?? string.Empty,
    };

    public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => Raw.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
