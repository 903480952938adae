/*
 * Keeps unscaled image-related measurements of the layout selection and turns them into an
 * ImageInfosScaled for one control. ScaleForDpi scales paddings, offsets, points and sizes with
 * the matching CalculateDpiAwareSize overload. It also hands the control to the result, which
 * later needs it to zoom the skin images lazily. The frame width and height are not constants but
 * the pixel size of the current skin's shadow image, read anew on every call.
 */
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions
{
	internal static partial class ImageInfos
	{
		/// <summary>
		/// Padding takes left, top, right, bottom, so this is 30 on the left and right, 25 at the
		/// top and 35 at the bottom, before scaling.
		/// </summary>
		private static readonly Padding LayoutInhaltPadding = new(30, 25, 30, 35);

		private const int LayoutHitTestInhaltPaddingTopSubtract = 18;

		/// <summary>
		/// A single-argument Padding sets all four sides to 2.
		/// </summary>
		private static readonly Padding GenericButtonCutMargins = new(2);

		private const int TooltipOffsetX = -6;
		private const int TooltipOffsetY = 0;

		/// <summary>
		/// These give unscaled pixel sizes of the skin image; ScaleForDpi scales them the same way
		/// as the constants.
		/// </summary>
		private static int LayoutRahmenWidth => ProducerSkinManager.Instance.CurrentSkin.ExternalResources.NewWebsiteWizard2ResourcesHolder.ShadowAroundScreenshot.Width;
		private static int LayoutRahmenHeight => ProducerSkinManager.Instance.CurrentSkin.ExternalResources.NewWebsiteWizard2ResourcesHolder.ShadowAroundScreenshot.Height;

		private static readonly Point BadgeRightUpperOffset = new(26, 21);
		private static readonly Point SelectionLeftUpperOffset = new(27, 22);

		public static ImageInfosScaled ScaleForDpi(Control control)
		{
			return new ImageInfosScaled(control)
			{
				LayoutInhaltPadding = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, LayoutInhaltPadding),
				LayoutHitTestInhaltPaddingTopSubtract = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)LayoutHitTestInhaltPaddingTopSubtract),

				GenericButtonCutMargins = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, GenericButtonCutMargins),

				TooltipOffsetX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)TooltipOffsetX),
				TooltipOffsetY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)TooltipOffsetY),

				LayoutInhaltSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, LayoutInhaltSize),

				LayoutRahmenWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)LayoutRahmenWidth),
				LayoutRahmenHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)LayoutRahmenHeight),

				BadgeRightUpperOffset = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, BadgeRightUpperOffset),
				SelectionLeftUpperOffset = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, SelectionLeftUpperOffset),
			};
		}
	}
}
