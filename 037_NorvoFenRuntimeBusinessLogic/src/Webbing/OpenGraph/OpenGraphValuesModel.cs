namespace NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;

/// <summary>What social networks show of a shared page: title, description and picture (an image reference).</summary>
public sealed class OpenGraphValuesModel
{
    public string? Title { get; set; }

    public string? Description { get; set; }

    /// <summary>The image asset ("oid://image/…" or its object ID).</summary>
    public string? ImageOid { get; set; }
}
