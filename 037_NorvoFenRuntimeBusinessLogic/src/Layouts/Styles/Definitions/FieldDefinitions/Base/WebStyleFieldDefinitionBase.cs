using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

/// <summary>
/// One field of an article style: an article of the style holds a value under the field's name,
/// which the item templates show as {{field:&lt;name&gt;}}. Declared in widget.json:
/// <code>"fields": [ { "name": "title", "type": "TextBoxSingleLine", "label": "Überschrift", "required": true,
///   "placeholder": "...", "listValues": [ "a", "b" ], "searchIndex": true, "defaultValue": "",
///   "children": [ ... ] } ]</code>
/// ("children" for a StyleGroup).
/// </summary>
public abstract partial class WebStyleFieldDefinitionBase
{
    private string? _typeJsonName;

    /// <summary>The field's name: the key of the article's value.</summary>
    public string? Name { get; set; }

    public string? Label { get; set; }

    /// <summary>The label, else the name.</summary>
    public string? DisplayName => string.IsNullOrWhiteSpace(Label) ? Name : Label;

    public abstract StyleFieldType FieldType { get; }

    public string TypeAsString => StyleFieldTypeNames.GetName(FieldType);

    /// <summary>The type as widget.json names it (a name this version doesn't know is kept as it was).</summary>
    public string TypeJsonNameAsString => _typeJsonName ?? TypeAsString;

    public bool IsRequired { get; set; }

    /// <summary>The value is HTML (shown as it is); else it is text (HTML-encoded when shown).</summary>
    public virtual bool IsHtmlFieldType => false;

    /// <summary>The field only arranges the input form and holds no value.</summary>
    public virtual bool IsForGuiOnly => false;

    public bool IncludeInSearchIndex { get; set; } = true;

    public string? PlaceholderText { get; set; }

    public string[] ListValues { get; set; } = Array.Empty<string>();

    public string? DefaultValue { get; set; }

    /// <summary>A field from its widget.json declaration (an unknown type becomes a single-line text field).</summary>
    public static WebStyleFieldDefinitionBase FromJson(JObject json)
    {
        var typeName = (string?)json["type"] ?? nameof(StyleFieldType.TextBoxSingleLine);
        var known = Enum.TryParse<StyleFieldType>(typeName, true, out var type);
        WebStyleFieldDefinitionBase field = (known ? type : StyleFieldType.TextBoxSingleLine) switch
        {
            StyleFieldType.StyleGroup => new WebStyleFieldDefinitionStyleGroup(),
            StyleFieldType.TextBoxMultiLine => new WebStyleFieldDefinitionTextBoxMultiLine(),
            StyleFieldType.HtmlWysiwygEditor => new WebStyleFieldDefinitionHtmlWysiwygEditor(),
            StyleFieldType.ImageSelect => new WebStyleFieldDefinitionImageSelect(),
            StyleFieldType.CheckBox => new WebStyleFieldDefinitionCheckBox(),
            StyleFieldType.DropDownList => new WebStyleFieldDefinitionDropDownList(),
            StyleFieldType.Label => new WebStyleFieldDefinitionLabel(),
            var other => createByType(other),
        };

        field._typeJsonName = known && field.FieldType == type ? null : typeName;
        field.Name = (string?)json["name"];
        field.Label = (string?)json["label"];
        field.IsRequired = (bool?)json["required"] ?? false;
        field.IncludeInSearchIndex = (bool?)json["searchIndex"] ?? true;
        field.PlaceholderText = (string?)json["placeholder"];
        field.DefaultValue = (string?)json["defaultValue"];
        field.ListValues = (json["listValues"] as JArray)?.Select(v => (string?)v ?? string.Empty).ToArray() ?? Array.Empty<string>();
        field.readEditing(json);
        if (field is WebStyleFieldDefinitionContainerBase container)
        {
            foreach (var child in (json["children"] as JArray ?? new JArray()).OfType<JObject>())
            {
                container.Children.Add(FromJson(child));
            }
        }

        return field;
    }

    public JObject ToJson()
    {
        var json = new JObject
        {
            ["name"] = Name,
            ["type"] = TypeJsonNameAsString,
            ["label"] = Label,
            ["required"] = IsRequired,
            ["searchIndex"] = IncludeInSearchIndex,
            ["placeholder"] = PlaceholderText,
            ["defaultValue"] = DefaultValue,
            ["listValues"] = new JArray(ListValues.Cast<object>().ToArray()),
        };
        writeEditing(json);
        if (this is WebStyleFieldDefinitionContainerBase container)
        {
            json["children"] = new JArray(container.Children.Select(c => c.ToJson()));
        }

        return json;
    }

    public override string? ToString() => $"{Name} ({TypeJsonNameAsString})";
}
