using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBase.Sys.Json
{
    /// <summary>
    /// Reading the values of the JSON objects that the preview's scripts send: a missing or empty
    /// value reads as the type's default (0, null, false).
    /// </summary>
    public static class JsonValueExtensions
    {
        /// <summary>
        /// The data (JSON text, a JSON object, or an object to convert) as a JSON object.
        /// </summary>
        public static JObject GetJObject(this object data)
        {
            return NorvoFenJsonHelper.GetJObject(data);
        }

        /// <summary>
        /// The value of the property, its name compared without regard to case; null when missing.
        /// </summary>
        public static JToken GetValueNoCase(this JObject json, string name)
        {
            return json?.GetValue(name, StringComparison.OrdinalIgnoreCase);
        }

        public static string GetString(this JObject json, string name)
        {
            return json.GetValueNoCase(name).GetString();
        }

        /// <summary>
        /// The token as text; null for a missing or null token.
        /// </summary>
        public static string GetString(this JToken token)
        {
            if (token == null || token.Type == JTokenType.Null || token.Type == JTokenType.Undefined) return null;

            return token.Type == JTokenType.String ? (string)token : token.ToString(Newtonsoft.Json.Formatting.None);
        }

        public static int GetInt32(this JObject json, string name)
        {
            var text = json.GetString(name);
            return string.IsNullOrWhiteSpace(text) ? 0 : Convert.ToInt32(decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        public static long GetInt64(this JObject json, string name)
        {
            var text = json.GetString(name);
            return string.IsNullOrWhiteSpace(text) ? 0 : Convert.ToInt64(decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        public static bool GetBool(this JObject json, string name)
        {
            var token = json.GetValueNoCase(name);
            if (token == null || token.Type == JTokenType.Null) return false;
            if (token.Type == JTokenType.Boolean) return (bool)token;

            var text = token.GetString();
            return bool.TryParse(text, out var value) ? value : text == @"1";
        }

        /// <summary>
        /// The numbers of a JSON array (or of a comma-separated text); empty when missing.
        /// </summary>
        public static int[] GetInt32Array(this JObject json, string name)
        {
            var token = json.GetValueNoCase(name);
            if (token == null || token.Type == JTokenType.Null) return new int[0];

            var texts = token is JArray array
                ? array.Select(t => t.GetString())
                : (token.GetString() ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            return texts
                .Where(t => !string.IsNullOrWhiteSpace(t))
                .Select(t => Convert.ToInt32(decimal.Parse(t.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture)))
                .ToArray();
        }
    }
}
