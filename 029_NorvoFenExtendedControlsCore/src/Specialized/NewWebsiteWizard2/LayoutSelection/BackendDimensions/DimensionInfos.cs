/*
 * Holds the layout-selection page's measurements as fixed pixel values and converts them into a
 * DimensionInfosScaled for one control. ScaleForDpi first gets that control's scaled image data
 * from ImageInfos. It then passes each of its own constants through
 * HighDpiFormCalculationHelper.CalculateDpiAwareSize. Block and inner control sizes are copied
 * from the scaled frame image instead of from constants here. Every call builds a fresh object, so
 * a different control or a changed DPI needs another call.
 */
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions
{
	internal static class DimensionInfos
	{
		public static bool ScrollPartiallyVisibleSelectedIntoView => false;

		private const int LayoutTitleOffsetX = -2;
		private const int LayoutTitleOffsetY = 465;

		private const int ButtonHeight = 26;
		private const int ButtonInnerPaddingLeftAndRight = 12;
		private const int ButtonInnerPaddingTop = 4;
		private const int ButtonInnerDistanceImageToTextX = 6;
		private const int ButtonInnerOffsetX = 123;
		private const int ButtonInnerOffsetY = 217;

		/// <summary>
		/// These two distances are negative, -30 and -12, and go through the same scaling helper as
		/// the positive values.
		/// </summary>
		private const int OneLayoutBlockDistanceX = -30;
		private const int OneLayoutBlockDistanceY = -12;

		private const int InnerControlPaddingTop = 15;
		private const int InnerControlPaddingLeft = 10;
		private const int InnerControlPaddingBottom = 18;

		/// <summary>
		/// Public, unlike the other constants, so outside code can read the unscaled 17, while
		/// ScaleForDpi returns the width scaled for a control.
		/// </summary>
		public const int ScrollbarWidth = 17;

		private const int TextHeight = 24;

		public static DimensionInfosScaled ScaleForDpi(System.Windows.Forms.Control control)
		{
			// Scaled for the same control, so the frame width and height match the DPI of the
			// values below; only its int sizes are read here, so none of its lazily zoomed images
			// are built.
			ImageInfosScaled imageInfosScaled = ImageInfos.ScaleForDpi(control);

			// In this object initializer each right-hand name such as ButtonHeight refers to the
			// constant of this class, not to the property being set; the cast to float picks the
			// float overload of the helper.
			return new DimensionInfosScaled()
			{
				LayoutTitleOffsetX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)LayoutTitleOffsetX),
				LayoutTitleOffsetY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)LayoutTitleOffsetY),

				ButtonHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)ButtonHeight),
				ButtonInnerPaddingLeftAndRight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)ButtonInnerPaddingLeftAndRight),
				ButtonInnerPaddingTop = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)ButtonInnerPaddingTop),
				ButtonInnerDistanceImageToTextX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)ButtonInnerDistanceImageToTextX),
				ButtonInnerOffsetX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)ButtonInnerOffsetX),
				ButtonInnerOffsetY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)ButtonInnerOffsetY),

				OneLayoutBlockWidth = imageInfosScaled.LayoutRahmenWidth,
				OneLayoutBlockHeight = imageInfosScaled.LayoutRahmenHeight,
				OneLayoutBlockDistanceX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)OneLayoutBlockDistanceX),
				OneLayoutBlockDistanceY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)OneLayoutBlockDistanceY),

				InnerControlPaddingTop = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)InnerControlPaddingTop),
				InnerControlPaddingLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)InnerControlPaddingLeft),
				InnerControlPaddingBottom = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)InnerControlPaddingBottom),

				CoreGlobalInnerControlWidth = imageInfosScaled.LayoutRahmenWidth,
				CoreGlobalInnerControlHeight = imageInfosScaled.LayoutRahmenHeight,

				ScrollbarWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)ScrollbarWidth),

				TextHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, (float)TextHeight)
			};
		}
	}
}
