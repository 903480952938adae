using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBase.Sys
{
    public static class NorvoFenJsonHelper
    {
        /// <summary>
        /// True when the text is one complete JSON value.
        /// </summary>
        public static bool IsValidJson(this string json)
        {
            return IsValidJson(json, out _);
        }

        /// <summary>
        /// True when the file holds one complete JSON value; else the parse error tells why.
        /// </summary>
        public static bool IsValidJson(FileInfo file, out Exception parseError)
        {
            try
            {
                return IsValidJson(File.ReadAllText(file.FullName), out parseError);
            }
            catch (IOException x)
            {
                parseError = x;
                return false;
            }
            catch (UnauthorizedAccessException x)
            {
                parseError = x;
                return false;
            }
        }

        private static bool IsValidJson(string json, out Exception parseError)
        {
            parseError = null;
            if (string.IsNullOrWhiteSpace(json))
            {
                parseError = new JsonReaderException(@"The text is empty.");
                return false;
            }

            try
            {
                using var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
                JToken.ReadFrom(reader);

                // Nothing but white space may follow the value.
                if (reader.Read())
                {
                    parseError = new JsonReaderException($"Unexpected content after the JSON value at position {reader.LinePosition}.");
                    return false;
                }

                return true;
            }
            catch (JsonException x)
            {
                parseError = x;
                return false;
            }
        }

        /// <summary>
        /// True when both objects serialize to the same JSON; two nulls are equal.
        /// </summary>
        public static bool EqualsAsJson(this object a, object b)
        {
            if (a == null || b == null) return a == null && b == null;

            return JToken.DeepEquals(JToken.FromObject(a), JToken.FromObject(b));
        }

        /// <summary>
        /// A deep copy made through JSON (what does not serialize is not copied); null for null.
        /// </summary>
        public static T CloneAsJson<T>(this T value)
        {
            if (value == null) return default;

            return JToken.FromObject(value).ToObject<T>();
        }

        /// <summary>
        /// The data (JSON text, a JSON object, or an object to convert) as a JSON object; null for
        /// null or empty text.
        /// </summary>
        public static JObject GetJObject(object data)
        {
            switch (data)
            {
                case null:
                    return null;
                case JObject jObject:
                    return jObject;
                case string text:
                    return string.IsNullOrWhiteSpace(text) ? null : JObject.Parse(text);
                case JToken token:
                    return token as JObject ?? JObject.Parse(token.ToString());
                default:
                    return JObject.FromObject(data);
            }
        }

        /// <summary>
        /// The stored text as the JSON value it stands for: a number, true/false, or the text
        /// itself.
        /// </summary>
        public static object GetRealTypedForJson(this string value)
        {
            if (value == null) return null;

            var trimmed = value.Trim();
            if (trimmed.Length == 0 || trimmed != value) return value;

            if (bool.TryParse(trimmed, out var boolean) && trimmed.Equals(boolean ? @"true" : @"false", StringComparison.OrdinalIgnoreCase))
            {
                return boolean;
            }

            // Only plain numbers, so that texts such as "007" or "1e5" stay texts.
            if ((trimmed == @"0" || (trimmed[0] != '0' && !trimmed.StartsWith(@"-0", StringComparison.Ordinal))) &&
                long.TryParse(trimmed, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var integer))
            {
                return integer;
            }

            if (trimmed.IndexOf('.') > 0 && !trimmed.EndsWith(@".", StringComparison.Ordinal) &&
                decimal.TryParse(trimmed, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var number))
            {
                return number;
            }

            return value;
        }
    }
}
