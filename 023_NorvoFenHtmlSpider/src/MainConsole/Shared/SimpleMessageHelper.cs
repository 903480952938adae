/*
 * Text transforms for single-line key=value entries. Newlines become a backslash followed by n and
 * back again, and "{rnd}" is replaced with the current tick count. Null and empty text pass
 * through unchanged.
 */
using System;
using System.Globalization;

namespace NorvoFen.HtmlSpider.MainConsole.Shared {
	internal static class SimpleMessageHelper {
		public static string EncodeMultiLine(string text) {
			return string.IsNullOrEmpty(text) ? text : text.Replace(Environment.NewLine, @"\n");
		}

		public static string DecodeMultiLine(string text) {
			return string.IsNullOrEmpty(text) ? text : text.Replace(@"\n", Environment.NewLine);
		}

		public static string ReplaceRandom(string text) {
			return string.IsNullOrEmpty(text) ? text : text.Replace("{rnd}", getRandomNumber().ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Two calls within the same tick return the same value.
		/// </summary>
		private static long getRandomNumber() {
			return DateTime.Now.Ticks;
		}
	}
}
