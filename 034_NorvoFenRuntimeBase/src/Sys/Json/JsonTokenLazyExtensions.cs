using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBase.Sys.Json
{
    /// <summary>
    /// Tolerant reading of a JSON token, as the preview's scripts send values of any shape.
    /// </summary>
    public static class JsonTokenLazyExtensions
    {
        /// <summary>
        /// The token converted to <typeparamref name="T"/>; <paramref name="defaultValue"/> when the token is
        /// missing, null, an empty text for a non-text type, or does not convert.
        /// </summary>
        public static T ValueLazy<T>(this JToken token, T defaultValue = default)
        {
            if (token == null || token.Type == JTokenType.Null || token.Type == JTokenType.Undefined) return defaultValue;
            if (typeof(T) != typeof(string) && token.Type == JTokenType.String && string.IsNullOrWhiteSpace((string)token)) return defaultValue;

            try
            {
                if (typeof(T) == typeof(string))
                {
                    return (T)(object)(token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None));
                }
                var value = token.ToObject<T>();
                return value == null ? defaultValue : value;
            }
            catch (Exception x) when (x is FormatException || x is InvalidCastException || x is OverflowException || x is JsonException || x is ArgumentException)
            {
                return defaultValue;
            }
        }
    }
}
