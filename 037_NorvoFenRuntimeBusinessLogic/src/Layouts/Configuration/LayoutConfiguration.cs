using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>
/// The configuration of a layout, read from the file layout.json in the layout's folder: its
/// identity (id, name, version) and the items whose values each variant holds.
/// <code>
/// { "id": "plain", "name": "Schlicht", "version": "1.0", "description": "...",
///   "items": [ { "uniqueID": "main-color", "name": "Hauptfarbe", "group": "Farben",
///                "editor": "zeta.colorselection", "defaultValue": "#225588", "canBeEmpty": false,
///                "readOnly": false, "listEntries": [ { "name": "Links", "value": "left" } ],
///                "additionalProperties": { "allowSvg": "true" } } ],
///   "areas": [ { "name": "content", "uiName": "Inhalt", "maxColumns": 4, "validArticleStyles": [ "*" ] } ] }
/// </code>
/// </summary>
public sealed partial class LayoutConfiguration
{
    public const string FileName = @"layout.json";

    /// <summary>The layout's ID in the backend's layout library (the folder name when none is given).</summary>
    public string? ID { get; private set; }

    public string? Name { get; private set; }

    public string? Description { get; private set; }

    public Version Version { get; private set; } = new(0, 0);

    public IReadOnlyList<LayoutConfigurationItem> Items { get; private set; } = Array.Empty<LayoutConfigurationItem>();

    /// <summary>The article areas of the page template (see <see cref="PageTemplateFileManager"/>).</summary>
    public IReadOnlyList<PageTemplateAreaInfo> Areas { get; private set; } = Array.Empty<PageTemplateAreaInfo>();

    public LayoutConfigurationItem? GetItemByUniqueID(string? uniqueID) =>
        string.IsNullOrEmpty(uniqueID)
            ? null
            : Items.FirstOrDefault(i => string.Equals(i.UniqueID, uniqueID, StringComparison.OrdinalIgnoreCase));

    /// <summary>Reads a layout.json; a missing or broken file throws.</summary>
    public static LayoutConfiguration Load(FileInfo filePath)
    {
        if (!filePath.Exists)
        {
            throw new FileNotFoundException($"Die Layout-Konfiguration „{filePath.FullName}“ fehlt.", filePath.FullName);
        }

        JObject json;
        try
        {
            json = JObject.Parse(File.ReadAllText(filePath.FullName));
        }
        catch (Newtonsoft.Json.JsonException x)
        {
            throw new InvalidOperationException($"Die Layout-Konfiguration „{filePath.FullName}“ ist fehlerhaft: {x.Message}", x);
        }

        var configuration = new LayoutConfiguration
        {
            ID = (string?)json["id"],
            Name = (string?)json["name"],
            Description = (string?)json["description"],
            Version = parseVersion((string?)json["version"]),
            _json = json,
        };
        configuration.Items = (json["items"] as JArray ?? new JArray())
            .OfType<JObject>()
            .Select(LayoutConfigurationItem.FromJson)
            .ToArray();
        configuration.Areas = (json["areas"] as JArray ?? new JArray())
            .OfType<JObject>()
            .Select((area, position) => PageTemplateAreaInfo.FromJson(area, position))
            .ToArray();
        return configuration;
    }

    private static Version parseVersion(string? text) =>
        Version.TryParse(text, out var v) ? v
        : int.TryParse(text, out var major) ? new Version(major, 0)
        : new Version(0, 0);
}
