using System.Reflection;

namespace NorvoFen.RuntimeBase.Model
{
    /// <summary>
    /// Null-or-empty check for the objects the user works on (pages, articles, assets, ...): an
    /// object counts as empty when it says so through its IsEmpty property or IsEmpty() method
    /// (e.g. a page that is new and not yet stored); a text when it has no characters.
    /// </summary>
    public static class EmptyHelper
    {
        public static bool IsNullOrEmpty(object value)
        {
            if (value == null) return true;
            if (value is string text) return text.Length == 0;

            var type = value.GetType();
            var property = type.GetProperty(@"IsEmpty", BindingFlags.Public | BindingFlags.Instance, null, typeof(bool), Type.EmptyTypes, null);
            if (property != null && property.GetIndexParameters().Length == 0) return (bool)property.GetValue(value, null);

            var method = type.GetMethod(@"IsEmpty", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            return method != null && method.ReturnType == typeof(bool) && (bool)method.Invoke(value, null);
        }
    }
}
