using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;

/// <summary>
/// Fills the placeholders of a preview rule (<c>{{main-color}}</c>) with the values the layout editor's page holds
/// at the moment (its JSON, by item name). A placeholder without a value stays as it is.
/// </summary>
public sealed class InlineLayoutEditingJsonValueExpander
{
    private static readonly Regex PlaceholderRegex = new(@"\{\{\s*([a-zA-Z0-9_.\-]+)\s*\}\}", RegexOptions.Compiled);

    private readonly Dictionary<string, object> _values;

    public InlineLayoutEditingJsonValueExpander(Dictionary<string, object> values)
    {
        _values = values == null ? new Dictionary<string, object>() : new Dictionary<string, object>(values, StringComparer.OrdinalIgnoreCase);
    }

    public string Replace(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        return PlaceholderRegex.Replace(text, m =>
            _values.TryGetValue(m.Groups[1].Value, out var value) && value != null ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : m.Value);
    }
}
