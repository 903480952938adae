/*
 * Supplies four resources from ResourcesFiles.ImageListResources for ImageListResourcesHolderBase:
 * two Image values and two byte arrays. Each is loaded on first read into its own private field
 * and returned from that field afterwards.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class ImageListResourcesHolder : ImageListResourcesHolderBase
{
	[AllowNull, MaybeNull] private System.Drawing.Image _bearbeitenNormal;
	[AllowNull, MaybeNull] private System.Drawing.Image _bearbeitenHover;
	/// <summary>
	/// The byte[] getters cache the array itself. Every caller gets the same array, so any change a
	/// caller makes to its contents is seen by all later reads.
	/// </summary>
	[AllowNull, MaybeNull] private byte[] _defaultSvgImage;
	[AllowNull, MaybeNull] private byte[] _errorSvgImage;

	public override System.Drawing.Image BearbeitenNormal
	{
		get { return _bearbeitenNormal ?? (_bearbeitenNormal = ResourcesFiles.ImageListResources.icon_imagelist_normal); }
	}
	public override System.Drawing.Image BearbeitenHover
	{
		get { return _bearbeitenHover ?? (_bearbeitenHover = ResourcesFiles.ImageListResources.icon_imagelist_hover); }
	}
	public override byte[] DefaultSvgImage
	{
		get { return _defaultSvgImage ?? (_defaultSvgImage = ResourcesFiles.ImageListResources.imagelist_default_image); }
	}
	public override byte[] ErrorSvgImage
	{
		get { return _errorSvgImage ?? (_errorSvgImage = ResourcesFiles.ImageListResources.imagelist_error_image); }
	}
}
