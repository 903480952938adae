/*
 * Kinds of artificial display setting fields: none, CSS class, inline CSS, or starting a new
 * container.
 */
namespace NorvoFen.Main.Display {

	public enum DisplaySettingsArtificialFieldType {
		None,
		CssClass,
		InlineCss,
		BeginNewContainer
	}

}
