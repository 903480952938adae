/*
 * Holds one CSS selector and its rule strings; the debugger display treats null rules as an empty
 * list.
 */
using System.Diagnostics;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Editors;

[DebuggerDisplay("{DebugInfo}")]
internal sealed class CssInfo {
	public string? CssSelector { get; set; }

	public string[] CssRules { get; set; }

	private string DebugInfo => $"Selector = „{CssSelector}“, rules = „{string.Join(", ", CssRules ?? [])}“";
}
