using System;
using System.Collections.Generic;
using System.Globalization;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// Typed reading of the text values of a dictionary (e.g. the parameters of an IPC command).
    /// </summary>
    public static class DictionaryValueExtensions
    {
        /// <summary>
        /// The value of the key converted to <typeparamref name="T"/> (invariant culture); the
        /// default when the key is missing, empty or the text does not convert.
        /// </summary>
        public static T Value<T>(this IDictionary<string, string> dictionary, string key, T defaultValue = default(T))
        {
            if (dictionary == null || key == null || !dictionary.TryGetValue(key, out var text) || string.IsNullOrEmpty(text))
            {
                return defaultValue;
            }

            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            try
            {
                if (type == typeof(string)) return (T)(object)text;
                if (type.IsEnum) return (T)Enum.Parse(type, text, true);
                return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (Exception x) when (x is FormatException || x is InvalidCastException || x is OverflowException || x is ArgumentException)
            {
                return defaultValue;
            }
        }
    }
}
