using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;

/// <summary>
/// How a background field keeps its parts in the values: <c>field.image</c>, <c>field.color</c>,
/// <c>field.repeat</c>, <c>field.size</c>, <c>field.position</c>, <c>field.attachment</c>, and under
/// <c>field</c> itself the CSS declarations that the item template writes.
/// </summary>
internal static class CssBackgroundImageValues
{
    public static readonly string[] Parts = { @"image", @"color", @"repeat", @"size", @"position", @"attachment" };

    public static string? Get(StringObjectDictionary? values, string fieldName, string part) =>
        values != null && values.TryGetValue($@"{fieldName}.{part}", out var value) ? (value as string ?? value?.ToString()) : null;

    public static void Set(StringObjectDictionary values, string fieldName, string part, string? value)
    {
        if (string.IsNullOrWhiteSpace(value)) values.Remove($@"{fieldName}.{part}");
        else values[$@"{fieldName}.{part}"] = value!.Trim();
    }

    public static void Delete(StringObjectDictionary? values, string fieldName)
    {
        if (values == null) return;
        values.Remove(fieldName);
        foreach (var part in Parts) values.Remove($@"{fieldName}.{part}");
    }

    /// <summary>The default of a part: a style default named after it ("color", "background-color" ...).</summary>
    public static string? Default(IEnumerable<StyleDefault>? defaults, string part) =>
        (defaults ?? Array.Empty<StyleDefault>())
        .FirstOrDefault(d => d != null && (string.Equals(d.Name, part, StringComparison.OrdinalIgnoreCase) ||
                                           string.Equals(d.Name, @"background-" + part, StringComparison.OrdinalIgnoreCase)))
        ?.Value?.ToString();
}
