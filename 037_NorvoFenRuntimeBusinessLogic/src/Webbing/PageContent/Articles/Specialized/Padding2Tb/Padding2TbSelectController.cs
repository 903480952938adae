using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding2Tb;

/// <summary>A field of the top and bottom padding of an article: its value is "top bottom" as CSS lengths.</summary>
public static class Padding2TbSelectController
{
    /// <summary>The field's sides; null when the field has no value.</summary>
    public static Padding2TbSelectModel? GetModel(StringObjectDictionary values, string fieldName) =>
        values != null && values.TryGetValue(fieldName, out var value) ? Padding2TbSelectHelper.ParseSingle(value as string ?? value?.ToString()) : null;

    public static void PutModel(StringObjectDictionary values, string fieldName, Padding2TbSelectModel? model) =>
        values[fieldName] = model == null ? string.Empty : Padding2TbSelectHelper.Build(model);

    /// <summary>The sides a style's field defaults give: a default named "top"/"bottom" (also "padding-…") sets that side, any other both.</summary>
    public static Padding2TbSelectModel GetDefaults(IEnumerable<StyleDefault>? defaults)
    {
        var model = new Padding2TbSelectModel();
        foreach (var d in defaults ?? Array.Empty<StyleDefault>())
        {
            var text = d?.Value?.ToString();
            if (d == null || string.IsNullOrWhiteSpace(text)) continue;
            switch ((d.Name ?? string.Empty).ToLowerInvariant().Replace(@"padding-", string.Empty))
            {
                case @"top": model.PaddingTop = text; break;
                case @"bottom": model.PaddingBottom = text; break;
                default:
                    if (Padding2TbSelectHelper.ParseSingle(text) is { } both) model = both;
                    break;
            }
        }

        return model;
    }
}
