using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

/// <summary>
/// What the input form of an article and the style editor need of a field: its place in the style
/// (ID, parent, order), its place on the form (grid or expressions), validation and defaults.
/// widget.json field keys: "id", "orderPosition", "rowIndex", "columnIndex", "rowSpan", "columnSpan", "width",
/// "height", "treatAsSingleLine", "treatHeightAsPixel", "occupyLabelSpace", "separatorAfter", "layoutMode",
/// "widthExpression", "heightExpression", "minWidthExpression", "minHeightExpression", "maxWidthExpression",
/// "maxHeightExpression", "anchor", "autoSize", "userInfoText", "validationExpression", "validationFlags",
/// "validationHelpText", "requiredOnlyWhenHeadlineIsEmpty", "allowReset", "defaults": [{"name","value"}].
/// </summary>
public abstract partial class WebStyleFieldDefinitionBase
{
    protected WebStyleFieldDefinitionBase()
    {
    }

    protected WebStyleFieldDefinitionBase(IArticleStyleLike? styleLike)
    {
        StyleLike = styleLike;
    }

    /// <summary>Unique among the fields of its style (given when the style is read or the field is added).</summary>
    public int ID { get; set; }

    /// <summary>The group the field is in; null at the style's top level.</summary>
    public WebStyleFieldDefinitionBase? Parent { get; set; }

    /// <summary>The style the field belongs to.</summary>
    public IArticleStyleLike? StyleLike { get; set; }

    /// <summary>Free for the editor (e.g. its tree node).</summary>
    public object? Tag { get; set; }

    public int OrderPosition { get; set; }

    /// <summary>The name shown to the user (the label).</summary>
    public string? UIName { get => Label; set => Label = value; }

    public int RowIndex { get; set; }

    public int ColumnIndex { get; set; }

    public int RowSpan { get; set; } = 1;

    public int ColumnSpan { get; set; } = 1;

    /// <summary>Below 1 a fraction of the form's width, else pixels.</summary>
    public double Width { get; set; }

    /// <summary>In lines (pixels with <see cref="TreatHeightAsPixel"/>).</summary>
    public double Height { get; set; } = 1;

    public bool TreatAsSingleLine { get; set; }

    public bool TreatHeightAsPixel { get; set; }

    /// <summary>The control may grow in height with the form (multi-line inputs and groups).</summary>
    public virtual bool IsCapableOfBeingResizedInY =>
        this is WebStyleFieldDefinitionContainerBase || FieldType is StyleFieldType.TextBoxMultiLine or StyleFieldType.HtmlWysiwygEditor
            or StyleFieldType.HtmlSourceCodeEditor or StyleFieldType.TabularData or StyleFieldType.WebBrowser;

    public bool OccupyLabelSpace { get; set; }

    public bool SeparatorAfter { get; set; }

    public FieldLayoutMode LayoutMode { get; set; }

    public string? WidthExpression { get; set; }

    public string? HeightExpression { get; set; }

    public string? MinWidthExpression { get; set; }

    public string? MinHeightExpression { get; set; }

    public string? MaxWidthExpression { get; set; }

    public string? MaxHeightExpression { get; set; }

    public FieldLayoutAnchorStyles? Anchor { get; set; }

    public bool? AutoSize { get; set; }

    public string? UserInfoText { get; set; }

    /// <summary>A regular expression the value must match.</summary>
    public string? ValidationExpression { get; set; }

    /// <summary>Its options ("i", "m", "s", "x", ...); none: case-insensitive.</summary>
    public string? ValidationFlags { get; set; }

    public string? ValidationHelpText { get; set; }

    /// <summary>The text that tells the user what the field needs.</summary>
    public string IntelligentValidationHelpText =>
        string.IsNullOrWhiteSpace(ValidationHelpText) ? $"Bitte geben Sie einen gültigen Wert für „{DisplayName}“ ein." : ValidationHelpText!;

    /// <summary>Required only while the article's headline is empty.</summary>
    public bool IsRequiredOnlyWhenHeadlineIsEmpty { get; set; }

    /// <summary>A required field stays in the style.</summary>
    public bool IsDeletableByUser => !IsRequired;

    /// <summary>The input offers to go back to the default.</summary>
    public bool AllowReset { get; set; }

    private List<StyleDefault>? _defaults;

    /// <summary>The field's defaults ("defaults"; else one from "defaultValue" under the field's name).</summary>
    public IReadOnlyList<StyleDefault> Defaults
    {
        get => (IReadOnlyList<StyleDefault>?)_defaults ?? (DefaultValue == null ? Array.Empty<StyleDefault>() : new[] { new StyleDefault(Name, new JValue(DefaultValue)) });
        set => _defaults = value?.ToList();
    }

    public double? GetWidth(IFieldLayoutSimpleExpressionEvaluator? evaluator = null) => evaluate(evaluator, WidthExpression);

    public double? GetHeight(IFieldLayoutSimpleExpressionEvaluator? evaluator = null) => evaluate(evaluator, HeightExpression);

    public double? GetMinWidth(IFieldLayoutSimpleExpressionEvaluator? evaluator = null) => evaluate(evaluator, MinWidthExpression);

    public double? GetMinHeight(IFieldLayoutSimpleExpressionEvaluator? evaluator = null) => evaluate(evaluator, MinHeightExpression);

    public double? GetMaxWidth(IFieldLayoutSimpleExpressionEvaluator? evaluator = null) => evaluate(evaluator, MaxWidthExpression);

    public double? GetMaxHeight(IFieldLayoutSimpleExpressionEvaluator? evaluator = null) => evaluate(evaluator, MaxHeightExpression);

    /// <summary>Only in <see cref="FieldLayoutMode.Expression"/>; a plain number needs no evaluator.</summary>
    private double? evaluate(IFieldLayoutSimpleExpressionEvaluator? evaluator, string? expression)
    {
        if (LayoutMode != FieldLayoutMode.Expression || string.IsNullOrWhiteSpace(expression)) return null;
        var plain = FieldLayoutMagicValues.ToSize(expression);
        if (plain != null || evaluator == null) return plain;
        return FieldLayoutMagicValues.ToSize(evaluator.Evaluate(expression!));
    }

    /// <summary>The fields of a group (none for other fields).</summary>
    public IEnumerable<WebStyleFieldDefinitionBase> GetChildren() =>
        this is WebStyleFieldDefinitionContainerBase c ? c.Children : Enumerable.Empty<WebStyleFieldDefinitionBase>();

    public void SetChildren(IEnumerable<WebStyleFieldDefinitionBase> children)
    {
        var c = container();
        var list = children.ToList();
        c.Children.Clear();
        foreach (var child in list) AddFieldDefinition(child);
    }

    /// <summary>Adds a field to this group (it gets an ID of the style when it has none).</summary>
    public void AddFieldDefinition(WebStyleFieldDefinitionBase field)
    {
        if (field == null) throw new ArgumentNullException(nameof(field));
        var c = container();
        if (field.ID == 0 && StyleLike is WebArticleStyle style) field.ID = style.NextFieldID();
        field.Parent = this;
        field.StyleLike = StyleLike;
        if (!c.Children.Contains(field)) c.Children.Add(field);
    }

    public void DeleteFieldDefinition(WebStyleFieldDefinitionBase field)
    {
        container().Children.Remove(field);
        if (field != null && field.Parent == this) field.Parent = null;
    }

    private WebStyleFieldDefinitionContainerBase container() =>
        this as WebStyleFieldDefinitionContainerBase ?? throw new InvalidOperationException($"Das Feld „{DisplayName}“ ist keine Gruppe.");

    /// <summary>A value as the input shows it (numbers and dates invariant).</summary>
    public virtual string FormatString(object? value, WebProject? project) => value switch
    {
        null => string.Empty,
        string s => s,
        DateTime d => d.ToString("o", CultureInfo.InvariantCulture),
        bool b => b ? "true" : "false",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString() ?? string.Empty,
    };

    /// <summary>A required value is there when it is not empty.</summary>
    public static bool CheckValidity(string? value) => !string.IsNullOrWhiteSpace(value);

    /// <summary>Whether the values hold this field's value (a group: all its required fields).</summary>
    public virtual bool CheckValidityValues(StringObjectDictionary? values, WebProject? project)
    {
        if (this is WebStyleFieldDefinitionContainerBase c)
            return c.Children.Where(f => f.IsRequired).All(f => f.CheckValidityValues(values, project));
        if (values == null || Name == null) return false;
        var key = values.Keys.FirstOrDefault(k => string.Equals(k, Name, StringComparison.OrdinalIgnoreCase));
        return key != null && CheckValidity(FormatString(values[key], project));
    }

    /// <summary>Checks the field's declaration; throws a <see cref="ValidationException"/>.</summary>
    public void Validate()
    {
        if (!IsForGuiOnly && string.IsNullOrWhiteSpace(Name))
            throw new ValidationException("Bitte geben Sie einen Namen für das Feld ein.");
        if (Name != null && !Regex.IsMatch(Name, @"^[A-Za-z0-9_\-]*$"))
            throw new ValidationException($"Der Name „{Name}“ darf nur Buchstaben, Ziffern, „_“ und „-“ enthalten.");
        if (!string.IsNullOrEmpty(ValidationExpression))
        {
            try
            {
                _ = new Regex(ValidationExpression!);
            }
            catch (ArgumentException ex)
            {
                throw new ValidationException($"Der reguläre Ausdruck ist ungültig: {ex.Message}", ex);
            }
        }

        var names = GetChildren().Where(f => !string.IsNullOrEmpty(f.Name)).GroupBy(f => f.Name!, StringComparer.OrdinalIgnoreCase)
            .FirstOrDefault(g => g.Count() > 1);
        if (names != null) throw new ValidationException($"Der Feldname „{names.Key}“ kommt mehrfach vor.");
    }

    private JObject _settings = new();

    /// <summary>A setting of this kind of field from its widget.json declaration (kept as read, written back).</summary>
    protected T setting<T>(string name, T defaultValue)
    {
        var token = _settings[name];
        if (token == null || token.Type == JTokenType.Null) return defaultValue;
        try
        {
            return token.ToObject<T>() ?? defaultValue;
        }
        catch (Exception x) when (x is FormatException or ArgumentException or Newtonsoft.Json.JsonException or InvalidCastException)
        {
            return defaultValue;
        }
    }

    protected void setSetting<T>(string name, T value) => _settings[name] = value == null ? JValue.CreateNull() : JToken.FromObject(value);

    private void readEditing(JObject json)
    {
        _settings = (JObject)json.DeepClone();
        ID = (int?)json["id"] ?? 0;
        OrderPosition = (int?)json["orderPosition"] ?? 0;
        RowIndex = (int?)json["rowIndex"] ?? 0;
        ColumnIndex = (int?)json["columnIndex"] ?? 0;
        RowSpan = (int?)json["rowSpan"] ?? 1;
        ColumnSpan = (int?)json["columnSpan"] ?? 1;
        Width = (double?)json["width"] ?? 0;
        Height = (double?)json["height"] ?? 1;
        TreatAsSingleLine = (bool?)json["treatAsSingleLine"] ?? false;
        TreatHeightAsPixel = (bool?)json["treatHeightAsPixel"] ?? false;
        OccupyLabelSpace = (bool?)json["occupyLabelSpace"] ?? false;
        SeparatorAfter = (bool?)json["separatorAfter"] ?? false;
        LayoutMode = Enum.TryParse<FieldLayoutMode>((string?)json["layoutMode"], true, out var mode) ? mode : FieldLayoutMode.Normal;
        WidthExpression = (string?)json["widthExpression"];
        HeightExpression = (string?)json["heightExpression"];
        MinWidthExpression = (string?)json["minWidthExpression"];
        MinHeightExpression = (string?)json["minHeightExpression"];
        MaxWidthExpression = (string?)json["maxWidthExpression"];
        MaxHeightExpression = (string?)json["maxHeightExpression"];
        Anchor = Enum.TryParse<FieldLayoutAnchorStyles>((string?)json["anchor"], true, out var anchor) ? anchor : null;
        AutoSize = (bool?)json["autoSize"];
        Dock = Enum.TryParse<FieldLayoutDockStyle>((string?)json["dock"], true, out var dock) ? dock : null;
        Padding = FieldLayoutPadding.Parse((string?)json["padding"]);
        Margin = FieldLayoutPadding.Parse((string?)json["margin"]);
        UserInfoText = (string?)json["userInfoText"];
        ValidationExpression = (string?)json["validationExpression"];
        ValidationFlags = (string?)json["validationFlags"];
        ValidationHelpText = (string?)json["validationHelpText"];
        IsRequiredOnlyWhenHeadlineIsEmpty = (bool?)json["requiredOnlyWhenHeadlineIsEmpty"] ?? false;
        AllowReset = (bool?)json["allowReset"] ?? false;
        if (json["defaults"] is JArray defaults)
            _defaults = defaults.OfType<JObject>().Select(d => new StyleDefault((string?)d["name"], d["value"])).ToList();
        readSpecific(json);
    }

    private void writeEditing(JObject json)
    {
        foreach (var property in _settings.Properties().Where(p => json[p.Name] == null && p.Name != "children"))
        {
            json[property.Name] = property.Value.DeepClone();
        }

        json["id"] = ID;
        json["orderPosition"] = OrderPosition;
        json["rowIndex"] = RowIndex;
        json["columnIndex"] = ColumnIndex;
        json["rowSpan"] = RowSpan;
        json["columnSpan"] = ColumnSpan;
        json["width"] = Width;
        json["height"] = Height;
        json["treatAsSingleLine"] = TreatAsSingleLine;
        json["treatHeightAsPixel"] = TreatHeightAsPixel;
        json["occupyLabelSpace"] = OccupyLabelSpace;
        json["separatorAfter"] = SeparatorAfter;
        json["layoutMode"] = LayoutMode.ToString();
        json["widthExpression"] = WidthExpression;
        json["heightExpression"] = HeightExpression;
        json["minWidthExpression"] = MinWidthExpression;
        json["minHeightExpression"] = MinHeightExpression;
        json["maxWidthExpression"] = MaxWidthExpression;
        json["maxHeightExpression"] = MaxHeightExpression;
        json["anchor"] = Anchor?.ToString();
        json["autoSize"] = AutoSize;
        json["dock"] = Dock?.ToString();
        json["padding"] = Padding?.ToString();
        json["margin"] = Margin?.ToString();
        json["userInfoText"] = UserInfoText;
        json["validationExpression"] = ValidationExpression;
        json["validationFlags"] = ValidationFlags;
        json["validationHelpText"] = ValidationHelpText;
        json["requiredOnlyWhenHeadlineIsEmpty"] = IsRequiredOnlyWhenHeadlineIsEmpty;
        json["allowReset"] = AllowReset;
        if (_defaults != null)
            json["defaults"] = new JArray(_defaults.Select(d => new JObject { ["name"] = d.Name, ["value"] = d.Value?.DeepClone() }));
        writeSpecific(json);
    }

    /// <summary>The keys of one kind of field (its own settings).</summary>
    protected virtual void readSpecific(JObject json)
    {
    }

    protected virtual void writeSpecific(JObject json)
    {
    }
}

public abstract partial class WebStyleFieldDefinitionBase
{
    private static readonly Dictionary<StyleFieldType, Type> _implsByType = typeof(WebStyleFieldDefinitionBase).Assembly.GetTypes()
        .Where(t => !t.IsAbstract && typeof(WebStyleFieldDefinitionBase).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
        .Select(t => (WebStyleFieldDefinitionBase)Activator.CreateInstance(t)!)
        .GroupBy(f => f.FieldType)
        .ToDictionary(g => g.Key, g => g.First().GetType());

    /// <summary>The field class of a type (<c>WebStyleFieldDefinition&lt;type&gt;</c>); a single-line text field for a type without one.</summary>
    private static WebStyleFieldDefinitionBase createByType(StyleFieldType type) =>
        _implsByType.TryGetValue(type, out var t) ? (WebStyleFieldDefinitionBase)Activator.CreateInstance(t)! : new WebStyleFieldDefinitionTextBoxSingleLine();
}
