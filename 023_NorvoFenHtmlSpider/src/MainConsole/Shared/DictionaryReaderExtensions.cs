/*
 * Typed readers over parsed key/value messages. Each one lowercases the key before lookup, so a
 * lowercase key is needed unless the dictionary's comparer ignores case. A missing key returns the
 * fallback, and the bool and integer readers also return it for blank or unparsable values.
 */
using System.Collections.Generic;
using System.Globalization;

namespace NorvoFen.HtmlSpider.MainConsole.Shared {
	internal static class DictionaryReaderExtensions {
		public static string GetString(this Dictionary<string, string> nameValues, string key, string fallBack = null) {
			if (!nameValues.TryGetValue(key.ToLowerInvariant(), out string returnValue)) {
				return fallBack;
			}
			// Stored text is decoded: each "\n" pair becomes a newline, and "{rnd}" becomes the
			// current tick count.
			return SimpleMessageHelper.ReplaceRandom(SimpleMessageHelper.DecodeMultiLine(returnValue));
		}

		public static bool GetBool(this Dictionary<string, string> nameValues, string key, bool fallBack = false) {
			string retVal = nameValues.TryGetValue(key.ToLowerInvariant(), out var retVal2) ? retVal2 : null;
			if (string.IsNullOrWhiteSpace(retVal)) {
				return fallBack;
			}
			// Parsing ignores case, so "True", as written by AddIt, reads back as true.
			if (!bool.TryParse(retVal, out var boolValue)) {
				return fallBack;
			}
			return boolValue;
		}

		public static int GetInteger(this Dictionary<string, string> nameValues, string key, int fallBack = 0) {
			string retVal = nameValues.TryGetValue(key.ToLowerInvariant(), out var retVal2) ? retVal2 : null;
			if (string.IsNullOrWhiteSpace(retVal)) {
				return fallBack;
			}
			// "1,000" reads as 1000 and "12.0" as 12; "12.5" cannot become an int, so it yields
			// the fallback.
			if (!int.TryParse(retVal, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var intValue)) {
				return fallBack;
			}
			return intValue;
		}
	}
}
