using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace NorvoFen.HtmlSpider.MainConsole.Shared {
	internal static class StringToDictionaryParser {
		public static Dictionary<string, string> Parse(string raw) {
			// Null input yields an empty dictionary; any of the three line-ending styles splits
			// lines.
			var rawLines = Regex.Split(raw ?? string.Empty, "\r\n|\r|\n");
			return Parse(rawLines);
		}

		public static Dictionary<string, string> Parse(IEnumerable<string> rawLines) {
			var retVal = new Dictionary<string, string>();
			if (rawLines == null) {
				return retVal;
			}
			foreach (var rawLine in rawLines) {
				// Blank lines and lines starting with "#" are skipped as comments.
				if (string.IsNullOrWhiteSpace(rawLine) || rawLine.Trim().StartsWith("#")) {
					continue;
				}

				// The line is split at the first '=' only, so values such as URLs may contain '=';
				// empty parts are dropped, so "key=" lands in the fallback branch.
				var splitted = rawLine.Trim().Split(new[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
				if (splitted.Length == 2) {
					// Portions of text are expected to be escaped.
					retVal[splitted[0].Trim().ToLowerInvariant()] = SimpleMessageHelper.DecodeMultiLine(splitted[1].Trim());
				} else {
					// Lines that are not a clean pair store the whole trimmed line as both key and
					// value; later duplicates overwrite earlier ones.
					retVal[rawLine.Trim().ToLowerInvariant()] = SimpleMessageHelper.DecodeMultiLine(rawLine.Trim());
				}
			}
			return retVal;
		}
	}
}
