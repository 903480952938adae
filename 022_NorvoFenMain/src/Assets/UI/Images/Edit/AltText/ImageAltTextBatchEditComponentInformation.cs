/*
 * Holds the image asset ids given to the batch editor. The list is empty by default.
 */
namespace NorvoFen.Main.Assets.UI.Images.Edit.AltText;

public sealed class ImageAltTextBatchEditComponentInformation
{
    public IReadOnlyList<int> ImageAssetIds { get; init; } = Array.Empty<int>();
}
