/*
 * Result object of the global attributes popup; WantGotoPageId starts at 0 until the child sets a
 * page.
 */
namespace NorvoFen.Main.MainMaui.Components.Attributes.GlobalAttributes;

public sealed class GlobalAttributesComponentResult {
	public int WantGotoPageId { get; set; } = 0;
}
