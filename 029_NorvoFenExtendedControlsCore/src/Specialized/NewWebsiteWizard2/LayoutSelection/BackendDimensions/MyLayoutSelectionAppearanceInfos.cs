/*
 * Holds colors and fonts for the layout selection that callers set freely; nothing here gives
 * defaults, so unset colors stay Color.Empty and both fonts may stay null.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions
{
	public sealed class MyLayoutSelectionAppearanceInfos
	{
		public Color BackgroundColor { get; set; }

		public Color TitleColor { get; set; }

		public Color ButtonTextColor { get; set; }

		public Color ButtonPreviewColorNormal { get; set; }

		public Color ButtonPreviewColorHover { get; set; }

		public Color ButtonPreviewColorPressed { get; set; }

		public Font? TitleFont { get; set; }

		public Font? ButtonFont { get; set; }

		public Color HeaderAreaBackgroundColor { get; set; }

		public Color FormHeaderAreaBackgroundColor { get; set; }
		public Color FormHeaderAreaTextColor { get; set; }
	}
}
