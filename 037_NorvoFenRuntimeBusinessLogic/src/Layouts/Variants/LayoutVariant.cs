using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

/// <summary>
/// A variant of a layout: the values of its configuration items, in the file variants.json of the
/// variant's folder.
/// <code>
/// { "name": "Standard", "orderPosition": 0, "isProtected": true, "isAutomatic": false,
///   "nameIsStandAlone": false, "layoutFolderName": "plain",
///   "values": [ { "uniqueID": "main-color", "value": "#225588", "manuallyModified": false } ] }
/// </code>
/// The variants shipped in a layout's folder are protected; a user's change goes into an
/// automatic copy in the project (<see cref="LayoutVariantController.RecordAutomaticVariant"/>).
/// </summary>
public sealed partial class LayoutVariant
{
    public const string FileName = @"variants.json";

    private readonly List<LayoutVariantValue> _values = new();

    public LayoutVariant(DirectoryInfo baseFolderPath)
        : this(baseFolderPath, FolderScope.Undefined)
    {
    }

    public LayoutVariant(DirectoryInfo baseFolderPath, FolderScope scope)
    {
        Scope = scope;
        Load(baseFolderPath);
    }

    public DirectoryInfo BaseFolderPath { get; private set; } = null!;

    public FolderScope Scope { get; set; }

    public string FolderNameIntelligent => BaseFolderPath.Name;

    public string Name { get; set; } = string.Empty;

    public int OrderPosition { get; set; }

    /// <summary>A variant shipped with a layout; the user changes a copy of it.</summary>
    public bool IsProtected { get; set; }

    /// <summary>A copy the program made for the user's changes (it lies in the project).</summary>
    public bool IsAutomatic { get; set; }

    /// <summary>The name is shown alone, not after the layout's name.</summary>
    public bool NameIsStandAlone { get; set; }

    /// <summary>The layout the variant belongs to (set for the automatic variants in a project).</summary>
    public string? LayoutFolderName { get; set; }

    /// <summary>(Re)reads the variant from a folder; the variant is then that folder's.</summary>
    public void Load(DirectoryInfo folderPath)
    {
        BaseFolderPath = folderPath ?? throw new ArgumentNullException(nameof(folderPath));
        _values.Clear();

        var file = new FileInfo(Path.Combine(folderPath.FullName, FileName));
        var json = file.Exists ? JObject.Parse(File.ReadAllText(file.FullName)) : new JObject();
        Name = (string?)json["name"] ?? folderPath.Name;
        OrderPosition = (int?)json["orderPosition"] ?? 0;
        IsProtected = (bool?)json["isProtected"] ?? false;
        IsAutomatic = (bool?)json["isAutomatic"] ?? false;
        NameIsStandAlone = (bool?)json["nameIsStandAlone"] ?? false;
        LayoutFolderName = (string?)json["layoutFolderName"];
        loadEditing(json);
        if (IsAutomatic) Scope = FolderScope.Project;

        foreach (var value in (json["values"] as JArray ?? new JArray()).OfType<JObject>())
        {
            _values.Add(new LayoutVariantValue((string?)value["uniqueID"] ?? string.Empty)
            {
                Value = (string?)value["value"],
                ManuallyModified = (bool?)value["manuallyModified"] ?? false,
            });
        }
    }

    /// <summary>
    /// The value of a configuration item in this variant. An item the variant holds no value for
    /// gets one with the item's default, kept by the variant: set its Value and <see cref="Store"/>.
    /// </summary>
    public LayoutVariantValue GetValue(LayoutVariantGetValueInfo info)
    {
        if (info == null) throw new ArgumentNullException(nameof(info));
        if (string.IsNullOrEmpty(info.ItemUniqueID)) throw new ArgumentException("Die ID des Layout-Elements fehlt.", nameof(info));

        var value = _values.FirstOrDefault(v => string.Equals(v.ItemUniqueID, info.ItemUniqueID, StringComparison.OrdinalIgnoreCase));
        if (value == null)
        {
            value = new LayoutVariantValue(info.ItemUniqueID!)
            {
                Value = info.Layout?.Configuration.GetItemByUniqueID(info.ItemUniqueID)?.DefaultValue,
            };
            _values.Add(value);
        }

        return value;
    }

    /// <summary>Whether the user may change this variant itself (else a copy is made first).</summary>
    public bool CanNormalUserEdit(Layout? layout) => IsAutomatic && !IsProtected;

    public void CheckThrowCanNormalUserEdit(Layout? layout)
    {
        if (!CanNormalUserEdit(layout))
        {
            throw new InvalidOperationException(
                $"Die Layout-Variante „{Name}“{(layout == null ? string.Empty : " des Layouts „" + layout.Name + "“")} ist geschützt und kann nicht geändert werden.");
        }
    }

    /// <summary>Writes the variant to variants.json in its folder.</summary>
    public void Store()
    {
        BaseFolderPath.Create();
        var json = new JObject
        {
            ["name"] = Name,
            ["orderPosition"] = OrderPosition,
            ["isProtected"] = IsProtected,
            ["isAutomatic"] = IsAutomatic,
            ["nameIsStandAlone"] = NameIsStandAlone,
            ["layoutFolderName"] = LayoutFolderName,
            ["values"] = new JArray(_values.Select(v => new JObject
            {
                ["uniqueID"] = v.ItemUniqueID,
                ["value"] = v.Value,
                ["manuallyModified"] = v.ManuallyModified,
            })),
        };
        storeEditing(json);
        File.WriteAllText(Path.Combine(BaseFolderPath.FullName, FileName), json.ToString(Formatting.Indented));
    }

    /// <summary>A folder holds a variant when it has a variants.json.</summary>
    public static bool IsVariantFolder(DirectoryInfo folderPath) =>
        File.Exists(Path.Combine(folderPath.FullName, FileName));

    /// <summary>Whether an automatic variant's folder belongs to a layout (any, when none is given).</summary>
    public static bool BelongsTo(DirectoryInfo folderPath, Layout? layout)
    {
        if (layout == null) return true;
        var json = JObject.Parse(File.ReadAllText(Path.Combine(folderPath.FullName, FileName)));
        return string.Equals((string?)json["layoutFolderName"], layout.FolderNameIntelligent, StringComparison.OrdinalIgnoreCase);
    }

    internal IEnumerable<LayoutVariantValue> Values => _values;

    public override string ToString() => $"{FolderNameIntelligent} ({Scope})";
}
