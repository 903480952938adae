/*
 * Settings passed to image editing through IImageEditingParameters, covering which edits are
 * allowed, the rotation direction, file paths, the crop zoom size, stored operation data, an
 * info-link callback and the first tab to show. Every member is a settable property with no logic.
 */
using System;
using System.Drawing;
using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.Main.Assets.UI.Images.Other.Models;

public sealed class RotateImageParameters : IImageEditingParameters
{
	public bool AllowResize                       { get; set; }
	public bool AllowRotate                       { get; set; }
	public bool AllowCrop                         { get; set; }
	public bool AllowCropZoom                     { get; set; }
	public bool AllowNonRectangularCrop           { get; set; }
	public bool Clockwise                         { get; set; }
	/// <summary>
	/// The original file path and the working copy path are kept separately, so edits can target
	/// the copy.
	/// </summary>
	public string OriginalImageFilePath           { get; set; }
	public string WorkingCopyImageFilePath        { get; set; }
	public bool UseEmbeddedColorManagement        { get; set; }
	public Size ForceCropZoomSize                 { get; set; }
	public ImageOperationStoreInformation[]       StoreInformations { get; set; }
	public Action                                 HandleInfoLinkClick { get; set; }
	public ImageEditInitialTabPage                InitialTabPage { get; set; }
}
