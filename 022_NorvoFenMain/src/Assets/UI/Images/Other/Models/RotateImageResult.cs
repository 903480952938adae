/*
 * Result of an image edit, holding the stored operation data and the working copy's file path.
 */
using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.Main.Assets.UI.Images.Other.Models;

public sealed class RotateImageResult : IImageEditingResult
{
	public ImageOperationStoreInformation[]       StoreInformations { get; set; }
	public string WorkingCopyImageFilePath        { get; set; }
}
