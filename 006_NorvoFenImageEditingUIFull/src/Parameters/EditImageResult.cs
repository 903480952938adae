/*
 * EditImage returns this only when the edit dialog closes with OK.
 */
using NorvoFen.ImageEditing.Core.Store;

namespace NorvoFen.ImageEditing.UIFull.Parameters;

public sealed class EditImageResult : IImageEditingResult
{
    public ImageOperationStoreInformation[]? StoreInformations { get; set; }
    public string? WorkingCopyImageFilePath { get; set; }
}
