/*
 * Parameter and result bags for the resize dialog, mirroring the edit-image pair without
 * ShowInTaskbar and AllowFocusPoint. ImageResizeComponent reads the two paths,
 * UseEmbeddedColorManagement and StoreInformations, writes a filtered StoreInformations back, and
 * returns ScaleImageResult with the new operation list and working-copy path.
 */
using System.Drawing;
using NorvoFen.ImageEditing.Core.Helper;
using NorvoFen.ImageEditing.Core.Store;
using Zeta.VoyagerLibrary.Core.Extensions;

namespace NorvoFen.Main.Assets.UI.Images.Other.Models;

public sealed class ScaleImageParameters : IImageEditingParameters
{
	public bool AllowResize { get; set; }
	public bool AllowRotate { get; set; }
	public bool AllowCrop { get; set; }
	public bool AllowCropZoom { get; set; }
	public bool AllowNonRectangularCrop { get; set; }
	public bool Clockwise { get; set; }
	public string? OriginalImageFilePath { get; set; }
	public string? WorkingCopyImageFilePath { get; set; }
	public bool UseEmbeddedColorManagement { get; set; }
	public Size ForceCropZoomSize { get; set; }
	public ImageOperationStoreInformation[]? StoreInformations { get; set; }
	public Action? HandleInfoLinkClick { get; set; }

	public ImageEditInitialTabPage InitialTabPage { get; set; }
	public bool AllowFrames { get; set; }
	public bool AllowFilter { get; set; }
}

public sealed class ScaleImageResult : IImageEditingResult
{
	public ImageOperationStoreInformation[]? StoreInformations { get; set; }
	public string? WorkingCopyImageFilePath { get; set; }
}
