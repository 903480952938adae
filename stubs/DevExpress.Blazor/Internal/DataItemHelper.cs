// Stand-in part of the DevExpress Blazor components: reads a named field of a data item (a
// property, a field or a dictionary entry), as the data-bound components do with FieldName,
// TextFieldName and ValueFieldName.

using System.Collections;
using System.Reflection;

namespace DevExpress.Blazor.Internal;

public static class DataItemHelper
{
    public static object? GetValue(object? item, string? fieldName)
    {
        if (item == null || string.IsNullOrEmpty(fieldName))
        {
            return item;
        }

        if (item is IDictionary dictionary)
        {
            return dictionary.Contains(fieldName) ? dictionary[fieldName] : null;
        }

        var type = item.GetType();
        var property = type.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance);
        if (property != null)
        {
            return property.GetValue(item);
        }

        return type.GetField(fieldName, BindingFlags.Public | BindingFlags.Instance)?.GetValue(item);
    }

    public static string GetText(object? item, string? fieldName) =>
        Convert.ToString(GetValue(item, fieldName), System.Globalization.CultureInfo.CurrentCulture) ?? string.Empty;

    public static T? ConvertTo<T>(object? value)
    {
        if (value is T typed)
        {
            return typed;
        }

        if (value == null)
        {
            return default;
        }

        var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        return target.IsEnum ? (T)Enum.ToObject(target, value) : (T)Convert.ChangeType(value, target);
    }

    public static List<object> ToList(object? data) =>
        data is IEnumerable enumerable && data is not string ? enumerable.Cast<object>().ToList() : new List<object>();
}
