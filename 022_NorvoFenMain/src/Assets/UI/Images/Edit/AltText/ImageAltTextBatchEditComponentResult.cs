/*
 * Reports the batch edit's applied ids, applied and failed counts, and language. Each is empty or
 * zero by default.
 */
namespace NorvoFen.Main.Assets.UI.Images.Edit.AltText;

public sealed class ImageAltTextBatchEditComponentResult
{
    public IReadOnlyList<int> AppliedImageAssetIds { get; init; } = Array.Empty<int>();
    public int AppliedCount { get; init; }
    public int FailedCount { get; init; }
    public string Language { get; init; } = string.Empty;
}
