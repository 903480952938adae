/*
 * Holder for one message's key/value pairs, starting out empty.
 */
using System.Collections.Generic;

namespace NorvoFen.HtmlSpider.MainConsole.Shared {
	public sealed class SimpleMessage {
		public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();
	}
}
