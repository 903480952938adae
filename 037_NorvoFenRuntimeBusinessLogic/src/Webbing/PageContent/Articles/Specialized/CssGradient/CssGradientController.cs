using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient.Parsing;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;

/// <summary>
/// A gradient field in the values: <c>field.color</c>, <c>field.gradient</c>, <c>field.size</c>,
/// <c>field.repeat</c>, and under <c>field</c> the CSS declarations the item template writes.
/// </summary>
public static class CssGradientController
{
    private static readonly string[] parts = { @"color", @"gradient", @"size", @"repeat" };

    private static string? get(StringObjectDictionary? values, string fieldName, string part) =>
        values != null && values.TryGetValue($@"{fieldName}.{part}", out var value) ? (value as string ?? value?.ToString()) : null;

    private static void set(StringObjectDictionary values, string fieldName, string part, string? value)
    {
        if (string.IsNullOrWhiteSpace(value)) values.Remove($@"{fieldName}.{part}");
        else values[$@"{fieldName}.{part}"] = value!.Trim();
    }

    /// <summary>True when the values hold any part of the field (also an emptied one is not there then).</summary>
    public static bool HasModelKeys(StringObjectDictionary? values, string fieldName) =>
        values != null && parts.Any(p => values.ContainsKey($@"{fieldName}.{p}"));

    /// <summary>The field's gradient; an empty one when none is set.</summary>
    public static CssGradientModel GetModel(StringObjectDictionary? values, string fieldName) =>
        new()
        {
            Color = get(values, fieldName, @"color"),
            Gradient = get(values, fieldName, @"gradient"),
            Size = get(values, fieldName, @"size"),
            Repeat = get(values, fieldName, @"repeat"),
        };

    public static void PutModel(StringObjectDictionary? values, string fieldName, CssGradientModel? model)
    {
        if (values == null) return;
        model ??= new CssGradientModel();
        set(values, fieldName, @"color", model.Color);
        set(values, fieldName, @"gradient", model.Gradient);
        set(values, fieldName, @"size", model.Size);
        set(values, fieldName, @"repeat", model.Repeat);
        if (IsEmpty(model)) values.Remove(fieldName);
        else values[fieldName] = AsCss(model);
    }

    /// <summary>The CSS declarations (<c>background-color:…;background-image:linear-gradient(…);…</c>).</summary>
    public static string AsCss(CssGradientModel model)
    {
        var css = new System.Text.StringBuilder();
        void add(string property, string? value)
        {
            if (!string.IsNullOrWhiteSpace(value)) css.Append(property).Append(':').Append(value!.Trim()).Append(';');
        }

        add(@"background-color", model.Color);
        add(@"background-image", model.Gradient);
        add(@"background-size", model.Size);
        add(@"background-repeat", model.Repeat);
        return css.ToString();
    }

    /// <summary>Neither colour nor gradient.</summary>
    public static bool IsEmpty(CssGradientModel? model) =>
        model == null || string.IsNullOrWhiteSpace(model.Color) && string.IsNullOrWhiteSpace(model.Gradient);

    public static CssGradientModel? CloneModel(CssGradientModel? model) =>
        model == null ? null : new CssGradientModel { Color = model.Color, Gradient = model.Gradient, Size = model.Size, Repeat = model.Repeat };

    public static bool AreModelsEqual(CssGradientModel? a, CssGradientModel? b) =>
        ReferenceEquals(a, b) || a != null && b != null &&
        string.Equals(a.Color ?? string.Empty, b.Color ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(a.Gradient ?? string.Empty, b.Gradient ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(a.Size ?? string.Empty, b.Size ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(a.Repeat ?? string.Empty, b.Repeat ?? string.Empty, StringComparison.OrdinalIgnoreCase);

    /// <summary>The gradient a style's field defaults give (a default per part: "color", "gradient", "size", "repeat").</summary>
    public static CssGradientModel GetDefaults(IEnumerable<StyleDefault>? defaults)
    {
        string? d(string part) => (defaults ?? Array.Empty<StyleDefault>())
            .FirstOrDefault(x => x != null && string.Equals(x.Name, part, StringComparison.OrdinalIgnoreCase))?.Value?.ToString();
        return new CssGradientModel { Color = d(@"color"), Gradient = d(@"gradient"), Size = d(@"size"), Repeat = d(@"repeat") };
    }

    /// <summary>The angle and stop marks of the model's gradient.</summary>
    public static ParsedCssGradientModel GetStopMarks(this CssGradientModel? model) =>
        ParsedCssGradientStopMarkController.ParseStopMarks(model?.Gradient);
}
