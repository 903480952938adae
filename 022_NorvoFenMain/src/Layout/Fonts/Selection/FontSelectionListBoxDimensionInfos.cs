/*
 * Sizing constants for the font list box; Unscaled pixel values come before DPI scaling, and the
 * font size is in points.
 */
namespace NorvoFen.Main.Layout.Fonts.Selection {

	internal static class FontSelectionListBoxDimensionInfos {

		public const int ItemHeightDpiUnscaled = 42;
		public const float FontSizePt = 13;
		public const int IndentXUnscaled = 16;
		public const int IndentYUnscaled = 0;

	}

}
