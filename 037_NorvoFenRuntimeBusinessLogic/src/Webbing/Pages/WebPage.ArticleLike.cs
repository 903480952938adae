using System.Data;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>
/// The page's own settings (its display settings and what the inline editing of the preview sets on it):
/// name to value, stored as JSON in [FieldValues], as containers, paragraphs and columns keep theirs.
/// </summary>
public partial class WebPage : IArticleLike
{
    private StringObjectDictionary? _values;

    /// <summary>The page's settings, by field name.</summary>
    public StringObjectDictionary Values => _values ??= new StringObjectDictionary();

    int IArticleLike.PageID => ID;

    string? IArticleLike.AreaName => null;

    private void loadValuesFrom(DataRow row)
    {
        var json = GetString(row, @"FieldValues");
        var values = string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<Dictionary<string, object>>(json!);
        _values = values == null ? null : new StringObjectDictionary(values);
    }

    private void copyValuesFrom(WebPage source) => _values = source._values == null ? null : new StringObjectDictionary(source._values);

    private void writeValuesTo(DataRow row) =>
        row[@"FieldValues"] = ToDb(_values is { Count: > 0 } values ? JsonConvert.SerializeObject(values, Formatting.None) : null);
}
