/*
 * Overrides the single image property of ImageListViewingResourcesHolderBase. It loads
 * drop_images_black from ResourcesFiles.ImageListViewingResources on first read and returns the
 * cached instance afterwards.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class ImageListViewingResourcesHolder : ImageListViewingResourcesHolderBase
{
	[AllowNull, MaybeNull] private System.Drawing.Image _dropImagesBlackImage;

	public override System.Drawing.Image DropImagesBlackImage
	{
		get { return _dropImagesBlackImage ?? (_dropImagesBlackImage = ResourcesFiles.ImageListViewingResources.drop_images_black); }
	}
}
