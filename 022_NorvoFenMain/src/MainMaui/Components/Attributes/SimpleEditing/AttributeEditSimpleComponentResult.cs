/*
 * Payload of a submitted simple attribute edit; the flag starts false.
 */
namespace NorvoFen.Main.MainMaui.Components.Attributes.SimpleEditing;

public sealed class AttributeEditSimpleComponentResult {
	public bool HasFieldStyleChanged { get; set; } = false;
}
