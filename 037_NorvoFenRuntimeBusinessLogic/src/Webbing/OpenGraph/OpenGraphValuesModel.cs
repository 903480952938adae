namespace NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;

/// <summary>What social networks show of a shared page: title, description and picture (an image reference).</summary>
public sealed class OpenGraphValuesModel
{
    public string? Title { get; set; }

    public string? Description { get; set; }

    /// <summary>The image asset ("oid://image/…" or its object ID).</summary>
    public string? ImageOid { get; set; }

    /// <summary>
    /// True when <see cref="ImageOid"/> is the page's (or website's) own image, which an editor may remove when it is
    /// replaced; the helper reads own values only, so this holds for what it returns.
    /// </summary>
    public bool OwnsImage { get; set; } = true;
}
