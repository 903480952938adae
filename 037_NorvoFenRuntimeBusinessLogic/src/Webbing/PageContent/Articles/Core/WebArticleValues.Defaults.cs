using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

public partial class WebArticleValues
{
    /// <summary>
    /// The field's value; for a field the article has no value of, the default value of the style's
    /// field of that name (null without style or default).
    /// </summary>
    public string? GetValueOrDefault(string fieldName, WebArticleStyle? style = null)
    {
        if (fieldName != null && Raw.TryGetValue(fieldName, out var value)) return value;
        return style?.GetFieldDefinitionsAllFlat()
            .FirstOrDefault(f => string.Equals(f.Name, fieldName, StringComparison.OrdinalIgnoreCase))?.DefaultValue;
    }

    public bool TryGetValue(string fieldName, out string? value)
    {
        if (fieldName != null && Raw.TryGetValue(fieldName, out var v))
        {
            value = v;
            return true;
        }

        value = null;
        return false;
    }
}
