using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Lr;

/// <summary>A field of the left and right padding of an article: its value is "left right" as CSS lengths.</summary>
public static class Padding2LrSelectController
{
    /// <summary>The field's sides; null when the field has no value.</summary>
    public static Padding2LrSelectModel? GetModel(StringObjectDictionary values, string fieldName) =>
        values != null && values.TryGetValue(fieldName, out var value) ? Padding2LrSelectHelper.ParseSingle(value as string ?? value?.ToString()) : null;

    public static void PutModel(StringObjectDictionary values, string fieldName, Padding2LrSelectModel? model) =>
        values[fieldName] = model == null ? string.Empty : Padding2LrSelectHelper.Build(model);

    /// <summary>The sides a style's field defaults give: a default named "left"/"right" (also "padding-…") sets that side, any other both.</summary>
    public static Padding2LrSelectModel GetDefaults(IEnumerable<StyleDefault>? defaults)
    {
        var model = new Padding2LrSelectModel();
        foreach (var d in defaults ?? Array.Empty<StyleDefault>())
        {
            var text = d?.Value?.ToString();
            if (d == null || string.IsNullOrWhiteSpace(text)) continue;
            switch ((d.Name ?? string.Empty).ToLowerInvariant().Replace(@"padding-", string.Empty))
            {
                case @"left": model.PaddingLeft = text; break;
                case @"right": model.PaddingRight = text; break;
                default:
                    if (Padding2LrSelectHelper.ParseSingle(text) is { } both) model = both;
                    break;
            }
        }

        return model;
    }
}
