namespace NorvoFen.Main.Assets.UI.Images.Edit.AI;

/// <summary>Result from the AI alt-text batch modal after a run.</summary>
public sealed class AiImageAltTextBatchComponentResult
{
    public int AppliedCount { get; init; }

    public int SkippedCount { get; init; }

    public int FailedCount { get; init; }

    /// <summary>Asset ids where a new alt text was applied.</summary>
    public IReadOnlyList<int> AppliedImageAssetIds { get; init; } = [];

    /// <summary>
    /// Stays empty unless the run sets the language it used.
    /// </summary>
    public string Language { get; init; } = string.Empty;
}
