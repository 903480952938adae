/*
 * Appends key=value lines for the exchange format, one line per call, returning the builder for
 * chaining. String values are newline-encoded, and bools and ints are formatted invariantly, so
 * true is written as "True".
 */
using System.Globalization;
using System.Text;

namespace NorvoFen.HtmlSpider.MainConsole.Shared {
	internal static class StringBuilderPairExtensions {
		public static StringBuilder AddIt(this StringBuilder sb, string key, string value) {
			// A null value produces "key=", because interpolation renders null as empty.
			sb.AppendLine($"{key}={SimpleMessageHelper.EncodeMultiLine(value)}");
			return sb;
		}

		public static StringBuilder AddIt(this StringBuilder sb, string key, bool value) {
			sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}={1}", key, value));
			return sb;
		}

		public static StringBuilder AddIt(this StringBuilder sb, string key, int value) {
			sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}={1}", key, value));
			return sb;
		}
	}
}
