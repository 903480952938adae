/*
 * Returned by RotateImage from its controller's GetResult, which can yield null.
 */
using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.ImageEditing.UIFull.Parameters;

public sealed class RotateImageResult : IImageEditingResult
{
    public ImageOperationStoreInformation[]? StoreInformations { get; set; }
    public string? WorkingCopyImageFilePath { get; set; }
}
