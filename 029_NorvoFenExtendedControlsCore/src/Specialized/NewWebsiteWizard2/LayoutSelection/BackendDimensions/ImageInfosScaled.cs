/*
 * Holds image measurements scaled for one control and gives the skin images zoomed by that
 * control's DPI factor. Each image getter builds its zoomed copy on first read with
 * ScaledImageDrawHelper.ZoomImage and keeps it in a backing field. Later reads return that same
 * object even if the skin or the control's DPI has changed. To pick such changes up, get a new
 * instance from ImageInfos.ScaleForDpi. The measurement properties are set once by that method's
 * initializer.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions
{
	internal sealed class ImageInfosScaled
	{
		/// <summary>
		/// Used only to get the scale factor when an image is first zoomed.
		/// </summary>
		private readonly Control control;

		private Image? shadowAroundScreenshot;
		private Image? genericButton;
		private Image? layoutOverlay;
		private SvgImage? buttonEye;
		private Image? selectionFrame;
		private Image? badgeExpress;
		private Image? badgeBusiness;

		public ImageInfosScaled(Control control)
		{
			this.control = control;
		}

		public Padding LayoutInhaltPadding { get; init; }
		public int LayoutHitTestInhaltPaddingTopSubtract { get; init; }

		public Padding GenericButtonCutMargins { get; init; }

		public int TooltipOffsetX { get; init; }
		public int TooltipOffsetY { get; init; }

		public Size LayoutInhaltSize { get; init; }

		public int LayoutRahmenWidth { get; init; }
		public int LayoutRahmenHeight { get; init; }

		public Point BadgeRightUpperOffset { get; init; }
		public Point SelectionLeftUpperOffset { get; init; }

		/// <summary>
		/// The ?? with an assignment makes a lazy cache: while the field is null the image is
		/// zoomed and stored, afterwards the stored image is returned.
		/// </summary>
		public Image ShadowAroundScreenshot =>
			this.shadowAroundScreenshot ?? (this.shadowAroundScreenshot = ScaledImageDrawHelper.ZoomImage(FurtherImageInfos.ShadowAroundScreenshot,
				HighDpiFormCalculationHelper.DpiScaleFactor(this.control), InterpolationMode.HighQualityBicubic));

		public Image GenericButton =>
			this.genericButton ?? (this.genericButton = ScaledImageDrawHelper.ZoomImage(FurtherImageInfos.GenericButton,
				HighDpiFormCalculationHelper.DpiScaleFactor(this.control), InterpolationMode.HighQualityBicubic));

		public Image LayoutOverlay =>
			this.layoutOverlay ?? (this.layoutOverlay = ScaledImageDrawHelper.ZoomImage(FurtherImageInfos.LayoutOverlay,
				HighDpiFormCalculationHelper.DpiScaleFactor(this.control), InterpolationMode.HighQualityBicubic));

		/// <summary>
		/// Cached as given, without zooming.
		/// </summary>
		public SvgImage ButtonEye =>
			this.buttonEye ?? (this.buttonEye = FurtherImageInfos.ButtonEye);

		public Image SelectionFrame =>
			this.selectionFrame ?? (this.selectionFrame = ScaledImageDrawHelper.ZoomImage(FurtherImageInfos.SelectionFrame,
				HighDpiFormCalculationHelper.DpiScaleFactor(this.control), InterpolationMode.HighQualityBicubic));

		/// <summary>
		/// Badges are zoomed with NearestNeighbor instead of the bicubic mode used for the other
		/// images, so their pixels are repeated, not smoothed.
		/// </summary>
		public Image BadgeExpress =>
			this.badgeExpress ?? (this.badgeExpress = ScaledImageDrawHelper.ZoomImage(FurtherImageInfos.BadgeExpress,
				HighDpiFormCalculationHelper.DpiScaleFactor(this.control), InterpolationMode.NearestNeighbor));

		public Image BadgeBusiness =>
			this.badgeBusiness ?? (this.badgeBusiness = ScaledImageDrawHelper.ZoomImage(FurtherImageInfos.BadgeBusiness,
				HighDpiFormCalculationHelper.DpiScaleFactor(this.control), InterpolationMode.NearestNeighbor));
	}
}
