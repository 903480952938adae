using System.Text;

namespace NorvoFen.Main.Html.Helper;

/// <summary>
/// Parses the value of a style attribute (`color: red; margin: 0 auto`) into its properties, in their
/// order. Names are case-insensitive; for a duplicate name the later value wins. Every change rebuilds
/// <see cref="InlineCss"/> from the properties.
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
			if (name.Length == 0) continue;
			SetValue(name, declaration.Substring(colon + 1).Trim());
		}
	}

	/// <summary>The properties as a style attribute's value (`name: value;` separated by spaces).</summary>
	public string InlineCss
	{
		get
		{
			var sb = new StringBuilder();
			foreach (var item in _items)
			{
				if (sb.Length > 0) sb.Append(' ');
				sb.Append(item.Key).Append(": ").Append(item.Value).Append(';');
			}

			return sb.ToString();
		}
	}

	/// <summary>The value of the property; null when the style does not set it.</summary>
	public string? GetValue(string name)
	{
		var index = indexOf(name);
		return index < 0 ? null : _items[index].Value;
	}

	/// <summary>Sets the property (in its place, or added at the end); a null or empty value removes it.</summary>
	public void SetValue(string name, string? value)
	{
		if (string.IsNullOrEmpty(value))
		{
			RemoveItem(name);
			return;
		}

		var index = indexOf(name);
		if (index < 0) _items.Add(new KeyValuePair<string, string>(name, value!));
		else _items[index] = new KeyValuePair<string, string>(_items[index].Key, value!);
	}

	public void RemoveItem(string name)
	{
		var index = indexOf(name);
		if (index >= 0) _items.RemoveAt(index);
	}

	private int indexOf(string name) => _items.FindIndex(i => string.Equals(i.Key, name?.Trim(), StringComparison.OrdinalIgnoreCase));
}
