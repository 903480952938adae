/*
 * Checks and converts strings (or any object's ToString text) into numbers, booleans and dates
 * without throwing. Null, blank or unparsable input gives false or the caller's fallback.
 */
using System;
using System.Globalization;

namespace NorvoFen.AdHocWebserver.Tools
{
    public static class ConvertHelper
    {
        public static bool IsInt32(string value, CultureInfo ci)
        {
            if (String.IsNullOrWhiteSpace(value))
                return false;
            
            // A null culture means invariant parsing, so the result doesn't depend on the
            // machine's locale.
            if (ci == null)
                ci = CultureInfo.InvariantCulture;

            return Int32.TryParse(value, NumberStyles.Integer, ci, out _);
        }

        public static Int32 ToInt32(Object value, int fallback = 0, CultureInfo ci = null)
        {
            // The object's text is parsed, so a boxed 5 yields 5, but a boxed 5.5 gives "5.5",
            // which Integer style rejects, so the fallback is returned.
            if (String.IsNullOrWhiteSpace(value?.ToString()))
                return fallback;

            if (ci == null)
                ci = CultureInfo.InvariantCulture;

            return Int32.TryParse(value.ToString(), NumberStyles.Integer, ci, out Int32 result) ? result : fallback;
        }

        public static Int64 ToInt64(String value, long fallback = default, CultureInfo ci = null)
        {
            if (String.IsNullOrWhiteSpace(value))
                return fallback;

            if (ci == null)
                ci = CultureInfo.InvariantCulture;

            return Int64.TryParse(value, NumberStyles.Integer, ci, out long result) ? result : fallback;
        }

        public static Boolean ToBoolean(String value, Boolean fallback = false)
        {
            // Boolean.TryParse accepts only "true" or "false" in any case, with surrounding
            // whitespace allowed, so "1" or "yes" returns the fallback.
            return !String.IsNullOrWhiteSpace(value) ? (Boolean.TryParse(value, out Boolean result) ? result : fallback) : fallback;
        }

        public static Boolean IsDouble(string value, CultureInfo ci)
        {
            // NumberStyles.Any also accepts thousands separators, currency symbols and exponents.
            // A null culture here means the current culture.
            return !string.IsNullOrWhiteSpace(value) && Double.TryParse(value, NumberStyles.Any, ci, out _);
        }

        public static Boolean IsBoolean(string value, CultureInfo ci)
        {
            return !string.IsNullOrWhiteSpace(value) && Boolean.TryParse(value, out _);
        }

        public static Boolean IsDateTime(string value, CultureInfo ci)
        {
            // A null culture means the current culture, and AllowWhiteSpaces lets padded text such
            // as " 2020-01-02 " pass.
            return !string.IsNullOrWhiteSpace(value) && DateTime.TryParse(value, ci, DateTimeStyles.AllowWhiteSpaces, out _);
        }
    }
}
