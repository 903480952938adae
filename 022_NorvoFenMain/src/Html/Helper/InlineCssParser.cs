using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.Main.Html.Helper;

/// <summary>
/// The declarations of an inline style (the value of a style attribute, "color: red; margin: 0"): read,
/// set and remove a property by name (case-insensitive), keeping the order of the others.
/// </summary>
public sealed class InlineCssParser
{
    private readonly List<KeyValuePair<string, string>> _items = new();

    public InlineCssParser(string? inlineCss)
    {
        foreach (var declaration in (inlineCss ?? string.Empty).Split(';'))
        {
            var colon = declaration.IndexOf(':');
            if (colon <= 0) continue;
            var name = declaration.Substring(0, colon).Trim();
            var value = declaration.Substring(colon + 1).Trim();
            if (name.Length > 0) SetValue(name, value);
        }
    }

    /// <summary>The declarations as an inline style, "name: value;" each, separated by a blank.</summary>
    public string InlineCss => string.Join(" ", _items.Select(i => $"{i.Key}: {i.Value};"));

    /// <summary>The value of the property; null when it is not set.</summary>
    public string? GetValue(string name)
    {
        var index = indexOf(name);
        return index < 0 ? null : _items[index].Value;
    }

    /// <summary>Sets the property (in its place when it is there, else at the end); an empty value removes it.</summary>
    public void SetValue(string name, string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            RemoveItem(name);
            return;
        }

        var index = indexOf(name);
        var item = new KeyValuePair<string, string>(name.Trim(), value!.Trim());
        if (index < 0) _items.Add(item);
        else _items[index] = item;
    }

    public void RemoveItem(string name)
    {
        var index = indexOf(name);
        if (index >= 0) _items.RemoveAt(index);
    }

    private int indexOf(string name) =>
        _items.FindIndex(i => string.Equals(i.Key, name?.Trim(), StringComparison.OrdinalIgnoreCase));
}
