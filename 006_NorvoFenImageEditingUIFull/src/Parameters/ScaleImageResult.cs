/*
 * ScaleImage returns this only when the scale dialog closes with OK.
 */
using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.ImageEditing.UIFull.Parameters;

public sealed class ScaleImageResult : IImageEditingResult
{
    public ImageOperationStoreInformation[]? StoreInformations { get; set; }
    public string? WorkingCopyImageFilePath { get; set; }
}
