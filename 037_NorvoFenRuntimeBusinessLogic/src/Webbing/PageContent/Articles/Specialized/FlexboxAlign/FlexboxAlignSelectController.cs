using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.FlexboxAlign;

/// <summary>A flexbox alignment field of an article: its value is the CSS value of the alignment.</summary>
public static class FlexboxAlignSelectController
{
    /// <summary>The field's alignment; null when the field has no value at all.</summary>
    public static FlexboxAlignSelectModel? GetModel(StringObjectDictionary values, string fieldName) =>
        values != null && values.TryGetValue(fieldName, out var value)
            ? new FlexboxAlignSelectModel { Alignment = (value as string ?? value?.ToString())?.Trim() ?? string.Empty }
            : null;

    public static void PutModel(StringObjectDictionary values, string fieldName, FlexboxAlignSelectModel? model) =>
        values[fieldName] = model?.Alignment?.Trim() ?? string.Empty;

    /// <summary>The alignment a style's field defaults give (the first default with a value).</summary>
    public static FlexboxAlignSelectModel GetDefaults(IEnumerable<StyleDefault>? defaults) =>
        new()
        {
            Alignment = (defaults ?? Array.Empty<StyleDefault>())
                .Select(d => d?.Value?.ToString()).FirstOrDefault(v => !string.IsNullOrWhiteSpace(v))?.Trim() ?? string.Empty,
        };
}
