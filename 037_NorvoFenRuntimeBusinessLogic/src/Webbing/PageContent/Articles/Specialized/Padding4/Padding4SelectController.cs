using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

/// <summary>
/// A padding field of an article: its value is the CSS shorthand of the four sides
/// ("10px 0 10px 0", top right bottom left), so the item template can write it as it is.
/// </summary>
public static class Padding4SelectController
{
    /// <summary>The field's sides; null when the field has no value.</summary>
    public static Padding4SelectModel? GetModel(StringObjectDictionary values, string fieldName) =>
        values != null && values.TryGetValue(fieldName, out var value) ? Padding4SelectHelper.ParseSingle(value as string ?? value?.ToString()) : null;

    public static void PutModel(StringObjectDictionary values, string fieldName, Padding4SelectModel? model) =>
        values[fieldName] = model == null ? string.Empty : Padding4SelectHelper.Build(model);

    /// <summary>
    /// The sides a style's field defaults give: a default named after a side ("top", "padding-top" ...)
    /// sets that side, any other is read as the shorthand of all four.
    /// </summary>
    public static Padding4SelectModel GetDefaults(IEnumerable<StyleDefault>? defaults)
    {
        var model = new Padding4SelectModel();
        foreach (var d in defaults ?? Array.Empty<StyleDefault>())
        {
            var text = d?.Value?.ToString();
            if (d == null || string.IsNullOrWhiteSpace(text)) continue;
            switch ((d.Name ?? string.Empty).ToLowerInvariant().Replace(@"padding-", string.Empty).Replace(@"padding", string.Empty))
            {
                case @"top": model.PaddingTop = text; break;
                case @"right": model.PaddingRight = text; break;
                case @"bottom": model.PaddingBottom = text; break;
                case @"left": model.PaddingLeft = text; break;
                default:
                    if (Padding4SelectHelper.ParseSingle(text) is { } all) model = all;
                    break;
            }
        }

        return model;
    }
}
