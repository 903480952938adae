/*
 * Contracts for passing options into an image editing step and reading back its output. The
 * parameters cover which edits are allowed, the original and working-copy file paths, stored
 * operations and the starting tab. The result returns the working-copy path and the store
 * information.
 */
using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.Main.Assets.UI.Images.Other.Models;

public interface IImageEditingParameters
{
	bool AllowResize { get; set; }
	bool AllowRotate { get; set; }
	bool AllowCrop { get; set; }
	bool AllowCropZoom { get; set; }
	bool AllowNonRectangularCrop { get; set; }
	bool Clockwise { get; set; }
	string OriginalImageFilePath { get; set; }
	string WorkingCopyImageFilePath { get; set; }
	bool UseEmbeddedColorManagement { get; set; }
	System.Drawing.Size ForceCropZoomSize { get; set; }
	ImageOperationStoreInformation[]? StoreInformations { get; set; }
	Action? HandleInfoLinkClick { get; set; }
	ImageEditInitialTabPage InitialTabPage { get; set; }
}

public interface IImageEditingResult
{
	ImageOperationStoreInformation[] StoreInformations { get; set; }
	string WorkingCopyImageFilePath { get; set; }
}
