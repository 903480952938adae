/*
 * Tells whether a color change came from the picker or user-defined colors.
 */
namespace NorvoFen.Main.ColorSelection.ForPropertyGrids {

	public enum ColorChangeOrigin {
		ColorPicker,
		UserDefinedColors
	}

}
