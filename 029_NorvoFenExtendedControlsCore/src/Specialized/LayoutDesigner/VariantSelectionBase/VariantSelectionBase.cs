/*
 * Holds the per-variant data record and the skin images used to draw variant tiles.
 * FurtherImageInfos reads the raw images from the current skin on every access.
 * ImageInfos.ScaleForDpi wraps a control in an ImageInfosScaled, which zooms each image by that
 * control's DPI factor on first request and keeps the result. An instance never rebuilds what it
 * has stored, so a later skin or DPI change needs a new instance.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.VariantSelectionBase
{
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
	using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
	using NorvoFen.ExtendedControls.Core.Specialized.Custom;

	/// <summary>
	/// Text and PreviewImageLarge are virtual, so a derived variant type can compute them.
	/// </summary>
	public class BaseVariantInfo
	{
		#region Properties (Public)

		public Color Color { get; set; }

		public object Tag { get; set; }

		public virtual string Text { get; set; }

		public virtual Image PreviewImageLarge { get; set; }

		#endregion Properties (Public)
	}

	internal static class FurtherImageInfos
	{
		#region Properties (Public)

		/// <summary>
		/// Each property re-reads the current skin on every call instead of storing the image.
		/// </summary>
		public static Image VariantImageHover => ProducerSkinManager.Instance.CurrentSkin.ExternalResources
			.LayoutDesignerResourcesHolder.VariantImageHover;
		public static Image VariantImageNormal => ProducerSkinManager.Instance.CurrentSkin.ExternalResources
			.LayoutDesignerResourcesHolder.VariantImageNormal;
		public static Image VariantImageSelected => ProducerSkinManager.Instance.CurrentSkin.ExternalResources
			.LayoutDesignerResourcesHolder.VariantImageSelected;
		public static Image CheckerboardSkinned => ProducerSkinManager.Instance.CurrentSkin.ExternalResources
			.SkinningResourcesHolder.CheckerboardSkinned;

		#endregion Properties (Public)
	}

	internal static class ImageInfos
	{
		#region Methods (Public)

		public static ImageInfosScaled ScaleForDpi(Control control) => new ImageInfosScaled(control);

		#endregion Methods (Public)
	}

	public sealed class ImageInfosScaled
	{
		#region Fields (Private)

		[AllowNull]
		[MaybeNull]
		private Image _variantImageNormal;

		[AllowNull]
		[MaybeNull]
		private Image _variantImageHover;

		[AllowNull]
		[MaybeNull]
		private Image _variantImageSelected;

		[AllowNull]
		[MaybeNull]
		private Image _checkerboardSkinned;

		/// <summary>
		/// Its DPI scale factor is read when each image is first built, not in the constructor.
		/// </summary>
		private Control _control;

		#endregion Fields (Private)

		#region Constructors (Public)

		public ImageInfosScaled(Control control)
		{
			this._control = control;
		}

		#endregion Constructors (Public)

		#region Properties (Public)

		public Image CheckerboardSkinned
		{
			get
			{
				// The ??= builds each image once; later calls return the same Image even if the
				// DPI changes. Nearest-neighbor keeps the checkerboard cells hard-edged, so at a
				// factor of 2 each source pixel becomes a 2x2 block.
				return this._checkerboardSkinned ??= ScaledImageDrawHelper.ZoomImage(
					FurtherImageInfos.CheckerboardSkinned,
					HighDpiFormCalculationHelper.DpiScaleFactor(this._control),
					InterpolationMode.NearestNeighbor);
			}
		}

		public Image VariantImageHover
		{
			get
			{
				// The variant images use bicubic interpolation for smooth edges when scaled.
				return this._variantImageHover ??= ScaledImageDrawHelper.ZoomImage(
					FurtherImageInfos.VariantImageHover,
					HighDpiFormCalculationHelper.DpiScaleFactor(this._control),
					InterpolationMode.HighQualityBicubic);
			}
		}

		public Image VariantImageNormal
		{
			get
			{
				return this._variantImageNormal ??= ScaledImageDrawHelper.ZoomImage(
					FurtherImageInfos.VariantImageNormal,
					HighDpiFormCalculationHelper.DpiScaleFactor(this._control),
					InterpolationMode.HighQualityBicubic);
			}
		}

		public Image VariantImageSelected
		{
			get
			{
				return this._variantImageSelected ??= ScaledImageDrawHelper.ZoomImage(
					FurtherImageInfos.VariantImageSelected,
					HighDpiFormCalculationHelper.DpiScaleFactor(this._control),
					InterpolationMode.HighQualityBicubic);
			}
		}

		#endregion Properties (Public)
	}
}
