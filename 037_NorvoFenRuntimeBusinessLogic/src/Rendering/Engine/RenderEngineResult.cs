namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

/// <summary>What one build did.</summary>
public sealed class RenderEngineResult
{
    public DirectoryInfo? OutputFolder { get; set; }

    /// <summary>The pages rendered and written.</summary>
    public List<int> BuiltPageIDs { get; } = new();

    /// <summary>The pages left as they were, because nothing of them changed since the last build.</summary>
    public List<int> UnchangedPageIDs { get; } = new();

    /// <summary>Files copied into the output (layout files, images), relative to the output folder.</summary>
    public List<string> CopiedFiles { get; } = new();

    /// <summary>Pages' files removed from the output because their page is gone or has another name now.</summary>
    public List<string> DeletedFiles { get; } = new();
}
