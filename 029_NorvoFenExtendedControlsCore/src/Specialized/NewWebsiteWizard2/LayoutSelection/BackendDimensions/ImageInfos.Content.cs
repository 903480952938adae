using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;

internal static partial class ImageInfos
{
	/// <summary>
	/// Size of the screenshot inside the frame: the frame less the content padding on each side.
	/// </summary>
	private static Size LayoutInhaltSize => new(
		LayoutRahmenWidth - LayoutInhaltPadding.Horizontal,
		LayoutRahmenHeight - LayoutInhaltPadding.Vertical);
}
