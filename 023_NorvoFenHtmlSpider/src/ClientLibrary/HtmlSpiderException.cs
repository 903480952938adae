/*
 * Exception that carries a process exit code and error text, with a Message built from both.
 */
using System;

namespace NorvoFen.HtmlSpider.ClientLibrary {
	public class HtmlSpiderException : Exception {
		public int ExitCode { get; }
		public string Error { get; }

		public HtmlSpiderException(int exitCode, string error) {
			ExitCode = exitCode;
			Error = error ?? string.Empty;
		}

		public HtmlSpiderException(string message) : base(message) {
			Error = message ?? string.Empty;
		}

		public HtmlSpiderException(string message, Exception inner) : base(message, inner) {
			Error = message ?? string.Empty;
		}

		public override string Message {
			get {
				// Exit code 3 with error "bad url" gives "3: bad url."; the string-only
				// constructors leave ExitCode at 0, so Message is just the text.
				return ExitCode == 0 ? Error : $"{ExitCode}: {Error}.";
			}
		}
	}
}
