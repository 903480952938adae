/*
 * Overrides the one Checkerboard property of LogoImageDrawingResourcesHolderBase with a lazily
 * cached image read from ResourcesFiles.SkinningResources.checkerboard_skinned.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.ExternalResourcesBase.ResourcesHolders;

namespace NorvoFen.ExtendedControls.ExternalResourcesLight.ResourcesHolders;

public sealed class LogoImageDrawingResourcesHolder : LogoImageDrawingResourcesHolderBase
{
	[AllowNull, MaybeNull] private System.Drawing.Image _checkerboard;

	public override System.Drawing.Image Checkerboard
	{
		get { return _checkerboard ?? (_checkerboard = ResourcesFiles.SkinningResources.checkerboard_skinned); }
	}
}
