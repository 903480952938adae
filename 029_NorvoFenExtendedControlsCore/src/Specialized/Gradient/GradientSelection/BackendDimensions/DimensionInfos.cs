/*
 * Supplies the sizes and colors that lay out and paint the gradient selector at the control's DPI.
 * Unscaled sizes come from constants and the skin's normal stop mark image. GetScaled passes each
 * one through the high-DPI helper into a new DimensionInfosScaled. That object zooms its three
 * stop mark images on first access and caches them for its own lifetime.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendDimensions;

internal static class DimensionInfos
{
	private const int GradientAreaOuterHeight = 32;
	private const int DistanceGradientToStopMark = 1;

	/// <summary>
	/// Static readonly fields are set once, when the class is first used, from the skin image
	/// current at that moment; an image 15 high gives 32 + 1 + 15 = 48.
	/// </summary>
	private static readonly int TotalHeight = GradientAreaOuterHeight + DistanceGradientToStopMark + StopMarkImageNormal.Height;
	private static readonly int StopMarkWidth = StopMarkImageNormal.Width;
	private static readonly int StopMarkHeight = StopMarkImageNormal.Height;
	private static readonly Point StopMarkContentColorOffset = new Point(3, 11);
	private static readonly Size StopMarkContentColorSize = new Size(9, 9);
	/// <summary>
	/// Half the stop mark width, rounded down by integer division; a width of 15 gives 7.
	/// Percentages in GetDrawRect and the controller are measured from inside this inset.
	/// </summary>
	private static readonly int GradientAreaPaddingLeft = StopMarkImageNormal.Width / 2;
	private static readonly int GradientAreaPaddingRight = StopMarkImageNormal.Width / 2;

	/// <summary>
	/// Read from the current skin on every access, not cached.
	/// </summary>
	public static MyGradientSelectionColors Colors { get => ProducerSkinManager.Instance.CurrentSkin.GradientSelectionColors; }
	private static Image StopMarkImageNormal { get => ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X53; }
	
	/// <summary>
	/// Returns a new instance on each call. Every value is scaled on its own, including
	/// TotalHeight, which is scaled as one sum rather than rebuilt from scaled parts.
	/// </summary>
	public static DimensionInfosScaled GetScaled(Control control)
	{
		return new DimensionInfosScaled(control)
		{
			GradientAreaOuterHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, GradientAreaOuterHeight),
			DistanceGradientToStopMark = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, DistanceGradientToStopMark),
			TotalHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, TotalHeight),
			StopMarkWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, StopMarkWidth),
			StopMarkHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, StopMarkHeight),
			StopMarkContentColorOffset = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, StopMarkContentColorOffset),
			StopMarkContentColorSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, StopMarkContentColorSize),
			GradientAreaPaddingLeft = HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, GradientAreaPaddingLeft),
			GradientAreaPaddingRight =  HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, GradientAreaPaddingRight)
		};
	}
}

internal sealed class DimensionInfosScaled
{
	public DimensionInfosScaled(Control control)
	{
		this._control = control;
	}

	public int GradientAreaOuterHeight { get; init; }
	public int DistanceGradientToStopMark { get; init; }
	public int TotalHeight { get; init; }
	public int StopMarkWidth { get; init; }
	public int StopMarkHeight { get; init; }

	private Control _control;
	[AllowNull]
	[MaybeNull]
	private Image _stopMarkImageNormal;
	/// <summary>
	/// Zoomed with nearest-neighbour interpolation at the control's scale factor on first access,
	/// then reused by this instance; a later skin change does not reach an image already cached
	/// here.
	/// </summary>
	public Image StopMarkImageNormal => _stopMarkImageNormal ??= ScaledImageDrawHelper.ZoomImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X53, HighDpiFormCalculationHelper.DpiScaleFactor(this._control), InterpolationMode.NearestNeighbor);
	[AllowNull]
	[MaybeNull]
	private Image _stopMarkImageHover;
	public Image StopMarkImageHover => _stopMarkImageHover ??= ScaledImageDrawHelper.ZoomImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X54, HighDpiFormCalculationHelper.DpiScaleFactor(this._control), InterpolationMode.NearestNeighbor);
	[AllowNull]
	[MaybeNull]
	private Image _stopMarkImagePressed;
	public Image StopMarkImagePressed => _stopMarkImagePressed ??= ScaledImageDrawHelper.ZoomImage(ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X55, HighDpiFormCalculationHelper.DpiScaleFactor(this._control), InterpolationMode.NearestNeighbor);
	public Point StopMarkContentColorOffset { get; init; }
	public Size StopMarkContentColorSize { get; init; }
	public int GradientAreaPaddingLeft { get; init; }
	public int GradientAreaPaddingRight { get; init; }
}
