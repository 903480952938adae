using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>
/// One configurable value of a layout (a colour, a font, the logo ...), declared in layout.json.
/// Its value lives in each variant (<c>LayoutVariant.GetValue</c>); the declaration gives the default.
/// The editor is named by <see cref="EditorTypeName"/> (e.g. "zeta.colorselection"); the program
/// that can edit values turns the name into an editor type through <see cref="ResolveEditorType"/>.
/// </summary>
public sealed partial class LayoutConfigurationItem
{
    private bool _editorTypeResolved;
    private Type? _editorType;

    /// <summary>Raised (once per item) when the editor type of an item is first asked for.</summary>
    public static event EventHandler<LayoutConfigurationItemResolveEditorTypeEventArgs>? ResolveEditorType;

    public string? UniqueID { get; set; }

    public string? Name { get; set; }

    public string? GroupName { get; set; }

    public string EditorTypeName { get; set; } = string.Empty;

    public string? DefaultValue { get; set; }

    public bool CanBeEmpty { get; set; } = true;

    public bool IsReadOnly { get; set; }

    public string[] ListEntryNames { get; set; } = Array.Empty<string>();

    public string[] ListEntryValues { get; set; } = Array.Empty<string>();

    public IDictionary<string, string> AdditionalProperties { get; } =
        new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    /// <summary>The editor of the value, as the host's handler of <see cref="ResolveEditorType"/> resolves it; null without one.</summary>
    public Type? EditorType
    {
        get
        {
            if (!_editorTypeResolved)
            {
                var e = new LayoutConfigurationItemResolveEditorTypeEventArgs(this);
                ResolveEditorType?.Invoke(this, e);
                _editorType = e.EditorType;
                _editorTypeResolved = true;
            }

            return _editorType;
        }
    }

    public string? GetAdditionalPropertyByName(string name) =>
        AdditionalProperties.TryGetValue(name, out var value) ? value : null;

    /// <summary>The stored value of a list entry shown under a name (the name itself when it is no entry).</summary>
    public object? TranslateListEntryFromNameToValue(string name)
    {
        var index = Array.FindIndex(ListEntryNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        return index >= 0 && index < ListEntryValues.Length ? ListEntryValues[index] : name;
    }

    /// <summary>The name a stored list value is shown under (the value itself when it is no entry).</summary>
    public object? TranslateListEntryFromValueToName(string? value)
    {
        var index = Array.FindIndex(ListEntryValues, v => string.Equals(v, value, StringComparison.OrdinalIgnoreCase));
        return index >= 0 && index < ListEntryNames.Length ? ListEntryNames[index] : value;
    }

    internal static LayoutConfigurationItem FromJson(JObject json)
    {
        var item = new LayoutConfigurationItem
        {
            UniqueID = (string?)json["uniqueID"],
            Name = (string?)json["name"],
            GroupName = (string?)json["group"],
            EditorTypeName = (string?)json["editor"] ?? string.Empty,
            DefaultValue = (string?)json["defaultValue"],
            CanBeEmpty = (bool?)json["canBeEmpty"] ?? true,
            IsReadOnly = (bool?)json["readOnly"] ?? false,
        };

        if (json["listEntries"] is JArray entries)
        {
            item.ListEntryNames = entries.Select(e => (string?)e["name"] ?? string.Empty).ToArray();
            item.ListEntryValues = entries.Select(e => (string?)e["value"] ?? string.Empty).ToArray();
        }

        readPreview(item, json);

        if (json["additionalProperties"] is JObject properties)
        {
            foreach (var property in properties.Properties())
            {
                item.AdditionalProperties[property.Name] = (string?)property.Value ?? string.Empty;
            }
        }

        return item;
    }
}
