/*
 * Provides four images from ResourcesFiles.InternalControlsNewResources. Each is read once on
 * first access and kept in its own field for later calls.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class InternalControlsNewResourcesHolder : InternalControlsNewResourcesHolderBase
{
	[AllowNull, MaybeNull] private System.Drawing.Image _indicatorLeftSide;
	[AllowNull, MaybeNull] private System.Drawing.Image _indicatorRightSide;
	[AllowNull, MaybeNull] private System.Drawing.Image _checkerboard;
	[AllowNull, MaybeNull] private System.Drawing.Image _selectWheel;

	public override System.Drawing.Image IndicatorLeftSide
	{
		get { return _indicatorLeftSide ?? (_indicatorLeftSide = ResourcesFiles.InternalControlsNewResources.indicator_left_side); }
	}
	public override System.Drawing.Image IndicatorRightSide
	{
		get { return _indicatorRightSide ?? (_indicatorRightSide = ResourcesFiles.InternalControlsNewResources.indicator_right_side); }
	}
	/// <summary>
	/// This Checkerboard reads InternalControlsNewResources.checkerboard.
	/// LogoImageDrawingResourcesHolder exposes a property of the same name that reads a different
	/// entry, SkinningResources.checkerboard_skinned. The two are separate images with separate
	/// caches.
	/// </summary>
	public override System.Drawing.Image Checkerboard
	{
		get { return _checkerboard ?? (_checkerboard = ResourcesFiles.InternalControlsNewResources.checkerboard); }
	}
	public override System.Drawing.Image SelectWheel
	{
		get { return _selectWheel ?? (_selectWheel = ResourcesFiles.InternalControlsNewResources.select_wheel); }
	}
}
