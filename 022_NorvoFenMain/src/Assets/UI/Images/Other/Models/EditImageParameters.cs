/*
 * Plain property bags passed into and out of the image editor. EditImageParameters carries the
 * feature switches, the original and working-copy paths, and the stored operations;
 * EditImageResult returns the updated operation list with the working-copy path. Neither class
 * contains logic.
 */
using System.Drawing;
using NorvoFen.ImageEditing.Core.Helper;
using NorvoFen.ImageEditing.Core.Store;
using Zeta.VoyagerLibrary.Core.Extensions;

namespace NorvoFen.Main.Assets.UI.Images.Other.Models;

public sealed class EditImageParameters : IImageEditingParameters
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

	public bool ShowInTaskbar { get; set; }
	/// <summary>
	/// The only member with a non-default initial value: focus-point editing is on unless a caller
	/// switches it off.
	/// </summary>
	public bool AllowFocusPoint { get; set; } = true;
}

public sealed class EditImageResult : IImageEditingResult
{
	public ImageOperationStoreInformation[]? StoreInformations { get; set; }
	public string? WorkingCopyImageFilePath { get; set; }
}
