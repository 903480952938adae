namespace NorvoFen.Main.Assets.UI.Images.Edit.AI;

/// <summary>Input values for the AI alt-text batch modal.</summary>
public sealed class AiImageAltTextBatchComponentInformation
{
    /// <summary>
    /// Defaults to an empty list, so this is never null when unset.
    /// </summary>
    public IReadOnlyList<int> ImageAssetIds { get; init; } = [];
}
