using System.Globalization;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

public partial class WebArticleValues
{
    /// <summary>The value converted to <typeparamref name="T"/> (invariant culture); default for a field that has none.</summary>
    public T? GetValue<T>(string fieldName)
    {
        var value = GetValue(fieldName);
        if (value == null) return default;
        if (value is T typed) return typed;
        var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
