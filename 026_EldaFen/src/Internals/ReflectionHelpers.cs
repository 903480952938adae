/*
 * Reads a field's value by reflection, whether public or not, static or instance, but only if it
 * is declared on the object's runtime type itself; otherwise it returns null.
 */
using System.Reflection;

namespace EldaFen.Internals
{
    internal static class ReflectionHelpers
    {
        public static object GetField(this object obj, string fieldName)
        {
            var field = obj
                .GetType()
                .GetField(fieldName,
                          BindingFlags.Public | BindingFlags.NonPublic
                                              | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            return field?.GetValue(obj);
        }
    }
}
